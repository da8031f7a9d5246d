using CongressoApp.Data.Services;
using SQLite;
using System;
using System.IO;
using Xamarin.Forms;

[assembly: Dependency(typeof(Conexao))]
namespace CongressoApp.Data.Services
{
    /// <summary>
    /// Opens the database file in the app's local data folder.
    /// </summary>
    public class Conexao : IConexao
    {
        public SQLiteConnection GetConnection(string nomeArquivo)
        {
            var pasta = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return new SQLiteConnection(Path.Combine(pasta, nomeArquivo));
        }
    }
}
