/*
 * Turns a monthly rate typed into one field into a yearly net amount and shows it in a dialog, or
 * shows an error dialog when the text is not a number; a second button empties the field.
 */
using System;

using Android.App;
using Android.OS;
using Android.Widget;
using System.Globalization;

namespace KalkulatorWyplat
{
    [Activity(Label = "RokActivity", Theme = "@style/AppTheme")]
    public class RokActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityRok);

            EditText EDT1 = FindViewById<EditText>(Resource.Id.editText1);

            FindViewById<Button>(Resource.Id.obliczB1).Click += (e, o) =>
            {
                // Stays 0 when the field is empty, because TryParse is then skipped.
                Double stawka = 0;

                // Empty field counts as zero; a dot is the decimal separator, and other text is
                // reported as an invalid number.
                if (EDT1.Text != String.Empty && !Double.TryParse(EDT1.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out stawka))
                {
                    // The OK handler does nothing, so the field keeps its text for another try.
                    new Android.Support.V7.App.AlertDialog.Builder(this).SetMessage("Nieprawidłowa liczba").SetCancelable(false).SetPositiveButton("OK", (ei, oi) => { }).Create().Show();
                    return;
                }

                // Yearly gross is 12 months of the monthly rate; net is 71.3% of it.
                Double brutto = stawka * 12;
                // For example, 5000 gives brutto 60000 and netto 600 × 71.3 = 42780.00; ToString
                // then formats with the current culture's decimal separator.
                Double netto = (brutto / 100) * 71.3;

                new Android.Support.V7.App.AlertDialog.Builder(this)
                    .SetMessage("Kwota netto za rok: " + netto.ToString("0.00"))
                    .SetCancelable(false)
                    .SetPositiveButton("OK", (ei, oi) => { })
                    .Create()
                    .Show();
            };

            FindViewById<Button>(Resource.Id.resetB1).Click += (e, o) =>
            {
                EDT1.Text = String.Empty;
            };
        }
    }
}
