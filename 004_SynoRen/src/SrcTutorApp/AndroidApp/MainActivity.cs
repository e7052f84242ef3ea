/*
 * Entry activity that loads the saved user data, passes it to the CocosSharp application delegate
 * and runs the game inside this Android view. In OnCreate it also wires the shared OsInteropSet
 * hooks to Android code (exit, store, browser, sleep, sound factory, info dialog). It publishes
 * itself through the static Instance, which AppController and OsSound use as their context. The
 * one Benutzerdaten object lives as long as the activity and is written back to its file on every
 * pause and stop.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Microsoft.Xna.Framework;

using CocosSharp;
using SrcTutorApp.Main;
using CommonLib;
using SrcTutorApp.AndroidApp.Code;
using FunkCommon.Benutzer;

namespace SrcTutorApp.AndroidApp
{

    [Activity(Label = "SRC-Tutor App"
                , MainLauncher = true
                , AlwaysRetainTaskState = true
                , LaunchMode=Android.Content.PM.LaunchMode.SingleInstance
                , Icon = "@drawable/icon"
                , Theme = "@style/Theme.Splash"
                , ScreenOrientation = ScreenOrientation.SensorLandscape
                , ConfigurationChanges = ConfigChanges.Orientation
                | ConfigChanges.Keyboard
                | ConfigChanges.KeyboardHidden
                | ConfigChanges.ScreenSize)]
    public class MainActivity : AndroidGameActivity
    {
        /// <summary>
        /// Assigned in OnCreate and read by AppController and OsSound, which need an activity to
        /// start intents or create media players.
        /// </summary>
        private static Activity instance;
        public static Activity Instance
        {
            get { return instance; }
            set { instance = value; }
        }
        /// <summary>
        /// Loaded once and shared with the game delegate, so the values the game changes are the
        /// ones Speichern writes.
        /// </summary>
        private Benutzerdaten benutzerdaten;


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            CommonLib.OsInteropSet.ExitApp = AppController.CloseApp;
            CommonLib.OsInteropSet.OpenAppStoreForFullVersion = AppController.OpenAppStoreForFullVersion;

            // Set before the game starts, so the helpers that read Instance have a context when
            // game code calls them.
            instance = this;
            // Lade falls back to a new, empty object when the file is missing or cannot be read.
            benutzerdaten = Benutzerdaten.Lade();
            var application = new CCApplication();
            application.ApplicationDelegate = new SrcTutorAppDelegate(benutzerdaten);
            this.SetContentView(application.AndroidContentView);
            application.StartGame();
            OsInteropSet.SetStartWebBrowserMethod(this.StartBrowser);
            OsInteropSet.SetThreadSleep(System.Threading.Thread.Sleep);
            OsInteropSet.SetOsSoundFactory(OsSound.CreateSound);
            OsInteropSet.ShowInfoDialog = AppController.ShowInfoDialog;

            var ctx = this.ApplicationContext;
            // Flags 0 asks for no extra package details; only VersionName is kept.
            AppController.AppVersion = ctx.PackageManager.GetPackageInfo(ctx.PackageName, 0).VersionName;
        }


        public void StartBrowser(string URL)
        {
            var uri = Android.Net.Uri.Parse(URL);
            var intent = new Intent(Android.Content.Intent.ActionView, uri);
            this.StartActivity(intent);
        }


        protected override void OnStop()
        {
            // Saved here and again in OnStop; OnPause comes first, so the data is written even
            // when the activity is only paused.
            if (this.benutzerdaten != null)
            {
                this.benutzerdaten.Speichern();
            }
            base.OnStop();
        }

        protected override void OnPause()
        {
            if (this.benutzerdaten != null)
            {
                this.benutzerdaten.Speichern();
            }
            base.OnPause();
        }
    }
}
