/*
 * Contract for opening a SQLite connection to a named database file.
 */
using SQLite;

namespace CongressoApp.Data.Services
{
    public interface IConexao
    {
        SQLiteConnection GetConnection(string nomeArquivo);
    }
}
