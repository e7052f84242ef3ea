// Stand-in für CocosSharp: Punkte, Größen, Rechtecke und Farben.
namespace CocosSharp
{
    /// <summary>
    /// Only fields and the constructor exist here; CocosSharp's CCPoint also offers arithmetic
    /// operators and helpers such as Distance.
    /// </summary>
    public struct CCPoint
    {
        public float X;
        public float Y;

        public CCPoint(float x, float y)
        {
            this.X = x;
            this.Y = y;
        }
    }

    public struct CCSize
    {
        public float Width;
        public float Height;

        public CCSize(float width, float height)
        {
            this.Width = width;
            this.Height = height;
        }
    }

    public struct CCRect
    {
        public CCPoint Origin;
        public CCSize Size;

        public CCRect(float x, float y, float width, float height)
        {
            this.Origin = new CCPoint(x, y);
            this.Size = new CCSize(width, height);
        }

        public bool ContainsPoint(CCPoint point)
        {
            return point.X >= this.Origin.X && point.X <= this.Origin.X + this.Size.Width
                && point.Y >= this.Origin.Y && point.Y <= this.Origin.Y + this.Size.Height;
        }
    }

    public struct CCColor3B
    {
        public byte R;
        public byte G;
        public byte B;

        public CCColor3B(byte r, byte g, byte b)
        {
            this.R = r;
            this.G = g;
            this.B = b;
        }
    }

    public struct CCColor4B
    {
        public static readonly CCColor4B Transparent = new CCColor4B(0, 0, 0, 0);
        public static readonly CCColor4B Red = new CCColor4B(255, 0, 0);
        public static readonly CCColor4B Green = new CCColor4B(0, 255, 0);
        public static readonly CCColor4B Black = new CCColor4B(0, 0, 0);

        public byte R;
        public byte G;
        public byte B;
        public byte A;

        public CCColor4B(byte r, byte g, byte b, byte a = 255)
        {
            this.R = r;
            this.G = g;
            this.B = b;
            this.A = a;
        }
    }
}
