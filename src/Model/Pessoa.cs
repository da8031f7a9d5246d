/*
 * Holds a person's Id, Nome and Sobrenome, and is embedded in Usuario as its Pessoa.
 */
namespace CongressoApp.Model
{
   public class Pessoa
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Sobrenome { get; set; }
    }
}
