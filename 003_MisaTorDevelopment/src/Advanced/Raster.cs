using System;
using System.Collections.Generic;
using System.Linq;

namespace MisaTor.Advanced
{
    /// <summary>
    /// Raster.
    /// </summary>
    public class Raster
    {
        #region Fields

        /// <summary>
        /// Indexed rows[y][x]; every row holds PixelCountWidth entries.
        /// </summary>
        private readonly List<List<bool>> rows;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the pixel count in width.
        /// </summary>
        /// <value>The pixel count width.</value>
        public int PixelCountWidth { get; private set; }

        /// <summary>
        /// Gets the pixel count in height.
        /// </summary>
        /// <value>The pixel count height.</value>
        public int PixelCountHeight { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MisaTor.Advanced.Raster"/> class.
        /// </summary>
        /// <param name="width">The width.</param>
        public Raster(int width)
        {
            // Starts with no rows; AppendLine adds them and updates PixelCountHeight.
            this.PixelCountWidth = width;
            this.rows = new List<List<bool>>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MisaTor.Advanced.Raster"/> class.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public Raster(int width, int height)
        {
            this.PixelCountWidth = width;
            this.PixelCountHeight = height;
            this.rows = new List<List<bool>>(PixelCountHeight);

            for (int i = 0; i < PixelCountHeight; i++)
            {
                List<bool> zeile = new List<bool>(PixelCountWidth);
                this.rows.Add(zeile);
            }
            // Fills each empty row with PixelCountWidth unset entries.
            this.Clear();
        }

        #endregion

        #region Methods

		/// <summary>
		/// Appends a line.
		/// </summary>
		/// <param name="stringLine">String line.</param>
		public void AppendLine(string stringLine)
		{
            // Any non-space character is a set pixel; the line is cut or padded with unset pixels
            // to PixelCountWidth.
            var zeile = new List<bool>(PixelCountWidth);

            for (int i = 0; i < PixelCountWidth; i++)
            {
                if (i < stringLine.Length)
                {
                    bool isPixel = stringLine[i] != ' ';
                    zeile.Add(isPixel);
                }
                else
                {
                    zeile.Add(false);
                }
            }
            this.rows.Add(zeile);
            PixelCountHeight = this.rows.Count;
        }

		/// <summary>
		/// Determines whether this instance has pixel the specified x y.
		/// </summary>
		/// <returns><c>true</c> if this instance has pixel the specified x y; otherwise, <c>false</c>.</returns>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		public bool HasPixel(int x, int y)
		{
			lock (this.rows)
			{
                return this.rows[y][x];
			}
		}

		/// <summary>
		/// Clear this instance.
		/// </summary>
		public void Clear()
		{
			lock (this.rows)
			{
                foreach (var row in this.rows)
				{
					row.Clear();
					for (int i = 0; i < PixelCountWidth; i++)
					{
						row.Add(false);
					}
				}
			}
		}

		/// <summary>
		/// Inverse this instance.
		/// </summary>
		public void Inverse()
		{
			lock (this.rows)
			{
                foreach (var zeile in this.rows)
				{
                    for (int w = 0; w < PixelCountWidth; w++)
					{
						zeile[w] = !zeile[w];
					}
				}
			}
		}

        /// <summary>
        /// Adds a raster.
        /// </summary>
        /// <param name="raster">Raster.</param>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        public void AddRaster(Raster raster, int x, int y)
        {
            // Copies set and unset pixels alike, so the target area is overwritten, not merged.
            // Parts falling outside this raster, including negative offsets, are skipped; a null
            // raster does nothing.
            if (raster != null)
            {
                for (int h = 0; h < raster.PixelCountHeight; h++)
                {
                    if (y + h < 0)
                    {
                        continue;
                    }
                    if (y + h >= this.rows.Count)
                    {
                        break;
                    }
                    var zeileRaster = raster.rows[h];
                    for (int w = 0; w < raster.PixelCountWidth; w++)
                    {
                        var value = zeileRaster[w];
                        if (w + x < 0)
                        {
                            continue;
                        }
                        if (this.rows[y + h].Count > w + x)
                        {
                            this.rows[y + h][w + x] = value;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copy sized like this raster, filled by AddRaster at the origin.
        /// </summary>
        public Raster Clone()
        {
            var retVal = new Raster(this.PixelCountWidth, this.PixelCountHeight);
            retVal.AddRaster(this, 0, 0);
            return retVal;
        }

		#endregion

		#region Static

		public static Raster Empty = new Raster(0, 0);

		/// <summary>
		/// Gets the with rand.
		/// </summary>
		/// <returns>The with rand.</returns>
        /// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		public static Raster GetMitRand(int width, int height)
		{
            #region Dies erstellt eine Grafik mit Rand

            // Sets rows 0 and height - 1 and columns 0 and width - 1; width and height must both
            // be at least 1.
            Raster retVal = new Raster(width, height);
            //Boden
            var untereZeile = retVal.rows[0];
            for (int w = 0; w < width; w++)
            {
                untereZeile[w] = true;
            }
            //Deckel
            var obereZeile = retVal.rows[height - 1];
            for (int w = 0; w < width; w++)
            {
                obereZeile[w] = true;
            }
            //Für die Zeilen 
            for (int h = 0; h < height; h++)
            {
                //die erste Spalte
                retVal.rows[h][0] = true;
                //die letzte Spalte
                retVal.rows[h][width - 1] = true;
            }
            return retVal;

            #endregion
        }

		#endregion

		#region Text Methoden

		/// <summary>
		/// Gets the text raster.
		/// </summary>
		/// <returns>The text raster.</returns>
        /// <param name="GetFont">Get font.</param>
		/// <param name="text">Text.</param>
		public static Raster GetTextRaster(Func<string, Raster> GetFont, string text)
		{
            if (String.IsNullOrEmpty(text) == false)
            {
                List<Raster> rasterList = new List<Raster>();
                foreach (char c in text)
                {
                    // GetFont must not return null, because the width sum below reads every
                    // result.
                    var raster = GetFont(c.ToString());
                    rasterList.Add(raster);
                }

                // Starts at -1 so no gap follows the last glyph: three 5-wide glyphs give 3 * 6 -
                // 1 = 17.
                var width = -1;
                foreach (var raster in rasterList)
                {
                    width += (raster.PixelCountWidth + 1);
                }

                var positionX = 0;
                // Height is fixed at 9; glyph rows beyond that are dropped by AddRaster.
                var retVal = new Raster(width, 9);
                foreach (var raster in rasterList)
                {
                    retVal.AddRaster(raster, positionX, 0);
                    positionX += (raster.PixelCountWidth + 1);
                }
                return retVal;
            }
            // Null or empty text gives a 0 x 0 raster.
            return new Raster(0, 0);
		}

		#endregion

	}
}
