/*
 * Static entry points that call whichever platform delegates were registered through OsInteropSet;
 * if none is registered, the calls do nothing and GetOsSound returns null.
 */
using CommonLib.Generics;

namespace CommonLib
{
	public static class OsInterop
	{
		public static void StartWebBrowser(string url)
		{
			OsInteropSet.startWebBrowserMethod?.Invoke(url);
		}

		public static void ThreadSleep(int millisecondsTimeout)
		{
			OsInteropSet.threadSleepMethod?.Invoke(millisecondsTimeout);
		}

		public static ISound GetOsSound(string resName)
		{
			return OsInteropSet.osSoundFactory?.Invoke(resName);
		}
	}
}
