// Stand-in für Xamarin.Android: Android.Content und Android.Content.PM. Eine Activity zu starten legt sie an und
// durchläuft OnCreate und OnResume; ein ACTION_VIEW wird gemeldet, wie das Gerät es öffnen würde.
using System;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;

namespace Android.Content
{
    public abstract class Context
    {
        public PackageManager PackageManager { get; } = new PackageManager();

        public Context ApplicationContext
        {
            // Returns the context itself, whereas Android returns the single application-wide
            // context.
            get { return this; }
        }

        public string PackageName
        {
            get { return XDocument.Load(Runtime.Ressourcen.Manifest).Root.Attribute("package").Value; }
        }

        public void StartActivity(Intent intent)
        {
            // An intent with neither a component type nor ACTION_VIEW does nothing here, whereas
            // Android throws ActivityNotFoundException when no activity matches it.
            if (intent.ComponentType != null)
            {
                var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
                Console.WriteLine("[Android] screen opened: " + intent.ComponentType.Name);
                var instrumentation = new Instrumentation();
                instrumentation.CallActivityOnCreate(activity, null);
                instrumentation.CallActivityOnResume(activity);
            }
            else if (intent.Action == Intent.ActionView)
            {
                Console.WriteLine("[Android] view: " + intent.Data);
            }
        }
    }

    public class ComponentName
    {
        public ComponentName(string pkg, string cls)
        {
        }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        public string Action { get; private set; }
        public Net.Uri Data { get; private set; }
        internal Type ComponentType { get; private set; }

        public Intent(string action, Net.Uri uri)
        {
            this.Action = action;
            this.Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            this.ComponentType = type;
        }

        public Intent SetComponent(ComponentName component)
        {
            // The component is ignored here; on Android, it names the activity that the intent
            // starts.
            return this;
        }

        public Intent SetData(Net.Uri data)
        {
            this.Data = data;
            return this;
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple, SingleTop, SingleTask, SingleInstance }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, SensorLandscape = 6, FullSensor = 10 }

    [Flags]
    public enum ConfigChanges { Keyboard = 16, KeyboardHidden = 32, Orientation = 128, ScreenSize = 1024 }

    public class PackageInfo
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
    }

    public class PackageManager
    {
        /// <summary>
        /// hier ist keine andere App installiert
        /// </summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            return null;
        }

        /// <summary>
        /// liest Paket und versionName aus dem Manifest der App
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            var manifest = XDocument.Load(Runtime.Ressourcen.Manifest).Root;
            return new PackageInfo
            {
                PackageName = manifest.Attribute("package").Value,
                VersionName = manifest.Attribute(XNamespace.Get("http://schemas.android.com/apk/res/android") + "versionName").Value
            };
        }
    }
}
