/*
 * Holds the platform hooks: browser launch, thread sleep and sound creation are kept in internal
 * fields filled by the Set methods and read by OsInterop. Exit, store and info-dialog actions are
 * public fields that callers assign and invoke directly. Each setter replaces any earlier
 * delegate.
 */
using System;
using CommonLib.Generics;

namespace CommonLib
{
	public static class OsInteropSet
	{
		internal static Action<string> startWebBrowserMethod;
		internal static Action<int> threadSleepMethod;
		internal static Func<string, ISound> osSoundFactory;
		public static Action ExitApp;        
        public static Action OpenAppStoreForFullVersion;
        public static Action ShowInfoDialog;

		public static void SetStartWebBrowserMethod(Action<string> method)
		{
			startWebBrowserMethod = method;
		}

		public static void SetThreadSleep(Action<int> method)
		{
			threadSleepMethod = method;
		}

		public static void SetOsSoundFactory(Func<string, ISound> method)
		{
			osSoundFactory = method;
		}
	}
}
