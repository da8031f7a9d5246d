/*
 * Root page that pairs a menu master with a detail page wrapped in a NavigationPage.
 */
using Xamarin.Forms;
using CongressoApp.View.Shared;

namespace CongressoApp.View
{
    public class MasterDetail : MasterDetailPage
    {
        public MasterDetail () 
        {
            Detail = new NavigationPage(new Detail ());

            Master = new Shared.Menu();

            // Exposes this instance through App so it can be reached elsewhere.
            App.MasterPageApp = this;
        }     
    }
}
