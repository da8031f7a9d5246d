/*
 * Picks the start page once, in the constructor, from the result of Auth.AutoLogin. The static
 * helpers navigate through the shared MasterPageApp, which must be assigned before any of them
 * runs.
 */
using CongressoApp.Services.Server;
using CongressoApp.View;
using CongressoApp.View.Auth;
using Rg.Plugins.Popup.Pages;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CongressoApp
{
    public partial class App : Application
    {
        public static MasterDetailPage MasterPageApp;
        Auth _auth = new Auth();

        public static async Task NavigationMaster(Page page)
        {
            MasterPageApp.IsPresented = false;
            // Putting the page below the current root and then popping to root makes it the only
            // page left. For example, [Home, A] becomes [page, Home, A] and then [page], so there
            // is no back navigation.
            MasterPageApp.Detail.Navigation.InsertPageBefore(page, MasterPageApp.Detail.Navigation.NavigationStack[0]);
            await MasterPageApp.Detail.Navigation.PopToRootAsync();
        }

        public static async Task NavigationMasterPush(Page page)
        {
            MasterPageApp.IsPresented = false;
            await MasterPageApp.Detail.Navigation.PushAsync(page);
        }

        /// <summary>
        /// Being async void, callers cannot await this push.
        /// </summary>
        public static async void NavigationPageMaster(Page page)
        {
            await Current.MainPage.Navigation.PushAsync(page);
        }

        public App()
        {
            InitializeComponent();

            // Result blocks the constructor until AutoLogin completes.
            if (_auth.AutoLogin().Result)
                MainPage = new MasterDetail();
            else
                MainPage = new NavigationPage(new Login()) { 
                    BarBackgroundColor = (Color)Resources["roxoCongresso"],
                    BarTextColor = Color.White
                };

            MainPage.BackgroundColor = Color.White;
           
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
