/*
 * Describes one menu entry by its display name, its icon string and the Type held in Pagina.
 */
using System;

namespace CongressoApp.Model
{
    public class Menu
    {
        public string Nome { get; set; }
        public Type Pagina { get; set; }
        public string Icon { get; set; }

    }
}
