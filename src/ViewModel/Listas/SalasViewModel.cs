/*
 * Downloads the list of rooms from "api/Salas" once, when it is constructed, and exposes it
 * through Salas. If no rooms come back, an explanatory message is set, and that message switches
 * AtiveMsg on. IsLoading is true during the request, and Loading reports the opposite.
 */
using CongressoApp.Model;
using CongressoApp.Services.Server;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace CongressoApp.ViewModel.Listas
{
    public class SalasViewModel : INotifyPropertyChanged
    {
        public List<Sala> _salas { get; set; }

        public List<Sala> Salas
        {
            get => _salas;
            set
            {
                _salas = value;
                OnPropertyChanged("Salas");
            }
        }
        public bool _Loading = false, _IsLoading = false, _ativeMsg = false;
        public bool Loading
        {
            // Inverted view of the stored flag: it is false while the request runs and true before
            // and after.
            get => !_Loading;
            set
            {
                _Loading = value;
                OnPropertyChanged("Loading");

            }

        }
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
        /// Deriving AtiveMsg here keeps it in step with the text: null or "" hides the message, and
        /// any text shows it.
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

        ServerConection<Sala> _server = new ServerConection<Sala>();


        public SalasViewModel()
        {
            CarregaLista();


        }


        private async void CarregaLista()
        {
            IsLoading = true;

            var url = "api/Salas";
            // Salas is replaced only when the request returns, so it stays null until then.
            Salas = await _server.GetAllAsync(url);

            // The message is set only for an empty list and is never cleared afterwards, since the
            // class loads just once.
            if (Salas.Count <= 0)
            {
                Msg = "Nenhuma Sala cadastrada";


            }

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
