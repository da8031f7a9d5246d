/*
 * Xamarin.Forms page that builds its compiled XAML layout and binds it to a new
 * PalestrantesViewModel.
 */
using CongressoApp.ViewModel.Listas;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CongressoApp.View.Listas
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PalestrantesView : ContentPage
    {
        public PalestrantesView()
        {
            InitializeComponent();
            // Each page instance creates its own view model, so no state is shared between
            // separate pages.
            BindingContext = new PalestrantesViewModel();
        }
    }
}
