/*
 * Holds a speaker's details, with the image kept both as the Imagem string and as a Xamarin.Forms
 * ImageSource in Imgbase64.
 */
namespace CongressoApp.Model
{
  public  class Palestrante
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Formacao { get; set; }
        public string Instituicao { get; set; }
        public string Imagem { get; set; }
        public Xamarin.Forms.ImageSource Imgbase64 { get; set; }
    }
}
