/*
 * SQLite row holding a login, password and access token, keyed by a caller-set Id.
 */
using SQLite;

namespace CongressoApp.Data.Entity
{
    public class User
    {
        [PrimaryKey]
        public int Id { get; set; }

        public string Login { get; set; }

        public string Senha { get; set; }

        public string Access_token { get; set; }
    }
}
