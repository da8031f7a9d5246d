/*
 * Shows a list of rooms bound to a new SalasViewModel; tapping a room opens its CronogramaView
 * through the app's master navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using CongressoApp.ViewModel.Listas;
using CongressoApp.Model;

namespace CongressoApp.View.Listas
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SalasView : ContentPage
    {
        public SalasView()
        {
            InitializeComponent();
            BindingContext = new SalasViewModel();
            listaSala.ItemTapped += (sender, e) =>
            {
                // The `as` cast gives null for any item that is not a Sala, and that null is still
                // passed to CronogramaView.
                var sala = e.Item as Sala;
                App.NavigationMasterPush(new CronogramaView(sala));
            };
        }
    }
}
