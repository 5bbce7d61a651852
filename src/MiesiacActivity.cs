/*
 * Computes a monthly pay breakdown from eight numeric fields, shows it in a custom dialog and
 * loads an ad banner when the screen opens. OnCreate looks up the fields once into locals that the
 * calculate handler captures. That handler parses every field and derives bonus, allowance and
 * percentage parts. It sums them into a gross total, scales that to 71.3 percent and writes seven
 * values into the inflated alelrt_dialog layout. Invalid input shows a plain message dialog
 * instead and stops. The reset handler empties the same eight fields by id.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V7.App;
using Android.Gms.Ads;
using System.Globalization;

namespace KalkulatorWyplat
{
    [Activity(Label = "MiesiacActivity", Theme = "@style/AppTheme")]
    public class MiesiacActivity : Activity
    {
        AdView mAdView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityMiesiac);


            // The ad banner is loaded once per creation, as on the overtime screen.
            mAdView = FindViewById<AdView>(Resource.Id.adView);
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);

            //Edits
            EditText EditTXT1 = FindViewById<EditText>(Resource.Id.editText1);
            EditText EditTXT2 = FindViewById<EditText>(Resource.Id.editText2);
            EditText EditTXT3 = FindViewById<EditText>(Resource.Id.editText3);
            EditText EditTXT4 = FindViewById<EditText>(Resource.Id.editText4);
            EditText EditTXT5 = FindViewById<EditText>(Resource.Id.editText5);
            EditText EditTXT6 = FindViewById<EditText>(Resource.Id.editText6);
            EditText EditTXT7 = FindViewById<EditText>(Resource.Id.editText7);
            EditText EditTXT8 = FindViewById<EditText>(Resource.Id.editText8);

            // All eight fields are read on each tap. Empty means zero, and numbers need a dot as
            // the decimal separator; other text is reported as an invalid number.
            FindViewById<Button>(Resource.Id.obliczB1).Click += (e, o) =>
            {
                // Declared in field order: EditTXT1 to EditTXT8 fill Stawka, Premia, Rodzaj,
                // BPłatne, Miesiace, Komputer, Dieta and Uberzy.
                Double  Stawka = 0,
                        Premia = 0,
                        Rodzaj = 0,
                        BPłatne = 0,
                        Miesiace = 0,
                        Komputer = 0,
                        Dieta = 0,
                        Uberzy = 0;
                Boolean poprawne = true;



                if (EditTXT1.Text != String.Empty) { poprawne &= Double.TryParse(EditTXT1.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Stawka); }
                if (EditTXT2.Text != String.Empty) { poprawne &= Double.TryParse(EditTXT2.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Premia); }
                if (EditTXT3.Text != String.Empty) { poprawne &= Double.TryParse(EditTXT3.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Rodzaj); }
                if (EditTXT4.Text != String.Empty) { poprawne &= Double.TryParse(EditTXT4.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out BPłatne); }
                if (EditTXT5.Text != String.Empty) { poprawne &= Double.TryParse(EditTXT5.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Miesiace); }
                if (EditTXT6.Text != String.Empty) { poprawne &= Double.TryParse(EditTXT6.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Komputer); }
                if (EditTXT7.Text != String.Empty) { poprawne &= Double.TryParse(EditTXT7.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Dieta); }
                if (EditTXT8.Text != String.Empty) { poprawne &= Double.TryParse(EditTXT8.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Uberzy); }
                if (!poprawne)
                {
                    // Same message and behaviour as ShowMessage on the overtime screen, built
                    // inline because this activity has no such method.
                    new Android.Support.V7.App.AlertDialog.Builder(this).SetMessage("Nieprawidłowa liczba").SetCancelable(false).SetPositiveButton("OK", (ei, oi) => { }).Create().Show();
                    return;
                }



                // Komputer is a percentage applied here to Premia times Miesiace and, in wynik4,
                // to Stawka times Miesiace. Example: Stawka 3000, Premia 500, Miesiace 1 and
                // Komputer 10 give wynik1 = 50.
                Double wynik1 = Premia * Miesiace * (Komputer / 100);

                Double wynik2 = 0;
                // As on the overtime screen, a value of 100 switches to a doubled amount; any
                // other value is used as a percentage.
                if (Uberzy == 100)
                {
                    // With Uberzy 100 the example gives 500*1*2 + 50 = 1050; Uberzy 50 would give
                    // 250 + 50 = 300.
                    wynik2 = Premia * Miesiace * 2 + wynik1;
                }
                else
                {
                    wynik2 = Premia * Miesiace * (Uberzy / 100) + wynik1;
                }

                // Rodzaj counts at 80 percent and BPłatne at 20 percent, each multiplied by the
                // months; Dieta is added once, not per month.
                Double wynik3 = Rodzaj * Miesiace * 0.8;

                Double wynik5 = BPłatne * Miesiace * 0.2;

                Double wynik4 = Stawka * Miesiace * (Komputer / 100);

                Double wynik6 = Dieta;

                // Gross total. The example, with Rodzaj, BPłatne and Dieta at zero, gives 3000 +
                // 300 + 0 + 1050 + 0 + 0 = 4350, and wynik8 = 43.5 * 71.3 = 3101.55.
                Double wynik7 = Stawka * Miesiace + wynik4 + wynik5 + wynik2 + wynik6 + wynik3;
                Double wynik8 = (wynik7 / 100) * 71.3;

                // wynik9 is base pay plus its Komputer percentage, 3300 in the example; it is
                // shown first, and wynik1 appears only inside wynik2.
                Double wynik9 = Stawka * Miesiace + wynik4;



                LayoutInflater inflater = LayoutInflater.From(this);
                // Inflated with no parent, so the layout's root layout parameters are not applied;
                // the dialog receives the view through SetView.
                View alertDialogLayout = inflater.Inflate(Resource.Layout.alelrt_dialog, null);
                Android.Support.V7.App.AlertDialog.Builder alertDialogBuilder = new Android.Support.V7.App.AlertDialog.Builder(this);
                alertDialogBuilder.SetView(alertDialogLayout);

                // The display order differs from the variable numbering: 01 shows wynik9, 02
                // wynik2, 03 wynik3, 04 wynik5, 05 wynik4, 06 wynik7 and 07 wynik8, each to two
                // decimals in the current culture.
                TextView etext1 = alertDialogLayout.FindViewById<TextView>(Resource.Id.editText01);
                etext1.Text = wynik9.ToString("0.00");
                TextView etext2 = alertDialogLayout.FindViewById<TextView>(Resource.Id.editText02);
                etext2.Text = wynik2.ToString("0.00");
                TextView etext3 = alertDialogLayout.FindViewById<TextView>(Resource.Id.editText03);
                etext3.Text = wynik3.ToString("0.00");
                TextView etext4 = alertDialogLayout.FindViewById<TextView>(Resource.Id.editText04);
                etext4.Text = wynik5.ToString("0.00");
                TextView etext5 = alertDialogLayout.FindViewById<TextView>(Resource.Id.editText05);
                etext5.Text = wynik4.ToString("0.00");
                TextView etext6 = alertDialogLayout.FindViewById<TextView>(Resource.Id.editText06);
                etext6.Text = wynik7.ToString("0.00");
                TextView etext7 = alertDialogLayout.FindViewById<TextView>(Resource.Id.editText07);
                etext7.Text = wynik8.ToString("0.00");

                // Not cancelable, so only the Zamknij button closes the result dialog.
                alertDialogBuilder.SetCancelable(false).SetPositiveButton("Zamknij", (ei, oi) => { alertDialogBuilder.Dispose(); });
                Android.Support.V7.App.AlertDialog alert = alertDialogBuilder.Create();
                alert.Show();
            };
            
            //RESET BUTTON
            FindViewById<Button>(Resource.Id.resetB1).Click += (e, o) =>
            {
                // The views are looked up again by id instead of through the captured locals; the
                // ids match, so the same eight fields are cleared.
                FindViewById<EditText>(Resource.Id.editText1).Text = String.Empty;
                FindViewById<EditText>(Resource.Id.editText2).Text = String.Empty;
                FindViewById<EditText>(Resource.Id.editText3).Text = String.Empty;
                FindViewById<EditText>(Resource.Id.editText4).Text = String.Empty;
                FindViewById<EditText>(Resource.Id.editText5).Text = String.Empty;
                FindViewById<EditText>(Resource.Id.editText6).Text = String.Empty;
                FindViewById<EditText>(Resource.Id.editText7).Text = String.Empty;
                FindViewById<EditText>(Resource.Id.editText8).Text = String.Empty;

            };  
        }



    }
}
