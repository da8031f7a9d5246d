using CongressoApp.Model;
using CongressoApp.Services.Server;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace CongressoApp.ViewModel.Listas
{
    public class TelefoneViewModel : INotifyPropertyChanged
    {
        public bool _isMessage = false, _IsLoading = false, _Loading = false;
        public bool IsMessage
        {
            get => _isMessage;
            set
            {
                _isMessage = value;
                OnPropertyChanged("IsMessage");

            }
        }
        public List<Telefones> Telefones
        {
            get => _telefones;
            set
            {
                _telefones = value;
                OnPropertyChanged("Telefones");
            }
        }
        public List<Telefones> _telefones { get; set; }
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
        public bool Loading
        {
            // Returns the inverse of the stored flag, so it is false during a load.
            get => !_Loading;
            set
            {
                _Loading = value;
                OnPropertyChanged("Loading");

            }

        }
        public string _message { get; set; }
        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                OnPropertyChanged("Message");

            }

        }
        /// <summary>
        /// Unlike the other setters, this one runs the search before raising its own notification.
        /// </summary>
        public string Pesquisar
        {
            get => _pesquisar;
            set
            {
                _pesquisar = value;
                PesquisaTelefone();
                OnPropertyChanged("Pesquisar");

            }

        }
        public string _pesquisar { get; set; }
        ServerConection<Telefones> _server = new ServerConection<Telefones>();
        /// <summary>
        /// Starts empty, so a search made before the first load completes gives an empty list and
        /// the "not found" message.
        /// </summary>
        List<Telefones> todosTelefones = new List<Telefones>();
        public TelefoneViewModel()
        {
            CarregaLista();


        }
        /// <summary>
        /// Filters the full list of the last load. Clearing the search reloads from the server,
        /// which also recomputes the message.
        /// </summary>
        private void PesquisaTelefone()
        {
            if (!string.IsNullOrEmpty(Pesquisar))
            {
                // An entry matches on either description or category. Only the category test trims
                // the search text, so "taxi " can match the category "Taxi" but not a description
                // that reads just "Taxi".
                Telefones = todosTelefones.Where(x => x.Descricao.ToLower().Contains(Pesquisar.ToLower()) || x.Categoria.ToLower().Contains(Pesquisar.ToLower().Trim())).ToList();
                messagePesquisa();

            }
            else
            {
                CarregaLista();
            }
        }
        private void messagePesquisa()
        {
            // Telefones must already be set, because the check counts the currently displayed
            // list.
            if (Telefones.Count <= 0)
            {
                if (!string.IsNullOrEmpty(Pesquisar))
                {
                    // A search for "xyz" that finds nothing shows "Nenhum Telefone Encontrado:
                    // xyz".
                    Message = $"Nenhum Telefone Encontrado: {Pesquisar}";
                }
                else
                {
                    Message = "Nenhum Telefone Encontrado";
                }

                IsMessage = true;
            }
            else
            {
                Message = null;
                IsMessage = false;
            }
        }
        private async void CarregaLista()
        {
            IsLoading = true;

            var url = "api/telefones";
            var telefones = await _server.GetAllAsync(url);
            if (telefones.Count == 0)
            {
                // An empty first response gets exactly one more request, and its result is used
                // whether or not it is empty.
                telefones = await _server.GetAllAsync(url);
            }
            foreach (var item in telefones)
            {
                // Localizacao becomes true only when both coordinates pass the is double test and
                // neither is 0. Entries that fail either test keep whatever Localizacao value they
                // already had.
                if (item.Longitude is double && item.Longitude != 0 && item.Latitude != 0 && item.Latitude is double)
                    item.Localizacao = true;
            }
            // Both properties reference the same list. The message is computed before any pending
            // search is applied, and that search then recomputes it.
            Telefones = todosTelefones = telefones;
            messagePesquisa();
            // A search typed while the list was loading applies to the new list.
            if (!string.IsNullOrEmpty(Pesquisar))
                PesquisaTelefone();

            // Reset only after the list, the message and any pending search are applied.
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
