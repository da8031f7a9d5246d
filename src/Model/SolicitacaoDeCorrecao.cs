/*
 * Holds one correction request: its text, a Corrigido flag with a status string, a BackgroundColor
 * string, and its registration and correction dates.
 */
using System;

namespace CongressoApp.Model
{
  public  class SolicitacaoDeCorrecao
    {
        public int Id { get; set; }

        public string Texto { get; set; }

        public bool Corrigido { get; set; }
        public string StatusSolicitacao { get; set; }

        public string BackgroundColor { get; set; }
        public DateTime DataCadastro { get; set; }

        public DateTime DataCorrecao { get; set; }

    }
}
