// Stand-in für CocosSharp: der Knoten im Szenengraphen mit Lage, Kindern, Zeitplan und Touch-Lauschern.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CocosSharp
{
    public class CCNode
    {
        private readonly List<CCNode> children = new List<CCNode>();
        internal readonly List<CCEventListener> Listeners = new List<CCEventListener>();

        public CCNode Parent { get; private set; }
        public IList<CCNode> Children { get { return this.children; } }
        public int ZOrder { get; set; }
        public bool Visible { get; set; } = true;
        public CCPoint Position { get; set; }
        public CCPoint AnchorPoint { get; set; }
        public CCSize ContentSize { get; set; }
        public CCColor3B Color { get; set; }

        /// <summary>
        /// Rechteck im Koordinatensystem des Elternknotens, aus Position, AnchorPoint und ContentSize
        /// </summary>
        public CCRect BoundingBox
        {
            get
            {
                return new CCRect(this.Position.X - this.AnchorPoint.X * this.ContentSize.Width,
                    this.Position.Y - this.AnchorPoint.Y * this.ContentSize.Height, this.ContentSize.Width, this.ContentSize.Height);
            }
        }

        /// <summary>
        /// BoundingBox in Weltkoordinaten: die Ursprünge aller Eltern werden dazugezählt
        /// </summary>
        public CCRect BoundingBoxTransformedToWorld
        {
            get
            {
                // Only the origins of the parents' boxes are added, so the scale and rotation
                // included in the CocosSharp world transform have no effect here.
                var box = this.BoundingBox;
                for (var eltern = this.Parent; eltern != null; eltern = eltern.Parent)
                {
                    box.Origin = new CCPoint(box.Origin.X + eltern.BoundingBox.Origin.X, box.Origin.Y + eltern.BoundingBox.Origin.Y);
                }
                return box;
            }
        }

        public void AddChild(CCNode child)
        {
            child.Parent = this;
            this.children.Add(child);
        }

        public void AddEventListener(CCEventListener listener, CCNode node)
        {
            listener.Target = node;
            node.Listeners.Add(listener);
        }

        public void Schedule(Action<float> selector, float interval)
        {
            CCScheduler.Schedule(selector, interval);
        }

        public void Unschedule(Action<float> selector)
        {
            CCScheduler.Unschedule(selector);
        }

        protected internal virtual void Draw()
        {
        }

        /// <summary>
        /// Reihenfolge, in der gezeichnet wird: Kinder mit negativer ZOrder hinter dem Elternknoten, sonst davor
        /// </summary>
        internal void Visit(List<CCNode> reihenfolge, bool nurSichtbare)
        {
            if (nurSichtbare && !this.Visible)
                return;
            var sortiert = this.children.OrderBy(c => c.ZOrder).ToList();
            foreach (var kind in sortiert.Where(c => c.ZOrder < 0))
                kind.Visit(reihenfolge, nurSichtbare);
            reihenfolge.Add(this);
            foreach (var kind in sortiert.Where(c => c.ZOrder >= 0))
                kind.Visit(reihenfolge, nurSichtbare);
        }
    }

    /// <summary>
    /// Zeitplan aller Knoten: ein Selector läuft in seinem Intervall, während die Zeit fortschreitet
    /// </summary>
    internal static class CCScheduler
    {
        private class Eintrag
        {
            public Action<float> Selector;
            public float Interval;
            public double Faellig;
        }

        private static readonly List<Eintrag> eintraege = new List<Eintrag>();
        private static double jetzt;

        internal static void Schedule(Action<float> selector, float interval)
        {
            var eintrag = eintraege.Find(e => e.Selector.Equals(selector));
            if (eintrag == null)
            {
                eintrag = new Eintrag { Selector = selector };
                eintraege.Add(eintrag);
            }
            eintrag.Interval = interval;
            // An interval of zero becomes a step of one millisecond of simulated time, whereas
            // CocosSharp runs such a selector once per frame.
            eintrag.Faellig = jetzt + Math.Max(interval, 0.001);
        }

        internal static void Unschedule(Action<float> selector)
        {
            eintraege.RemoveAll(e => e.Selector.Equals(selector));
        }

        internal static void Update(float sekunden)
        {
            double ziel = jetzt + sekunden + 1e-6;
            while (true)
            {
                var naechster = eintraege.Where(e => e.Faellig <= ziel).OrderBy(e => e.Faellig).FirstOrDefault();
                if (naechster == null)
                    break;
                jetzt = naechster.Faellig;
                naechster.Faellig = jetzt + Math.Max(naechster.Interval, 0.001);
                // The selector receives its interval rather than the elapsed time that CocosSharp
                // passes.
                naechster.Selector(naechster.Interval);
            }
            jetzt = ziel;
        }
    }
}
