/*
 * Computes a net overtime amount from five numeric fields and shows it in a dialog, and loads an
 * ad banner when the screen opens. OnCreate sets the layout, requests the banner and stores the
 * five EditText fields and two buttons in fields that the click handlers capture. The calculate
 * handler parses the fields, builds a gross amount in two steps and scales it to 71.3 percent. It
 * then passes the text to ShowMessage, which also reports invalid input. The reset handler empties
 * all five fields.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Gms.Ads;
using Android.Support.V7.App;
using System.Globalization;

namespace KalkulatorWyplat
{
    [Activity(Label = "GodzinyActivity", Theme = "@style/AppTheme")]
    public class GodzinyActivity : Activity
    {
        AdView mAdView;

        /// <summary>
        /// Read by the calculate handler, in order, into godziny, stawka, IlePodwyzki, Rodzaj and
        /// Diety, and emptied by the reset handler; they are null until OnCreate assigns them.
        /// </summary>
        EditText EDT1;
        EditText EDT2;
        EditText EDT3;
        EditText EDT4;
        EditText EDT5;

        Button button1;
        Button button2;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityGodziny);



            // The banner request is built with no extra options and loaded once, when the screen
            // is created.
            mAdView = FindViewById<AdView>(Resource.Id.adView);
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);



            EDT1 = FindViewById<EditText>(Resource.Id.editText1);
            EDT2 = FindViewById<EditText>(Resource.Id.editText2);
            EDT3 = FindViewById<EditText>(Resource.Id.editText3);
            EDT4 = FindViewById<EditText>(Resource.Id.editText4);
            EDT5 = FindViewById<EditText>(Resource.Id.editText5);

            button1 = FindViewById<Button>(Resource.Id.obliczB1);
            button2 = FindViewById<Button>(Resource.Id.resetB1);



            button1.Click += (e,o) => 
            {
                Double godziny = 0;
                Double stawka = 0;
                Double IlePodwyzki = 0;
                Double Rodzaj = 0;
                Double Diety = 0;

                // Empty fields count as zero. Input is parsed with the invariant culture, so only
                // a dot works as the decimal separator; a comma or any non-numeric text is reported
                // as an invalid number.
                Boolean poprawne = true;
                if (EDT1.Text != String.Empty) { poprawne &= Double.TryParse(EDT1.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out godziny); }
                if (EDT2.Text != String.Empty) { poprawne &= Double.TryParse(EDT2.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out stawka); }
                if (EDT3.Text != String.Empty) { poprawne &= Double.TryParse(EDT3.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out IlePodwyzki); }
                if (EDT4.Text != String.Empty) { poprawne &= Double.TryParse(EDT4.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Rodzaj); }
                if (EDT5.Text != String.Empty) { poprawne &= Double.TryParse(EDT5.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Diety); }
                // The &= keeps poprawne false once any field fails, so every field is still tried
                // but no amount is computed from a partial parse.
                if (!poprawne) { this.ShowMessage("Nieprawidłowa liczba"); return; }

                // IlePodwyzki is a percentage of godziny times stawka. Diety is added here, so it
                // also goes through the later 71.3 scaling. Example: fields 10, 20, 50, 100, 30
                // give obliczenia1 = 10*20*0.5 + 30 = 130.
                Double obliczenia1 = godziny * stawka * (IlePodwyzki / 100) + Diety;
                Double obliczenia2 = 0;
                // A value of 100 doubles the base; any other value is used as a percentage.
                if (Rodzaj == 100)
                { obliczenia2 = godziny * stawka * 2 + obliczenia1; }
                else
                { obliczenia2 = godziny * stawka * (Rodzaj / 100) + obliczenia1; }
                // Continuing the example, Rodzaj 100 gives obliczenia2 = 10*20*2 + 130 = 530 and
                // obliczenia3 = 5.30 * 71.3 = 377.89; Rodzaj 50 would give 230 and 163.99.
                Double obliczenia3 = (obliczenia2 / 100) * 71.3;

                // ToString uses the current culture, so the shown separator can be a comma even
                // though input must use a dot.
                this.ShowMessage(("Kwota netto za nadgodziny: " + obliczenia3.ToString("0.00")));
            };



            button2.Click += (e, o) =>
            {
                EDT1.Text = String.Empty;
                EDT2.Text = String.Empty;
                EDT3.Text = String.Empty;
                EDT4.Text = String.Empty;
                EDT5.Text = String.Empty;

            };

        }



        



        /// <summary>
        /// Shows str in a dialog that the back key and outside taps cannot dismiss; the OK button's
        /// empty handler relies on the dialog closing itself when a button is pressed.
        /// </summary>
        public void ShowMessage(String str)
        {
            var builder = new Android.Support.V7.App.AlertDialog.Builder(this);
            builder.SetMessage(str);
            builder.SetCancelable(false)
                   .SetPositiveButton("OK", (e, o) => { });                                
            Dialog dialog = builder.Create();
            dialog.Show();
            
        }


    }



}
