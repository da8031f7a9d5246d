using CongressoApp.Model;
using CongressoApp.Services.Server;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace CongressoApp.ViewModel.Listas
{
    public class ArtigosViewModel : INotifyPropertyChanged
    {
        public List<Artigo> _artigos { get; set; }
        public bool _Loading = false, _IsLoading = false, _ativeMsg = false;
        /// <summary>
        /// Getter returns the negation of the stored flag: after IsLoading = true, Loading reads
        /// false, and it reads true again once loading ends.
        /// </summary>
        public bool Loading
        {
            get => !_Loading;
            set
            {
                _Loading = value;
                OnPropertyChanged("Loading");

            }

        }
        /// <summary>
        /// Setting this also sets Loading, so each change raises Loading first and then IsLoading.
        /// </summary>
        public bool IsLoading
        {
            get => _IsLoading;
            set
            {
                _IsLoading = value;
                Loading = value;
                OnPropertyChanged("IsLoading");

            }
        }
        public bool AtiveMsg
        {
            get => _ativeMsg;
            set
            {
                _ativeMsg = value;
                OnPropertyChanged("AtiveMsg");
            }
        }
        public string _msg { get; set; }
        /// <summary>
        /// AtiveMsg follows the text: null or "" makes it false, and any other text makes it true.
        /// Its notification goes out before the one for Msg.
        /// </summary>
        public string Msg
        {
            get => _msg;
            set
            {
                _msg = value;
                if (string.IsNullOrEmpty(_msg))
                {
                    AtiveMsg = false;
                }
                else
                {
                    AtiveMsg = true;

                }
                OnPropertyChanged("Msg");
            }
        }
        public string _pesquisar { get; set; }
        /// <summary>
        /// The search runs on every assignment, including each keystroke from a bound entry, and
        /// only after the notification has been raised.
        /// </summary>
        public string Pesquisar
        {
            get => _pesquisar;
            set
            {
                _pesquisar = value;
                OnPropertyChanged("Pesquisar");
                Buscar();
            }
        }
        public List<Artigo> Artigos
        {
            get => _artigos;
            set
            {
                _artigos = value;
                OnPropertyChanged("Artigos");
            }
        }




        ServerConection<Artigo> _serverConection = new ServerConection<Artigo>();
        /// <summary>
        /// Starts empty, so a search made before the first load completes finds nothing.
        /// </summary>
        List<Artigo> todosArtigos = new List<Artigo>();


        public ArtigosViewModel()
        {
            CarregaArtigos();
        }
        /// <summary>
        /// Filters the full list of the last load, which is empty until the request returns. Only
        /// an empty search reloads from the server.
        /// </summary>
        private void Buscar()
        {
            if (!string.IsNullOrEmpty(Pesquisar))
            {
                Artigos = todosArtigos.FindAll(x => x.Titulo.ToLower().Contains(Pesquisar.ToLower()));
                CarregaMessage();

            }
            else
            {
                CarregaArtigos();
            }
        }
        private void CarregaMessage()
        {

            // Counts the displayed list, so Artigos must already be set. An empty result shows the
            // "no articles" text, and a non-empty result clears Msg, which also hides the message.
            if (Artigos.Count <= 0)
            {
                Msg = "Nenhum artigo Públicado por este Usuário";
            }
            else
            {
                Msg = null;
            }

        }
        private async void CarregaArtigos()
        {
            IsLoading = true;


            // Both properties end up referencing the same list instance that GetAllAsync returns.
            Artigos = todosArtigos = await _serverConection.GetAllAsync("api/artigos");
            CarregaMessage();
            // A search typed while the list was loading applies to the new list.
            if (!string.IsNullOrEmpty(Pesquisar))
                Buscar();
            // Cleared only after the list, the message and any pending search are all in place.
            IsLoading = false;

        }

        #region OnPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
