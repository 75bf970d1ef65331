// Stands in for the back end's two notification hubs (ASP.NET Core SignalR, signed in with the
// app's bearer token as the API is): the notification hub, which tells the user's app that a PDF
// it asked for is ready or failed, and the change management hub, which confirms each change
// order create, header update and line item update or removal to the connection the app
// registered through AddSignalRId. The back end answers first and works through a queue, so a
// notice goes out a moment after the answer that named its id (NoticeDelayMilliseconds), by when
// the app has filed that id.
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Field.DTOs;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;

namespace FieldServer
{
    /// <summary>
    /// The clients only listen; the server calls them.
    /// </summary>
    public sealed class NotificationHub : Hub
    {
    }

    public sealed class ChangeHub : Hub
    {
    }

    /// <summary>
    /// A connection belongs to the user of the token it was opened with.
    /// </summary>
    public sealed class HubUsers : IUserIdProvider
    {
        public string GetUserId(HubConnectionContext connection) => Api.User(connection.GetHttpContext()).ToString();
    }

    public sealed class Notices
    {
        public const string Base = "/hubs";
        public const string Path = Base + "/notifications";
        public const string ChangePath = Base + "/changes";
        public const string Method = "ReceiveNotification";
        public const string ChangeMethod = "ReceiveChangeNotification";
        public const int PdfSucceeded = 1;
        public const int PdfErrored = 2;

        readonly IHubContext<NotificationHub> _notifications;
        readonly IHubContext<ChangeHub> _changes;
        readonly TimeSpan _delay;
        readonly ConcurrentDictionary<string, string> _registered = new ConcurrentDictionary<string, string>();

        public Notices(IHubContext<NotificationHub> notifications, IHubContext<ChangeHub> changes, IConfiguration configuration)
        {
            _notifications = notifications;
            _changes = changes;
            _delay = TimeSpan.FromMilliseconds(configuration.GetValue("FieldServer:NoticeDelayMilliseconds", 2000));
        }

        /// <summary>
        /// The address of a hub on this server and the method its client listens on.
        /// </summary>
        public static SignalRNotificationSettingsDto Settings(HttpContext context, string path, string method) =>
            new SignalRNotificationSettingsDto { NotificationUrl = $"{context.Request.Scheme}://{context.Request.Host}{path}", NotificationMethod = method };

        static string Key(HttpContext context, int projectId) => $"{Api.User(context)}/{projectId}";

        /// <summary>
        /// The change hub's connection of this user for the project's change orders.
        /// </summary>
        public void Register(HttpContext context, int projectId, string connectionId)
        {
            if (!string.IsNullOrEmpty(connectionId))
                _registered[Key(context, projectId)] = connectionId;
        }

        /// <summary>
        /// The PDF notice (messageType, level, jsonMessage, messageId) to the user's connections;
        /// the JSON carries Status, FileName and Url.
        /// </summary>
        public void Pdf(HttpContext context, Guid messageId, int status, string fileName, string url)
        {
            var user = Api.User(context).ToString();
            var json = JsonConvert.SerializeObject(new { Status = status, FileName = fileName, Url = url });
            After(context, () => _notifications.Clients.User(user).SendAsync(Method, "PdfGeneration", status == PdfSucceeded ? "Information" : "Error", json, messageId.ToString()));
        }

        /// <summary>
        /// A change command with its correlation id to the connection registered for the project.
        /// </summary>
        public void Change(HttpContext context, int projectId, string command, Guid correlationId)
        {
            if (!_registered.TryGetValue(Key(context, projectId), out var connectionId))
                return;
            var message = new { ActionDate = DateTimeOffset.UtcNow, ActionUserId = Api.User(context), CorrelationId = correlationId, Command = command, Success = true };
            After(context, () => _changes.Clients.Client(connectionId).SendAsync(ChangeMethod, message));
        }

        void After(HttpContext context, Func<Task> send)
        {
            context.Response.OnCompleted(() =>
            {
                _ = Task.Run(async () =>
                {
                    await Task.Delay(_delay);
                    try
                    {
                        await send();
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine($"FieldServer: notice not sent: {exception.Message}");
                    }
                });
                return Task.CompletedTask;
            });
        }
    }
}
