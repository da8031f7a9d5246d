/*
 * Binds the page to a TelefoneViewModel and, when a list item is tapped, shows that item in a
 * TelefonePopUp pushed as a popup.
 */
namespace CongressoApp.View.Listas {
	[Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class TelefonesView : global::Xamarin.Forms.ContentPage {
		public TelefonesView() {
			InitializeComponent ();
			BindingContext = new CongressoApp.ViewModel.Listas.TelefoneViewModel ();

			ListaTel.ItemTapped += async (sender, e) => {

				// The as cast yields null when the tapped item is not a Telefones.
				Model.Telefones telefones = e.Item as Model.Telefones;
				Rg.Plugins.Popup.Services.PopupNavigation.PushAsync (new CongressoApp.View.Forms.TelefonePopUp (telefones));
			};
		}
	}
}
