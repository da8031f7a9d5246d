/*
 * Holds one contact entry with category, description, phone, mobile and address. Latitude and
 * Longitude are nullable, so an entry can have no coordinates.
 */
namespace CongressoApp.Model
{
   public class Telefones
    {
        public int Id { get; set; }
        public string Categoria { get; set; }
        public string Descricao { get; set; }
        public string Telefone { get; set; }
        public string Celular { get; set; }
        public string Endereco { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public bool Localizacao { get; set; }
    }
}
