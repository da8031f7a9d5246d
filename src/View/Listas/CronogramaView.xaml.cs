/*
 * Builds a page whose XAML bindings read from a CronogramaViewModel created for the Sala given to
 * the constructor.
 */
using CongressoApp.Model;
using CongressoApp.ViewModel.Listas;
using CongressoApp.ViewModel.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace CongressoApp.View.Listas
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CronogramaView : ContentPage
    {
        public CronogramaView(Sala sala)
        {
            InitializeComponent();
            // Each page instance gets its own view model for its Sala.
            BindingContext = new CronogramaViewModel(sala);
        }
    }
}
