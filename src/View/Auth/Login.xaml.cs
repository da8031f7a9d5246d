/*
 * Builds the login page from its compiled XAML and binds it to a fresh LoginViewModel.
 */
using CongressoApp.ViewModel.Auth;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CongressoApp.View.Auth
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage
    {
        public Login()
        {
            InitializeComponent();
            BindingContext = new LoginViewModel();
        }
    }
}
