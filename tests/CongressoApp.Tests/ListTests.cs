/*
 * UI tests of the list pages: speakers, contacts, articles with their corrections, and the
 * schedule by room. Each test starts already signed in as ana and reaches a page from the home
 * buttons or the menu. The tests check what the lists hold, how search filters them, the
 * empty-list messages, and the stub output printed by the popup's actions.
 */
using CongressoApp.Model;
using CongressoApp.View;
using CongressoApp.View.Forms;
using CongressoApp.View.Listas;
using CongressoApp.ViewModel.Forms;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace CongressoApp.Tests
{
    public class ListTests : AppTest
    {
        public ListTests()
        {
            // Waiting for both the Detail page and the stored user ensures sign-in has fully
            // finished before any test begins.
            Iniciar();
            Entrar("ana", "ana123");
            Na<Detail>();
            Guardado("ana");
        }

        /// <summary>
        /// Hidden means a false IsVisible on the element or any ancestor. The root, which has no
        /// parent, counts as visible without being checked.
        /// </summary>
        static bool Visivel(Element view) => view.Parent == null || (view as VisualElement)?.IsVisible != false && Visivel(view.Parent);

        /// <summary>
        /// Only visible labels count, so an empty-list message that is hidden does not show up.
        /// </summary>
        static string[] Textos(Page page) => Views<Label>(page).Where(Visivel).Select(l => l.Text).ToArray();

        [Fact]
        public void Speakers_show_their_photos_and_search_by_name()
        {
            Clicar(Atual, "Palestrantes");
            var pagina = Na<PalestrantesView>();

            // The list fills before the photos do, so this waits until the first speaker's image
            // has been set. The second speaker stays without a photo.
            var palestrantes = Esperar(() => Lista<Palestrante>(pagina, 2), l => l[0].Imgbase64 != null);
            Assert.IsType<StreamImageSource>(palestrantes[0].Imgbase64);
            Assert.Null(palestrantes[1].Imgbase64);
            // The search ignores case: "CARLA" matches Carla Mendes, "a" matches both speakers,
            // and an empty search shows the full list again.
            Pesquisar(pagina, "CARLA");
            Assert.Equal("Carla Mendes", Assert.Single(Lista<Palestrante>(pagina, 1)).Nome);
            Pesquisar(pagina, "a");
            Lista<Palestrante>(pagina, 2);
            Pesquisar(pagina, "");
            Lista<Palestrante>(pagina, 2);
        }

        [Fact]
        public void Contacts_search_and_the_popup_calls_maps_and_closes()
        {
            Clicar(Atual, "Contatos");
            var pagina = Na<TelefonesView>();
            Lista<Telefones>(pagina, 4);
            Pesquisar(pagina, "hospedagem");
            Lista<Telefones>(pagina, 1);
            // Tapping the single remaining row, the hotel, opens the popup. Its buttons then print
            // through the dialer and maps stubs.
            Tocar(pagina, 0);

            var popup = Na<TelefonePopUp>();
            Clicar(popup, "Ligar Para (31) 3222-3000");
            Clicar(popup, "Ligar Para (31) 98888-3000");
            Clicar(popup, "IR ATÉ");
            Clicar(popup, "Cancelar");
            // Cancelar closes the popup and returns to the list.
            Na<TelefonesView>();
            Assert.Contains("Phone: calling (31) 3222-3000 (Hotel do Congresso)", Linhas);
            Assert.Contains("Phone: calling (31) 98888-3000 (Hotel do Congresso)", Linhas);
            Assert.Contains("Maps: Hotel do Congresso at -19.93, -43.93", Linhas);
        }

        [Fact]
        public void Contact_popup_shows_only_the_buttons_that_the_contact_has()
        {
            Clicar(Atual, "Contatos");
            var pagina = Na<TelefonesView>();
            var telefones = Lista<Telefones>(pagina, 4);
            // Only the first and third contacts have a location.
            Assert.Equal(new[] { true, false, true, false }, telefones.Select(t => t.Localizacao));

            // Each tuple pairs a row with the button texts expected on its popup, separated by
            // "|". The third contact, at row 2, is not checked here.
            foreach (var (linha, botoes) in new[] { (0, "Ligar Para (31) 3333-1000|IR ATÉ"), (1, "Ligar Para (31) 99999-2000"), (3, "Ligar Para (31) 97777-4000|Ligar Para (31) 3111-4000") })
            {
                Tocar(pagina, linha);
                var popup = Na<TelefonePopUp>();
                // Sorting both sides makes the comparison ignore button order. Buttons that are
                // present but hidden are left out.
                Assert.Equal((botoes + "|Cancelar").Split('|').Order(), Views<Button>(popup).Where(Visivel).Select(b => b.Text).Order());
                Clicar(popup, "Cancelar");
                Na<TelefonesView>();
            }
        }

        [Fact]
        public void Contact_search_that_matches_nothing_says_so()
        {
            Clicar(Atual, "Contatos");
            var pagina = Na<TelefonesView>();
            Lista<Telefones>(pagina, 4);
            Pesquisar(pagina, "xyz");

            Lista<Telefones>(pagina, 0);
            // The empty-list message includes the search text.
            Assert.Contains("Nenhum Telefone Encontrado: xyz", Textos(pagina));
            // "x" matches only the taxi company.
            Pesquisar(pagina, "x");
            Assert.Equal("Táxi Cooperativa", Assert.Single(Lista<Telefones>(pagina, 1)).Descricao);
        }

        [Fact]
        public void My_articles_open_their_correction_history_newest_first()
        {
            Clicar(Atual, "Meus Artigos");
            var pagina = Na<ArtigosView>();
            Assert.Equal(new[] { 101, 102 }, Lista<Artigo>(pagina, 2).Select(a => a.Id));
            Pesquisar(pagina, "educação");
            Lista<Artigo>(pagina, 1);
            Tocar(pagina, 0);

            var artigo = Na<ArtigoView>();
            // Corrections arrive before their status text is filled in, so this waits until every
            // one has a status.
            var correcoes = Esperar(() => Lista<SolicitacaoDeCorrecao>(artigo, 2), l => l.All(c => c.StatusSolicitacao != null));
            // Each expected entry is text, status and background color joined with "|", in the
            // order the list shows them.
            Assert.Equal(new[] { "Revisar as referências|Aguardando Correção|#563E7C", "Ajustar o resumo|Corrigido|Green" },
                correcoes.Select(c => $"{c.Texto}|{c.StatusSolicitacao}|{c.BackgroundColor}"));
            Assert.DoesNotContain("Nenhuma correção lançada", Textos(artigo));
        }

        [Fact]
        public void Articles_with_no_match_or_no_corrections_say_so()
        {
            Clicar(Atual, "Meus Artigos");
            var pagina = Na<ArtigosView>();
            // "mobilidade" matches only article 102.
            Pesquisar(pagina, "mobilidade");
            Assert.Equal(102, Assert.Single(Lista<Artigo>(pagina, 1)).Id);
            Pesquisar(pagina, "xyz");
            Lista<Artigo>(pagina, 0);
            Assert.Contains("Nenhum artigo Públicado por este Usuário", Textos(pagina));
            Pesquisar(pagina, "");
            Lista<Artigo>(pagina, 2);
            // Row 1 is article 102, which has no corrections.
            Tocar(pagina, 1);

            var artigo = Na<ArtigoView>();
            Esperar(() => Textos(artigo), textos => textos.Contains("Nenhuma correção lançada"));
            // The message alone is not enough: the view model's list must also be empty, not just
            // hidden.
            Assert.Empty(((ArtigoViewModel)artigo.BindingContext).SolicitacaoDeCorrecao);
        }

        [Fact]
        public void Schedule_shows_each_rooms_sessions_or_a_message()
        {
            Clicar(Atual, "Cronograma");
            var pagina = Na<SalasView>();
            Lista<Sala>(pagina, 2);
            Tocar(pagina, 0);

            var cronograma = Na<CronogramaView>();
            // The schedule page takes its title from the room tapped.
            Assert.Equal("Auditório", cronograma.Title);
            Assert.Equal("Abertura do congresso", Lista<Cronograma>(cronograma, 2)[0].Descricao);
            Assert.DoesNotContain("Nenhuma Cronogramas cadastrada", Textos(cronograma));

            // Menu entry 4 goes back to the rooms list.
            Menu(4);
            pagina = Na<SalasView>();
            Lista<Sala>(pagina, 2);
            Tocar(pagina, 1);
            cronograma = Na<CronogramaView>();
            Esperar(() => Textos(cronograma), textos => textos.Contains("Nenhuma Cronogramas cadastrada"));
        }
    }
}
