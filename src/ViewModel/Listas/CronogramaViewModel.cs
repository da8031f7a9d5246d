/*
 * Shows the schedule entries of a single room. The constructor stores the given Sala and then
 * fetches the entries from an endpoint keyed by that room's Id. An empty result sets a message,
 * which in turn raises AtiveMsg. IsLoading surrounds the request, and Loading reports its inverse.
 */
using CongressoApp.Model;
using CongressoApp.Services.Server;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace CongressoApp.ViewModel.Listas
{
    public class CronogramaViewModel : INotifyPropertyChanged
    {
        public List<Cronograma> _cronogramas { get; set; }
        public Sala _sala { get; set; }
        public Sala Sala
        {
            get => _sala;
            set
            {
                _sala = value;
                OnPropertyChanged("Sala");

            }
        }
        public bool _Loading = false, _IsLoading = false, _ativeMsg = false;
        /// <summary>
        /// Returns the inverse of the stored flag, so it is false while a request is running.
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
        /// Any non-empty text sets AtiveMsg to true, and null or "" sets it to false.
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

        public List<Cronograma> Cronogramas
        {
            get => _cronogramas;
            set
            {
                _cronogramas = value;
                OnPropertyChanged("Cronogramas");
            }
        }

        ServerConection<Cronograma> _server = new ServerConection<Cronograma>();


        /// <summary>
        /// Sala must be assigned before CarregaLista runs, because the URL is built from Sala.Id.
        /// </summary>
        public CronogramaViewModel(Sala sala)
        {
            Sala = sala;
            CarregaLista();


        }


        private async void CarregaLista()
        {
            IsLoading = true;

            // For a room whose Id is 7, the request goes to "api/CronogramaCongressoApp/7".
            var url = $"api/CronogramaCongressoApp/{Sala.Id}";
            Cronogramas = await _server.GetAllAsync(url);

            // Msg is only ever set in this branch. A non-empty result leaves it null and AtiveMsg
            // false.
            if (Cronogramas.Count <= 0)
            {
                Msg = "Nenhuma Cronogramas cadastrada";


            }

            // Set back after the message, so the message state is final by the time loading ends.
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
