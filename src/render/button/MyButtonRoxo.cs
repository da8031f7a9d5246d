/*
 * A Button subclass that adds no members of its own, distinct only as its own type.
 */
using Xamarin.Forms;

namespace CongressoApp.render.button
{
    public class MyButtonRoxo:Button
    {
    }
   
}
