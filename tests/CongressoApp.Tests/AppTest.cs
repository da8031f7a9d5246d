/*
 * Base for the app's UI tests. One API server serves the whole run, while each test gets its own
 * data folder and its own captured console. The helpers poll the live page tree, because results
 * appear only after the app's asynchronous work finishes. They act as a user would, by clicking
 * buttons, tapping rows and typing into entries and search bars. Tests run one at a time because
 * they share state for the whole process: environment variables, Console output and
 * Application.Current.
 */
using Android.App;
using CongressoApp.Api;
using CongressoApp.Data.Entity;
using CongressoApp.Data.Services;
using CongressoApp.Droid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CongressoApp.Tests
{
    /// <summary>
    /// Starts the app as the phone does (the launcher activity on the Android stand-in), against the
    /// API replacement on 127.0.0.1 and a fresh data folder, and acts on it as a user.
    /// </summary>
    public abstract class AppTest
    {
        /// <summary>
        /// A static initializer, so the server starts once, the first time any test class is used,
        /// and every test shares it.
        /// </summary>
        static readonly string api = IniciarApi();
        readonly StringWriter saida = new StringWriter();

        protected AppTest()
        {
            // On Unix, .NET maps LocalApplicationData to XDG_DATA_HOME, so Conexao's database file
            // lands in a new empty folder for each test.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
            Environment.SetEnvironmentVariable("CONGRESSO_API_URL", api);
            // Synchronized because the app and the stubs may write from other threads while a test
            // reads the output.
            Console.SetOut(TextWriter.Synchronized(saida));
        }

        /// <summary>
        /// A new server forgets the tokens that the one before it gave.
        /// </summary>
        protected static string IniciarApi()
        {
            var app = ApiServer.Create(new[] { "--urls", "http://127.0.0.1:0" }, Path.Combine(AppContext.BaseDirectory, "dados.json"));
            app.StartAsync().Wait();
            return app.Urls.Single() + "/";
        }

        protected string[] Linhas => saida.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Launcher finds SplashActivity, the type marked MainLauncher, which starts MainActivity;
        /// all of this runs before the call returns.
        /// </summary>
        protected static void Iniciar() => Launcher.Start(typeof(MainActivity).Assembly);

        protected static Page Atual
        {
            get
            {
                var main = Application.Current.MainPage;
                // The top modal page wins, then the detail of a master-detail page, then the main
                // page. A NavigationPage is then unwrapped to its current page.
                var page = main.Navigation.ModalStack.LastOrDefault() ?? (main as MasterDetailPage)?.Detail ?? main;
                return (page as NavigationPage)?.CurrentPage ?? page;
            }
        }

        /// <summary>
        /// Polls every 20 ms for up to 15 seconds. On timeout the message shows the last value
        /// read.
        /// </summary>
        protected static T Esperar<T>(Func<T> valor, Func<T, bool> pronto)
        {
            for (var fim = DateTime.Now.AddSeconds(15); DateTime.Now < fim; Thread.Sleep(20))
            {
                var v = valor();
                if (pronto(v))
                    return v;
            }
            throw new TimeoutException($"still {valor()}");
        }

        protected static T Na<T>() where T : Page => (T)Esperar(() => Atual, p => p is T);

        protected void EsperarLinha(string linha) => Esperar(() => Linhas, l => l.Contains(linha));

        protected static IEnumerable<T> Views<T>(Element page) => page.Descendants().OfType<T>();

        protected static void Clicar(Page page, string texto) => Views<Button>(page).Single(b => b.Text == texto).SendClicked();

        protected static void Tocar(Page page, int linha) => Views<ListView>(page).Single().NotifyRowTapped(linha, null);

        protected static void Pesquisar(Page page, string texto) => Views<SearchBar>(page).Single().Text = texto;

        /// <summary>
        /// A ListView with no ItemsSource yet gives null and keeps the wait going until exactly
        /// quantos items are there.
        /// </summary>
        protected static List<T> Lista<T>(Page page, int quantos) =>
            Esperar(() => (Views<ListView>(page).Single().ItemsSource as IEnumerable)?.Cast<T>().ToList(), l => l?.Count == quantos);

        /// <summary>
        /// Relies on the first Entry being the login and the second the password.
        /// </summary>
        protected static void Entrar(string login, string senha)
        {
            var entries = Views<Entry>(Atual).ToList();
            entries[0].Text = login;
            entries[1].Text = senha;
            Clicar(Atual, "Entrar");
        }

        /// <summary>
        /// The user row is written after sign-in completes, so this waits until the row has the
        /// expected login and a token.
        /// </summary>
        protected static User Guardado(string login) =>
            Esperar(() => new Repository<User>().Get(), u => u?.Login == login && u.Access_token != null);

        protected static void Menu(int entrada) => Tocar(App.MasterPageApp.Master, entrada);
    }
}
