using System;
using System.Collections.Generic;
using CocosSharp;

namespace MisaTor
{
    /// <summary>
    /// baseclass für die Notschalter
    /// </summary>
    public abstract class FunkDistressButton : FunkLightButton
    {
        #region frames

        /// <summary>
        /// gibt die anzahl der übergangsframes an. Für die Umsetzung ist nicht die Spriteverbindung sondern das Konstruktormaterial ausschlaggebend.
        /// </summary>
        private const int framecnt = 3;

        /// <summary>
        /// gibt die Position an, auf der der Frameanimator stoppen muss.
        /// </summary>
        private readonly List<CCTexture2D> _animCoverPos;

        #endregion frames

        private bool _isOpen;

        /// <summary>
        /// gibt an, ob der Schalter offen steht.
        /// </summary>
        public bool IsOpen
        {
            get { return _isOpen; }
            private set { _isOpen = value; }
        }

        /// <summary>
        /// der Knopf im Notschalter
        /// </summary>
        private readonly FunkLightButton _btn;

        /// <summary>
        /// Sektor, innerhalb dessen der Schalterknopf bewegt werden kann
        /// </summary>
        private readonly CCRect sector;

        private int _openDuration;

        /// <summary>
        /// gibt den Index des derzeitigen Übergangsframes an.
        /// </summary>
        private int _currentFrame;

        /// <summary>
        /// gibt an, ob der Deckel gerade verstellt wird, damit kein weiteres Event dieser Art geschluckt wird.
        /// </summary>
        private bool _isChanging;

        /// <summary>
        /// konstruktor. Ordnet Sprites und Klasse richtig an.
        /// </summary>
        /// <param name="btn">Knopf, der die geschaltete Funktion verkörpert</param>
        /// <param name="sector">Sektor, innerhalb dessen der Schalterknopf bewegt werden kann</param>
        /// <param name="fileNames">dateien für die Hintergründe</param>
        public FunkDistressButton(FunkLightButton btn, CCRect sector, params string[] fileNames) : base(fileNames[0])
        {
            this._btn = btn;
            this._btn.IsBlocked = true;
            this._btn.OnDownEvent += BtnOnOnDownEvent;
            this._btn.OnPushedEvent += BtnOnOnPushedEvent;
            this._btn.OnUpEvent += BtnOnOnUpEvent;
            this.AddChild(this._btn);
            Btn_HinterDeckel(true);

            this.sector = sector;

            this._animCoverPos = new List<CCTexture2D>(4);

            foreach (var fileName in fileNames)
            {
                _animCoverPos.Add(new CCTexture2D(fileName));
            }
            if (FunkDrehButton.BTN_DEBUG)
                DEBUG();
        }

        /// <summary>
        /// stellt den debugging-hintergrund bereit.
        /// </summary>
        private void DEBUG()
        {
            var dr = new CCDrawNode() { AnchorPoint = new CCPoint(0, 0) };
            dr.DrawRect(this.BoundingBox, CCColor4B.Transparent, 1, CCColor4B.Green);
            dr.DrawRect(this.sector, CCColor4B.Transparent, 1, CCColor4B.Red);
            this.AddChild(dr);
        }

        /// <summary>
        /// gibt an, ob der Schalterknopf voll sichtbar ist.
        /// <remarks>muss immer die powereigenschaft des geknöpften schalters übernehmen!</remarks>
        /// </summary>
        public override bool IsPower
        {
            get { return base.IsPower; }
            set
            {
                base.IsPower = value;
                if (this._btn != null)
                    this._btn.IsPower = value;
            }
        }

        /// <summary>
        /// stellt die Farbe des gesamtschalters fest.
        /// <remarks>überschreibt auch die level des geknöpften schalters</remarks>
        /// </summary>
        /// <param name="value">gibt den wert der lichtratio an.</param>
        public override void SetLight(int value)
        {
            base.SetLight(value);
            if (this._btn != null)
                this._btn.SetLight(value);
        }

        #region scheduled events

        /// <summary>
        /// Öffnet und schließt die Notschalterabdeckung
        /// </summary>
        /// <param name="open">gibt an, ob die Notschalterabdeckung geöffnet wird (True) oder geschlossen</param>
        public void OpenCover(bool open)
        {
            this.IsOpen = open;
            this._isChanging = open;
            this.Schedule(this.TimerCover, 0.07f);
            if (this.IsOpen)
            {
                this._openDuration = 3;
                this.Schedule(this.TimerCloseCover, 1f);
            }
            else
            {
                this.Unschedule(this.TimerCloseCover);
            }
        }

        /// <summary>
        /// schließt die Abdeckung wieder, sobald die Öffnungsdauer abgelaufen ist.
        /// </summary>
        private void TimerCloseCover(float period)
        {
            this._openDuration--;

            if (this._openDuration <= 0)
            {
                this.Unschedule(this.TimerCloseCover);
                OpenCover(false);
            }
        }

        /// <summary>
        /// gibt an, ob der Punkt x, y im Sektor liegt.
        /// </summary>
        public bool IsImSektor(float x, float y)
        {
            var ratio = BoundingBoxTransformedToWorld.Size.Width / this.BoundingBox.Size.Width;
            var endRect = new CCRect(this.sector.Origin.X * ratio, this.sector.Origin.Y * ratio, this.sector.Size.Width * ratio, this.sector.Size.Height * ratio);

            return endRect.ContainsPoint(new CCPoint(x, y));
        }

        /// <summary>
        /// behandelt die Frameanimation der Abdeckung.
        /// </summary>
        private void TimerCover(float period)
        {
            this._isChanging = true;

            if (this.IsOpen)
            {
                if (_currentFrame < _animCoverPos.Count - 1)
                {
                    this._currentFrame++;
                    if (this._currentFrame > 1)
                        this.Btn_HinterDeckel(false);

                    this.Schedule(this.TimerCover, 0.07f);
                }
            }
            else
            {
                if (this._currentFrame > 0)
                {
                    this._currentFrame--;
                    if (this._currentFrame < 2)
                        this.Btn_HinterDeckel(true);

                    this.Schedule(this.TimerCover, 0.04f);
                }
            }

            this.Texture = this._animCoverPos[this._currentFrame];

            if (this._currentFrame == 0 || this._currentFrame == this._animCoverPos.Count - 1)
            {
                this.Unschedule(this.TimerCover);
                this._isChanging = false;
                this._btn.IsBlocked = !this.IsOpen;
            }
        }

        #endregion scheduled events

        #region btn's touch

        /// <summary>
        /// stellt die Voreinstellung der Eventannahmereihenfolge
        /// </summary>
        private void Btn_HinterDeckel(bool hinterDeckel)
        {
            if (hinterDeckel)
            {
                this._btn.ZOrder = this.ZOrder - 1;
                this._btn.touchListener.IsSwallowTouches = false;
            }
            else
            {
                this._btn.ZOrder = this.ZOrder + 1;
                this._btn.touchListener.IsSwallowTouches = true;
            }
        }

        protected override bool ButtonTouchStarted(CCTouch touch, CCEvent ccevent)
        {
            if (this.IsSchalterTouched(touch.Location, ccevent))
            {
                this.OnTouched();
                if (IsHelpMode)
                {
                    ShowHelpFor(this);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// prüft, ob der touch sich im button befindet.
        /// </summary>
        private bool IsSchalterTouched(CCPoint touch, CCEvent ccevent)
        {
            var ratio = BoundingBoxTransformedToWorld.Size.Width / this.BoundingBox.Size.Width;
            var endRect = new CCRect(BoundingBoxTransformedToWorld.Origin.X, BoundingBoxTransformedToWorld.Origin.Y - 250 * ratio, BoundingBoxTransformedToWorld.Size.Width, BoundingBoxTransformedToWorld.Size.Height + 300 * ratio + 250 * ratio);
            var b = endRect.ContainsPoint(touch);

            var device = Parent.Parent as IFunkBasis;
            if (device == null)
                return b;

            if (!Parent.Parent.Visible)
                return false;

            b &= (device == device.TouchedGeraet(touch));
            return b;
        }

        #endregion btn's touch

        protected override void ButtonTouchEnded(CCTouch touch, CCEvent ccevent)
        {
        }

        protected override void ButtonTouchMove(CCTouch touch, CCEvent ccevent)
        {
            if (this.IsThisButtonTouched(touch.Location, ccevent))
            {
                if (!this.IsOpen)
                {
                    if (this.IsImSektor(touch.Location.X - this.BoundingBoxTransformedToWorld.Origin.X, touch.Location.Y - this.BoundingBoxTransformedToWorld.Origin.Y))
                    {
                        if (touch.Delta.Y > 20)
                        {
                            if (!this._isChanging)
                            {
                                this.OpenCover(true);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    if (touch.Delta.Y < -30)
                    {
                        this.OpenCover(false);
                    }
                }
            }
        }

        #region events

        /// <summary>
        /// bearbeitet das DownEvent des Knopfes
        /// </summary>
        private void BtnOnOnDownEvent(IFunkControl control)
        {
            if (this.IsOpen)
            {
                if (!this._isChanging)
                {
                    this.WerfeDownEvent();
                    this._openDuration = framecnt;
                }
            }
        }

        /// <summary>
        /// bearbeitet das UpEvent des Schalters.
        /// </summary>
        private void BtnOnOnUpEvent(IFunkControl control)
        {
            if (this.IsOpen)
            {
                if (!this._isChanging)
                {
                    this.WerfeUpEvent();
                    this._openDuration = 0;
                }
            }
        }

        /// <summary>
        /// behandelt das Gedrücktgehalten event des Notschalterknopfes.
        /// </summary>
        /// <param name="time">gibt die Zeit an, wie lange der Schalter schon gedrückt ist.</param>
        private void BtnOnOnPushedEvent(int time)
        {
            if (this.IsOpen)
            {
                if (!this._isChanging)
                {
                    this.WerfePushEvent(time);
                    this._openDuration = framecnt;
                }
            }
        }

        #endregion events
    }
}
