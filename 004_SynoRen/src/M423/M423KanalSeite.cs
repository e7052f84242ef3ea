/*
 * Draws the current channel as a display page. The constructor turns the digit pictures into a
 * font of 5-pixel-wide rasters keyed by the digit's text. Each time the display asks for its
 * raster, the channel is formatted with two digits, rendered through that font and centred
 * horizontally on a 48 by 16 field.
 */
using System.Collections.Generic;
using M423.Logic;
using MisaTor.Advanced;

namespace M423
{
    /// <summary>
    /// Displayseite des M423: zeigt den eingestellten Kanal
    /// </summary>
    public class M423KanalSeite : DPage
    {
        public const int Breite = 48;
        public const int Hoehe = 16;

        /// <summary>
        /// Ziffern 0 bis 9, je 5 Pixel breit und 7 hoch, Zeilen durch | getrennt
        /// </summary>
        private static readonly string[] ziffern =
        {
            " ### |#   #|#  ##|# # #|##  #|#   #| ### ",
            "  #  | ##  |  #  |  #  |  #  |  #  | ### ",
            " ### |#   #|    #|   # |  #  | #   |#####",
            " ### |#   #|    #|  ## |    #|#   #| ### ",
            "   # |  ## | # # |#  # |#####|   # |   # ",
            "#####|#    |#### |    #|    #|#   #| ### ",
            "  ## | #   |#    |#### |#   #|#   #| ### ",
            "#####|    #|   # |  #  | #   | #   | #   ",
            " ### |#   #|#   #| ### |#   #|#   #| ### ",
            " ### |#   #|#   #| ####|    #|   # | ##  ",
        };

        private readonly Dictionary<string, Raster> font = new Dictionary<string, Raster>();
        private readonly M423Settings settings;

        public M423KanalSeite(M423Settings settings)
        {
            this.settings = settings;
            for (int i = 0; i < ziffern.Length; i++)
            {
                var ziffer = new Raster(5);
                foreach (var zeile in ziffern[i].Split('|'))
                {
                    ziffer.AppendLine(zeile);
                }
                this.font.Add(i.ToString(), ziffer);
            }
        }

        private Raster GetZiffer(string zeichen)
        {
            // Any text other than "0" to "9" throws KeyNotFoundException from the dictionary.
            return this.font[zeichen];
        }

        protected override Raster GetRasterForDisplay()
        {
            var raster = new Raster(Breite, Hoehe);
            // The format "00" pads the channel to two digits: 7 becomes "07", and 16 stays "16".
            var text = Raster.GetTextRaster(this.GetZiffer, this.settings.Kanal.ToString("00"));
            // Integer division centres the text horizontally; for example, a text 11 pixels wide
            // starts at (48-11)/2 = 18, at row offset 4.
            raster.AddRaster(text, (Breite - text.PixelCountWidth) / 2, 4);
            return raster;
        }
    }
}
