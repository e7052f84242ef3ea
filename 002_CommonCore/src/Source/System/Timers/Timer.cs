/*
 * Timer that drives a TimerEngine delay loop and re-raises each tick as Elapsed. Enabling starts
 * the engine's loop. Disabling turns off the current engine and swaps in a new one with the same
 * Interval and AutoReset, so a loop still in its delay finds its engine disabled and ends without
 * raising.
 */
using System;
using System.Threading.Tasks;

namespace System.Timers
{
	public class Timer : IDisposable
	{
		public Timer(double interval)
		{
			CreateTimer();
			Interval = interval;
		}

		public Timer() : this(0) { }

		public event ElapsedEventHandler Elapsed;

		private TimerEngine Task { get; set; }
		private void CreateTimer()
		{
			if (Task != null)
			{
				Task.Enabled = false;
				Task.ElapsedEvent -= Raise;
				// Interval and AutoReset still read the old engine here, so the settings carry
				// over to the new one.
				Task = new TimerEngine(Interval, this.AutoReset, false);
			}
			else
			{
				Task = new TimerEngine(0, true, false);
			}

			Task.ElapsedEvent += Raise;
		}

		public double Interval
		{
			get
			{
				return Task.Interval;
			}
			set
			{
				Task.Interval = value;
			}
		}

		public bool AutoReset
		{
			get
			{
				return Task.AutoReset;
			}
			set
			{
				Task.AutoReset = value;
			}
		}

		public bool Enabled { get { return Task.Enabled; } set { if (Task.Enabled != value) { Task.Enabled = value; if (value) Task.StartLoop(); else CreateTimer(); } } }

		public void Start()
		{
			this.Enabled = true;
		}

		public void Stop()
		{
			this.Enabled = false;
		}

		private void Raise(object sender, ElapsedEventArgs ee)
		{
			if (Elapsed != null)
				System.Threading.Tasks.Task.Run(() => { this.Elapsed(this, ee); });
		}

		public void Dispose()
		{
			Task.Enabled = false;
			Elapsed = null;
		}
	}
}
