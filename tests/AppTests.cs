using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Android.App;
using Android.Widget;
using CocosSharp;
using CommonLib;
using FunkCommon.Benutzer;
using FunkCommon.Bewertung;
using M423;
using SrcTutorApp.AndroidApp;
using SrcTutorApp.AndroidApp.Code;
using SrcTutorApp.Main;
using Xunit;

namespace SrcTutorApp.Tests
{
    public class AppTests : IDisposable
    {
        private readonly Instrumentation android = new Instrumentation();
        /// <summary>
        /// A new Guid per test instance keeps the data files of different tests apart.
        /// </summary>
        private readonly string ordner = Path.Combine(Path.GetTempPath(), "srctutor-" + Guid.NewGuid());
        private readonly StringWriter ausgabe = new StringWriter();
        private readonly TextWriter konsole = Console.Out;

        public AppTests()
        {
            // die Benutzerdaten der Tests liegen in einem eigenen Ordner
            Directory.CreateDirectory(this.ordner);
            // The data file is expected directly in this folder (see Datei), and the child process
            // in Beenden_EndetDenProzess gets the same variable.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this.ordner);
            // The stubs report sounds, views and process end only on the console, so the tests
            // capture it here and Dispose restores the original writer.
            Console.SetOut(this.ausgabe);
        }

        public void Dispose()
        {
            Console.SetOut(this.konsole);
            if (Directory.Exists(this.ordner)) Directory.Delete(this.ordner, true);
        }

        private string Datei { get { return Path.Combine(this.ordner, "SRC_tutorapp3_data.xml"); } }

        /// <summary>
        /// Create followed by Resume matches an Android launch. Afterwards SharedApplication has a
        /// MainWindow with a running scene. Every call builds a fresh activity, which
        /// Neustart_KanalUndLichtKommenWieder uses to simulate a restart.
        /// </summary>
        private MainActivity Starte()
        {
            var activity = new MainActivity();
            this.android.CallActivityOnCreate(activity, null);
            this.android.CallActivityOnResume(activity);
            return activity;
        }

        private static CCWindow Fenster { get { return CCApplication.SharedApplication.MainWindow; } }
        /// <summary>
        /// This assumes the M423Geraet is the first child of the running scene; any other node
        /// there makes the cast throw.
        /// </summary>
        private static M423Geraet Geraet { get { return (M423Geraet)Fenster.RunningScene.Children[0]; } }

        /// <summary>
        /// Gives the centre of the node's world bounding box. For example, origin (100, 200) and
        /// size 120×140 give (160, 270).
        /// </summary>
        private static CCPoint Mitte(CCNode node)
        {
            var box = node.BoundingBoxTransformedToWorld;
            return new CCPoint(box.Origin.X + box.Size.Width / 2, box.Origin.Y + box.Size.Height / 2);
        }

        /// <summary>
        /// The tick between begin and end lets scheduled selectors run for that long. The distress
        /// test passes 3 seconds to hold the button.
        /// </summary>
        private static void Tippe(CCPoint punkt, float sekunden = 0.1f)
        {
            Fenster.SendTouchBegan(punkt);
            Fenster.Tick(sekunden);
            Fenster.SendTouchEnded(punkt);
        }

        /// <summary>
        /// Starts 60 units right of the knob centre and moves along that circle to 20°, 40° and
        /// 60°. At 20° the point is about (X+56.4, Y+20.5). Real sleeps, not Tick, separate the
        /// moves. The touch ends at the centre.
        /// </summary>
        private static void DreheKanalHoch()
        {
            var mitte = Mitte(Geraet.KanalKnopf);
            Fenster.SendTouchBegan(new CCPoint(mitte.X + 60, mitte.Y));
            foreach (var grad in new[] { 20, 40, 60 })
            {
                System.Threading.Thread.Sleep(70);
                Fenster.SendTouchMoved(new CCPoint(mitte.X + 60 * (float)Math.Cos(grad * Math.PI / 180), mitte.Y + 60 * (float)Math.Sin(grad * Math.PI / 180)));
            }
            Fenster.SendTouchEnded(mitte);
        }

        /// <summary>
        /// Encodes one drawn frame as "R,G,B:x,y x,y …", with the display colour before the colon
        /// and the origins of the drawn rectangles after it. Tests split at ':' to compare light
        /// and channel separately.
        /// </summary>
        private static string Bild()
        {
            Fenster.DrawFrame();
            var farbe = Geraet.Display.Color;
            return farbe.R + "," + farbe.G + "," + farbe.B + ":" + string.Join(" ", CCDrawingPrimitives.LastFrame.Select(r => r.Origin.X + "," + r.Origin.Y));
        }

        [Fact]
        public void Start_LaedtDatenStartetSpielSetztHakenUndLiestVersion()
        {
            var activity = Starte();

            Assert.Same(activity, MainActivity.Instance);
            Assert.IsType<SrcTutorAppDelegate>(CCApplication.SharedApplication.ApplicationDelegate);
            Assert.IsType<M423Geraet>(Geraet);
            Assert.NotNull(OsInterop.GetOsSound("BeepOk"));
            Assert.NotNull(OsInteropSet.ShowInfoDialog);
            Assert.Equal("1.0.2", AppController.AppVersion);
            Assert.False(SrcTutorAppDelegate.IsFullVersion);
        }

        [Fact]
        public void Szene_PowerKanalknopfLichttasteUndNotruf()
        {
            Starte();
            Fenster.DrawFrame();
            // With the power off, the device draws no rectangles.
            Assert.Empty(CCDrawingPrimitives.LastFrame);
            Tippe(Mitte(Geraet.PowerTaste));
            Assert.True(Geraet.Display.IsPowerOn);
            var kanal16 = Bild();
            DreheKanalHoch();
            // Turning the knob changes only the rectangles part of the frame.
            Assert.NotEqual(kanal16.Split(':')[1], Bild().Split(':')[1]);
            Tippe(Mitte(Geraet.LichtTaste));
            // The light key changes only the display colour.
            Assert.NotEqual(kanal16.Split(':')[0], Bild().Split(':')[0]);

            // Drags 40 units upward across the cover and waits half a second. The test then holds
            // the single FunkLightButton beneath it for 3 seconds and expects the long distress
            // sound.
            var deckel = Mitte(Geraet.DistressTaste);
            Fenster.SendTouchBegan(deckel);
            Fenster.SendTouchMoved(new CCPoint(deckel.X, deckel.Y + 40));
            Fenster.SendTouchEnded(new CCPoint(deckel.X, deckel.Y + 40));
            Fenster.Tick(0.5f);
            Tippe(Mitte(Geraet.DistressTaste.Children.OfType<MisaTor.FunkLightButton>().Single()), 3);
            Assert.Contains("[Android] sound started: distressSendenLang", this.ausgabe.ToString());
        }

        [Fact]
        public void Neustart_KanalUndLichtKommenWieder()
        {
            var activity = Starte();
            Tippe(Mitte(Geraet.PowerTaste));
            var vorher = Bild();
            DreheKanalHoch();
            Tippe(Mitte(Geraet.LichtTaste));
            var eingestellt = Bild();
            Assert.NotEqual(vorher, eingestellt);
            // Pause and stop end the first activity; the second Starte must bring back channel and
            // light once the power is on again.
            this.android.CallActivityOnPause(activity);
            this.android.CallActivityOnStop(activity);

            Starte();
            Tippe(Mitte(Geraet.PowerTaste));
            Assert.Equal(eingestellt, Bild());
        }

        [Fact]
        public void Benutzerdaten_UeberlebenNeustartBewertungNur()
        {
            // Saved values survive a reload through the file. A rating set with SaveBewertung
            // stays only in the object it was set on: the reloaded data gives NichtBewertet.
            var daten = Benutzerdaten.Lade();
            daten.SaveDaten("Punkt", new CCPoint(3, 4));
            daten.SaveDaten("Name", "Anna");
            daten.SaveBewertung("Spruch", eBewertung.Richtig);
            Assert.True(daten.Speichern());

            var geladen = Benutzerdaten.Lade();
            Assert.Equal(4, geladen.GetDaten<CCPoint>("Punkt").Y);
            Assert.Equal("Anna", geladen.GetDaten<string>("Name"));
            // A key that is missing gives the passed default.
            Assert.Equal(7, geladen.GetDaten("Fehlt", 7));
            Assert.Equal(eBewertung.Richtig, daten.GetBewertung("Spruch"));
            Assert.Equal(eBewertung.NichtBewertet, geladen.GetBewertung("Spruch"));
        }

        [Fact]
        public void Benutzerdaten_KaputteDateiWirdGeloeschtUndNeuBegonnen()
        {
            // Lade deletes an unreadable file and starts empty, and Speichern then writes a new
            // file.
            File.WriteAllText(this.Datei, "<kaputt");
            var daten = Benutzerdaten.Lade();
            Assert.False(File.Exists(this.Datei));
            Assert.Equal("neu", daten.GetDaten("Name", "neu"));
            Assert.True(daten.Speichern());
            Assert.True(File.Exists(this.Datei));
        }

        [Fact]
        public void Infodialog_ZeigtAusgabeVersionJahrUndAdresseOkSchliesst()
        {
            Starte();
            var monitor = this.android.AddMonitor(typeof(InfosActivity).FullName, null, false);
            OsInteropSet.ShowInfoDialog();
            var infos = (InfosActivity)monitor.LastActivity;

            Assert.Equal("SRC-Tutor App tutorial : Android version 1.0 (1.0.2)\nCopyright (c) 2012-" + DateTime.Now.Year + " by WelmeVo",
                infos.FindViewById<TextView>(Resource.Id.tvInfoLabel).Text);
            Assert.Contains("welmevo.org/srctutorapp", infos.FindViewById<TextView>(Resource.Id.tvAdresse).Text);
            // Clicking OK must finish the activity.
            infos.FindViewById<Button>(Resource.Id.btnOk).PerformClick();
            Assert.True(infos.IsFinishing);
        }

        [Fact]
        public void Vollversion_OhneStoreAppOeffnetDieWebseite()
        {
            Starte();
            OsInteropSet.OpenAppStoreForFullVersion();
            Assert.Contains("[Android] view: www.velsano.ch", this.ausgabe.ToString());
        }

        [Fact]
        public void Browser_ZeigtDieUrl()
        {
            Starte();
            OsInterop.StartWebBrowser("http://welmevo.org/srctutorapp");
            Assert.Contains("[Android] view: http://welmevo.org/srctutorapp", this.ausgabe.ToString());
        }

        [Fact]
        public void Beenden_EndetDenProzess()
        {
            // The process end is tested in a separate host process, because the stub's KillProcess
            // calls Environment.Exit, which would otherwise end the test runner. The test expects
            // exit code 0, the end line last, and the data file written.
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "TutorAppHost.dll")) { RedirectStandardOutput = true };
            start.Environment["XDG_CONFIG_HOME"] = this.ordner;
            using (var prozess = Process.Start(start))
            {
                var text = prozess.StandardOutput.ReadToEnd();
                prozess.WaitForExit();
                Assert.Equal(0, prozess.ExitCode);
                Assert.EndsWith("[Android] process ended", text.Trim());
            }
            Assert.True(File.Exists(this.Datei));
        }

        [Fact]
        public void Klaenge_SpielenSchleifeLautstaerkeUnbekanntPausierenImHintergrund()
        {
            var activity = Starte();
            var rauschen = OsInterop.GetOsSound("Rauschen");
            // Going to the background pauses the looping sound and resuming starts it again. A
            // Play after Stop must also start again, even though the MediaPlayer stub requires
            // Prepare after Stop. An unknown name leads to beepFalsch.
            rauschen.Play(true);
            rauschen.SetVolume(50);
            OsInterop.GetOsSound("Gibtsnicht").Play();
            this.android.CallActivityOnPause(activity);
            this.android.CallActivityOnResume(activity);
            rauschen.Stop();
            rauschen.Play(true);
            rauschen.Stop();

            // ein Klang spielt nach dem Vorladen und nach seinem Ende wieder
            var piep = (OsSound)OsInterop.GetOsSound("BeepOk");
            piep.Preload();
            piep.Play();
            // The test waits up to 30×100 ms for the stub's timer to end the clip, then plays it
            // again. It expects two "started" lines for beepOk.
            for (int i = 0; i < 30 && piep.IsPlaying; i++)
                System.Threading.Thread.Sleep(100);
            System.Threading.Thread.Sleep(100);
            piep.Play();

            var zeilen = this.ausgabe.ToString().Split('\n');
            Assert.Contains("[Android] sound started: beepFalsch", zeilen);
            Assert.Equal(new[] { "started: rauschen (loop)", "volume: rauschen 50%", "paused: rauschen", "started: rauschen (loop)", "stopped: rauschen",
                "started: rauschen (loop)", "stopped: rauschen" },
                zeilen.Where(z => z.Contains("rauschen")).Select(z => z.Substring("[Android] sound ".Length)));
            Assert.Equal(2, zeilen.Count(z => z == "[Android] sound started: beepOk"));
        }

        [Fact]
        public void Splash_ZeigtDasSplashLayout()
        {
            this.android.CallActivityOnCreate(new SplashActivity(), null);
            Assert.Contains("[Android] SplashActivity shows layout Splash", this.ausgabe.ToString());
        }
    }
}
