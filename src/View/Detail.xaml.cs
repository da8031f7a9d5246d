/*
 * Builds the Detail page from its compiled XAML and binds it to a fresh DetailViewModel each time.
 */
using CongressoApp.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CongressoApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Detail : ContentPage
    {
        public Detail()
        {
            InitializeComponent();
            BindingContext = new DetailViewModel();
        }
    }
}
