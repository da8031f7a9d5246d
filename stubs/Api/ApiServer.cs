// Replacement for the event's API, which can't be reached from here: the routes that the app calls,
// on the framework's own server, with its data in dados.json beside this file. Tokens live in
// memory, so a restarted server refuses the tokens it gave before.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace CongressoApp.Api
{
    public static class ApiServer
    {
        public static void Main(string[] args)
        {
            Create(args, Path.Combine(AppContext.BaseDirectory, "dados.json")).Run();
        }

        /// <summary>
        /// Builds the server on the address that --urls gives, serving the data file.
        /// </summary>
        public static WebApplication Create(string[] args, string dataFile)
        {
            var dados = JsonNode.Parse(File.ReadAllText(dataFile));
            var tokens = new ConcurrentDictionary<string, JsonNode>();
            var builder = WebApplication.CreateSlimBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();

            List<JsonNode> Lista(string nome, string campo = null, int id = 0) =>
                dados[nome].AsArray().Where(item => campo == null || (int)item[campo] == id).ToList();
            JsonNode Usuario(HttpContext context) => (JsonNode)context.Items["usuario"];

            app.Use(async (context, next) =>
            {
                if (context.Request.Path.StartsWithSegments("/api"))
                {
                    var header = context.Request.Headers.Authorization.ToString();
                    if (!header.StartsWith("bearer ", StringComparison.OrdinalIgnoreCase)
                        || !tokens.TryGetValue(header.Substring("bearer ".Length), out var usuario))
                    {
                        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                        return;
                    }
                    context.Items["usuario"] = usuario;
                }
                await next();
            });

            app.MapPost("/token", async (HttpRequest request) =>
            {
                var form = await request.ReadFormAsync();
                var usuario = Lista("Usuarios").FirstOrDefault(u =>
                    (string)u["Login"] == form["username"] && (string)u["Senha"] == form["password"]);
                if (usuario == null || form["grant_type"] != "password")
                    return Results.Json(new JsonObject { ["error"] = "invalid_grant" }, statusCode: StatusCodes.Status400BadRequest);
                var token = Guid.NewGuid().ToString("N");
                tokens[token] = usuario;
                return Results.Json(new JsonObject { ["access_token"] = token });
            });
            app.MapGet("/api/token", () => Results.Ok());
            app.MapMethods("/api/Usuarios", new[] { HttpMethods.Options }, (HttpContext context) => Results.Json(Usuario(context)));
            app.MapGet("/api/artigos", (HttpContext context) => Lista("Artigos", "UsuarioId", (int)Usuario(context)["Id"]));
            app.MapGet("/api/SolicitacaoCorrecao/{artigoId:int}", (int artigoId) =>
                Lista("SolicitacoesCorrecao", "ArtigoId", artigoId).OrderBy(s => (DateTime)s["DataCadastro"]).ToList());
            app.MapGet("/api/Salas", () => Lista("Salas"));
            app.MapGet("/api/CronogramaCongressoApp/{salaId:int}", (int salaId) => Lista("Cronogramas", "SalaId", salaId));
            app.MapGet("/api/PortalPalestrantes", () => Lista("Palestrantes"));
            app.MapGet("/api/telefones", () => Lista("Telefones"));
            return app;
        }
    }
}
