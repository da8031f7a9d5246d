/*
 * Shows a single Telefones record in a popup page by binding the compiled XAML view to a view
 * model built from that record.
 */
using CongressoApp.Model;
using CongressoApp.ViewModel.Forms;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CongressoApp.View.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TelefonePopUp : PopupPage
    {
        public TelefonePopUp(
            Telefones tel
        )
        {
            InitializeComponent();

            // The page keeps no other reference to the record.
            BindingContext = new TelefonePopUpViewModel(
                tel
            );
        }
    }
}
