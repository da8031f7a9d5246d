/*
 * Holds a thematic axis record with an id, a name and two flags, Status and Excluido.
 */
namespace CongressoApp.Model
{
    public class EixoTematico
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Status { get; set; }
        public bool Excluido { get; set; }
    }
}
