/*
 * Builds the navigation menu entries and clears the stored user's access token on logout. The
 * constructor fills Menus once, in the order the entries are added, and each entry pairs a label
 * and icon name with the page type it opens. Sair works separately: it reads the user through the
 * repository, nulls the token and writes the user back.
 */
using CongressoApp.Data.Entity;
using CongressoApp.Data.Services;
using CongressoApp.Model;
using CongressoApp.View;
using System;
using System.Collections.Generic;

namespace CongressoApp.ViewModel
{
    public class MenuViewModel
    {
        /// <summary>
        /// Filled only by the constructor, so the list order is the order entries are added below.
        /// </summary>
        public List<Menu> Menus { get; set; }
        private readonly Repository<User> userRepository = new Repository<User>();
        public MenuViewModel()
        {
            Menus = new List<Menu>();
            AlimentaTela();
        }

        private void AlimentaTela()

        {
            // Pagina stores a Type, not a page instance.
            Menus.Add(new Menu
            {
                Nome = "Início",
                Icon = "pdf",
                Pagina = typeof(Detail)
            });
            Menus.Add(new Menu
            {
                Nome = "Palestrantes",
                Icon = "pdf",
                Pagina = typeof(View.Listas.PalestrantesView)
            });
            Menus.Add(new Menu
            {
                Nome = "Contatos",
                Icon = "pdf",
                Pagina = typeof(View.Listas.TelefonesView)
            });
            Menus.Add(new Menu
            {
                Nome = "Meus Artigos",
                Icon = "pdf",
                Pagina = typeof(View.Listas.ArtigosView)
            });
            Menus.Add(new Menu
            {
                Nome = "Cronograma",
                Icon = "pdf",
                Pagina = typeof(View.Listas.SalasView)
            });
            // The final entry targets the login page.
            Menus.Add(new Menu
            {
                Nome = "Sair",
                Icon = "Sair",
                Pagina = typeof(View.Auth.Login)
            });
        }
        public void Sair()
        {
            // Any exception is swallowed here, including a null user from Get, so Sair returns
            // silently.
            try
            {
                var user = userRepository.Get();
                user.Access_token = null;
                // Update writes the cleared token back to storage.
                userRepository.Update(user);
            }
            catch (Exception)
            {

            }
        }
    }
}
