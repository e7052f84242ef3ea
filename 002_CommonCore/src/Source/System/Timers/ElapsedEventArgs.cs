/*
 * Event data for timer ticks that records the local time of its creation as SignalTime.
 */
using System;

namespace System.Timers
{
	public class ElapsedEventArgs : EventArgs
	{
		private DateTime _signalTime;

		public DateTime SignalTime { get { return this._signalTime; } private set { this._signalTime= value; } }

		public ElapsedEventArgs()
		{
			SignalTime = DateTime.Now;
		}
	}
}
