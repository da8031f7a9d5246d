/*
 * Holds one submitted article: its title, presentation form, thematic axis, score, accept and
 * refuse flags with their dates, written positive and negative points, registration date and its
 * list of authors.
 */
using System;
using System.Collections.Generic;

namespace CongressoApp.Model
{
  public  class Artigo
    {
        public int Id { get; set; }
        public string Titulo { get; set; }
        public FormaApresentacao FormaApresentacao { get; set; }
        public EixoTematico EixoTematico { get; set; }
        public double Nota { get; set; }
        public bool Aceito { get; set; }
        public DateTime DataAceite { get; set; }
        public string AspectosPositivos { get; set; }
        public string AspectosNegativos { get; set; }
        public bool Recusado { get; set; }
        public DateTime DataCadastro { get; set; }
        public List<Autor> Autores { get; set; }
    }
}
