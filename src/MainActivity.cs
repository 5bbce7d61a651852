/*
 * Launcher screen that opens one of four screens from its three buttons and one image, starting
 * each by type with no extras.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.Res;
using Android.Support.V7.App;

namespace KalkulatorWyplat
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = true)]
    public class MainActivity : AppCompatActivity
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.activity_main);


            // The ids obliczB1 and resetB1 also appear in the calculator layouts, but here they
            // refer to views in activity_main.
            Button button1 = FindViewById<Button>(Resource.Id.obliczB1);
            Button button2 = FindViewById<Button>(Resource.Id.resetB1);
            Button button3 = FindViewById<Button>(Resource.Id.button);
            ImageView imageView1 = FindViewById<ImageView>(Resource.Id.imageView1);

            button1.Click += (e, o) => 
            {
                StartActivity(typeof(MiesiacActivity));
            };

            // Starting RokActivity also finishes this screen, so Back from there does not return
            // here, unlike the other three targets.
            button2.Click += (e, o) => 
            {
                StartActivity(typeof(RokActivity));
                this.Finish();
            };

            button3.Click += (e, o) => 
            {
                StartActivity(typeof(GodzinyActivity));
            };

            // The image acts as the link to the information screen.
            imageView1.Click += (e, o) =>
            {
                StartActivity(typeof(InformationActivity));
            };
        }
    }
}
