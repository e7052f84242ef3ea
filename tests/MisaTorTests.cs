/*
 * These xUnit tests drive raster, page, display and button classes through a real CCWindow and
 * CCScene, injecting touches and clock ticks through the window. Each test checks one of three
 * things: rendered pixels turned into strings, rectangles from the last drawn frame, or the
 * ordered event log filled by handlers that Mit attaches. xUnit creates a new instance for each
 * test, so every test starts with its own window, scene and empty log.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CocosSharp;
using M423;
using MisaTor;
using MisaTor.Advanced;
using MisaTor.Help;
using Xunit;

namespace SrcTutorApp.Tests
{
    public class MisaTorTests
    {
        /// <summary>
        /// Test page whose display raster is a clone of the public Raster field, so painting works
        /// on a copy; the first Raster test shows a clone keeps its pixels when the source is
        /// inverted.
        /// </summary>
        private class Seite : DPage
        {
            public Raster Raster;
            protected override Raster GetRasterForDisplay() { return this.Raster.Clone(); }
        }

        private readonly CCWindow fenster = new CCWindow();
        private readonly CCScene szene;
        private readonly List<string> log = new List<string>();

        /// <summary>
        /// Running the window with the scene lets touches and ticks sent to the window reach
        /// children that tests add later.
        /// </summary>
        public MisaTorTests()
        {
            this.szene = new CCScene(this.fenster);
            this.fenster.RunWithScene(this.szene);
        }

        /// <summary>
        /// The raster is as wide as the longest line, and shorter lines are padded blank: "# #" and
        /// " #" give a 3x2 raster that renders as "# #| # ".
        /// </summary>
        private static Raster Zeilen(params string[] zeilen)
        {
            var raster = new Raster(zeilen.Max(z => z.Length));
            foreach (var zeile in zeilen) raster.AppendLine(zeile);
            return raster;
        }

        /// <summary>
        /// Renders row by row, with '#' for a set pixel and ' ' otherwise, and joins the rows with
        /// '|'.
        /// </summary>
        private static string Bild(Raster raster)
        {
            return string.Join("|", Enumerable.Range(0, raster.PixelCountHeight).Select(y =>
                new string(Enumerable.Range(0, raster.PixelCountWidth).Select(x => raster.HasPixel(x, y) ? '#' : ' ').ToArray())));
        }

        /// <summary>
        /// Press and release happen at the same point with one window tick between them, so the
        /// hold time comes from the tick and not from real time.
        /// </summary>
        private void Tippe(float x, float y, float sekunden)
        {
            this.fenster.SendTouchBegan(new CCPoint(x, y));
            this.fenster.Tick(sekunden);
            this.fenster.SendTouchEnded(new CCPoint(x, y));
        }

        /// <summary>
        /// Places the control at (100,100), adds it to the scene so touches reach it, and logs each
        /// event; the help entry records whether the sender is the control itself.
        /// </summary>
        private T Mit<T>(T taste) where T : FunkBaseButton
        {
            taste.Position = new CCPoint(100, 100);
            taste.OnDownEvent += c => this.log.Add("down");
            taste.OnPushedEvent += t => this.log.Add("pushed " + t);
            taste.OnUpEvent += c => this.log.Add("up");
            taste.ShowHelp += h => this.log.Add("help " + (h == taste));
            this.szene.AddChild(taste);
            return taste;
        }

        [Fact]
        public void Raster_ZeilenPixelUmkehrenKlonenLeerenRand()
        {
            var raster = Zeilen("# #", " #");
            Assert.Equal("# #| # ", Bild(raster));

            var klon = raster.Clone();
            raster.Inverse();
            Assert.Equal(" # |# #", Bild(raster));
            Assert.Equal("# #| # ", Bild(klon));
            raster.Clear();
            Assert.Equal("   |   ", Bild(raster));

            // A 4x3 frame has every border pixel set and its two inner pixels clear.
            Assert.Equal("####|#  #|####", Bild(Raster.GetMitRand(4, 3)));
        }

        [Fact]
        public void Raster_AddRasterSchneidetAbUndTextRasterHatDieBreiteDerZeichen()
        {
            var ziel = new Raster(3, 3);
            ziel.AddRaster(Zeilen("##", "##"), 2, 2);
            // AddRaster clips to the target. At (2,2) only the 2x2 block's top-left pixel lands,
            // at the target's bottom-right. At (-1,-1) only its bottom-right pixel lands, at
            // (0,0).
            ziel.AddRaster(Zeilen("##", "##"), -1, -1);
            Assert.Equal("#  |   |  #", Bild(ziel));

            var font = new Dictionary<string, Raster> { { "1", Zeilen("#", "#") }, { "7", Zeilen("###", "  #") } };
            // Glyphs sit side by side with one blank column between them: "7" (3 wide) + gap (1) +
            // "1" (1 wide) = 5. An empty string gives width 0.
            var text = Raster.GetTextRaster(z => font[z], "71");
            Assert.Equal(5, text.PixelCountWidth);
            Assert.Equal(9, text.PixelCountHeight);
            Assert.StartsWith("### #|  # #|     |", Bild(text));
            Assert.Equal(0, Raster.GetTextRaster(z => font[z], "").PixelCountWidth);
        }

        [Fact]
        public void DPage_MaltSeiteMitOverlayUndAufAnforderung()
        {
            var seite = new Seite { Raster = Zeilen("#  #", "    ") };
            Raster gemalt = null;
            seite.Paint += r => gemalt = r;
            seite.Repaint();
            Assert.Equal("#  #|    ", Bild(gemalt));

            // Adding the overlay repaints at once without a Repaint call. Its "##" at (1,1) fills
            // columns 1 and 2 of the second row, giving " ## ".
            var overlay = new Seite { Raster = Zeilen("##"), Location = new CCPoint(1, 1) };
            seite.AddOverlayPage(overlay);
            Assert.Equal("#  #| ## ", Bild(gemalt));

            gemalt = null;
            // Only the base page has a Paint handler, so a repaint of the overlay reaches the
            // page's Paint event.
            overlay.Repaint();
            Assert.NotNull(gemalt);

            // While AllowRepaint is false, Repaint raises nothing; setting it back to true raises
            // the held-back paint immediately.
            seite.AllowRepaint = false;
            gemalt = null;
            seite.Repaint();
            Assert.Null(gemalt);
            seite.AllowRepaint = true;
            Assert.NotNull(gemalt);

            seite.RemoveOverlayPage();
            Assert.Equal("#  #|    ", Bild(gemalt));
        }

        private FunkSmartDisplay Display()
        {
            // The display takes its size from the raster's Width and Height. Its page has lit
            // pixels at (0,0) and (2,1).
            var raster = new DisplayRaster(3, 2, 2, 1);
            var display = new FunkSmartDisplay((int)raster.Width, (int)raster.Height, raster);
            this.szene.AddChild(display);
            display.ShowPage(new Seite { Raster = Zeilen("#", "  #") });
            return display;
        }

        /// <summary>
        /// Returns the colours of the first two rectangles in the frame: the background and then
        /// the first lit pixel.
        /// </summary>
        private string Farben()
        {
            this.fenster.DrawFrame();
            return string.Join(" ", CCDrawingPrimitives.LastFrame.Take(2).Select(r => r.Color.R + "," + r.Color.G + "," + r.Color.B));
        }

        [Fact]
        public void Display_MaltDieLeuchtendenPixelDerSeiteNurMitStrom()
        {
            var display = Display();
            // Without power the display draws nothing, not even its background.
            this.fenster.DrawFrame();
            Assert.Empty(CCDrawingPrimitives.LastFrame);

            display.IsPowerOn = true;
            this.fenster.DrawFrame();
            var rechtecke = CCDrawingPrimitives.LastFrame.Select(r => r.Origin.X + "," + r.Origin.Y + "-" + r.Destination.X + "," + r.Destination.Y);
            // The first rectangle is the background. Each pixel is 2 units wide on a 3-unit step,
            // and row 0 sits at the top: pixel (2,1) starts at x 2*3=6 and y 5-3=2.
            Assert.Equal(new[] { "0,0-10,7", "0,5-2,7", "6,2-8,4" }, rechtecke);
        }

        [Fact]
        public void Display_LichtUndKontrastSetzenHintergrundUndPixelfarbe()
        {
            var display = Display();
            // The background colour changes even before power is on. Later, light and contrast are
            // checked together, so their combined effect is what each assertion pins.
            display.SetLight(0);
            Assert.Equal(113, display.Color.R);
            display.IsPowerOn = true;
            Assert.Equal("95,97,62 0,0,0", Farben());
            display.SetLight(7);
            Assert.Equal("211,126,25 84,34,0", Farben());
            display.SetKontrast(2);
            Assert.Equal("220,135,34 116,66,32", Farben());
            display.SetKontrast(8);
            display.SetLight(3);
            Assert.Equal("137,87,9 36,14,0", Farben());
        }

        [Fact]
        public void FunkButton_MeldetDownJedeSekundePushedUndUp()
        {
            // The tap at (10,10) misses the button and logs nothing. A 2.5 s hold logs one
            // "pushed" per whole second before "up". A 0.1 s tap logs "pushed 0" after "up".
            var taste = Mit(new FunkButton("m423_power") { IsPower = true });
            Tippe(10, 10, 1);
            Tippe(140, 130, 2.5f);
            Assert.False(taste.IsPushed);
            Tippe(140, 130, 0.1f);
            Assert.Equal(new[] { "down", "pushed 1", "pushed 2", "up", "down", "up", "pushed 0" }, this.log);
        }

        [Fact]
        public void FunkButton_GesperrtOderOhneStromOhneEreignisse()
        {
            // Without IsPower the first tap is ignored, and a blocked power button also stays
            // silent. Once unblocked, it fires even though IsPower stays false.
            var taste = Mit(new FunkButton("m423_power"));
            Tippe(140, 130, 1.5f);
            taste.IsPowerButton = true;
            taste.IsBlocked = true;
            Tippe(140, 130, 1.5f);
            Assert.Empty(this.log);
            taste.IsBlocked = false;
            Tippe(140, 130, 0.5f);
            Assert.Equal(new[] { "down", "up", "pushed 0" }, this.log);
        }

        [Fact]
        public void Hilfemodus_ZeigtHilfeStattZuHandeln()
        {
            // In help mode each control raises ShowHelp with itself instead of down, pushed or up.
            // Each control is removed before the next is added, so only one sits under the touch.
            var taste = Mit(new FunkButton("m423_power") { IsPower = true, IsHelpMode = true });
            Tippe(140, 130, 1.5f);
            this.szene.Children.Remove(taste);
            var knopf = Mit(new FunkDrehButton("m423_kanal") { IsPower = true, IsHelpMode = true, Mittelpunkt = new CCPoint(80, 80), RadiusInnen = 30 });
            Tippe(180, 180, 1.5f);
            this.szene.Children.Remove(knopf);
            Mit(new M423DistressTaste(new FunkLightButton("m423_distress_taste")) { IsPower = true, IsHelpMode = true });
            Tippe(160, 170, 1.5f);
            Assert.Equal(new[] { "help True", "help True", "help True" }, this.log);
        }

        [Fact]
        public void FunkLightButton_LeuchtetNachSetLightNurMitStrom()
        {
            // The light is the first child sprite. Without power it keeps the same colour at
            // levels 2 and 9, and SetLight only shows once power is on.
            var taste = new FunkLightButton("m423_licht");
            var licht = (CCSprite)taste.Children[0];
            taste.SetLight(2);
            Assert.Equal(new CCColor3B(223, 218, 215), licht.Color);
            taste.IsPower = true;
            Assert.Equal(new CCColor3B(231, 199, 163), licht.Color);
            taste.SetLight(9);
            Assert.Equal(new CCColor3B(255, 142, 7), licht.Color);
            taste.IsPower = false;
            Assert.Equal(new CCColor3B(223, 218, 215), licht.Color);
        }

        [Fact]
        public void FunkDrehButton_DrehenMeldetAufUndAbDerInnenkreisDrueckt()
        {
            var knopf = Mit(new FunkDrehButton("m423_kanal") { IsPower = true, Mittelpunkt = new CCPoint(80, 80), RadiusInnen = 30, RadiusAussen = 80 });
            knopf.OnTurnUpEvent += c => this.log.Add("auf");
            knopf.OnTurnDownEvent += c => this.log.Add("ab");
            // The touch starts 60 units right of the centre (180,180), between the inner radius 30
            // and the outer radius 80. It then moves along that circle at 20, 40, 60, 40 and 20
            // degrees: the two steps up log "auf" twice, and the two steps back log "ab" twice.
            this.fenster.SendTouchBegan(new CCPoint(240, 180));
            foreach (var grad in new[] { 20, 40, 60, 40, 20 })
            {
                Thread.Sleep(70);
                this.fenster.SendTouchMoved(new CCPoint(180 + 60 * (float)System.Math.Cos(grad * System.Math.PI / 180), 180 + 60 * (float)System.Math.Sin(grad * System.Math.PI / 180)));
            }
            this.fenster.SendTouchEnded(new CCPoint(240, 180));
            // A tap at the centre falls inside the inner circle and acts as a plain press.
            Tippe(180, 180, 0.1f);
            Assert.Equal(new[] { "auf", "auf", "ab", "ab", "down", "up", "pushed 0" }, this.log);
        }

        [Fact]
        public void FunkDistressButton_DeckelOeffnetPerWischenTasteNurOffenDeckelSchliesstSich()
        {
            // With the lid closed, a tap on the key logs nothing. The upward swipe opens the lid
            // after a 0.3 s tick.
            var notTaste = Mit(new M423DistressTaste(new FunkLightButton("m423_distress_taste") { Position = new CCPoint(30, 40) }) { IsPower = true });
            Tippe(160, 170, 1.5f);
            Assert.Empty(this.log);

            this.fenster.SendTouchBegan(new CCPoint(160, 150));
            this.fenster.SendTouchMoved(new CCPoint(160, 190));
            this.fenster.SendTouchEnded(new CCPoint(160, 190));
            this.fenster.Tick(0.3f);
            Assert.True(notTaste.IsOpen);
            Tippe(160, 170, 1.5f);
            // Here "pushed 1" comes before "up", unlike the plain button, where the final push
            // count follows "up".
            Assert.Equal(new[] { "down", "pushed 1", "up" }, this.log);

            // After another 1.5 s the lid closes by itself, and a tap adds no log entries.
            this.fenster.Tick(1.5f);
            Assert.False(notTaste.IsOpen);
            Tippe(160, 170, 1.5f);
            Assert.Equal(3, this.log.Count);
        }
    }
}
