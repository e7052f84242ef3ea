// Stand-in für Xamarin.Android: Android.Media. Ein Gerät zum Abspielen gibt es hier nicht: der Player meldet,
// was er tut, und ist nach der Dauer seiner WAV-Datei fertig, wenn er nicht in Schleife läuft. Wie auf Android
// kommt er vorbereitet aus Create, startet nach Stop erst wieder nach Prepare, und nach Dispose ist er nicht mehr
// zu gebrauchen; ein Aufruf im falschen Zustand wirft InvalidOperationException (Androids IllegalStateException).
using System;
using System.IO;
using System.Threading;
using Android.Content;
using Android.Runtime;

namespace Android.Media
{
    public class MediaPlayer : IDisposable
    {
        private readonly string name;
        private readonly int dauerMs;
        private Timer ende;
        private bool vorbereitet = true;
        private bool entsorgt;
        private bool spielt;
        private bool looping;

        public bool Looping { get { this.Lebt(); return this.looping; } set { this.Lebt(); this.looping = value; } }
        public bool IsPlaying { get { this.Lebt(); return this.spielt; } }
        public event EventHandler Completion;

        private MediaPlayer(string name, string datei)
        {
            this.name = name;
            var kopf = new byte[44];
            using (var wav = File.OpenRead(datei))
                wav.ReadExactly(kopf, 0, kopf.Length);
            this.dauerMs = (int)(BitConverter.ToInt32(kopf, 40) * 1000L / BitConverter.ToInt32(kopf, 28));
        }

        /// <summary>
        /// Player für die raw-Ressource dieser Id, null wenn ihre Datei fehlt
        /// </summary>
        public static MediaPlayer Create(Context context, int resid)
        {
            var name = Ressourcen.Name(context.GetType().Assembly, "Raw", resid);
            var datei = Ressourcen.Datei("raw", name);
            return datei == null ? null : new MediaPlayer(name, datei);
        }

        public void Start()
        {
            if (this.IsPlaying)
                return;
            if (!this.vorbereitet)
                throw new InvalidOperationException("start: " + this.name + " ist nicht vorbereitet");
            this.spielt = true;
            Console.WriteLine("[Android] sound started: " + this.name + (this.Looping ? " (loop)" : ""));
            if (!this.Looping)
                this.ende = new Timer(_ => { this.spielt = false; this.Completion?.Invoke(this, EventArgs.Empty); }, null, this.dauerMs, Timeout.Infinite);
        }

        public void Pause()
        {
            this.Halt("paused");
        }

        public void Stop()
        {
            this.Halt("stopped");
            this.vorbereitet = false;
        }

        private void Halt(string wie)
        {
            this.ende?.Dispose();
            if (!this.IsPlaying)
                return;
            this.spielt = false;
            Console.WriteLine("[Android] sound " + wie + ": " + this.name);
        }

        public void Prepare()
        {
            this.Lebt();
            if (this.vorbereitet)
                throw new InvalidOperationException("prepare: " + this.name + " ist schon vorbereitet");
            this.vorbereitet = true;
        }

        public void SetVolume(float leftVolume, float rightVolume)
        {
            this.Lebt();
            Console.WriteLine("[Android] sound volume: " + this.name + " " + (int)(leftVolume * 100) + "%");
        }

        public void Dispose()
        {
            this.ende?.Dispose();
            this.entsorgt = true;
        }

        private void Lebt()
        {
            if (this.entsorgt)
                throw new ObjectDisposedException(nameof(MediaPlayer));
        }
    }
}
