/*
 * Android activity that hosts the Xamarin.Forms app: it picks the tab and toolbar layouts,
 * initializes Forms, then loads App.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace CongressoApp.Droid
{
    [Activity(Label = "Congresso Horizonte", Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = false, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // These layouts must be set before base.OnCreate, which uses them.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            base.OnCreate(bundle);

            // Forms must be initialized before App is constructed and loaded.
            global::Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(new App());
        }
    }
}
