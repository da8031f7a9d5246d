/*
 * Plain data holder for one author, with Id, Nome, Cpf and Email.
 */
namespace CongressoApp.Model
{
    public class Autor
    {
        public int Id { get; set; }


        public string Nome { get; set; }
        public string Cpf { get; set; }
        public string Email { get; set; }
    }
}
