using CocosSharp;
using MisaTor;

namespace M423
{
    /// <summary>
    /// Notschalter des M423: Abdeckung mit vier Bildern, darunter die Distress-Taste
    /// </summary>
    public class M423DistressTaste : FunkDistressButton
    {
        public M423DistressTaste(FunkLightButton taste)
            : base(taste, new CCRect(0, 0, 120, 140), "m423_distress_0", "m423_distress_1", "m423_distress_2", "m423_distress_3")
        {
        }
    }
}
