// Stands in for the sign-in service and the field API that the app calls in live mode: one small
// ASP.NET Core program, bound to 127.0.0.1 on the port from its settings (or --urls), and on an
// https port too when its settings name one.
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace FieldServer
{
    public static class Program
    {
        public const string ApiPrefix = "/v4.1";

        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>
        /// Builds the server without starting it, so a test can start it in its own process.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            var settings = builder.Configuration.GetSection("FieldServer");
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                // HttpsPort (0: none) adds an https address, with Kestrel's certificate (Kestrel:Certificates:Default).
                var httpsPort = settings.GetValue("HttpsPort", 0);
                builder.WebHost.UseUrls($"http://127.0.0.1:{settings.GetValue("Port", 40358)}" + (httpsPort > 0 ? $";https://127.0.0.1:{httpsPort}" : ""));
            }

            var signIn = new SignIn(settings.GetSection("SignIn"));
            var dataFile = Path.Combine(AppContext.BaseDirectory, settings["DataFile"] ?? "FieldData.json");
            var store = Store.Load(dataFile, settings.GetValue("ItemActionAuthorization", 262143L));
            var api = new Api(store, signIn);
            Api.LastSyncDeltas = settings.GetValue("LastSyncDeltas", true);
            builder.Services.AddSignalR();
            builder.Services.AddSingleton<IUserIdProvider, HubUsers>();
            builder.Services.AddSingleton<Notices>();

            var app = builder.Build();
            BotPage.Map(app);
            app.Use(async (context, next) =>
            {
                // The app formats the version with the current culture, so "v4,1/" means "v4.1/".
                var path = context.Request.Path.Value ?? string.Empty;
                if (path.StartsWith("/v4,1/", StringComparison.Ordinal))
                {
                    context.Request.Path = new PathString(ApiPrefix + path.Substring(5));
                }

                if ((context.Request.Path.StartsWithSegments(ApiPrefix) || context.Request.Path.StartsWithSegments(Notices.Base)) && !api.Authenticate(context))
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    context.Response.Headers["WWW-Authenticate"] = "Bearer";
                    return;
                }

                await next();
            });
            // Routing runs after the rewrite above, so "v4,1/" reaches the "v4.1/" endpoints.
            app.UseRouting();

            signIn.Map(app);
            // The backend's version, which the app asks for outside v4.1 as a bare object.
            app.MapGet("/version", () => Api.Json(new { Version = typeof(Program).Assembly.GetName().Version.ToString() }));
            app.MapHub<NotificationHub>(Notices.Path);
            app.MapHub<ChangeHub>(Notices.ChangePath);
            var root = app.MapGroup(ApiPrefix);
            var project = root.MapGroup("/enterprises/{ent:int}/businessUnits/{bu:long}/projects/{proj:int}");
            BlobEndpoints.Map(app, api);
            EnterpriseEndpoints.Map(root, project, api);
            ImpersonationEndpoints.Map(root, api);
            SharedEndpoints.Map(root, project, api);
            DailyLogEndpoints.Map(project, api);
            WorkflowEndpoints.Map(project, api);
            DocumentEndpoints.Map(project, api);
            PhotoEndpoints.Map(project, api);
            DrawingEndpoints.Map(project, api);
            FormEndpoints.Map(project, api);
            ChangeOrderEndpoints.Map(project, api);

            Console.WriteLine($"FieldServer: {store.Describe()}");
            return app;
        }
    }
}
