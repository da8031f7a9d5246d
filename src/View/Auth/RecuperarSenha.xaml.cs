/*
 * Code-behind for a XAML content page whose constructor only loads its compiled markup and adds no
 * behaviour.
 */
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CongressoApp.View.Auth
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecuperarSenha : ContentPage
    {
        public RecuperarSenha()
        {
            InitializeComponent();
        }
    }
}
