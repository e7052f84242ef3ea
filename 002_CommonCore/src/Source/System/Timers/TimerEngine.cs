/*
 * Delay loop behind Timer: each pass waits Interval milliseconds, then raises ElapsedEvent if
 * still enabled. With AutoReset it loops again; otherwise it clears Enabled and ends.
 */
using System;
using System.Threading.Tasks;

namespace System.Timers
{
    internal class TimerEngine
{
	public event ElapsedEventHandler ElapsedEvent;

	public double Interval { get; set; }

	public bool AutoReset { get; set; }

	public bool Enabled { get; set; }

	public TimerEngine(double interval, bool autoReset, bool enabled)
	{
		this.Interval = interval;
		this.AutoReset = autoReset;
		this.Enabled = enabled;
	}

	public async void StartLoop()
	{
		while (true)
		{
			// The cast truncates Interval, so 99.9 waits 99 milliseconds.
			await Task.Delay((int)this.Interval).ConfigureAwait(false);
			try
			{
				if (this.Enabled)
				{
					this.RaiseTimerElapsed();

					if (!this.AutoReset) this.Enabled = false; else { continue; }
				}

				break;
			}
			catch
			{
				continue;
			}
		}
	}

	private void RaiseTimerElapsed()
	{
		if (this.ElapsedEvent != null)
			this.ElapsedEvent(this, new ElapsedEventArgs());
	}
}
}
