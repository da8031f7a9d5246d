/*
 * Holds login data: a Login and Senha that data annotations require to be non-empty, the
 * Access_token filled from the token reply, and the linked Pessoa.
 */
using System.ComponentModel.DataAnnotations;

namespace CongressoApp.Model
{
    public class Usuario
    {
        public int Id { get; set; }
        [Required(AllowEmptyStrings = false, ErrorMessage = "Entre com seu Login")]
        public string Login { get; set; }
        [Required(AllowEmptyStrings = false, ErrorMessage = "Entre com sua Senha")]
        public string Senha { get; set; }
        public string Access_token { get; set; }
        public Pessoa Pessoa { get; set; }


    }
}
