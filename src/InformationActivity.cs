/*
 * Information screen where tapping one text view opens this app's Play Store listing, found by the
 * app's package name.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace KalkulatorWyplat
{
    [Activity(Label = "InformationActivity", Theme = "@style/AppTheme")]
    public class InformationActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityInformation);

            TextView oceńClick = FindViewById<TextView>(Resource.Id.textView6);
            oceńClick.Click += (e, o) => { RateApp(); };

        }

        public void RateApp()
        {
            string PackageName = Application.Context.PackageName;

            try
            {
                // The market: URI is tried first; if no installed app handles it,
                // ActivityNotFoundException leads to the same page over http, opened in a browser.
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + PackageName));
                // NewTask is needed because the start goes through the application context rather
                // than this activity.
                intent.AddFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + PackageName));
                intent.AddFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(intent);
            }

        }

    }
}
