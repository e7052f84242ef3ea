/*
 * The extern alias lets the tests name CommonCore's System.Timers.Timer as CommonCore::…, apart
 * from the framework type of the same name. The constructor enables sound and installs a factory
 * whose fake sounds log play and pauseAll calls. Dispose removes the factory so later tests start
 * without it. The remaining tests check that OsInterop does nothing without hooks and calls them
 * once set. They also check that both timers tick only between Start and Stop.
 */
extern alias CommonCore;

using System;
using System.Collections.Generic;
using System.Threading;
using CommonLib;
using CommonLib.Generics;
using Xunit;

namespace SrcTutorApp.Tests
{
    public class CommonCoreTests : IDisposable
    {
        /// <summary>
        /// Klang, der nur festhält, was mit ihm geschieht
        /// </summary>
        private class MerkKlang : ISound
        {
            /// <summary>
            /// Only Play and PauseAll are logged; the other members do nothing, and IsPlaying is
            /// always false.
            /// </summary>
            public readonly List<string> Log;
            public MerkKlang(List<string> log, string name) { this.Log = log; this.Name = name; }
            public string Name;
            public void Play(bool loop = false) { Log.Add("play " + Name); }
            public void Stop() { }
            public void SetPaused(bool paused) { }
            public bool Looping { get; set; }
            public bool IsPlaying { get { return false; } }
            public void PauseAll(bool paused) { Log.Add("pauseAll " + paused); }
            public void SetVolume(int prozent) { }
        }

        private readonly List<string> log = new List<string>();

        public CommonCoreTests()
        {
            MySound.Enabled = true;
            OsInteropSet.SetOsSoundFactory(name => new MerkKlang(this.log, name));
        }

        public void Dispose()
        {
            OsInteropSet.SetOsSoundFactory(null);
            MySound.Enabled = true;
        }

        [Fact]
        public void MySound_SpieltUeberDieFabrikDrosseltUndSchweigt()
        {
            // Only BeepOk and the pause are expected in the log. The two calls with 60000 add
            // nothing, and while Enabled is false neither PlaySound nor a new MySound's Play adds
            // anything.
            MySound.PlaySound("BeepOk");
            MySound.PlaySound("Beep1s", 60000);
            MySound.PlaySound("Beep3s", 60000);
            MySound.SetPausedAll(true);
            MySound.Enabled = false;
            MySound.PlaySound("Urgency");
            new MySound("Routine").Play();

            Assert.Equal(new[] { "play BeepOk", "pauseAll True" }, this.log);
        }

        [Fact]
        public void OsInterop_RuftDieGesetztenHakenSonstNichts()
        {
            // With no hooks set, the calls neither throw nor act, and GetOsSound gives null.
            OsInteropSet.SetOsSoundFactory(null);
            OsInterop.StartWebBrowser("http://welmevo.org");
            OsInterop.ThreadSleep(10);
            Assert.Null(OsInterop.GetOsSound("BeepOk"));

            OsInteropSet.SetStartWebBrowserMethod(url => this.log.Add("browser " + url));
            OsInteropSet.SetThreadSleep(ms => this.log.Add("sleep " + ms));
            OsInterop.StartWebBrowser("http://welmevo.org");
            OsInterop.ThreadSleep(10);
            // The hooks are reset to null so that later tests start without them.
            OsInteropSet.SetStartWebBrowserMethod(null);
            OsInteropSet.SetThreadSleep(null);

            Assert.Equal(new[] { "browser http://welmevo.org", "sleep 10" }, this.log);
        }

        [Fact]
        public void TimersTimer_TicktBisStopUndOhneAutoResetEinmal()
        {
            int ticks = 0;
            var timer = new CommonCore::System.Timers.Timer(20);
            timer.Elapsed += (s, e) => Interlocked.Increment(ref ticks);
            TicktBisStop(timer.Start, timer.Stop, () => ticks);

            int einmal = 0;
            // With AutoReset false the timer fires once and then reports itself disabled.
            var einzel = new CommonCore::System.Timers.Timer(20) { AutoReset = false };
            einzel.Elapsed += (s, e) => Interlocked.Increment(ref einmal);
            einzel.Start();
            Assert.True(SpinWait.SpinUntil(() => einmal >= 1, 2000));
            Thread.Sleep(200);
            Assert.Equal(1, einmal);
            Assert.False(einzel.Enabled);

            int nachDispose = 0;
            var entsorgt = new CommonCore::System.Timers.Timer(20);
            entsorgt.Elapsed += (s, e) => Interlocked.Increment(ref nachDispose);
            entsorgt.Start();
            // Dispose right after Start must stop any Elapsed within the next 200 ms.
            entsorgt.Dispose();
            Thread.Sleep(200);
            Assert.Equal(0, nachDispose);
        }

        [Fact]
        public void FormsTimer_TicktZwischenStartUndStop()
        {
            int ticks = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += (s, e) => Interlocked.Increment(ref ticks);
            // Before Start the Forms timer must not tick.
            Thread.Sleep(100);
            Assert.Equal(0, ticks);
            TicktBisStop(timer.Start, timer.Stop, () => ticks);
        }

        /// <summary>
        /// Starts the timer and waits up to 2 s for at least 3 ticks, then stops it. After 100 ms
        /// for a tick already in flight, the count must stay the same for another 200 ms. The
        /// handlers count with Interlocked because they may run on another thread.
        /// </summary>
        private static void TicktBisStop(Action start, Action stop, Func<int> ticks)
        {
            start();
            Assert.True(SpinWait.SpinUntil(() => ticks() >= 3, 2000));
            stop();
            Thread.Sleep(100);
            int nachStop = ticks();
            Thread.Sleep(200);
            Assert.Equal(nachStop, ticks());
        }
    }
}
