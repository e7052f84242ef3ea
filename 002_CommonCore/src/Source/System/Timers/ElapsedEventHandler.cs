/*
 * Delegate type for handlers of the timer's elapsed event.
 */
namespace System.Timers
{
	public delegate void ElapsedEventHandler(object sender, ElapsedEventArgs e);
}
