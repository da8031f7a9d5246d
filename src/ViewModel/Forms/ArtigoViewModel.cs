/*
 * Loads and formats the correction requests of one Artigo for display. The constructor starts
 * CarregaDados without waiting for it, so the view first binds to an empty list. When the server
 * reply arrives, the list is replaced and reversed, each item gets a color and a status text, and
 * StatusMessage and Message report the empty case. Loading mirrors IsLoading inverted, as on the
 * login screen.
 */
using CongressoApp.Model;
using CongressoApp.Services.Server;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace CongressoApp.ViewModel.Forms
{
    public class ArtigoViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private ServerConection<SolicitacaoDeCorrecao> _serverConection;
        public Artigo Artigo { get; set; }
        /// <summary>
        /// Public backing store: setting it directly skips the change notification that
        /// SolicitacaoDeCorrecao raises.
        /// </summary>
        public List<SolicitacaoDeCorrecao> _solicitacaoDeCorrecao { get; set; }
        public List<SolicitacaoDeCorrecao> SolicitacaoDeCorrecao
        {
            get
            {
                return _solicitacaoDeCorrecao;

            }
            set
            {
                _solicitacaoDeCorrecao = value;
                OnPropertyChanged(nameof(SolicitacaoDeCorrecao));
            }
        }

        public bool _Loading;

        public string Message { get; set; }

        public bool Loading
        {
            get
            {
                return _Loading == false;
            }
            set
            {
                _Loading = value;
                OnPropertyChanged(nameof(Loading));
            }
        }
        public bool _IsLoading;

        public bool IsLoading
        {
            get
            {
                return _IsLoading;
            }
            set 
            {
                _IsLoading = value;
                Loading = value;
                OnPropertyChanged(nameof(IsLoading));

            }

        }
        public bool StatusMessage { get; set; }
        


        public ArtigoViewModel(Artigo artigo)
        {
            _serverConection = new ServerConection<SolicitacaoDeCorrecao>();
            Artigo = artigo;
            // Starting with an empty list gives bindings a non-null source until the server call
            // completes.
            SolicitacaoDeCorrecao = new List<SolicitacaoDeCorrecao>();
            CarregaDados();
           



        }
        private async void CarregaDados()
        {
            SolicitacaoDeCorrecao = await _serverConection.GetAllAsync($"api/SolicitacaoCorrecao/{Artigo.Id}");
            // Reverses the server order in place on the list just assigned, without a new
            // assignment.
            SolicitacaoDeCorrecao.Reverse();
            // The empty case sets StatusMessage true with the "Nenhuma correção lançada" text; any
            // returned item clears both.
            if( SolicitacaoDeCorrecao.Count <= 0)
            {
                StatusMessage = true;
                Message = "Nenhuma correção lançada";
            }
            else
            {
                StatusMessage = false;
                Message = null;
            }
            // StatusMessage and Message are plain auto-properties, so their change must be
            // announced here for the view to update.
            OnPropertyChanged(nameof(StatusMessage));
            OnPropertyChanged(nameof(Message));
            foreach (var item in SolicitacaoDeCorrecao)
            {
                // Each item's display color and status text depend on Corrigido alone.
                if (item.Corrigido)
                {
                    item.BackgroundColor = "Green";
                    item.StatusSolicitacao = "Corrigido";
                }
                else
                {
                    item.BackgroundColor ="#563E7C";
                    item.StatusSolicitacao = "Aguardando Correção";
                }
            }
        }
        
    }
}
