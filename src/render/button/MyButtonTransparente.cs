/*
 * An empty Button subclass, distinct from Button only as its own type.
 */
using Xamarin.Forms;

namespace CongressoApp.render.button
{
    public class MyButtonTransparente:Button
    {
    }
   
}
