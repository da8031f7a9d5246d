// Stand-in for Rg.Plugins.Popup's PopupNavigation: shows each popup modally over the application's
// current page, and PopAllAsync closes every popup that is open.
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        static INavigation Navigation => Application.Current.MainPage.Navigation;

        public static Task PushAsync(PopupPage page)
        {
            return Navigation.PushModalAsync(page);
        }

        public static async Task PopAllAsync()
        {
            while (Navigation.ModalStack.LastOrDefault() is PopupPage)
                await Navigation.PopModalAsync();
        }
    }
}
