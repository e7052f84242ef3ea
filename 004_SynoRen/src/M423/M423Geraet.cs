/*
 * Builds the M423 radio as a scene node. Its settings are fetched from the user data under the key
 * "M423Settings", with channel 16 and light 7 given as the default. A display shows the channel
 * page, and four controls are placed and wired to handlers. The handlers change shared state: the
 * settings object, which the channel page also holds, and the power flag, which goes to the
 * display and the controls. Because the page reads the same settings instance, a channel step
 * needs only a repaint. The distress key plays a sound when it reports a hold of three seconds.
 */
using CocosSharp;
using CommonLib.Generics;
using CommonLib.Shared;
using M423.Logic;
using MisaTor;
using MisaTor.Advanced;

namespace M423
{
    /// <summary>
    /// das M423: Display mit Kanalseite, Power-, Licht- und Distress-Taste und Kanalknopf
    /// </summary>
    public class M423Geraet : CCNode
    {
        #region Fields

        public const int KanalMin = 1;
        public const int KanalMax = 88;
        public const int LichtStufen = 8;

        private readonly M423Settings settings;
        private readonly IFunkControl[] bedienelemente;
        private bool isPower;

        public FunkSmartDisplay Display { get; private set; }
        public M423KanalSeite KanalSeite { get; private set; }
        public FunkButton PowerTaste { get; private set; }
        public FunkLightButton LichtTaste { get; private set; }
        public FunkDrehButton KanalKnopf { get; private set; }
        public M423DistressTaste DistressTaste { get; private set; }

        #endregion

        #region Constructors

        public M423Geraet(IBenutzerdaten benutzerdaten)
        {
            this.settings = benutzerdaten.GetDaten("M423Settings", new M423Settings { Kanal = 16, Licht = 7 });

            var raster = new DisplayRaster(M423KanalSeite.Breite, M423KanalSeite.Hoehe, 4, 1);
            // Display size comes from the raster's width and height, and an anchor of (0,0) puts
            // the display's lower-left corner at (200,330).
            this.Display = new FunkSmartDisplay((int)raster.Width, (int)raster.Height, raster) { AnchorPoint = new CCPoint(0, 0), Position = new CCPoint(200, 330) };
            this.KanalSeite = new M423KanalSeite(this.settings);
            this.Display.ShowPage(this.KanalSeite);

            this.DistressTaste = new M423DistressTaste(new FunkLightButton("m423_distress_taste") { Position = new CCPoint(30, 40) }) { Position = new CCPoint(40, 40) };
            this.PowerTaste = new FunkButton("m423_power") { IsPowerButton = true, Position = new CCPoint(40, 390) };
            this.LichtTaste = new FunkLightButton("m423_licht") { Position = new CCPoint(40, 310) };
            this.KanalKnopf = new FunkDrehButton("m423_kanal") { Position = new CCPoint(560, 200), Mittelpunkt = new CCPoint(80, 80), RadiusInnen = 30, RadiusAussen = 80 };
            // The controls in this array receive every power and light change; both handlers
            // update the display separately.
            this.bedienelemente = new IFunkControl[] { this.DistressTaste, this.PowerTaste, this.LichtTaste, this.KanalKnopf };

            this.AddChild(this.Display);
            this.AddChild(this.DistressTaste);
            this.AddChild(this.PowerTaste);
            this.AddChild(this.LichtTaste);
            this.AddChild(this.KanalKnopf);

            this.PowerTaste.OnDownEvent += this.PowerGedrueckt;
            this.LichtTaste.OnDownEvent += this.LichtGedrueckt;
            // Each turn event moves the channel exactly one step and ignores the control passed
            // in.
            this.KanalKnopf.OnTurnUpEvent += c => this.KanalSchritt(1);
            this.KanalKnopf.OnTurnDownEvent += c => this.KanalSchritt(-1);
            this.DistressTaste.OnPushedEvent += this.DistressGehalten;

            // Applies the stored light level at construction, so the display and the controls
            // match the saved setting before any key is pressed.
            this.SetzeLicht();
        }

        #endregion

        #region Events

        /// <summary>
        /// jeder Druck schaltet das Gerät ein oder aus
        /// </summary>
        private void PowerGedrueckt(IFunkControl taste)
        {
            // isPower starts false, so the first press switches the device on; the power state is
            // not written to the settings.
            this.isPower = !this.isPower;
            this.Display.IsPowerOn = this.isPower;
            foreach (var element in this.bedienelemente)
            {
                element.IsPower = this.isPower;
            }
        }

        /// <summary>
        /// jeder Druck stellt das Licht eine Stufe weiter (0 bis 7)
        /// </summary>
        private void LichtGedrueckt(IFunkControl taste)
        {
            // Example: light 7 plus 1 gives 8, and 8 % 8 wraps to 0; the new level is kept in the
            // settings object shared with the user data.
            this.settings.Licht = (this.settings.Licht + 1) % LichtStufen;
            this.SetzeLicht();
        }

        private void SetzeLicht()
        {
            this.Display.SetLight(this.settings.Licht);
            foreach (var element in this.bedienelemente)
            {
                element.SetLight(this.settings.Licht);
            }
        }

        /// <summary>
        /// stellt den Kanal um einen Schritt weiter, von 88 auf 1 und von 1 auf 88
        /// </summary>
        private void KanalSchritt(int schritt)
        {
            // Shifts the channel into 0..87, adds the step plus KanalMax so a step of -1 cannot go
            // negative, wraps, and shifts back. Example: channel 1 down gives (1-1-1+88)%88+1 =
            // 88; channel 88 up gives (88-1+1+88)%88+1 = 1.
            this.settings.Kanal = (this.settings.Kanal - KanalMin + schritt + KanalMax) % KanalMax + KanalMin;
            this.KanalSeite.Repaint();
        }

        /// <summary>
        /// drei Sekunden auf der offenen Distress-Taste senden den Notruf
        /// </summary>
        private void DistressGehalten(int sekunden)
        {
            // Only a count of exactly 3 plays the sound; any other count passed in does nothing.
            if (sekunden == 3)
            {
                MySound.PlaySound("DistressSenden_Lang");
            }
        }

        #endregion
    }
}
