/*
 * Android ISound implementation: each instance maps a sound name to a raw resource id and wraps
 * one MediaPlayer for it. A static list of running players lets SetPausedAll pause or resume all
 * started sounds at once; Play adds an instance, and Stop or the completion handler removes it.
 * When a sound finishes, the handler disposes the player and creates a fresh one for the same
 * resource, so the instance can play again. After Stop, Preload re-prepares the existing player
 * instead. MainActivity.Instance serves as the context for every player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Media;
using Android.Content;
using CommonLib.Generics;

namespace SrcTutorApp.AndroidApp
{
    /// <summary>
    /// Android Implementation
    /// </summary>
    public class OsSound : ISound
    {
        /// <summary>
        /// Handed to OsInteropSet in MainActivity, so shared code creates sounds by name.
        /// </summary>
        public static ISound CreateSound(string resName)
        {
            return new OsSound(resName);
        }

        /// <summary>
        /// Statische Methode um ein Wave File in der gesonderten Thread (non blocking) zu spielen
        /// </summary>
        /// <param name="name">Name der Datei z.B. Tuete.wav in Ordner RawRes</param>
        public static void PlaySound(string name)
        {
            // Not looping; once started, the instance stays reachable through runningPlayers until
            // it completes.
            OsSound sound = new OsSound(name);
            sound.Play(false);
        }

        private MediaPlayer mp;
        private int resId;
        private bool gestoppt;

        public static void SetPausedAll(bool paused)
        {
            try
            {
                // An exception from any player ends the loop quietly, so the players after it keep
                // their old state.
                foreach (var item in runningPlayers)
                {
                    item.SetPaused(paused);
                }
            }
            catch 
            {
            }
        }

        public OsSound(string resName)
        {
            resId = GetRessourceId(resName);
            // Unknown names give 0 and fall back to beepFalsch, e.g. "Foo" plays the same sound as
            // "BeepFalsch".
            if (resId == 0) resId = Resource.Raw.beepFalsch;
            mp = MediaPlayer.Create(MainActivity.Instance, resId);
        }

        public void Play(bool loop=false)
        {
            // Calling Play on a sound that is still playing does nothing; it does not restart it.
            if (this.IsPlaying) return;

            try
            {
                // This only does work after Stop, which leaves the player needing Prepare before
                // Start.
                Preload();
                mp.Looping = loop;
                mp.Start();
                // The check keeps the same instance in the list only once, however often it is
                // played.
                if (!runningPlayers.Contains(this))
                {
                    runningPlayers.Add(this);
                }
                // Unsubscribing first leaves exactly one handler on this player when Play is
                // called again.
                mp.Completion -= Mp_Completion;
                mp.Completion += Mp_Completion;
            }
            catch
            {
            }
        }

        public void Stop()
        {
            mp.Stop();
            // Marks the player so the next Play prepares it again through Preload.
            gestoppt = true;
            if (runningPlayers.Contains(this))
            {
                runningPlayers.Remove(this);
            }
        }

        public void SetPaused(bool paused)
        {
            if (paused)
            {
                mp.Pause();
            }
            else
            {
                mp.Start();
            }
        }

        /// <summary>
        /// Instance wrapper for the static SetPausedAll, so callers that only hold an ISound can
        /// pause every sound.
        /// </summary>
        public void PauseAll(bool paused)
        {
            SetPausedAll(paused);
        }

        public bool Looping
        {
            get { return mp.Looping ; }
            set { mp.Looping = value; }
        }

        public bool IsPlaying
        {
            get { return mp.IsPlaying; }
        }

        /// <summary>
        /// MediaPlayer.Create liefert den Player schon vorbereitet: erst nach Stop muss er es wieder werden
        /// </summary>
        public void Preload()
        {
            if (!gestoppt) return;
            mp.Prepare();
            gestoppt = false;
        }

        public void SetVolume(int prozent)
        {
            // Converts percent to the 0–1 factor MediaPlayer takes, the same for both channels;
            // for example 40 gives 0.4f.
            float v = prozent / 100f;
            mp.SetVolume(v, v);
        }

        private int GetRessourceId(string fileName)
        {
            int result;

            // Matches the names used by shared code to raw resource ids; any other name gives 0,
            // which the constructor replaces.
            switch (fileName)
            {
                case "AquaQuake":
                    result = Resource.Raw.aquaQuake; break;
                case "Beep1s":
                    result = Resource.Raw.beep1s; break;
                case "Beep3s":
                    result = Resource.Raw.beep3s; break;
                case "BeepDouble":
                    result = Resource.Raw.beepDouble; break;
                case "BeepFalsch":
                    result = Resource.Raw.beepFalsch; break;
                case "BeepOk":
                    result = Resource.Raw.beepOk; break;
                case "BeepTripple":
                    result = Resource.Raw.beepTripple; break;
                case "DistressAckEmpfang":
                    result = Resource.Raw.distressAckEmpfang; break;
                case "DistressSenden_Kurz":
                    result = Resource.Raw.distressSendenKurz; break;
                case "DistressEmpfang":
                    result = Resource.Raw.distressEmpfang; break;
                case "DistressSenden_Lang":
                    result = Resource.Raw.distressSendenLang; break;
                case "Rauschen":
                    result = Resource.Raw.rauschen; break;
                case "Rauschen_Ende":
                    result = Resource.Raw.rauschen_ende; break;
                case "Routine":
                    result = Resource.Raw.routine; break;
                case "StartRauschen":
                    result = Resource.Raw.startRauschen; break;
                case "Urgency":
                    result = Resource.Raw.urgency; break;
                default:
                    result = 0;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Shared by all instances; it holds sounds started by Play until they complete or are
        /// stopped.
        /// </summary>
        static List<OsSound> runningPlayers = new List<OsSound>();

        private void Mp_Completion(object sender, EventArgs e)
        {
            if (runningPlayers.Contains(this))
            {
                runningPlayers.Remove(this);
            }
            mp.Dispose();
            // A new player made with Create comes back already prepared, so a later Play can start
            // it without Preload.
            mp = MediaPlayer.Create(MainActivity.Instance, resId);
        }
    }
}
