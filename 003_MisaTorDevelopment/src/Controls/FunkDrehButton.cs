using System;
using System.Collections.Generic;
using CocosSharp;

namespace MisaTor
{
    /// <summary>
    /// Rotary button: a touch inside RadiusInnen acts as a push, a drag elsewhere turns it in steps
    /// and cycles the textures.
    /// </summary>
    public class FunkDrehButton : FunkButton
    {
        #region Fields

        /// <summary>
        /// Gets or sets the mittelpunkt.
        /// </summary>
        /// <value>The mittelpunkt.</value>
        public CCPoint Mittelpunkt { get; set; }

        /// <summary>
        /// Gets or sets the radius innen.
        /// </summary>
        /// <value>The radius innen.</value>
        public int RadiusInnen { get; set; }

        /// <summary>
        /// Gets or sets the radius aussen.
        /// </summary>
        /// <value>The radius aussen.</value>
        public int RadiusAussen { get; set; }

        /// <summary>
        /// Gets or sets the sektor winkel.
        /// </summary>
        /// <value>The sektor winkel.</value>
        public uint SektorWinkel { get; set; }

        /// <summary>
        /// Represents an event that is raised when the user turns up the the button.
        /// </summary>
        public event Action<IFunkControl> OnTurnUpEvent;

        /// <summary>
        /// Represents an event that is raised when the user turns down the button.
        /// </summary>
        public event Action<IFunkControl> OnTurnDownEvent;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MisaTor.FunkDrehButton"/> class.
        /// </summary>
        /// <param name="fileNames">The file names. Counts three elements. 1. is the up-texture - 2. is the down-texture
        /// - 3. is the help-texture.</param>
        public FunkDrehButton(params string[] fileNames) :
            base(fileNames[0])
        {
            // fileNames must hold at least one name; each name loads the name itself and name +
            // "_down", for any count of names.
            this.texturesUp = new List<CCTexture2D>(3);
            this.texturesDown = new List<CCTexture2D>(3);
            foreach (var fileName in fileNames)
            {
                this.texturesUp.Add(new CCTexture2D(fileName));
                this.texturesDown.Add(new CCTexture2D(fileName + "_down"));
            }
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Paints the sector ausrichtung.
        /// </summary>
        public void PaintSectorAusrichtung()
        {
            #region für Test, Ausrichtung im Sektor zu prüfen
            var drawer = new CCDrawNode { AnchorPoint = new CCPoint(0, 0) };
            drawer.DrawRect(BoundingBox, CCColor4B.Transparent, 1, CCColor4B.Red);
            var rect = new CCRect(Mittelpunkt.X, Mittelpunkt.Y, 5, 5);
            drawer.DrawRect(rect, CCColor4B.Red);
            drawer.DrawCircle(Mittelpunkt, RadiusAussen, CCColor4B.Red);
            drawer.DrawCircle(Mittelpunkt, RadiusInnen, CCColor4B.Green);
            AddChild(drawer);
            #endregion
        }

        protected override bool ButtonTouchStarted(CCTouch touch, CCEvent ccevent)
        {
            if (IsThisButtonTouched(touch.Location, ccevent))
            {
                OnTouched();
                if (IsHelpMode == false)
                {
                    // Touch position relative to the lower-left corner of the button's world
                    // bounds.
                    var rect = ccevent.CurrentTarget.BoundingBoxTransformedToWorld;
                    var x = (int)(touch.Location.X - rect.Origin.X);
                    var y = (int)(touch.Location.Y - rect.Origin.Y);
                    if (IsPointImInnenkreis(x, y))
                    {
                        IsPushed = true;
                        this.Texture = textureDown;

                        WerfeDownEvent();
                        this.PushDuration = 0;
                        // TimedPush runs every second while pushed; PushDuration restarts at 0.
                        Schedule(TimedPush, 1f);
                        return true;
                    }
                    // Outside the inner circle the touch starts a turn, handled in
                    // ButtonTouchMove.
                    fingerDown = true;
                    return true;
                }
                else
                {
                    // Shows help and falls through to false, so the touch is not claimed.
                    ShowHelpFor(this);
                }
            }
            return false;
        }

        protected override void ButtonTouchEnded(CCTouch touch, CCEvent ccevent)
        {
            base.ButtonTouchEnded(touch, ccevent);
            this.fingerDown = false;
        }

        protected override void ButtonTouchMove(CCTouch touch, CCEvent ccevent)
        {
            if (this.fingerDown == true && this.IsPushed == false)
            {
                var rect = ccevent.CurrentTarget.BoundingBoxTransformedToWorld;
                var x = (int)(touch.Location.X - rect.Origin.X);
                var y = (int)(touch.Location.Y - rect.Origin.Y);
                // 360 / 19 is 18 in integer division; angles 0..359 give sectors 0..19, and the
                // last sector covers only 342..359.
                var tempKnopf = this.GetSektor(x, y, 360 / 19);
                tempKnopf = 19 - tempKnopf;

                // A step of 1 to 10 sectors counts as a turn in that direction; larger jumps are
                // ignored. Events fire at most once per 60 ms, but multi counts every step.
                int z1 = tempKnopf - this.aktuellerKnopf_Nr % 19;
                if (z1 >= 1 && z1 <= 10)
                {
                    if ((DateTime.UtcNow - this.timeObject) > TimeSpan.FromMilliseconds(60))
                    {
                        this.timeObject = DateTime.UtcNow;
                        this.WerfeTurnDownEvent();
                    }
                    multi++;
                }

                int z2 = this.aktuellerKnopf_Nr % 19 - tempKnopf;
                if (z2 >= 1 && z2 <= 10)
                {
                    if ((DateTime.UtcNow - this.timeObject) > TimeSpan.FromMilliseconds(60))
                    {
                        this.timeObject = DateTime.UtcNow;
                        this.WerfeTurnUpEvent();
                    }
                    multi--;
                }
                this.aktuellerKnopf_Nr = tempKnopf;

                // Texture index is |multi| modulo the count, so each step shows the next or
                // previous texture; with three textures the start value gives index 0.
                this.textureUp = this.texturesUp[Math.Abs(multi) % this.texturesUp.Count];
                this.textureDown = this.texturesDown[Math.Abs(multi) % this.texturesDown.Count];
                this.Texture = this.textureUp;
            }
        }

        private DateTime timeObject;
        protected int aktuellerKnopf_Nr;
        protected bool fingerDown;
        /// <summary>
        /// Determines if a point inside the Innenkreis.
        /// </summary>
        /// <returns><c>true</c> if is point im innenkreis the specified x y; otherwise, <c>false</c>.</returns>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        protected bool IsPointImInnenkreis(int x, int y)
        {
            return IsPointImKreis(x, y, RadiusInnen);
        }

        /// <summary>
        /// Determines if a point inside the Aussenkreis.
        /// </summary>
        /// <returns><c>true</c> if is point im aussenkreis the specified x y; otherwise, <c>false</c>.</returns>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        protected bool IsPointImAussenkreis(int x, int y)
        {
            return IsPointImKreis(x, y, RadiusAussen);
        }

        private bool IsPointImKreis(int x, int y, int radius)
        {
            bool result = false;

            // Scale from local to world size; radius and centre are scaled so they match touch
            // offsets in world units.
            double multiplikator = this.BoundingBoxTransformedToWorld.Size.Width / this.BoundingBox.Size.Width;

            radius = (int)(radius * multiplikator);
            var mpX = (int)(Mittelpunkt.X * multiplikator);
            var mpY = (int)(Mittelpunkt.Y * multiplikator);

            // Strict comparison: a point exactly on the circle counts as outside.
            if (Math.Sqrt(Math.Pow(mpX - x, 2) + Math.Pow(mpY - y, 2)) < radius)
            {
                result = true;
            }
            return result;
        }


        /// <summary>
        /// Gets the winkel aus koordinaten.
        /// </summary>
        /// <returns>The winkel aus koordinaten.</returns>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        private int GetWinkelAusKoordinaten(int x, int y)
        {
            // Returns the angle in degrees from straight down, counterclockwise with y up: down 0,
            // right 90, up 180, left 270; always 0..359.
            double multiplikator = this.BoundingBoxTransformedToWorld.Size.Width / this.BoundingBox.Size.Width;

            double winkel, gegenkath, ankath;
            var mpX = (int)(Mittelpunkt.X * multiplikator);
            var mpY = (int)(Mittelpunkt.Y * multiplikator);

            ankath = Math.Abs((mpX) - (x));
            gegenkath = Math.Abs(mpY - y);
            if (ankath != 0)
            {
                winkel = Math.Atan(gegenkath / ankath);
                winkel = winkel * 180.0 / Math.PI;
            }
            else
            {
                // Point straight above or below the centre; becomes 0 after the inversion.
                winkel = 90;
            }
            winkel = Math.Abs(winkel - 90); // Invertierung, da wir den Winkel von senkrecht 
            // messen wollen.
            // X = 0, Y = 0 ist unten links
            // vierter Quadrant
            if (x >= mpX && y > mpY)
            {
                winkel = (90 - winkel) + 90;
            }
            // dritter
            if (x < mpX && y >= mpY)
            {
                winkel += 180;
            }
            // zweiter
            if (x < mpX && y < mpY)
            {
                winkel = (90 - winkel) + 270;
            }

            return (int)winkel;
        }

        /// <summary>
        /// Gets the sektor.
        /// </summary>
        /// <returns>The sektor.</returns>
        protected int GetSektor(int x, int y, int sektorWinkel)
        {
            // Integer division; sektorWinkel must not be 0.
            return GetWinkelAusKoordinaten(x, y) / sektorWinkel;
        }

        protected void WerfeTurnUpEvent()
        {
            // Turn events are dropped while power is off.
            if (IsPower == false)
            {
                return;
            }
            if (this.OnTurnUpEvent != null)
            {
                this.OnTurnUpEvent(this);
            }
        }

        protected void WerfeTurnDownEvent()
        {
            if (IsPower == false)
            {
                return;
            }
            if (this.OnTurnDownEvent != null)
            {
                this.OnTurnDownEvent(this);
            }
        }

        #endregion

        #region Private
        public static bool BTN_DEBUG = false;
        private int multi = 1073741823;
        private readonly List<CCTexture2D> texturesUp;
        private readonly List<CCTexture2D> texturesDown;
        #endregion
    }
}
