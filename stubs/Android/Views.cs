// Stand-in für Xamarin.Android: Android.Views und Android.Widget.
using System;

namespace Android.Views
{
    public class View
    {
        public event EventHandler Click;

        /// <summary>
        /// tippt die View an
        /// </summary>
        public bool PerformClick()
        {
            this.Click?.Invoke(this, EventArgs.Empty);
            return this.Click != null;
        }
    }
}

namespace Android.Widget
{
    public class TextView : Views.View
    {
        public string Text { get; set; }
    }

    public class Button : TextView
    {
    }
}
