// Stand-in für CocosSharp: Touches und ihre Lauscher.
using System;

namespace CocosSharp
{
    public class CCTouch
    {
        public CCPoint Location { get; private set; }
        public CCPoint PreviousLocation { get; private set; }

        /// <summary>
        /// Bewegung seit der letzten Lage
        /// </summary>
        public CCPoint Delta
        {
            get { return new CCPoint(this.Location.X - this.PreviousLocation.X, this.Location.Y - this.PreviousLocation.Y); }
        }

        internal CCTouch(CCPoint location)
        {
            this.Location = location;
            this.PreviousLocation = location;
        }

        internal void MoveTo(CCPoint location)
        {
            this.PreviousLocation = this.Location;
            this.Location = location;
        }
    }

    public class CCEvent
    {
        public CCNode CurrentTarget { get; private set; }

        internal CCEvent(CCNode currentTarget)
        {
            this.CurrentTarget = currentTarget;
        }
    }

    public abstract class CCEventListener
    {
        internal CCNode Target;
    }

    /// <summary>
    /// This stub has no OnTouchCancelled callback, unlike CocosSharp's listener, so a cancelled
    /// touch cannot be reported.
    /// </summary>
    public class CCEventListenerTouchOneByOne : CCEventListener
    {
        public Func<CCTouch, CCEvent, bool> OnTouchBegan;
        public Action<CCTouch, CCEvent> OnTouchMoved;
        public Action<CCTouch, CCEvent> OnTouchEnded;
        public bool IsSwallowTouches;
    }
}
