/*
 * UI tests of signing in and out. They cover the start sequence, the stored user and token,
 * validation and error alerts, password recovery, switching users, and renewing the token across
 * API restarts. There is no shared constructor, so each test starts the app itself and reads the
 * stored User and People rows straight from the repositories.
 */
using CongressoApp.Data.Entity;
using CongressoApp.Data.Services;
using CongressoApp.View;
using CongressoApp.View.Auth;
using CongressoApp.View.Listas;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace CongressoApp.Tests
{
    public class SignInTests : AppTest
    {
        [Fact]
        public void Start_goes_through_the_launcher_to_the_login_page()
        {
            Iniciar();

            Assert.IsType<Login>(Atual);
            // The output holds exactly these lines: the launcher prints one per activity, and the
            // stub prints the page once when it is first shown.
            Assert.Equal(new[] { "Activity started: SplashActivity", "Activity started: MainActivity", "Page shown: Login (Login)" }, Linhas);
        }

        [Fact]
        public void Sign_in_stores_the_user_and_the_next_start_skips_the_login()
        {
            Iniciar();
            Entrar("ana", "ana123");

            Na<Detail>();
            Assert.IsType<MasterDetail>(Application.Current.MainPage);
            Assert.Equal("ana", new Repository<User>().Get()?.Login);
            Assert.Equal("Souza", new Repository<People>().Get().Sobrenome);

            // A second start with a stored user and token goes straight to Detail.
            Iniciar();
            Assert.IsType<Detail>(Atual);
        }

        [Fact]
        public void Empty_fields_give_one_alert_with_both_messages()
        {
            Iniciar();
            Clicar(Atual, "Entrar");

            // The alert message has newlines, which Linhas splits on under Unix, so the lines are
            // joined again before the search.
            Assert.Contains("Alert: Message: Entre com seu Login\nEntre com sua Senha\n [Ok]", string.Join("\n", Linhas));
            Assert.IsType<Login>(Atual);
        }

        [Fact]
        public void Wrong_password_or_a_profile_without_person_data_give_an_alert_and_the_form_again()
        {
            Iniciar();
            Entrar("ana", "errada");

            EsperarLinha("Alert: Message: Usuário ou Senha inválido [Ok]");
            var login = Na<Login>();
            // Waits until the view model's Loading turns true again, so the next Entrar acts on
            // the form and not on the request still in progress.
            Esperar(() => ((ViewModel.Auth.LoginViewModel)login.BindingContext).Loading, pronto => pronto);
            Assert.Null(new Repository<User>().Get());

            // carla's password is correct, yet sign-in still ends with a second alert, the login
            // page, and no stored user.
            Entrar("carla", "carla123");
            Esperar(() => Linhas.Count(l => l.StartsWith("Alert: Message: ")), alertas => alertas == 2);
            Assert.IsType<Login>(Atual);
            Assert.Null(new Repository<User>().Get());
        }

        [Fact]
        public void Password_recovery_opens_the_portal()
        {
            Iniciar();
            Clicar(Atual, "Esqueci minha senha");

            var pagina = Na<RecuperarSenha>();
            Assert.Equal("https://portal.example/#/solicitarNovaSenha", ((UrlWebViewSource)Assert.Single(Views<WebView>(pagina)).Source).Url);
        }

        [Fact]
        public void Sign_out_then_sign_in_as_another_user_shows_that_users_articles()
        {
            Iniciar();
            Entrar("ana", "ana123");
            Guardado("ana");
            Na<Detail>();
            Menu(5);
            Na<Login>();
            Entrar("bruno", "bruno123");

            Guardado("bruno");
            Clicar(Na<Detail>(), "Meus Artigos");
            Assert.Equal("Saúde pública no interior", Assert.Single(Lista<Model.Artigo>(Na<ArtigosView>(), 1)).Titulo);
        }

        [Fact]
        public void A_token_is_kept_while_the_API_is_unreachable_and_renewed_at_start_with_the_stored_password_or_else_login_shows()
        {
            Iniciar();
            Entrar("ana", "ana123");
            var antigo = Guardado("ana").Access_token;
            Na<Detail>();
            // Nothing listens on port 1, so a start in this state must keep the old token.
            System.Environment.SetEnvironmentVariable("CONGRESSO_API_URL", "http://127.0.0.1:1/");
            Iniciar();
            Assert.Equal(antigo, new Repository<User>().Get().Access_token);
            // A new server has forgotten the old token, so this start must fetch a new one with
            // the stored password.
            System.Environment.SetEnvironmentVariable("CONGRESSO_API_URL", IniciarApi());

            Iniciar();
            Assert.IsType<Detail>(Atual);
            var usuario = new Repository<User>().Get();
            Assert.NotEqual(antigo, usuario.Access_token);
            Clicar(Atual, "Meus Artigos");
            // The articles load, so the renewed token is accepted.
            Lista<Model.Artigo>(Na<ArtigosView>(), 2);

            // With a wrong stored password and yet another new server, renewal fails and the login
            // page shows.
            usuario.Senha = "trocada";
            new Repository<User>().Update(usuario);
            System.Environment.SetEnvironmentVariable("CONGRESSO_API_URL", IniciarApi());
            Iniciar();
            Assert.IsType<Login>(Atual);
        }
    }
}
