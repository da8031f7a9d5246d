/*
 * UI tests of the side menu, its Sair entry, and the home page's buttons. Each test starts signed
 * in as ana on the Detail page. The tests check that each menu entry or button opens its page, and
 * that signing out clears the stored token.
 */
using CongressoApp.Data.Entity;
using CongressoApp.Data.Services;
using CongressoApp.View;
using CongressoApp.View.Auth;
using CongressoApp.View.Listas;
using System;
using Xunit;

namespace CongressoApp.Tests
{
    public class NavigationTests : AppTest
    {
        public NavigationTests()
        {
            Iniciar();
            Entrar("ana", "ana123");
            Na<Detail>();
        }

        [Fact]
        public void Menu_entries_open_their_pages_and_Sair_clears_the_token()
        {
            var paginas = new[] { typeof(Detail), typeof(PalestrantesView), typeof(TelefonesView), typeof(ArtigosView), typeof(SalasView) };
            Guardado("ana");
            // Menu entries 0 to 4 match paginas. Walking backwards ends on 0, Detail, so each tap
            // changes the page; the wait then proves a real change rather than the page already
            // shown.
            for (int i = paginas.Length - 1; i >= 0; i--)
            {
                Menu(i);
                Esperar(() => Atual.GetType(), tipo => tipo == paginas[i]);
            }

            // Entry 5 is Sair. Afterwards the user row stays but its token is null, so the next
            // start shows the login page.
            Menu(5);
            Na<Login>();
            Assert.Null(new Repository<User>().Get().Access_token);
            Iniciar();
            Assert.IsType<Login>(Atual);
        }

        [Fact]
        public void Home_buttons_open_their_pages()
        {
            foreach (var (botao, pagina) in new[] { ("Contatos", typeof(TelefonesView)), ("Meus Artigos", typeof(ArtigosView)), ("Palestrantes", typeof(PalestrantesView)), ("Cronograma", typeof(SalasView)) })
            {
                Clicar(Na<Detail>(), botao);
                Esperar(() => Atual.GetType(), tipo => tipo == pagina);
                // Menu entry 0 returns to Detail for the next button.
                Menu(0);
            }
        }
    }
}
