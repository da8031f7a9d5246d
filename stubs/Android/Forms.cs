// Stand-in for Xamarin.Forms' Android platform (Forms.Init, FormsAppCompatActivity). There is no
// renderer: Forms runs on these platform services, each page shown is printed, and each alert is
// printed and answered with its cancel button.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static bool initialized;

        public static void Init(Android.App.Activity activity, Bundle bundle)
        {
            if (initialized)
                return;
            initialized = true;
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            // Real Xamarin.Forms on Android shows each alert as a dialog and waits for the user;
            // here it is printed and answered at once with false, as if its cancel button were
            // pressed.
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Forms), Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"Alert: {alert.Title}: {alert.Message} [{alert.Cancel}]");
                alert.SetResult(false);
            });
        }

        class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => Device.Android;

            /// <summary>
            /// On Android the action is posted to the main thread and runs later; here it runs at
            /// once on the calling thread.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            /// <summary>
            /// Every named size gives 14 here, while Android derives it from the size asked for.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
            public Color GetNamedColor(string name) => Color.Default;
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
            public void OpenUriAction(Uri uri) => Console.WriteLine($"Browser: {uri}");
            public void QuitApplication() { }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
            }

            public Ticker CreateTicker() => throw new NotSupportedException();
            public string GetHash(string input) => throw new NotSupportedException();
            public string GetMD5Hash(string input) => throw new NotSupportedException();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application application;
        Page shown;

        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            this.application = application;
            application.PropertyChanged += (sender, e) => Show();
            application.DescendantAdded += (sender, e) => (e.Element as Page)?.PropertyChanged += (s, a) => Show();
            application.ModalPushed += (sender, e) => Show();
            application.ModalPopped += (sender, e) => Show();
            foreach (var page in application.MainPage.Descendants().OfType<Page>().Concat(new[] { application.MainPage }))
                page.PropertyChanged += (sender, e) => Show();
            Show();
        }

        /// <summary>
        /// Prints the page now on the screen when it changes, and lets it and the main page show alerts.
        /// </summary>
        void Show()
        {
            lock (this)
            {
                var mainPage = application.MainPage;
                if (mainPage == null)
                    return;
                var page = OnScreen(mainPage.Navigation.ModalStack.LastOrDefault() ?? mainPage);
                mainPage.IsPlatformEnabled = page.IsPlatformEnabled = true;
                if (page == shown)
                    return;
                shown = page;
                Console.WriteLine($"Page shown: {page.GetType().Name}" + (string.IsNullOrEmpty(page.Title) ? "" : $" ({page.Title})"));
            }
        }

        static Page OnScreen(Page page)
        {
            switch (page)
            {
                case MasterDetailPage masterDetail:
                    return OnScreen(masterDetail.IsPresented ? masterDetail.Master : masterDetail.Detail);
                case NavigationPage navigation:
                    return navigation.CurrentPage == null ? navigation : OnScreen(navigation.CurrentPage);
                default:
                    return page;
            }
        }
    }
}
