/*
 * Contract that maps a touch position to the sprite of the touched device.
 */
using CocosSharp;

namespace MisaTor
{
    public interface IFunkBasis
    {
        CCSprite TouchedGeraet(CCPoint touchPosition);
    }
}
