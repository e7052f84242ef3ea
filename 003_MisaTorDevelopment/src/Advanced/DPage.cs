using System;
using CocosSharp;

namespace MisaTor.Advanced
{
	/// <summary>
	/// IDisplay page.
	/// </summary>
	public abstract class DPage : IDisplayPage
	{
		#region Fields

		public CCSprite DisplaySprite { get; private set; }
        private Object _Tag;
        private Action<Raster> _paintEvent;
        private CCPoint _location;
        private IDisplayPage _overlayPage;

		#endregion

		#region Eigenschaften

		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

		public event Action<Raster> Paint
		{
			add { _paintEvent += value; }
			remove { _paintEvent -= value; }
		}

		/// <summary>
		/// Gets or sets the location.
		/// </summary>
		/// <value>The location.</value>
		public CCPoint Location
		{
			get { return _location; }
			set { _location = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="MisaTor.Advanced.DPage"/> class.
		/// </summary>
		protected DPage()
		{
			_allowRepaint = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MisaTor.Advanced.DPage"/> class.
		/// </summary>
		/// <param name="posX">Position X.</param>
		/// <param name="posY">Position Y.</param>
		protected DPage(int posX, int posY) : this()
		{
			Location = new CCPoint(posX, posY);
		}

		#endregion

		#region Methods

        public IDisplayPage OverlayPage
        {
            get { return _overlayPage; }
            private set
            {
                _overlayPage = value;
                Repaint();
            }
        }

        /// <summary>
        /// Adds the overlay page.
        /// </summary>
        /// <param name="overlayPage">Overlay page.</param>
		public void AddOverlayPage(IDisplayPage overlayPage)
        {
            RemoveOverlayPage();
            if (overlayPage == null)
            {
                return;
            }
            ((DPage)overlayPage).Paint += OnOverlayPaint;
            OverlayPage = overlayPage;
            ((DPage)overlayPage).AddSprite(DisplaySprite);
        }

        public virtual void AddSprite(CCSprite display)
        {
            DisplaySprite = display;
        }

		/// <summary>
		/// Removes the overlay page.
		/// </summary>
		public void RemoveOverlayPage()
		{
			if (OverlayPage != null)
			{
				((DPage)OverlayPage).Paint -= OnOverlayPaint;
				OverlayPage = null;
			}
		}

        private bool _allowRepaint;

		public bool AllowRepaint
		{
			get { return _allowRepaint; }
			set
			{
                _allowRepaint = value;
                if (value)
				{
					Repaint();
				}
			}
		}

		/// <summary>
		/// Repaint this instance.
		/// </summary>
		public void Repaint()
		{
			this.DoRepaint(this.GetRasterForDisplay());
		}
        
		/// <summary>
		/// RasterForDisplay this instance.
		/// </summary>
		/// <returns>The for display.</returns>
		protected abstract Raster GetRasterForDisplay();

		/// <summary>
		/// Repaint the specified raster.
		/// </summary>
		/// <param name="raster">Raster.</param>
		private void DoRepaint(Raster raster)
		{
			if (AllowRepaint == false)
			{
				return;
			}
			#region Overlay write direct into meta raster

			//wird in meta raster geschrieben und dort ausgegeben.
			if (OverlayPage != null)
			{
				if (raster != null)
				{
					var dPage = OverlayPage as DPage;
					if (dPage != null)
					{
						raster.AddRaster(dPage.GetRasterForDisplay(), (int)dPage.Location.X, (int)dPage.Location.Y);
					}
				}
			}
            #endregion
            if (_paintEvent != null)
			{
				_paintEvent(raster);
			}
		}

		private void OnOverlayPaint(Raster raster)
		{
			Repaint();
		}
		#endregion
	}
}
