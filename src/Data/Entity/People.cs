/*
 * SQLite row for a person; Id has no AutoIncrement, so callers set it.
 */
using SQLite;

namespace CongressoApp.Data.Entity
{
    public class People
    {
        [PrimaryKey]
        public int Id { get; set; }

        public string Nome { get; set; }

        public string Sobrenome { get; set; }
    }
}
