/*
 * Backs a popup that shows one Telefones entry and offers calling its landline or mobile number,
 * opening its coordinates in an external maps app, and closing the popup. The constructor first
 * sets the Ativa flags from the fields that are filled, then binds each Command to its handler.
 * Every command's can-execute check returns true, so only the Ativa flags mark which actions
 * apply.
 */
using CongressoApp.Model;
using Plugin.ExternalMaps;
using Plugin.ExternalMaps.Abstractions;
using Plugin.Messaging;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;

namespace CongressoApp.ViewModel.Forms
{
    public class TelefonePopUpViewModel
    {
        public Telefones Telefone { get; set; }
        public Command LigarTelefone { get; set; }
        public Command LigarCelular { get; set; }
        public Command AbrirMapa { get; set; }
        public Command Fechar { get; set; }

        public bool AtivaTelefone { get; set; }
        public bool AtivaCelular { get; set; }
        public bool AtivaMaps { get; set; }
        public TelefonePopUpViewModel(Telefones tel)
        {
            Telefone = tel;

            #region Ativar Campos
            Campos();

            #endregion

            #region COMMAND
            LigarTelefone = new Command(LigarParaFixo, PodeExecutar);
            LigarCelular = new Command(LigarParaCelular, PodeExecutar);
            AbrirMapa = new Command(AbrirMaps, PodeExecutar);
            Fechar = new Command(FecharModal, PodeExecutar);
            #endregion
        }


        /// <summary>
        /// Pops every open Rg.Plugins popup, not just this one.
        /// </summary>
        async void FecharModal()
        {



            await PopupNavigation.PopAllAsync();
        }



        void LigarParaFixo()
        {
            Ligar(Telefone.Telefone);
        }
        void LigarParaCelular()
        {
            Ligar(Telefone.Celular);
        }

        /// <summary>
        /// Dials through the Plugin.Messaging phone dialer, passing the entry's Descricao as the
        /// name shown for the call.
        /// </summary>
        void Ligar(string numero)
        {
            var phoneDialer = CrossMessaging.Current.PhoneDialer;
            phoneDialer.MakePhoneCall(numero, Telefone.Descricao);

        }

        async void AbrirMaps()
        {
            await CrossExternalMaps.Current.NavigateTo(Telefone.Descricao, Convert.ToDouble(Telefone.Latitude), Convert.ToDouble(Telefone.Longitude), NavigationType.Default);
        }
        private void OnCompleted(object sender, EventArgs e)
        {

        }

        bool PodeExecutar()
        {
            return true;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the maps test reads as (Longitude set and
        /// nonzero and Latitude set) or (Latitude set and nonzero). For example, Latitude 10 with
        /// Longitude null still enables maps.
        /// </summary>
        void Campos()
        {
            if (Telefone.Longitude != null && Telefone.Longitude != 0 && Telefone.Latitude != null || Telefone.Latitude != null && Telefone.Latitude != 0)
                AtivaMaps = true;

            if (!string.IsNullOrEmpty(Telefone.Celular))
                AtivaCelular = true;

            if (!string.IsNullOrEmpty(Telefone.Telefone))
                AtivaTelefone = true;
        }
    }
}
