/*
 * WinForms-style timer built on System.Timers.Timer: each Elapsed is re-raised as Tick, so Tick
 * handlers run on a thread pool thread. Interval is in milliseconds, and reading it truncates the
 * underlying double.
 */
using System.Timers;
namespace System.Windows.Forms
{
	public class Timer
	{

		readonly System.Timers.Timer timer;
		public Timer()
		{
			timer = new System.Timers.Timer();
			timer.Elapsed += MakeTick;
		}

		public int Interval { get { return (int)timer.Interval; } set { timer.Interval = value; } }

		public event EventHandler Tick;

		public void Start()
		{
			this.timer.Start();
		}

		public void Stop()
		{
			this.timer.Stop();
		}

		public void Dispose()
		{
		}

		void MakeTick(object sender, ElapsedEventArgs e)
		{
			if (Tick != null) Tick(this, new EventArgs());
		}
	}
}
