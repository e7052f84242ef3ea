/*
 * Shows an about dialog. OnCreate inflates the Infos layout, keeps the two text views and wires
 * the OK button to close the dialog. OnResume then fills those views, so it depends on OnCreate
 * having run first.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using SrcTutorApp.Main;

namespace SrcTutorApp.AndroidApp.Code
{
    /// <summary>
    /// Dialog-styled activity that shows the app's edition, version,
    /// copyright and support information.
    /// </summary>
    [Activity
       (Label = "About SRC-Tutor App",
        Theme = "@android:style/Theme.Dialog"
        )
    ]
    public class InfosActivity : Activity
    {
        public const int RequestCode = 1414;
        TextView _TextViewInfos;
        TextView _TextViewAdresse;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Infos);
        
            // Get our button from the layout resource, and attach an event to it
            Button buttonOk = FindViewById<Button>(Resource.Id.btnOk);
            buttonOk.Click += OkButtonOnClick;

            _TextViewInfos = FindViewById<TextView>(Resource.Id.tvInfoLabel);
            _TextViewAdresse = FindViewById<TextView>(Resource.Id.tvAdresse);
        }

        /// <summary>
        /// The text is rebuilt on each resume, so the year and edition are current whenever the
        /// dialog returns to the foreground.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            string s = "";
            // Only the non-full version gets an edition word; the full version leaves {0} empty.
            if ( !SrcTutorAppDelegate.IsFullVersion ) s = "tutorial ";
            string txtMsg = String.Format
                ( "SRC-Tutor App {0}: Android version 1.0 ({2})\n" +
                    "Copyright (c) 2012-{1} by WelmeVo", s, DateTime.Now.Year, AppController.AppVersion );
            _TextViewInfos.Text = txtMsg;
            _TextViewAdresse.Text = "Technical assistance: telleto factor · welmevo.org · welmevo.org/srctutorapp";
        }

        void OkButtonOnClick(object sender, EventArgs e)
        {
            Finish();
        }
    }
}
