/*
 * Displays one Artigo on a XAML-compiled page whose bindings read from a view model built from it.
 */
using CongressoApp.Model;
using CongressoApp.ViewModel.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CongressoApp.View.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArtigoView : ContentPage
    {
        public ArtigoView(Artigo artigo)
        {
            InitializeComponent();

            // Each page gets its own view model wrapping the given Artigo, and the XAML bindings
            // resolve against it.
            BindingContext = new ArtigoViewModel(artigo);
        }
    }
}
