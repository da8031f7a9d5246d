/*
 * Holds one presentation form option as a plain id and name pair.
 */
namespace CongressoApp.Model
{
   public class FormaApresentacao
    {
        
            public int Id { get; set; }
            public string Nome { get; set; }
    }
}
