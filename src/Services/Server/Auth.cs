/*
 * Signs a user in against the server's token endpoint and keeps the result in the local User and
 * People repositories. GetLoginAsync and AutoToken post username, password and grant_type password
 * as a form to HostServer plus token. When the reply carries an Access_token, DadosUsuario sends
 * an OPTIONS request to api/Usuarios with that bearer token, stamps the token onto the returned
 * user and hands it to CreatedUsuario, which splits it into User and People entities for
 * AlterarCadastrar to store. AutoLogin reads the stored user back through BuscarFileUsuario and
 * asks ServerConection.ValidaToken whether the token is still accepted. Results come back as
 * bools, with any failure text left in _server.Message.
 */
using CongressoApp.Data.Entity;
using CongressoApp.Data.Services;
using CongressoApp.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace CongressoApp.Services.Server
{
    public class Auth
    {
        /// <summary>
        /// Supplies HostServer and the connection check, and carries Message and StatusCode back to
        /// callers. It is built once in the constructor, which also loads the stored User into it.
        /// </summary>
        public readonly ServerConection<Usuario> _server;
        string FileName = "user.txt";
        /// <summary>
        /// Each Auth makes its own Repository instances for the stored User and People.
        /// </summary>
        private readonly Repository<User> userRepository = new Repository<User>();
        private readonly Repository<People> peopleRepository = new Repository<People>();
        public Auth()
        {
            _server = new ServerConection<Usuario>();
        }
        /// <summary>
        /// Returns true only when the token reply deserializes to a Usuario with a non-empty
        /// Access_token and DadosUsuario then stores the user without throwing. A reply without a
        /// token sets Message to the invalid-credentials text, and any exception, including one
        /// rethrown by DadosUsuario, ends up in Message and yields false.
        /// </summary>
        public async Task<bool> GetLoginAsync(string username, string senha)
        {
            try
            {

                if (_server.VerifiqueConection())
                {
                    var collection = new List<KeyValuePair<string, string>>();
                    collection.Add(new KeyValuePair<string, string>("username", username));
                    collection.Add(new KeyValuePair<string, string>("password", senha));
                    collection.Add(new KeyValuePair<string, string>("grant_type", "password"));
                    var content = new FormUrlEncodedContent(collection);

                    // Plain concatenation assumes HostServer ends with a slash, as its default
                    // does, giving a path like <host>/token.
                    string autentica = string.Format("{0}token", _server.HostServer);
                    var request = new HttpRequestMessage(HttpMethod.Post, autentica);
                    request.Content = content;

                    var client = new HttpClient();
                    var response = await client.SendAsync(request);

                    var result = await response.Content.ReadAsStringAsync();
                    // The body is parsed whatever the HTTP status. Newtonsoft matches access_token
                    // case-insensitively, so an error body without that field leaves Access_token
                    // empty and falls into the else branch.
                    var usuario = JsonConvert.DeserializeObject<Usuario>(result);
                    if (usuario != null && !string.IsNullOrEmpty(usuario.Access_token))
                    {
                        await DadosUsuario(usuario.Access_token).ConfigureAwait(false);
                        return true;
                    }
                    else
                    {
                        _server.Message = "Usuário ou Senha inválido";
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                _server.Message = e.Message;
                return false;
            }

        }

        /// <summary>
        /// Reads the reply to an OPTIONS request on api/Usuarios as a single Usuario and stores it
        /// locally. Every failure is logged and rethrown, so the callers' catch blocks turn it into
        /// a false result.
        /// </summary>
        async Task DadosUsuario(string token)
        {
            try
            {
                string pathComplet = string.Format("{0}api/Usuarios", _server.HostServer);

                var client = new HttpClient();

                var requestDono = new HttpRequestMessage(HttpMethod.Options, pathComplet);
                string connection = string.Format("bearer {0}", token);
                client.DefaultRequestHeaders.Add("Authorization", connection);
                var responseDono = await client.SendAsync(requestDono).ConfigureAwait(false);
                var resultDono = await responseDono.Content.ReadAsStringAsync().ConfigureAwait(false);
                var usuario = JsonConvert.DeserializeObject<Usuario>(resultDono);
                // Copies the token onto the profile so that the stored User holds it. A null
                // deserialization result throws here, and the exception is rethrown below.
                usuario.Access_token = token;
                CreatedUsuario(usuario);
            }
            catch (Exception e)
            {

                Console.WriteLine(e);
                throw;
            }

        }

        /// <summary>
        /// Maps the Usuario into a User entity and a People entity. usuario.Pessoa must be
        /// non-null, or building People throws and the exception is rethrown.
        /// </summary>
        private void CreatedUsuario(Usuario usuario)
        {
            try
            {
                var user = new User()
                {
                    Id = usuario.Id,
                    Access_token = usuario.Access_token,
                    Login = usuario.Login,
                    Senha=usuario.Senha
                };
                var people = new People()
                {
                    Id = usuario.Pessoa.Id,
                    Nome = usuario.Pessoa.Nome,
                    Sobrenome=usuario.Pessoa.Sobrenome
                };
               AlterarCadastrar(user, people);
            }
            catch (Exception e)
            {

                Console.WriteLine(e);
                throw;
            }

        }

        /// <summary>
        /// With nothing stored, BuscarFileUsuario gives an empty Usuario with Id 0, so any nonzero
        /// incoming Id takes the first branch. Example: stored Id 5 and new Id 7 clear both
        /// repositories and insert 7, while stored Id 7 and new Id 7 update the existing rows in
        /// place.
        /// </summary>
        private void AlterarCadastrar(User user, People people)
        {
            var usuarioatual = BuscarFileUsuario();
            if (usuarioatual == null || usuarioatual.Id != user.Id)
            {
                userRepository.DeleteAll(user);
                peopleRepository.DeleteAll(people);
                userRepository.Cadastrar(user);
                peopleRepository.Cadastrar(people);
            }
            else
            {
                userRepository.Update(user);
                peopleRepository.Update(people);
            }
        }

        /// <summary>
        /// Returns true when a stored user with both a token and a Senha exists and ValidaToken
        /// leaves StatusCode anything but Unauthorized. The probe uses the User that _server loaded
        /// when this Auth was constructed, not the copy read here. After a successful renewal
        /// ValidaToken leaves StatusCode at its default of 0, which counts as success. Any
        /// exception yields false.
        /// </summary>
        public async Task<bool> AutoLogin()
        {
            try
            {
                var usuario = BuscarFileUsuario();
                if (usuario != null && !string.IsNullOrEmpty(usuario.Access_token) && !string.IsNullOrEmpty(usuario.Senha))
                {
                    await _server.ValidaToken().ConfigureAwait(false);
                    if (_server.StatusCode != System.Net.HttpStatusCode.Unauthorized)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }

        }

        /// <summary>
        /// Rebuilds a Usuario from the stored User and People. With no stored User it returns an
        /// empty Usuario with Id 0 and a null token rather than null, and the callers' empty-token
        /// checks reject that. A stored User without People throws on people.Id.
        /// </summary>
        private Usuario BuscarFileUsuario()
        {
            var user = userRepository.Get();
            var people = peopleRepository.Get();
            if (user == null)
                return new Usuario();
            else
            {
                Usuario us = new Usuario()
                {
                    Id = user.Id,
                    Access_token = user.Access_token,
                    Login = user.Login,
                    Senha=user.Senha,
                    Pessoa = new Pessoa()
                    {
                        Id = people.Id,
                        Nome = people.Nome,
                        Sobrenome=people.Sobrenome,
                    }
                };
                return us;
            }

        }
        /// <summary>
        /// Sends the same token request as GetLoginAsync. ServerConection.ValidaToken calls it with
        /// the stored Login and Senha to renew a rejected token. Unlike GetLoginAsync, it waits on
        /// SendAsync through .Result and returns false on exceptions without setting Message.
        /// </summary>
        public async Task<bool> AutoToken(string username, string senha)
        {
            try
            {

                if (_server.VerifiqueConection())
                {
                    var collection = new List<KeyValuePair<string, string>>();
                    collection.Add(new KeyValuePair<string, string>("username", username));
                    collection.Add(new KeyValuePair<string, string>("password", senha));
                    collection.Add(new KeyValuePair<string, string>("grant_type", "password"));
                    var content = new FormUrlEncodedContent(collection);

                    string autentica = string.Format("{0}token", _server.HostServer);
                    var request = new HttpRequestMessage(HttpMethod.Post, autentica);
                    request.Content = content;

                    var client = new HttpClient();
                    var response = client.SendAsync(request).Result;

                    var result =await response.Content.ReadAsStringAsync();
                    var usuario = JsonConvert.DeserializeObject<Usuario>(result);

                    if (usuario != null && !string.IsNullOrEmpty(usuario.Access_token))
                    {
                        await DadosUsuario(usuario.Access_token).ConfigureAwait(false);
                        return true;
                    }
                    else
                    {
                        _server.Message = "Usuário ou Senha inválido";
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }


        }
    }
}
