/*
 * Wraps bearer-authenticated HTTP calls to the API for a JSON type T. Each instance reads the
 * stored User once when constructed, and every request sends that User's Access_token. Methods
 * report their outcome through the mutable Status, StatusCode and Message properties rather than
 * by throwing, so callers read these after awaiting a call. ValidaToken ties in with Auth: on a
 * 401 response it has a new Auth fetch and store a fresh token, then reloads UserDb from the
 * repository. Because the results live on the instance, overlapping calls on one instance
 * overwrite each other's Status and Message.
 */
using CongressoApp.Data.Entity;
using CongressoApp.Data.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace CongressoApp.Services.Server
{
    public class ServerConection<T> where T : class
    {
        private readonly Repository<User> userRepository;

       /// <summary>
       /// Base address is taken from the CONGRESSO_API_URL environment variable, with a fallback.
       /// Request paths are appended directly, so it must end with a slash.
       /// </summary>
       public string HostServer = Environment.GetEnvironmentVariable("CONGRESSO_API_URL") ?? "https://api.eventos.example/";


        /// <summary>
        /// Loads the stored User into UserDb. If Get returns null, each request method later fails
        /// on UserDb.Access_token, and that failure is caught and reported through Message.
        /// </summary>
        public ServerConection()
        {
            userRepository = new Repository<User>();
            UserDb = userRepository.Get();
        }

        /// <summary>
        /// Snapshot of the stored User taken at construction and refreshed only by ValidaToken
        /// after a successful renewal.
        /// </summary>
        public User UserDb { get; private set; }
        public bool Executando { get; set; }
        public bool Status { get; private set; }
        public HttpStatusCode StatusCode { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Replaces HostServer only when a non-empty host is given. The call to this() runs first,
        /// so UserDb is loaded in either case.
        /// </summary>
        public ServerConection(string host = null) : this()
        {
            if (!string.IsNullOrEmpty(host))
                HostServer = host;

        }
        /// <summary>
        /// Posts obj as JSON to HostServer plus controller and sets Status from the response's
        /// success code. The reply body is parsed but the result is discarded. A success reply with
        /// a non-JSON body therefore throws after Status was set to true, and the catch turns
        /// Status back to false with the parse error in Message.
        /// </summary>
        public async Task Cadastrar(string controller, T obj)
        {
            try
            {
                var json = JsonConvert.SerializeObject(obj);

                var content = new StringContent(json, Encoding.UTF8, "text/json");

                using (var client = new HttpClient())
                {

                    var request = new HttpRequestMessage(HttpMethod.Post, string.Format(HostServer + controller));
                    request.Content = content;
                    string connection = string.Format("bearer {0}", UserDb.Access_token);
                    client.DefaultRequestHeaders.Add("Authorization", connection);
                    var response = await client.SendAsync(request);
                    if (response.IsSuccessStatusCode)
                    {
                        Status = true;
                        JsonConvert.DeserializeObject(await response.Content.ReadAsStringAsync());
                    }
                    else
                    {
                        Status = false;
                    }
                }
            }
            catch (Exception e)
            {
                Status = false;
                Message = e.Message;
            }
        }

        /// <summary>
        /// Requests HostServer plus controller plus a slash and the id, so controller "x" with id 3
        /// requests &lt;HostServer&gt;x/3. Returns the deserialized T on success, and null on a
        /// failing status or an exception, with Status telling which.
        /// </summary>
        public async Task<T> GetIdAsync(string controller, int id)
        {
            try
            {

                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Get, string.Format(HostServer + controller + "/" + id));
                    string connection = string.Format("bearer {0}", UserDb.Access_token);
                    client.DefaultRequestHeaders.Add("Authorization", connection);
                    var response = await client.SendAsync(request);

                    if (response.IsSuccessStatusCode)
                    {
                        Status = true;
                        return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                    }
                    else
                    {
                        Status = false;
                        return null;
                    }

                }
            }
            catch (Exception e)
            {
                Status = false;
                Message = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns the JSON array at HostServer plus controller as a List&lt;T&gt;. A failure
        /// yields an empty list rather than null, so only Status tells an error apart from an empty
        /// result.
        /// </summary>
        public async Task<List<T>> GetAllAsync(string controller)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Get, string.Format(HostServer + controller));
                    string connection = string.Format("bearer {0}", UserDb.Access_token);
                    client.DefaultRequestHeaders.Add("Authorization", connection);
                    var response = await client.SendAsync(request);

                    if (response.IsSuccessStatusCode)
                    {
                        Status = true;
                        return JsonConvert.DeserializeObject<List<T>>(await response.Content.ReadAsStringAsync());
                    }
                    else
                    {
                        Status = false;
                        return new List<T>();
                    }

                }
            }
            catch (Exception e)
            {
                Status = false;
                Message = e.Message;
                
                return new List<T>();
            }
        }

        /// <summary>
        /// Works like GetAllAsync but sends the OPTIONS verb, the same verb Auth uses for
        /// api/Usuarios.
        /// </summary>
        public async Task<List<T>> OptionsAllAsync(string controller)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Options, string.Format(HostServer + controller));
                    string connection = string.Format("bearer {0}", UserDb.Access_token);
                    client.DefaultRequestHeaders.Add("Authorization", connection);
                    var response = await client.SendAsync(request);
                    if (response.IsSuccessStatusCode)
                    {
                        Status = true;
                        return JsonConvert.DeserializeObject<List<T>>(await response.Content.ReadAsStringAsync());
                    }
                    else
                    {
                        Status = false;
                        return new List<T>();
                    }

                }
            }
            catch (Exception e)
            {
                Status = false;
                Message=e.Message;
                return new List<T>();
            }
        }

        /// <summary>
        /// Probes api/token with the current token. A 401 triggers Auth.AutoToken with the stored
        /// Login and Senha. When renewal succeeds, UserDb is reloaded from the repository that
        /// AutoToken just wrote and StatusCode is left untouched; otherwise the response's status
        /// code is recorded. Example: a 401 followed by a failed renewal sets StatusCode to
        /// Unauthorized, which AutoLogin reports as false.
        /// </summary>
        public async Task ValidaToken()
        {
            try
            {

                using (var client = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Get, string.Format(HostServer + "api/token"));
                    string connection = string.Format("bearer {0}", UserDb.Access_token);
                    client.DefaultRequestHeaders.Add("Authorization", connection);
                    // Waiting through .Result wraps any failure in an AggregateException, and that
                    // exception's message is what lands in Message.
                    var response = client.SendAsync(request).Result;
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // The new Auth builds its own ServerConection, so renewal does not touch
                        // this instance's Status or Message.
                        if (await new Auth().AutoToken(UserDb.Login, UserDb.Senha).ConfigureAwait(false))
                        {
                            this.UserDb = userRepository.Get();
                        }
                        else
                            StatusCode = response.StatusCode;
                    }
                    else
                        StatusCode = response.StatusCode;
                }
            }
            catch (Exception e)
            {
                Status = false;
                Message = e.Message;
            }

        }

        public bool VerifiqueConection()
        {
            try
            {
                    return true;
            }
            catch (Exception e)
            {
                return true;
            }
        }
    }
}
