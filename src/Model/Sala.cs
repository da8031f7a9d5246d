/*
 * Holds one room record as a plain id and name pair.
 */
namespace CongressoApp.Model
{
    public class Sala
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
