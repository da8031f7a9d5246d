/*
 * Exposes four bindable commands; each builds a new list page and passes it to
 * App.NavigationMaster, which displays it. All four commands share one can-execute check. The
 * class keeps no state of its own, and OnPropertyChanged is not called anywhere inside it.
 */
using CongressoApp.View.Listas;
using Rg.Plugins.Popup.Services;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace CongressoApp.ViewModel
{
    public class DetailViewModel : INotifyPropertyChanged
    {
        public Command TelefoneCommand { get; set; }
        public Command ArtigosCommand { get; set; }
        public Command PalestrantesCommand { get; set; }
        public Command CronogramaCommand { get; set; }
        public DetailViewModel()
        {
            // PodeExecutar always returns true, so these commands are never disabled.
            TelefoneCommand = new Command(AbrirTelefones, PodeExecutar);
            ArtigosCommand = new Command(AbrirArtigos, PodeExecutar);
            PalestrantesCommand = new Command(AbrirPalestrantes, PodeExecutar);
            CronogramaCommand = new Command(AbrirCronogramas, PodeExecutar);
        }

        /// <summary>
        /// Async void fits the Action delegate that Command takes, so the command returns before
        /// navigation completes, and the caller cannot await it.
        /// </summary>
        private async void AbrirCronogramas()
        {
            // The schedule command opens the room list page, SalasView, rather than a schedule
            // page.
            await App.NavigationMaster(new SalasView());
        }
        private async void AbrirPalestrantes()
        {
            await App.NavigationMaster(new PalestrantesView());
        }
        private async void AbrirTelefones()
        {
            await App.NavigationMaster(new TelefonesView());
        }
        private async void AbrirArtigos()
        {
            await App.NavigationMaster(new ArtigosView());
        }

        /// <summary>
        /// Serves as the can-execute delegate for all four commands.
        /// </summary>
        private bool PodeExecutar()
        {
            return true;
        }

        #region OnPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name when no argument is
        /// given.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
