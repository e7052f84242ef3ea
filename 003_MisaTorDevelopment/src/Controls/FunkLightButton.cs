/*
 * Tints a child sprite behind the button with a light level while the button has power, and shows
 * a fixed off color otherwise. The last level is kept so that switching power back on restores it.
 */
using CocosSharp;

namespace MisaTor
{
    public class FunkLightButton : FunkButton
    {
        #region Fields

        private static CCColor3B offColor = new CCColor3B(223, 218, 215);
        /// <summary>
        /// Stored unclamped, so it can be reapplied whenever IsPower changes.
        /// </summary>
        private int lightValue;
        private readonly CCSprite leuchtSprite;

        #endregion

        #region Constructors

        public FunkLightButton(
            string fileName) :
            base(fileName)
        {
            leuchtSprite = new CCSprite();
            leuchtSprite.TextureRectInPixels = new CCRect(0, 0, ContentSize.Width, ContentSize.Height);
            leuchtSprite.Color = offColor;
            AddChild(leuchtSprite);
            leuchtSprite.ZOrder = ZOrder - 1; //seemed the sprite was hiding ontop of this bottom sprite
            // lightValue is still 0 here, so the sprite starts at offColor whether or not the
            // button has power.
            SetLight(lightValue);
        }

        #endregion

        public override bool IsPower
        {
            get
            {
                return base.IsPower;
            }
            set
            {
                base.IsPower = value;
                SetLight(lightValue);
            }
        }

        public override void SetLight(int value)
        {
            lightValue = value;

            if (IsPower)
            {
                // Clamping to 0..8 keeps each channel within byte range: level 8 gives 255, 142,
                // 7, and level 0 gives exactly offColor.
                if (value > 8) { value = 8; }
                if (value < 0) { value = 0; }
                byte r = (byte)(223 + 4 * value);
                byte g = (byte)(218 - 9.5 * value);
                byte b = (byte)(215 - 26 * value);
                leuchtSprite.Color = new CCColor3B(r, g, b);
            }
            else
            {
                leuchtSprite.Color = offColor;
            }
        }
    }
}
