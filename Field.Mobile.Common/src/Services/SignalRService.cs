/*
 * Keeps one SignalR hub connection for server notifications and republishes each message on the
 * event aggregator. The connection is built lazily on Connect. The portal's notification settings,
 * fetched through the REST service, supply the hub URL and the name of the hub method to listen
 * on, and the bearer token comes from the authentication service. Disconnect stops the connection
 * and can also dispose it, after which the next Connect fetches the settings again. Errors while
 * building, starting or stopping are logged and sent to telemetry instead of being thrown.
 */
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Microsoft.AspNetCore.SignalR.Client;
using Prism.Events;
using DralaRix.Telemetry;
using System;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Models;

namespace Field.Mobile.Common.Services
{
    public class SignalRService : ISignalRService
    {
        readonly IAuthenticationService _authenticationService;
        readonly IEventAggregator _eventAggregator;
        readonly ILogger _logger;
        readonly IRestService _restService;
        /// <summary>
        /// Null until GetHubConnection builds it, and null again after a disposing Disconnect.
        /// IsConnected treats null as not connected.
        /// </summary>
        HubConnection _hubConnection;

        public bool IsConnected => _hubConnection?.State == HubConnectionState.Connected;

        public SignalRService(IAuthenticationService authenticationService, IEventAggregator eventAggregator, IRestService restService, ILogger logger)
        {
            _authenticationService = authenticationService;
            _eventAggregator = eventAggregator;
            _restService = restService;
            _logger = logger;
        }

        /// <summary>
        /// Registered on Closed and only logs, so nothing reconnects here and a later Connect call
        /// is needed. The SignalR client passes null when the connection closed without an error.
        /// </summary>
        Task OnConnectionClosed(Exception arg)
        {
            _logger.Log($"{nameof(OnConnectionClosed)}: connection closed due to error: {arg}");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds a connection only when asked to, when none exists and when a token is present;
        /// otherwise it returns the current one, which may be null. If the settings call fails or
        /// yields no result, nothing is stored, so the next call with shouldCreate tries again.
        /// </summary>
        async Task<HubConnection> GetHubConnection(bool shouldCreate)
        {
            if (shouldCreate && _hubConnection is null && _authenticationService.HasToken)
            {
                var requestUri = RequestUriBuilder.BuildEndpoint("notificationsettings");

                try
                {
                    // Passes the default token, so this settings request cannot be cancelled.
                    var response = await _restService.GetMobileResponse<SignalRNotificationSettingsDto>(requestUri, default, BaseUriType.Portal);
                    if (response.Result != null)
                    {
                        // The token provider runs whenever the client needs a token, so later
                        // connects use a refreshed bearer token.
                        _hubConnection = new HubConnectionBuilder()
                            .WithUrl(response.Result.NotificationUrl, o => o.AccessTokenProvider = () => _authenticationService.GetOrRefreshBearerToken())
                            .Build();
                        // The handler is bound to the method name the server returns and expects
                        // four string arguments.
                        _hubConnection.On<string, string, string, string>(response.Result.NotificationMethod, OnHubNotificationReceived);
                        _hubConnection.Closed += OnConnectionClosed;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Log($"Exception while trying to setup SignalR HubConnection: {ex}");
                    Telemetry.TrackException($"{nameof(SignalRService)}.{nameof(GetHubConnection)}", ex);
                }
            }

            return _hubConnection;
        }

        public async Task Connect()
        {
            var connection = await GetHubConnection(true);

            // Only the Connected state is excluded, so a connection that is connecting or
            // reconnecting still reaches StartAsync. Any exception from it is logged below.
            if (connection != null && !IsConnected && _authenticationService.HasToken)
            {
                try
                {
                    await connection.StartAsync();
                    _logger.Log($"{nameof(SignalRService)}.{nameof(Connect)}: successfully connected to the signalR service");
                }
                catch (Exception ex)
                {
                    _logger.Log($"Exception while trying to Connect with SignalR: {ex}");
                    Telemetry.TrackException($"{nameof(SignalRService)}.{nameof(Connect)}", ex);
                }
            }
        }
        /// <summary>
        /// Looks up the existing connection without creating one. Nothing happens unless it is
        /// connected at that moment, so with dispose true a connection in any other state is
        /// neither stopped nor disposed.
        /// </summary>
        public async Task Disconnect(bool dispose)
        {
            var connection = await GetHubConnection(false);

            if (connection != null && IsConnected)
            {
                try
                {
                    await connection.StopAsync();
                    _logger.Log($"{nameof(SignalRService)}.{nameof(Disconnect)}: successfully disconnected from the signalR service");
                }
                catch (Exception ex)
                {
                    _logger.Log($"Exception while trying to Disconnect from SignalR: {ex}");
                    Telemetry.TrackException($"{nameof(SignalRService)}.{nameof(Disconnect)}", ex);
                }

                // Disposing and clearing the field makes the next Connect fetch settings and build
                // a new connection.
                if (dispose)
                {
                    await connection.DisposeAsync();
                    _hubConnection = null;
                }
            }
        }
        /// <summary>
        /// Called by the hub client for each message on the registered method. The four values are
        /// copied into one message and published, so subscribers receive them through
        /// SignalRNotificationEvent.
        /// </summary>
        void OnHubNotificationReceived(string messageType, string level, string jsonMessage, string messageId)
        {
            _logger.Log($"{nameof(OnHubNotificationReceived)}: {jsonMessage} - {messageId}");

            var message = new SignalRNotifcationMessage
            {
                MessageType = messageType.ToString(),
                Level = level,
                JsonMessage = jsonMessage,
                MessageId = messageId
            };

            _eventAggregator.GetEvent<SignalRNotificationEvent>().Publish(message);
        }
    }
}
