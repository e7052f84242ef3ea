/*
 * Static helpers that MainActivity hands to the shared code as OS hooks: ending the process,
 * opening the store app for the full version, and showing the info screen. The last two start
 * their activities through MainActivity.Instance, so they only work once OnCreate has set it.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using SrcTutorApp.AndroidApp;
using CommonLib.Shared;

namespace SrcTutorApp.AndroidApp.Code
{
    public class AppController
    {

        /// <summary>
        /// Filled in MainActivity.OnCreate from the installed package's version name.
        /// </summary>
        public static string AppVersion;

        public static void CloseApp()
        {
            // Ends the whole process by its own id instead of finishing the activity.
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }

        public static void OpenAppStoreForFullVersion()
        {
            try
            {
                // Android returns null here when the store package is not installed; SetComponent
                // below then throws and the catch opens a plain view intent instead.
                Intent intent = MainActivity.Instance.PackageManager.GetLaunchIntentForPackage("com.android.vending");

                // Names the store's main activity explicitly so the search URI is handled inside
                // that app.
                ComponentName comp = new ComponentName("com.android.vending", "com.google.android.finsky.activities.MainActivity");
                intent.SetComponent(comp);
                intent.SetData(Android.Net.Uri.Parse("market://search?q=velsano"));
                MainActivity.Instance.StartActivity(intent);
            }
            catch
            {
                var uri = Android.Net.Uri.Parse("www.velsano.ch");
                var intent = new Intent(Android.Content.Intent.ActionView, uri);
                MainActivity.Instance.StartActivity(intent);
            }
        }

        public static void ShowInfoDialog()
        {
            // The static method has no context of its own, so the main activity builds the
            // explicit intent and starts it.
            Intent intent = new Intent(MainActivity.Instance, typeof(InfosActivity));
            
            MainActivity.Instance.StartActivity(intent);
        }
    }
}
