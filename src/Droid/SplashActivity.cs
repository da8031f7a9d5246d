using Android.App;
using Android.OS;

namespace CongressoApp.Droid
{
    /// <summary>
    /// The launcher: it starts MainActivity, which loads the app.
    /// </summary>
    [Activity(Label = "Congresso Horizonte", Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            StartActivity(typeof(MainActivity));
        }
    }
}
