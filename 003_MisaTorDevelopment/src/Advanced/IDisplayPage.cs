using System;
using CocosSharp;

namespace MisaTor.Advanced
{
    /// <summary>
    /// Overlay is held as one page reference, and RemoveOverlayPage takes no argument, so at most
    /// one overlay is tracked.
    /// </summary>
    public interface IDisplayPage
    {
        // Event
        event Action<Raster> Paint;

        object Tag { get; set; }

        IDisplayPage OverlayPage { get; }

        /// <summary>
        /// HIER muss dann auch der Repaint aufgerufen werden
        /// </summary>
        void AddOverlayPage(IDisplayPage overlayPage);
        void RemoveOverlayPage();

        bool AllowRepaint { get; set; }


        CCPoint Location { get; set; }

        /// <summary>
        /// WICHTIG fuer Repaint -> richtige Raster anzeigen
        /// </summary>
        void Repaint();
    }
}
