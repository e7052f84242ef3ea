/*
 * Splash activity that only shows the Splash layout; NoHistory keeps it off the back stack once
 * the user leaves it. It uses the same splash theme and icon as MainActivity but with full-sensor
 * orientation, and its code starts no other activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;

namespace SrcTutorApp.AndroidApp
{
    [Activity(Label = "SrcTutor App"
               , NoHistory = true
                , AlwaysRetainTaskState = true
                , LaunchMode = Android.Content.PM.LaunchMode.SingleInstance
                , Icon = "@drawable/icon"
                , Theme = "@style/Theme.Splash"
                , ScreenOrientation = ScreenOrientation.FullSensor
                , ConfigurationChanges = ConfigChanges.Orientation
                | ConfigChanges.Keyboard
                | ConfigChanges.KeyboardHidden
                | ConfigChanges.ScreenSize)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.Splash);
        }
    }
}
