using System;
using CocosSharp;
using MisaTor.Help;

namespace MisaTor
{
    public abstract class FunkBaseButton : CCSprite, IFunkControl, ISupportHelp
    {
        /// <summary>
        /// wird erhöht, solange der Knopf gedrückt gehalten wird
        /// </summary>
        protected int PushDuration;

        #region ondown

        private Action<IFunkControl> _onDownEvent;

        /// <summary>
        /// wird aufgerufen, wenn der Knopf gedrückt wird.
        /// </summary>
        public event Action<IFunkControl> OnDownEvent
        {
            add { _onDownEvent += value; }
            remove { _onDownEvent -= value; }
        }

        #endregion ondown

        #region onpushed

        private Action<int> _onPushedEvent;

        /// <summary>
        /// wird aufgerufen, solange der Knopf gedrückt gehalten wird
        /// </summary>
        public event Action<int> OnPushedEvent
        {
            add { _onPushedEvent += value; }
            remove { _onPushedEvent -= value; }
        }

        #endregion onpushed

        #region onup

        private Action<IFunkControl> _onUpEvent;

        /// <summary>
        /// wird aufgerufen, wenn der Knopf losgelassen wird.
        /// </summary>
        public event Action<IFunkControl> OnUpEvent
        {
            add { _onUpEvent += value; }
            remove { _onUpEvent -= value; }
        }

        #endregion onup

        #region touched

        private Action<FunkBaseButton> _touched;

        /// <summary>
        /// wird aufgerufen, wenn der Knopf einmalig angetippt wird
        /// </summary>
        public event Action<FunkBaseButton> Touched
        {
            add { _touched += value; }
            remove { _touched -= value; }
        }

        #endregion touched

        /// <summary>
        /// gibt an, ob der Knopf aktuell gedrückt ist.
        /// </summary>
        public bool IsPushed { get; protected set; }

        /// <summary>
        /// gibt an, ob der Knopf ein Knopf für den Powerstatus ist. Wenn ja, wird der Knopf auch dann ausgewertet, wenn kein Strom anliegt.
        /// </summary>
        public bool IsPowerButton { get; set; }

        /// <summary>
        /// gibt an, ob der gesamte Knopf blockiert ist, und erhält dann keine übergängigen Signale
        /// </summary>
        public bool IsBlocked { get; set; }

        #region konstruktor

        public FunkBaseButton(string fileName) : base(fileName)
        {
        }

        #endregion konstruktor

        private bool _IsPower;

        public virtual bool IsPower
        {
            get { return _IsPower; }
            set { _IsPower = value; }
        }

        /// <summary>
        /// Sendet das OnDown-Event an alle registrierten Lauscher
        /// </summary>
        protected void WerfeDownEvent()
        {
            if (!this.IsBlocked && (this.IsPower || this.IsPowerButton))
            {
                if (this._onDownEvent != null)
                {
                    this._onDownEvent(this);
                }
            }
        }

        /// <summary>
        /// Sendet das OnUp-Event an alle registrierten Lauscher
        /// </summary>
        protected void WerfeUpEvent()
        {
            if (!this.IsBlocked && (this.IsPower || this.IsPowerButton))
            {
                if (this._onUpEvent != null)
                {
                    this._onUpEvent(this);
                }
            }
        }

        /// <summary>
        /// Sensdet das OnPushed-Event an alle registrierten Lauscher
        /// </summary>
        /// <param name="time">gibt ann, wie lange der Knopf schon gedrückt ist.</param>
        protected void WerfePushEvent(int time)
        {
            if (!this.IsBlocked && (this.IsPower || this.IsPowerButton))
            {
                if (this._onPushedEvent != null)
                {
                    this._onPushedEvent(time);
                }
            }
        }

        /// <summary>
        /// Wird im Inneren ausgelöst, wenn der Knopf ausgelöst wurde.
        /// </summary>
        protected void OnTouched()
        {
            if (this._touched != null)
            {
                this._touched(this);
            }
        }

        #region set light

        public abstract void SetLight(int value);

        #endregion set light

        #region OnShowHelp

        private Action<ISupportHelp> _showHelp;

        public event Action<ISupportHelp> ShowHelp
        {
            add { _showHelp += value; }
            remove { _showHelp -= value; }
        }

        #endregion OnShowHelp

        private string _helpText;

        public string HelpText
        {
            get { return _helpText; }
            set { _helpText = value; }
        }

        private bool _IsHelpMode;

        public bool IsHelpMode
        {
            get { return _IsHelpMode; }
            set
            {
                _IsHelpMode = value;
                IsBlocked = value;
            }
        }

        /// <summary>
        /// Wird aktiv, wenn der Button touch des Hilfemodus erhält.
        /// </summary>
        public void ShowHelpFor(MisaTor.Help.ISupportHelp control)
        {
            if (this._showHelp != null)
            {
                _showHelp(control);
            }
        }
    }
}
