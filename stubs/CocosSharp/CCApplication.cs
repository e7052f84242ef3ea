// Stand-in für CocosSharp: Anwendung, Delegate, Fenster und Szene, dazu die Host-Seite, die auf Android
// die Ansicht des Spiels liefert: Touches hinein, Zeit vergehen lassen, ein Bild zeichnen.
using System.Collections.Generic;
using System.Linq;

namespace CocosSharp
{
    public class CCApplicationDelegate
    {
        public virtual void ApplicationDidFinishLaunching(CCApplication application, CCWindow mainWindow)
        {
        }

        public virtual void ApplicationDidEnterBackground(CCApplication application)
        {
        }

        public virtual void ApplicationWillEnterForeground(CCApplication application)
        {
        }
    }

    public class CCApplication
    {
        /// <summary>
        /// die zuletzt angelegte Anwendung, wie sie die Spiel-Activity führt
        /// </summary>
        public static CCApplication SharedApplication { get; private set; }

        public CCApplicationDelegate ApplicationDelegate { get; set; }
        public CCWindow MainWindow { get; private set; }
        public Android.Views.View AndroidContentView { get; private set; }

        public CCApplication()
        {
            this.AndroidContentView = new Android.Views.View();
            SharedApplication = this;
        }

        public void StartGame()
        {
            this.MainWindow = new CCWindow();
            this.ApplicationDelegate.ApplicationDidFinishLaunching(this, this.MainWindow);
        }
    }

    public class CCScene : CCNode
    {
        public CCWindow Window { get; private set; }

        public CCScene(CCWindow window)
        {
            this.Window = window;
        }
    }

    public class CCWindow
    {
        private CCTouch touch;
        private List<CCEventListenerTouchOneByOne> touchEmpfaenger = new List<CCEventListenerTouchOneByOne>();

        public CCScene RunningScene { get; private set; }

        public void RunWithScene(CCScene scene)
        {
            this.RunningScene = scene;
        }

        #region Host

        /// <summary>
        /// Finger auf: die Lauscher in Szenengraph-Reihenfolge (zuletzt gezeichnet zuerst); wer OnTouchBegan mit true
        /// beantwortet, bekommt Bewegung und Ende, und verschluckt er Touches, erfahren die übrigen nichts.
        /// </summary>
        public void SendTouchBegan(CCPoint location)
        {
            this.touch = new CCTouch(location);
            this.touchEmpfaenger = new List<CCEventListenerTouchOneByOne>();
            var reihenfolge = new List<CCNode>();
            this.RunningScene.Visit(reihenfolge, false);
            reihenfolge.Reverse();
            foreach (var lauscher in reihenfolge.SelectMany(n => n.Listeners.OfType<CCEventListenerTouchOneByOne>()).ToList())
            {
                if (lauscher.OnTouchBegan != null && lauscher.OnTouchBegan(this.touch, new CCEvent(lauscher.Target)))
                {
                    this.touchEmpfaenger.Add(lauscher);
                    if (lauscher.IsSwallowTouches)
                        break;
                }
            }
        }

        public void SendTouchMoved(CCPoint location)
        {
            this.touch.MoveTo(location);
            foreach (var lauscher in this.touchEmpfaenger)
                lauscher.OnTouchMoved?.Invoke(this.touch, new CCEvent(lauscher.Target));
        }

        public void SendTouchEnded(CCPoint location)
        {
            this.touch.MoveTo(location);
            foreach (var lauscher in this.touchEmpfaenger)
                lauscher.OnTouchEnded?.Invoke(this.touch, new CCEvent(lauscher.Target));
            this.touchEmpfaenger = new List<CCEventListenerTouchOneByOne>();
        }

        /// <summary>
        /// lässt die Zeit um so viele Sekunden vergehen; die geplanten Selectoren laufen dabei
        /// </summary>
        public void Tick(float seconds)
        {
            CCScheduler.Update(seconds);
        }

        /// <summary>
        /// zeichnet ein Bild: jeder sichtbare Knoten in Zeichenreihenfolge
        /// </summary>
        public void DrawFrame()
        {
            var reihenfolge = new List<CCNode>();
            this.RunningScene.Visit(reihenfolge, true);
            foreach (var knoten in reihenfolge)
                knoten.Draw();
            CCDrawingPrimitives.BildFertig();
        }

        #endregion
    }
}

namespace Microsoft.Xna.Framework
{
    using CocosSharp;

    /// <summary>
    /// Stand-in für MonoGames AndroidGameActivity: Pause und Fortsetzen erreichen den Delegate der Anwendung
    /// </summary>
    public class AndroidGameActivity : Android.App.Activity
    {
        protected override void OnPause()
        {
            base.OnPause();
            var application = CCApplication.SharedApplication;
            application?.ApplicationDelegate?.ApplicationDidEnterBackground(application);
        }

        protected override void OnResume()
        {
            base.OnResume();
            var application = CCApplication.SharedApplication;
            application?.ApplicationDelegate?.ApplicationWillEnterForeground(application);
        }
    }
}
