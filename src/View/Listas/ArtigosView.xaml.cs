/*
 * Lists articles through an ArtigosViewModel binding and, when an entry is tapped, opens an
 * ArtigoView for it via App.NavigationMasterPush.
 */
namespace CongressoApp.View.Listas
{
    using CongressoApp.Model;
    using CongressoApp.View.Forms;
    using CongressoApp.ViewModel.Listas;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArtigosView : ContentPage
    {
        public ArtigosView()
        {
            InitializeComponent();
            this.BindingContext = new ArtigosViewModel();

            // Subscribed after InitializeComponent, because ListaArtigos is only assigned once the
            // XAML has loaded.
            ListaArtigos.ItemTapped += (sender, e) =>
            {
                Artigo artigo = e.Item as Artigo;
                App.NavigationMasterPush(new ArtigoView(artigo));
            };
        }
    }
}
