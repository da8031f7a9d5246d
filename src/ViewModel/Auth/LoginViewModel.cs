/*
 * Drives the login screen: LogarCommand validates the bound Usuario with data annotations, asks
 * the server Auth service to log in, and on success replaces the whole MainPage with MasterDetail.
 * SenhaCommand pushes the password recovery page onto the current navigation stack. IsLoading and
 * Loading give the view opposite busy states during the server call.
 */
using CongressoApp.Model;
using CongressoApp.Services.Server;
using CongressoApp.View;
using CongressoApp.View.Auth;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace CongressoApp.ViewModel.Auth
{
    public class LoginViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public bool _IsLoading;

        /// <summary>
        /// Setting this also sets Loading, which reads back inverted: IsLoading = true stores true
        /// in _Loading, so Loading returns false, letting the view bind a busy indicator to one and
        /// enabled controls to the other.
        /// </summary>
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
        public bool _Loading;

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

        public Command LogarCommand { get; set; }
        public Command SenhaCommand { get; set; }
        public Usuario Usuario { get; set; }
     
        public LoginViewModel()
        {
            IsLoading = false;
            Usuario = new Usuario();
            // PodeExecutar always returns true, so both commands stay enabled.
            LogarCommand = new Command(Logar, PodeExecutar);
            SenhaCommand = new Command(Senha, PodeExecutar);
        }

        public void  Senha()
        {
            Application.Current.MainPage.Navigation.PushAsync(new RecuperarSenha());
        }

    
     
        public async void Logar()
        {
            if (ValidaCampos())
            {
                IsLoading = true;
                var server = new Services.Server.Auth();
                // On a refused login the server's message is shown and the busy state is cleared
                // before returning, so the form becomes usable again.
                if (await server.GetLoginAsync(Usuario.Login, Usuario.Senha) == false)
                {
                    await Application.Current.MainPage.DisplayAlert("Message", server._server.Message, "Ok");
                    IsLoading = false;
                    return;
                }
               
                // Assigning MainPage instead of pushing a page drops the login page from
                // navigation, so the user cannot go back to it.
                Application.Current.MainPage = new MasterDetail();
                IsLoading = false;

            }
        }

       

        private bool ValidaCampos()
        {
            var erros = new List<ValidationResult>();
            var info = new ValidationContext(Usuario);
            // This overload checks only [Required] attributes on Usuario, not other annotations
            // such as length or format.
            Validator.TryValidateObject(Usuario, info, erros);

            if (erros.Count > 0)
            {
                string ReturnMessage = string.Empty;
                foreach (var erro in erros)
                {
                    // Messages are joined one per line, for example errors A and B give "A\nB\n";
                    // the alert is not awaited, so false is returned while it is still on screen.
                    ReturnMessage += erro.ErrorMessage + "\n";
                   
                }
                Application.Current.MainPage.DisplayAlert("Message", ReturnMessage, "Ok");
                return false;
            }
            return true;
        }
        public bool PodeExecutar()
        {
            return true;
        }
    }
}
