/*
 * Holds one schedule entry: an id, a description and two DateTime values, Data and DataFim.
 */
using System;

namespace CongressoApp.Model
{
    public class Cronograma
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public string Descricao { get; set; }
        public DateTime DataFim { get; set; }
    }
}
