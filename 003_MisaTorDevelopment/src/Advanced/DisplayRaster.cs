/*
 * Extends Raster with pixel geometry and colors so its cells can be drawn with CocosSharp drawing
 * primitives. PixelSize and PixelAbstand fix the pitch of each cell, and Width and Height derive
 * the total area from that pitch. PaintRaster fills the area with Kontrast, then draws one square
 * in PixelColor for each cell that HasPixel reports set. FunkSmartDisplay.Draw calls PaintRaster
 * between CCDrawingPrimitives.Begin and End.
 */
using CocosSharp;

namespace MisaTor.Advanced
{
    public class DisplayRaster : Raster
    {
        private float _pixelSize;
        private float _pixelAbstand;

        private CCColor4B _pixelColor;
        private CCColor4B _kontrast;

        public float PixelSize
        {
            get { return _pixelSize; }
            set { _pixelSize = value; }
        }

        public float PixelAbstand
        {
            get { return _pixelAbstand; }
            set { _pixelAbstand = value; }
        }

        public DisplayRaster(int pixelCountWidth, int pixelCountHeight, float pixelSize, float pixelAbstand)
            : base(pixelCountWidth, pixelCountHeight)
        {
            PixelSize = pixelSize;
            PixelAbstand = pixelAbstand;
        }

        public float Width
        {
            // Pitch times count, truncated, plus one: size 3 and gap 1 over 10 columns gives
            // (int)(4*10)+1 = 41, so the gap after the last column lies inside the width.
            get { return (int) ((PixelSize + PixelAbstand)*PixelCountWidth) + 1; }
        }

        public float Height
        {
            get { return (int) ((PixelSize + PixelAbstand)*PixelCountHeight) + 1; }
        }

        public CCColor4B PixelColor
        {
            get { return _pixelColor; }
            set { _pixelColor = value; }
        }

        public CCColor4B Kontrast
        {
            get { return _kontrast; }
            set { _kontrast = value; }
        }

        public void PaintRaster(float x, float y)
        {
            var p0 = new CCPoint(x, y);
            var p3 = new CCPoint(p0.X + Width, p0.Y + Height);

            // Hintergrund
            CCDrawingPrimitives.DrawSolidRect(p0, p3, Kontrast);

            float dy = 0;

            // Moves y to the bottom edge of the top row, so row 0 is drawn highest and dy steps
            // the rows downward; with y 0, Height 41 and size 3, the first row spans 38 to 41.
            y = y + (Height - PixelSize);

            for (int j = 0; j < PixelCountHeight; j++)
            {
                float dx = 0;

                for (int i = 0; i < PixelCountWidth; i++)
                {
                    if (HasPixel(i, j))
                    {
                        var p1 = new CCPoint(x + dx, y - dy);
                        var p2 = new CCPoint(p1.X + PixelSize, p1.Y + PixelSize);

                        CCDrawingPrimitives.DrawSolidRect(p1, p2, PixelColor);
                    }
                    // Advances by the pitch even for unset cells, so every column keeps its place.
                    dx = dx + (PixelSize + PixelAbstand);
                }
                dy = dy + (PixelSize + PixelAbstand);
            }
        }
    }
}
