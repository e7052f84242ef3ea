// Stand-in für CocosSharp: Zeichnen. Ein Renderer ist hier nicht nachgebaut; CCDrawingPrimitives behält,
// was das letzte Bild gezeichnet hat.
using System.Collections.Generic;

namespace CocosSharp
{
    public class CCDrawNode : CCNode
    {
        /// <summary>
        /// Both DrawRect overloads and DrawCircle draw nothing in this stub, unlike CocosSharp,
        /// whose draw node renders these shapes.
        /// </summary>
        public void DrawRect(CCRect rect, CCColor4B fillColor, float borderWidth, CCColor4B borderColor)
        {
        }

        public void DrawRect(CCRect rect, CCColor4B fillColor)
        {
        }

        public void DrawCircle(CCPoint center, float radius, CCColor4B color)
        {
        }
    }

    public static class CCDrawingPrimitives
    {
        public struct SolidRect
        {
            public CCPoint Origin;
            public CCPoint Destination;
            public CCColor4B Color;
        }

        private static List<SolidRect> bild = new List<SolidRect>();

        /// <summary>
        /// die gefüllten Rechtecke des zuletzt gezeichneten Bildes
        /// </summary>
        public static IList<SolidRect> LastFrame { get; private set; } = new List<SolidRect>();

        public static void Begin()
        {
        }

        public static void End()
        {
        }

        public static void DrawSolidRect(CCPoint origin, CCPoint destination, CCColor4B color)
        {
            bild.Add(new SolidRect { Origin = origin, Destination = destination, Color = color });
        }

        internal static void BildFertig()
        {
            LastFrame = bild;
            bild = new List<SolidRect>();
        }
    }
}
