// Stand-in für Xamarin.Android: Android.OS und Android.Net.
using System;

namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Process
    {
        public static int MyPid()
        {
            return Environment.ProcessId;
        }

        /// <summary>
        /// beendet den Prozess, wenn es dieser ist
        /// </summary>
        public static void KillProcess(int pid)
        {
            // This stub ignores any other pid, unlike Android, which sends that process a kill
            // signal.
            if (pid != MyPid())
                return;
            Console.WriteLine("[Android] process ended");
            Console.Out.Flush();
            Environment.Exit(0);
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}
