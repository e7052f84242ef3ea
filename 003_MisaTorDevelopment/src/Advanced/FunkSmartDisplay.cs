/*
 * Draws a backlit dot-matrix display as a sprite whose tint is the backlight and whose
 * DisplayRaster holds the dots. ShowPage subscribes to a page's Paint event, so each Paint the
 * page raises passes its raster to Raster, and Draw paints that raster over the sprite only while
 * IsPowerOn is set. SetLight picks the tint and a base pixel color from a 0 to 7 level, keeps that
 * color in externalAlternativColor and then calls SetKontrast. SetKontrast derives the background
 * and final pixel color from the tint, so the light has to be applied before the contrast.
 */
using CocosSharp;

namespace MisaTor.Advanced
{
    public class FunkSmartDisplay : CCSprite
    {
        /// <summary>
        /// Pixel color chosen by the last SetLight; SetKontrast starts from it, so repeated
        /// contrast changes don't build on each other.
        /// </summary>
        private CCColor4B externalAlternativColor;

        /// <summary>
        /// Last requested contrast and light levels, reapplied when power or light changes.
        /// </summary>
        private int lightValueKontrast;
        private int lightValue;

        private readonly CCColor3B displayColor = new CCColor3B(113, 115, 80);
        private readonly CCColor3B alternativColor = new CCColor3B(229, 144, 43); // Orange
        private readonly CCColor4B colorDarkDisplay = new CCColor4B(84, 34, 0); // Dunkelorange

        /// <summary>
        /// Starts with light 7, contrast 4 and power off, so the sprite shows displayColor until
        /// IsPowerOn is set.
        /// </summary>
        public FunkSmartDisplay(int widthPixel, int heightPixel, DisplayRaster raster)
        {
            TextureRectInPixels = new CCRect(0, 0, widthPixel, heightPixel);

            Raster = raster;
            Raster.PixelColor = colorDarkDisplay;

            lightValueKontrast = 4;
            lightValue = 7;

            externalAlternativColor = colorDarkDisplay;

            Color = displayColor;
        }

        private int LightValue
        {
            get { return lightValue; }
            set { lightValue = value; }
        }

        private int LightValueKontrast
        {
            get { return lightValueKontrast; }
            set { lightValueKontrast = value; }
        }

        private bool _isPowerOn;

        public bool IsPowerOn
        {
            get { return _isPowerOn; }
            set
            {
                _isPowerOn = value;
                // Switching on restores tint and pixel colors from the stored levels; switching
                // off only stores the level in SetLight, and Draw then resets the tint.
                SetLight(LightValue); // Aufrufen um das Display dunkel darzustellen
            }
        }

        protected readonly DisplayRaster Raster;
        public IDisplayPage CurrentPage;

        public void ShowPage(IDisplayPage page)
        {
            // Only DPage instances are shown; any other IDisplayPage leaves the current page
            // unchanged.
            var p = page as DPage;

            if (p != null)
            {
                // Unsubscribing stops the old page from still writing into Raster after the
                // switch.
                if (CurrentPage != null)
                    CurrentPage.Paint -= AddToFunkDisplay;

                p.AddSprite(this);

                CurrentPage = p;
                CurrentPage.Paint += AddToFunkDisplay;
                // Runs after subscribing, so any Paint it raises already reaches AddToFunkDisplay.
                CurrentPage.Repaint();
            }
        }

        private void AddToFunkDisplay(Raster p)
        {
            // Hands the page raster to Raster.AddRaster at offset 0, 0.
            Raster.AddRaster(p, 0, 0);
        }

        protected override void Draw()
        {
            try
            {
                base.Draw();

                CCDrawingPrimitives.Begin();

                // base.Draw has already drawn the tinted sprite, so the background and dots appear
                // on top of it.
                if (IsPowerOn) Raster.PaintRaster(OffsetX, OffsetY);
                else Color = displayColor; // Wenn Power aus ist, soll der Hintergrund immer grün werden

                CCDrawingPrimitives.End();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Position passed to PaintRaster; 0 unless a derived class sets it.
        /// </summary>
        protected float OffsetX;
        protected float OffsetY;

        public void SetLight(int level)
        {
            // The raw level is stored even when off; it is clamped to 0..7 only while powered, so
            // the level is kept as given but applied clamped.
            LightValue = level;

            if (IsPowerOn)
            {
                if (level > 7) level = 7;
                else if (level < 0) level = 0;

                // Inverts the level: input 7 becomes 0 and takes the alternativColor branch, and
                // input 0 becomes 7 and gives displayColor with black pixels.
                level = 7 - level;

                if (level == 0) // Aus
                {
                    Color = alternativColor;
                    Raster.PixelColor = colorDarkDisplay;
                }
                else if (level == 7) // Volle Leuchtkraft
                {
                    Color = displayColor;
                    Raster.PixelColor = CCColor4B.Black;
                }
                else // Dimmung
                {
                    //Ermittlung der Leuchtkraft
                    var ci1 = 217 - 11 * level;
                    // Input 4 becomes level 3: tint 217-33 = 184, (int)(133-7.5) = 125,
                    // (int)(34+8.25) = 42.
                    var ci2 = (int)(133.0 - 2.5 * level);
                    var ci3 = (int)(34.0 + 2.75 * level);
                    Color = new CCColor3B((byte) ci1, (byte) ci2, (byte) ci3);

                    // Scales the dark pixel color down as the level rises: level 3 gives 4/7, so
                    // red 84*0.571 truncates to 48 and green 34*0.571 to 19; blue stays 0.
                    double delta = (1.0/7.0)*(7 - level);

                    // Ermittlung der Pixelfarbe (angelehnt an die Farbe des Displayhintergrundes)
                    var pixelColor = new CCColor4B((byte) (colorDarkDisplay.R*delta),
                        (byte) (colorDarkDisplay.G*delta),
                        (byte) (0));

                    Raster.PixelColor = pixelColor;
                }

                // Saved before SetKontrast, so the contrast step works from this light-derived
                // color.
                externalAlternativColor = Raster.PixelColor;
                SetKontrast(LightValueKontrast);
            }
        }

        /// <summary>
        /// Setzt den Wert für den Kontrast im Display 
        /// Wertebereich 1 ... 4 ... 8
        /// </summary>
        /// <param name="value">Wert zwischen 1 und 8</param>
        public void SetKontrast(int value)
        {
            // Only values 1 to 8 change colors; other values are stored and leave Kontrast and
            // PixelColor as they were. The background is derived from the current sprite Color, so
            // it follows the last SetLight.
            LightValueKontrast = value;

            CCColor3B dc = Color;
            byte r = dc.R, gr = dc.G, b = dc.B;

            const int kontrastStep = 4;
            const int kontrastDelta = 18;

            if (value == kontrastStep) // Normaler Kontrast
            {
                Raster.Kontrast = new CCColor4B( (byte)(r-kontrastDelta), (byte)(gr-kontrastDelta), (byte)(b-kontrastDelta));
                Raster.PixelColor = externalAlternativColor;
            }
            else if (value < kontrastStep && value >= 1) // Untere Kontraste -> alle Pixel sind immer schwärzer
            {
                // Faktor für die Pixel -> gebraucht um Pixelfarbe und Rahmenfarbe unterschiedlich schwarz zu machen!
                double faktor = 0.25 * value;

                // Value 1 gives 18*0.25 = 4.5, truncated to 4; value 3 gives 13.
                var delta = (byte)(kontrastDelta * faktor); // max. 13

                Raster.Kontrast = new CCColor4B((byte)(r - delta), (byte)(gr - delta), (byte)(b - delta));

                value = (kontrastStep - value); // umdrehen

                // Lower contrast also lightens the pixels: value 1 becomes 3 after inversion and
                // adds 48 to each channel.
                Raster.PixelColor = new CCColor4B((byte)(externalAlternativColor.R + value * 16),
                    (byte)(externalAlternativColor.G + value * 16),
                    (byte)(externalAlternativColor.B + value * 16));
            }
            else if (value <= kontrastStep*2 && value > kontrastStep) // Obere Kontraste
            {
                value -= kontrastStep;

                double factor = 0.25 * value; // Faktor für die Pixel -> gebraucht um Pixelfarbe und Rahmenfarbe unterschiedlich schwarz zu machen!

                // Value 5 gives 18+4 = 22 and value 8 gives 18+18 = 36, darkening the background
                // more than normal contrast does.
                var delta = kontrastDelta + (int)(kontrastDelta * factor); // max. 36

                Raster.Kontrast = new CCColor4B((byte)(r - delta), (byte)(gr - delta), (byte)(b - delta));

                Raster.PixelColor = externalAlternativColor;
            }
        }
    }
}
