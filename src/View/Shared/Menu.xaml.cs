/*
 * Menu page bound to a MenuViewModel; tapping an item calls Sair for the item named Sair, then
 * navigates to a fresh instance of the item's page type.
 */
using CongressoApp.Model;
using CongressoApp.ViewModel;
using Plugin.Messaging;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CongressoApp.View.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Menu : ContentPage
    {
        public Menu()
        {
            InitializeComponent();
            var menuview = new MenuViewModel();
            BindingContext = menuview;

            lista.ItemTapped += (sender, e) =>
            {
                var item = e.Item as CongressoApp.Model.Menu;
                    if(item.Nome == "Sair")
                    {
                    menuview.Sair();
                    }
                
                // Pagina needs a public parameterless constructor so Activator can build it.
                App.NavigationMaster((Page)Activator.CreateInstance(item.Pagina));
            };
        }
    }
}
