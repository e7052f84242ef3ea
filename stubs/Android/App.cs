// Stand-in für Xamarin.Android: Android.App. Der Host lässt den Lebenszyklus einer Activity über Instrumentation laufen.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public bool NoHistory { get; set; }
        public Content.PM.LaunchMode LaunchMode { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        private readonly Dictionary<int, View> views = new Dictionary<int, View>();

        public bool IsFinishing { get; private set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnResume()
        {
        }

        protected internal virtual void OnPause()
        {
        }

        protected internal virtual void OnStop()
        {
        }

        /// <summary>
        /// zeigt das Layout dieser Id: seine Views mit android:id sind dann über FindViewById zu haben
        /// </summary>
        public void SetContentView(int layoutResID)
        {
            var app = this.GetType().Assembly;
            var name = Ressourcen.Name(app, "Layout", layoutResID);
            this.views.Clear();
            XNamespace android = "http://schemas.android.com/apk/res/android";
            foreach (var element in XDocument.Load(Ressourcen.Datei("layout", name)).Descendants())
            {
                var id = (string)element.Attribute(android + "id");
                if (id == null)
                    continue;
                View view = element.Name.LocalName == "Button" ? new Widget.Button()
                    : element.Name.LocalName == "TextView" ? new Widget.TextView() : new View();
                this.views[Ressourcen.Id(app, "Id", id.Substring(id.IndexOf('/') + 1))] = view;
            }
            Console.WriteLine("[Android] " + this.GetType().Name + " shows layout " + name);
        }

        public void SetContentView(View view)
        {
            // This stub drops the view and shows nothing, unlike Android, which makes the given
            // view the activity's content.
            this.views.Clear();
        }

        public T FindViewById<T>(int id) where T : View
        {
            View view;
            return this.views.TryGetValue(id, out view) ? view as T : null;
        }

        public void Finish()
        {
            this.IsFinishing = true;
            Console.WriteLine("[Android] screen closed: " + this.GetType().Name);
        }
    }

    public class Instrumentation
    {
        /// <summary>
        /// Monitors are kept in one static list shared by every instance, whereas Android keeps
        /// them per Instrumentation, so activities started through Context.StartActivity reach them
        /// here too.
        /// </summary>
        private static readonly List<ActivityMonitor> monitore = new List<ActivityMonitor>();

        public class ActivityResult
        {
        }

        public class ActivityMonitor
        {
            internal readonly string Klasse;

            public Activity LastActivity { get; internal set; }

            public ActivityMonitor(string cls, ActivityResult result, bool block)
            {
                // result and block are ignored here; on Android, a blocking monitor stops the
                // matching activity from starting.
                this.Klasse = cls;
            }
        }

        public ActivityMonitor AddMonitor(string cls, ActivityResult result, bool block)
        {
            var monitor = new ActivityMonitor(cls, result, block);
            monitore.Add(monitor);
            return monitor;
        }

        public void CallActivityOnCreate(Activity activity, Bundle icicle)
        {
            activity.OnCreate(icicle);
            foreach (var monitor in monitore)
            {
                if (monitor.Klasse == activity.GetType().FullName)
                    monitor.LastActivity = activity;
            }
        }

        public void CallActivityOnResume(Activity activity)
        {
            activity.OnResume();
        }

        public void CallActivityOnPause(Activity activity)
        {
            activity.OnPause();
        }

        public void CallActivityOnStop(Activity activity)
        {
            activity.OnStop();
        }
    }
}
