/*
 * Makes a sprite button that shows one texture at rest and a "_pressed" texture while held, and
 * passes its touches on through the base class's down, pushed and up events. When a touch starts
 * inside the button, it raises Touched first; then help mode or a block can stop the press.
 * Otherwise the press fires the down event and ticks TimedPush once a second. Touch end restores
 * the texture, fires the up event and stops the tick.
 */
using CocosSharp;

namespace MisaTor
{
    public class FunkButton : FunkBaseButton
    {
        protected CCTexture2D textureUp;
        protected CCTexture2D textureDown;

        public readonly CCEventListenerTouchOneByOne touchListener;

        public FunkButton(string fileName) : base(fileName)
        {
            this.AnchorPoint = new CCPoint(0f, 0f);
            this.textureUp = this.SpriteFrame.Texture;
            this.textureDown = new CCTexture2D(fileName + "_pressed");

            this.touchListener = new CCEventListenerTouchOneByOne();
            this.touchListener.OnTouchBegan += this.ButtonTouchStarted;
            this.touchListener.OnTouchMoved += this.ButtonTouchMove;
            this.touchListener.OnTouchEnded += this.ButtonTouchEnded;
            // A touch this button claims is not passed on to listeners below it.
            this.touchListener.IsSwallowTouches = true;
            this.AddEventListener(this.touchListener, this);
        }

        #region set light

        public override void SetLight(int value)
        {
        }

        #endregion set light

        protected virtual bool ButtonTouchStarted(CCTouch touch, CCEvent ccevent)
        {
            if (this.IsThisButtonTouched(touch.Location, ccevent))
            {
                this.OnTouched();

                if (this.IsHelpMode)
                {
                    ShowHelpFor(this);
                    // Returning false leaves the touch unclaimed, so this listener gets no moved
                    // or ended calls for it.
                    return false;
                }

                if (this.IsBlocked)
                    return false;

                this.IsPushed = true;
                this.Texture = this.textureDown;

                this.WerfeDownEvent();
                // The count restarts at 0 for each new press.
                this.PushDuration = 0;

                this.Schedule(this.TimedPush, 1f);

                return true;
            }
            return false;
        }

        protected void TimedPush(float period)
        {
            if (this.IsPushed)
            {
                this.PushDuration++;
                if (this.PushDuration > 0)
                {
                    this.WerfePushEvent(this.PushDuration);
                }
            }
        }

        protected virtual void ButtonTouchEnded(CCTouch touch, CCEvent ccevent)
        {
            if (this.IsPushed)
            {
                this.IsPushed = false;

                this.Texture = this.textureUp;

                this.WerfeUpEvent();

                // A press released within the first second still sends one pushed event with time
                // 0. A press held for 2.3 s has already sent 1 and 2 from the ticks.
                if (this.PushDuration < 1)
                {
                    this.WerfePushEvent(0);
                }
                this.Unschedule(this.TimedPush);
            }
        }

        protected virtual void ButtonTouchMove(CCTouch touch, CCEvent ccevent)
        {
        }

        /// <summary>
        /// prüft, ob der touch sich im button befindet.
        /// </summary>
        protected bool IsThisButtonTouched(CCPoint touch, CCEvent ccevent)
        {
            var internalRect = ccevent.CurrentTarget.BoundingBoxTransformedToWorld;
            var b = internalRect.ContainsPoint(touch);
            if (!b)
                return b;

            // The touch only counts if the grandparent device is visible and TouchedGeraet returns
            // that same device for the point.
            var device = Parent.Parent as IFunkBasis;
            if (device == null)
                return b;

            if (!Parent.Parent.Visible)
                return false;

            b &= (device.TouchedGeraet(touch) == device);
            return b;
        }
    }
}
