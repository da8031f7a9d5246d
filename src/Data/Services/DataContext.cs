/*
 * Opens the platform SQLite database congressoApp.db3 and makes sure the User and People tables
 * exist.
 */
using CongressoApp.Data.Entity;
using SQLite;

using Xamarin.Forms;
namespace CongressoApp.Data.Services
{
    public class DataContext {

        public SQLiteConnection Conexao;

        public DataContext()
        {
            // Needs an IConexao implementation registered on each platform.
            Conexao = DependencyService.Get<IConexao>().GetConnection("congressoApp.db3");
            Conexao.CreateTable<User>();
            Conexao.CreateTable<People>();           
        }
    }
}
