using CongressoApp.Model;
using CongressoApp.Services.Server;
using CongressoApp.View.Shared;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace CongressoApp.ViewModel.Listas
{
    public class PalestrantesViewModel : INotifyPropertyChanged
    {
        public List<Palestrante> _palestrantes { get; set; }
        public bool _Loading = false, _IsLoading = false;
        public bool Loading
        {
            // Returns the inverse of the stored flag, so it reads false while loading is in
            // progress.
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
        public List<Palestrante> Palestrantes
        {
            get => _palestrantes;
            set
            {
                _palestrantes = value;
                OnPropertyChanged("Palestrantes");
            }
        }

        /// <summary>
        /// Raises its notification and then filters, on every assignment.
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
        public string _pesquisar { get; set; }
        /// <summary>
        /// Empty until the first load completes, so an early search gives an empty list.
        /// </summary>
        List<Palestrante> todosPalestrantes = new List<Palestrante>();

        public PalestrantesViewModel()
        {
            // Gives bindings an empty list to show before the request returns.
            Palestrantes = new List<Palestrante>();
            CarregarListaPalestrantes();
        }
        /// <summary>
        /// Filters by name over the full list of the last load. Only an empty search reloads
        /// everything.
        /// </summary>
        private void Buscar()
        {
            if (!string.IsNullOrEmpty(Pesquisar))
            {
                Palestrantes = todosPalestrantes.FindAll(x => x.Nome.ToLower().Contains(Pesquisar.ToLower()));

            }
            else
            {
                CarregarListaPalestrantes();
            }
        }

        /// <summary>
        /// Public, so code outside the class can also trigger a reload. Each call creates a new
        /// ServerConection.
        /// </summary>
        public async void CarregarListaPalestrantes()
        {
            IsLoading = true;

            Palestrantes = todosPalestrantes = await new ServerConection<Palestrante>().GetAllAsync("api/PortalPalestrantes");
            // Image conversion is skipped for a null or empty result, but the search and the reset
            // of IsLoading still run.
            if (Palestrantes != null)
                if (Palestrantes.Count >= 1)
                {
                    foreach (var item in Palestrantes)
                    {
                        if (!string.IsNullOrEmpty(item.Imagem))
                        {
                            // The data URI prefix, up to its comma, must be removed first, because
                            // Convert.FromBase64String rejects it. Imagem is left holding the bare
                            // base64 text.
                            item.Imagem = item.Imagem.Substring(item.Imagem.IndexOf(',') + 1);
                            // When Imagem has no comma, IndexOf returns -1, the Substring start
                            // becomes 0, and the whole string is decoded.
                            byte[] ImagemData = Convert.FromBase64String(item.Imagem);
                            // ImagemData is declared inside the loop, so each item's factory
                            // captures its own bytes, and every call opens a new MemoryStream over
                            // them.
                            item.Imgbase64 = ImageSource.FromStream(() => new MemoryStream(ImagemData));
                        }

                    }
                }
            // A search typed while the list was loading applies to the new list.
            if (!string.IsNullOrEmpty(Pesquisar))
                Buscar();
            // Reset only after the images and any pending search are applied.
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
