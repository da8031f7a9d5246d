/*
 * An Image subclass whose string Source property hides Image.Source and is its XAML content
 * property.
 */
using Xamarin.Forms;

namespace CongressoApp.render.Imagem
{
    [ContentProperty("Source")]
    public class ImageBase64 : Image
    {
        public string _source { get; set; }
        public string Source { get; set; }
    }
}
