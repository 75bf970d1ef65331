/*
 * Keeps one SignalR hub connection for change notifications and republishes each received message
 * as a ChangeSignalRNotificationEvent. GetHubConnection builds the connection lazily, and only
 * when a token exists, from a notification URL and method name fetched from the portal. Connect
 * starts it and records its connection id. Disconnect stops it and, when asked, disposes it so the
 * next Connect builds a fresh one. _hubConnection and _connectionId are the state shared by these
 * calls, and the authentication service acts both as the gate and as the hub's token provider.
 */
using System;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.AspNetCore.Http.Connections.Client;
using Prism.Events;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Services
{
    public class ChangeSignalRService : IChangeSignalRService
    {
        private HubConnection _hubConnection;
        /// <summary>
        /// Null until a start succeeds, and again after a failed start or a stop; Connect returns
        /// it.
        /// </summary>
        private string _connectionId;

        private readonly IAuthenticationService _authenticationService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogger _logger;
        private readonly IRestService _restService;

        /// <summary>
        /// False when no connection has been built yet.
        /// </summary>
        public bool IsConnected => _hubConnection?.State == HubConnectionState.Connected;

        public ChangeSignalRService(IAuthenticationService authenticationService, IEventAggregator eventAggregator, IRestService restService, ILogger logger)
        {
            _authenticationService = authenticationService;
            _eventAggregator = eventAggregator;
            _restService = restService;
            _logger = logger;
        }

        /// <summary>
        /// Only logs the closing error; _hubConnection is kept, so a later Connect restarts the
        /// same instance.
        /// </summary>
        private Task OnConnectionClosed(Exception arg)
        {
            _logger.Log($"{nameof(OnConnectionClosed)}: connection closed due to error: {arg}");
            return Task.CompletedTask;
        }

        private async Task<HubConnection> GetHubConnection(bool shouldCreate)
        {
            // Builds at most one connection. With shouldCreate false, an existing connection or no
            // token, the current field is returned, which may be null.
            if (shouldCreate && _hubConnection == null && _authenticationService.HasToken)
            {
                var requestUri = RequestUriBuilder.BuildEndpoint("changemgmtnotificationsettings");
                try
                {
                    var response = await _restService.GetMobileResponse<SignalRNotificationSettingsDto>(requestUri, default(CancellationToken), BaseUriType.Portal);
                    // A null Result or an exception leaves _hubConnection null, so the next call
                    // with shouldCreate repeats the settings request.
                    if (response.Result != null)
                    {
                        var token = await _authenticationService.GetOrRefreshBearerToken();

                        // The provider calls GetOrRefreshBearerToken whenever the client asks for
                        // a token, so each start can use a refreshed bearer rather than one
                        // captured here.
                        _hubConnection = new HubConnectionBuilder()
                            .WithUrl(response.Result.NotificationUrl, o => o.AccessTokenProvider = () => _authenticationService.GetOrRefreshBearerToken())
                            .Build();

                        // The handler is bound to whatever method name the server settings supply.
                        _hubConnection.On<ChangeSignalRDeliveryMessage>(response.Result.NotificationMethod, OnHubNotificationReceived);

                        _hubConnection.Closed += OnConnectionClosed;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Log($"Exception while trying to setup ChangeSignalR HubConnection: {ex}");
                    Telemetry.TrackException($"{nameof(ChangeSignalRService)}.GetHubConnection", ex);
                }
            }

            return _hubConnection;
        }

        public async Task<string> Connect()
        {
            var connection = await GetHubConnection(true);
            // When already connected, no start is attempted and the previously stored id is
            // returned.
            if (connection != null && !IsConnected && _authenticationService.HasToken)
            {
                try
                {
                    // The continuation handles a faulted start itself, so a failed StartAsync
                    // clears _connectionId instead of reaching the catch block.
                    await connection.StartAsync().ContinueWith(t =>
                    {
                        if (t.IsFaulted)
                        {
                            _logger.Log($"Failed to connect {nameof(ChangeSignalRService)}: {t.Exception.GetBaseException()}");
                            _connectionId = null;
                        }
                        else
                        {
                            _connectionId = connection?.ConnectionId;
                        }
                    });
                    _logger.Log($"{nameof(ChangeSignalRService)}.{nameof(Connect)}: successfully connected to the ChangeSignalR service");
                }
                catch (Exception ex)
                {
                    _logger.Log($"Exception while trying to {nameof(Connect)} with SignalR: {ex}");
                    Telemetry.TrackException($"{nameof(ChangeSignalRService)}.{nameof(Connect)}", ex);
                    _connectionId = null;
                }
            }

            return _connectionId;
        }

        public async Task Disconnect(bool dispose)
        {
            // Passing false means Disconnect never builds a connection that does not yet exist.
            var connection = await GetHubConnection(false);
            if (connection != null && IsConnected)
            {
                try
                {
                    await connection.StopAsync();
                    _connectionId = null;
                    _logger.Log($"{nameof(ChangeSignalRService)}.{nameof(Disconnect)}: successfully disconnected from the ChangeSignalR service");
                }
                catch (Exception ex)
                {
                    _logger.Log($"Exception while trying to {nameof(Disconnect)} from ChangeSignalR: {ex}");
                    Telemetry.TrackException($"{nameof(ChangeSignalRService)}.{nameof(Disconnect)}", ex);
                }

                // Disposal happens only in the connected branch, even if StopAsync threw; clearing
                // the field lets the next Connect build from fresh settings.
                if (dispose)
                {
                    await connection.DisposeAsync();
                    _hubConnection = null;
                }
            }
        }

        /// <summary>
        /// Runs for each hub message and hands it straight to the event aggregator's subscribers.
        /// </summary>
        private void OnHubNotificationReceived(ChangeSignalRDeliveryMessage msg)
        {
            _eventAggregator.GetEvent<ChangeSignalRNotificationEvent>().Publish(msg);
        }
    }
}
