/*
 * Sends authenticated JSON requests to the portal or to attachment storage and turns the responses
 * into typed results. Every Post, Patch, Put, Delete and Get call goes through PrepareRequest,
 * which builds the absolute URI and adds the bearer token and client headers. The call then goes
 * through ExecuteRequestAsync or ExecuteMobileRequestAsync, which send it on one HttpClient shared
 * by all instances and map status codes to results or exceptions. Bodies are wrapped in a
 * MobileRequest envelope before serialization, and Gone or UpgradeRequired replies also publish an
 * UpgradeRequiredEvent. The file-stream methods skip PrepareRequest and fetch blob URLs directly.
 */
using Field.DTOs;
using Field.Mobile.Common.Models;
using Newtonsoft.Json;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Unity;
using System.IO;

namespace Field.Mobile.Common.Services
{
    public class RestService : IRestService
    {
        /// <summary>
        /// Static, so the one client created by GetClient is reused by every RestService instance
        /// for the life of the process.
        /// </summary>
        static HttpClient _httpClient;
        /// <summary>
        /// Injected through the constructor and used for most logging. The Logger property is used
        /// only for the bad-status log in ExecuteRequestAsync.
        /// </summary>
        private readonly ILogger _logger;
        private readonly IConnectionService _connectionService;
        private readonly IHttpClientBuilder _clientBuilder;

        [Dependency]
        public IAuthenticationService AuthenticationService { get; set; }
        [Dependency]
        public IRuntimePlatformService PlatformService { get; set; }
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }
        [Dependency]
        public IVersionService VersionService { get; set; }
        [Dependency]
        public ILogger Logger { get; set; }

        public RestService(IConnectionService connectionService,
                            ILogger logger,
                            IHttpClientBuilder clientBuilder)
        {
            _connectionService = connectionService;
            _logger = logger;
            _clientBuilder = clientBuilder;
        }

        /// <summary>
        /// Builds the request for every REST verb, and the checks come before any header work. A
        /// missing bearer token or an empty app version throws TaskCanceledException, which derives
        /// from OperationCanceledException, so callers that treat cancellation as a soft failure
        /// also absorb these cases. The relative requestUri is resolved against the base URI by
        /// standard Uri rules, so a leading slash replaces the base path.
        /// </summary>
        async Task<HttpRequestMessage> PrepareRequest(BaseUriType baseUri, string requestUri, HttpMethod httpMethod, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();

            if (!AuthenticationService.HasToken)
                throw new TaskCanceledException("No bearer token to make requests");

            var fullRequestUri = new Uri(GetBaseUri(baseUri), requestUri);
            var request = new HttpRequestMessage(httpMethod, fullRequestUri);
            // The token is fetched or refreshed for each request rather than stored on the shared
            // client, so a refresh is picked up by the next call.
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", await AuthenticationService.GetOrRefreshBearerToken().ConfigureAwait(false));

            var version = await VersionService.GetCurrentAppVersion();
            if (string.IsNullOrEmpty(version))
                throw new TaskCanceledException("Failed to get the current app version");
            request.Headers.Add("ClientVersion", VersionService.GetCurrentAppDllVersion());
            request.Headers.Add("ClientAppVersion", version);
            // Joins the platform name and OS version with a literal " + "; for example, platform P
            // and OS version V give "P + V".
            request.Headers.Add("ClientPlatform", PlatformService.GetCurrentPlatform() + " + " + VersionService.GetCurrentOSVersion());

            _logger.Log($"{httpMethod} {fullRequestUri}");
            return request;
        }

        /// <summary>
        /// Posts the body to the portal inside a MobileRequest envelope and deserializes the reply
        /// through ExecuteRequestAsync, so its status-code rules apply.
        /// </summary>
        public async Task<TResponseType> Post<TRequestType, TResponseType>(string requestUri, TRequestType requestBody, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var request = await PrepareRequest(BaseUriType.Portal, requestUri, HttpMethod.Post, cancellationToken).ConfigureAwait(false);

            var mobileRequest = new MobileRequest<TRequestType>
            {
                RequestBody = requestBody
            };

            AddJsonBody(request, mobileRequest);
            TResponseType deserializedResponses = await ExecuteRequestAsync<TResponseType>(request, cancellationToken).ConfigureAwait(false);

            return deserializedResponses;
        }

        public async Task<TResponseType> Patch<TRequestType, TResponseType>(string requestUri, TRequestType requestBody, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var request = await PrepareRequest(BaseUriType.Portal, requestUri, new HttpMethod("PATCH"), cancellationToken).ConfigureAwait(false);

            var mobileRequest = new MobileRequest<TRequestType>
            {
                RequestBody = requestBody
            };

            AddJsonBody(request, mobileRequest);
            // A second cancellation check after serialization stops the send if the token fired
            // while the body was being built.
            cancellationToken.ThrowIfCancellationRequested();
            TResponseType deserializedResponses = await ExecuteRequestAsync<TResponseType>(request, cancellationToken).ConfigureAwait(false);

            return deserializedResponses;
        }

        public async Task<TResponseType> Put<TRequestType, TResponseType>(string requestUri, TRequestType requestBody, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var request = await PrepareRequest(BaseUriType.Portal, requestUri, HttpMethod.Put, cancellationToken).ConfigureAwait(false);

            var mobileRequest = new MobileRequest<TRequestType>
            {
                RequestBody = requestBody
            };

            AddJsonBody(request, mobileRequest);
            cancellationToken.ThrowIfCancellationRequested();
            TResponseType deserializedResponses = await ExecuteRequestAsync<TResponseType>(request, cancellationToken).ConfigureAwait(false);

            return deserializedResponses;
        }

        /// <summary>
        /// Delete without a body. Passing null makes the overload below skip AddJsonBody, so no
        /// content is sent.
        /// </summary>
        public async Task<TResponseType> Delete<TResponseType>(string requestUri, CancellationToken cancellationToken)
        {
            return await Delete<object, TResponseType>(requestUri, null, cancellationToken);
        }

        public async Task<TResponseType> Delete<TRequestType, TResponseType>(string requestUri, TRequestType requestBody, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var request = await PrepareRequest(BaseUriType.Portal, requestUri, HttpMethod.Delete, cancellationToken).ConfigureAwait(false);
            // A type pattern against object is false for null, so a null body leaves the request
            // without content.
            if (requestBody is object)
            {
                var mobileRequest = new MobileRequest<TRequestType>
                { 
                    RequestBody = requestBody
                };
                AddJsonBody(request, mobileRequest);
            }

            return await ExecuteRequestAsync<TResponseType>(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The whole MobileRequest envelope is serialized with Newtonsoft's default settings and
        /// sent as UTF-8 application/json, so the payload sits under the envelope's RequestBody
        /// rather than at the top level.
        /// </summary>
        static void AddJsonBody<TResponseType>(HttpRequestMessage request, MobileRequest<TResponseType> mobileRequest)
        {
            var jsonContent = JsonConvert.SerializeObject(mobileRequest);
            request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// Unlike Get, which deserializes the body straight to TModel, this expects the server's
        /// MobileResponse envelope and returns it. For failures other than 410, 426 and 500, it
        /// returns an envelope carrying only the status.
        /// </summary>
        public async Task<MobileResponse<TModel>> GetMobileResponse<TModel>(string requestUri, CancellationToken cancellationToken, BaseUriType baseUriType = BaseUriType.Portal)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var request = await PrepareRequest(baseUriType, requestUri, HttpMethod.Get, cancellationToken).ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();

            return await ExecuteMobileRequestAsync<TModel>(request, cancellationToken).ConfigureAwait(false);
        }

        public async Task<TModel> Get<TModel>(string requestUri, CancellationToken cancellationToken, BaseUriType baseUriType = BaseUriType.Portal)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var request = await PrepareRequest(baseUriType, requestUri, HttpMethod.Get, cancellationToken).ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();

            return await ExecuteRequestAsync<TModel>(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the current data center on each call, so switching data centers changes the target
        /// of the next request without recreating the client.
        /// </summary>
        Uri GetBaseUri(BaseUriType baseUriType)
        {
            switch (baseUriType)
            {
                case BaseUriType.Portal:
                    return new Uri(_connectionService.CurrentDataCenter.BaseUri);
                case BaseUriType.AttachmentStorage:
                    return new Uri(_connectionService.CurrentDataCenter.AttachmentStorageUri);
                default:
                    throw new ArgumentOutOfRangeException(nameof(baseUriType), baseUriType, null);
            }
        }

        /// <summary>
        /// Envelope variant of ExecuteRequestAsync that records no telemetry. Failures other than
        /// Gone, UpgradeRequired and 500 return a MobileResponse carrying only HttpStatusCode, so
        /// callers must check it before reading the result.
        /// </summary>
        async Task<MobileResponse<TOut>> ExecuteMobileRequestAsync<TOut>(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var client = GetClient();

            var response = await client.SendAsync(request, cancellationToken).ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
            {
                // 410 and 426 are both treated as a required app update. Listeners of
                // UpgradeRequiredEvent get a localized alert before the exception ends the call.
                if (response.StatusCode == System.Net.HttpStatusCode.Gone 
                    || response.StatusCode == System.Net.HttpStatusCode.UpgradeRequired)
                {
                    var message = new AlertMessage(
                        Field.Strings.FieldLocalization.TeamUpdateErrorTitle,
                        Field.Strings.FieldLocalization.TeamUpdateErrorText);
                    EventAggregator.GetEvent<UpgradeRequiredEvent>().Publish(message);
                    throw new Exception($"Upgrade Required: {(int)response.StatusCode} ({response.ReasonPhrase})");
                }
                if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                {
                    // The 500 body is parsed into InternalServerErrorMessage so callers can read
                    // the server's message, exception type and stack trace from
                    // ServerErrorException.
                    var exMessageString = await response.Content.ReadAsStringAsync();
                    var exceptionMessage = JsonConvert.DeserializeObject<InternalServerErrorMessage>(exMessageString);
                    throw new ServerErrorException(exceptionMessage);
                }
                // Example: a 404 yields an envelope with HttpStatusCode NotFound and every other
                // member at its default.
                return new MobileResponse<TOut> { HttpStatusCode = response.StatusCode };
            }

            try
            {
                var contentResult = await response.Content.ReadAsStringAsync();
                var result = JsonConvert.DeserializeObject<MobileResponse<TOut>>(contentResult);

                return result;
            }
            catch (Exception e)
            {
                // A body that does not match the envelope is logged and falls through to return
                // default, which is null for a reference type.
                _logger.Log($"Failed to deserialize type {typeof(TOut)} : {e.Message}");
            }

            return default;
        }

        /// <summary>
        /// Sends the request and turns the body into TOut. Non-GET requests are tracked before
        /// sending, and on success the body is read unless the status is 204. Failures are tracked
        /// and logged. Then 410 and 426 publish the upgrade event and throw, 500 throws
        /// ServerErrorException, and any status other than 409, 400 or 404 throws a plain
        /// Exception.
        /// </summary>
        async Task<TOut> ExecuteRequestAsync<TOut>(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            TrackRemoteCallAttempt(request);
            var client = GetClient();

            HttpResponseMessage response = await client.SendAsync(request, cancellationToken).ConfigureAwait(false);
            TOut result = default;

            // The default content is the JSON of a new TOut, so a 204 No Content response still
            // deserializes to an empty instance. A TOut without a parameterless constructor
            // defaults to the JSON of default(TOut) instead.
            var responseContent = typeof(TOut).IsValueType || (!typeof(TOut).IsAbstract && typeof(TOut).GetConstructor(Type.EmptyTypes) != null)
                ? JsonConvert.SerializeObject(Activator.CreateInstance(typeof(TOut)))
                : JsonConvert.SerializeObject(default(TOut));
            // Examples of the fallback content: TOut int gives "0" and TOut List<T> gives "[]".
            // TOut string or an interface gives "null", which deserializes back to null.
            if (response.IsSuccessStatusCode)
            {
                // A 204 has no body, so the fallback JSON is kept and a fresh TOut is returned
                // instead of default.
                if (response.StatusCode != System.Net.HttpStatusCode.NoContent)
                    responseContent = await response.Content.ReadAsStringAsync();
            }
            else
            {
                TrackRemoteCallFailure(response);
                Logger?.Log($"[HTTP REQUEST ERROR : BAD STATUS CODE] - Request: {response.RequestMessage.RequestUri} - Status Code: {response.StatusCode} - Reason: {response.ReasonPhrase}");
                if (response.StatusCode == System.Net.HttpStatusCode.Gone
                    || response.StatusCode ==System.Net.HttpStatusCode.UpgradeRequired)
                {
                    var message = new AlertMessage(
                        Field.Strings.FieldLocalization.TeamUpdateErrorTitle, 
                        Field.Strings.FieldLocalization.TeamUpdateErrorText);
                    EventAggregator.GetEvent<UpgradeRequiredEvent>().Publish(message);
                    throw new Exception($"Upgrade Required: {(int)response.StatusCode} ({response.ReasonPhrase})");
                }
                if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                {
                    var exMessageString = await response.Content.ReadAsStringAsync();
                    var exceptionMessage = JsonConvert.DeserializeObject<InternalServerErrorMessage>(exMessageString);
                    throw new ServerErrorException(exceptionMessage);
                }
                // These three statuses do not throw; their body goes through the same
                // deserialization as a success. Callers therefore receive the error payload mapped
                // onto TOut, or default(TOut) if it does not fit, and must tell it apart from a
                // real result themselves.
                if (response.StatusCode == System.Net.HttpStatusCode.Conflict
                   || response.StatusCode == System.Net.HttpStatusCode.BadRequest
                   || response.StatusCode == System.Net.HttpStatusCode.NotFound)
                {
                    responseContent = await response.Content.ReadAsStringAsync();
                }
                else
                {
                    throw new Exception($"Http request failed with: {(int)response.StatusCode} ({response.ReasonPhrase})");
                }
            }

            try
            {
                // Deserialization errors are logged and swallowed, leaving result at
                // default(TOut).
                result = JsonConvert.DeserializeObject<TOut>(responseContent);
            }
            catch (Exception e)
            {
                _logger.Log($"Failed to deserialize type {typeof(TOut)} : {e.Message}");
            }
            return result;
        }

        /// <summary>
        /// Only non-GET calls are tracked, under the verb name such as POST. Only the URI path is
        /// recorded, so query strings are left out.
        /// </summary>
        void TrackRemoteCallAttempt(HttpRequestMessage request)
        {
            if (request.Method != HttpMethod.Get)
            {
                var properties = new Dictionary<string, string>()
                {
                    { "RequestUri", request.RequestUri.AbsolutePath },
                };
                // nameof(Common) evaluates to the last namespace segment, "Common".
                DralaRix.Telemetry.Telemetry.TrackEvent(nameof(Common), nameof(RestService), request.Method.ToString(), properties);
            }
        }

        /// <summary>
        /// Called for every non-success status before the status-specific handling, so failures
        /// that later throw are still recorded.
        /// </summary>
        void TrackRemoteCallFailure(HttpResponseMessage response)
        {
            var props = new Dictionary<string, string>
            {
                { "RequestUri", response.RequestMessage.RequestUri.AbsolutePath },
                { "RequestMethod", response.RequestMessage.Method.ToString() },
                { "ResponseStatusCode", response.StatusCode.ToString() },
                { "ResponseReasonPhrase", response.ReasonPhrase }
            };

            DralaRix.Telemetry.Telemetry.TrackEvent(nameof(Common), nameof(RestService), nameof(TrackRemoteCallFailure), props);
        }

        /// <summary>
        /// Create one and only one HttpClient for this service.
        /// </summary>
        /// <param name="newClient">Whether we should force the creation of a new client or not.</param>
        HttpClient GetClient(bool newClient = false)
        {
            // A forced new client is returned without being stored, so the shared static client
            // stays in place.
            if (newClient)
                return _clientBuilder.GetHttpClient();
            else
            {
                return _httpClient ?? (_httpClient = _clientBuilder.GetHttpClient());
            }
        }

        public async Task<Stream> GetFile(ExpandedAttachmentDto attachment, IConnectionService connectionService)
        {
            // The attachment URL and its SAS are concatenated as-is into one download URL.
            var attachmentUrl = attachment.AttachmentContent.Url + attachment.AttachmentContent.SAS;

            return await GetStream(attachmentUrl);
        }

        async Task<Stream> GetStream(string attachmentUrl)
        {
            // Only the part before the first '?' is logged, so the query string of the URL stays
            // out of the log.
            _logger.Log("GetFileStream " + attachmentUrl?.Split('?')[0]);

            // Stream downloads use the shared client directly, without the bearer and client
            // headers that PrepareRequest adds, and take no cancellation token.
            var client = GetClient();
            return await client.GetStreamAsync(attachmentUrl);
        }

        public async Task<Stream> GetFileStream(string fileUrl)
        {
            return await GetStream(fileUrl);
        }

        public async Task<Stream> GetFile(DocumentBlobDto documentBlob)
        {
            // The SAS value alone is used as the full download URL.
            var documentBlobUrl = documentBlob.SAS;
            return await GetStream(documentBlobUrl);
        }

        public async Task<Stream> GetFile(BlobDto drawingBlob)
        {
            // As with document blobs, the SAS value is the whole URL.
            var drawingSheetBlobUrl = drawingBlob.SAS;
            return await GetStream(drawingSheetBlobUrl);
        }
    }

    /// <summary>
    /// Shape of the JSON body read from a 500 response. Newtonsoft creates it through the public
    /// parameterless constructor and fills these properties by name.
    /// </summary>
    public class InternalServerErrorMessage
    {
        public InternalServerErrorMessage()
        {

        }

        public string Message { get; set; }
        public string ExceptionMessage { get; set; }
        public string ExceptionType { get; set; }
        public string StackTrace { get; set; }
    }

    /// <summary>
    /// Thrown by both execute methods on a 500. The base exception message is not set here, so the
    /// server's details live only in InternalServerErrorMessage.
    /// </summary>
    public class ServerErrorException : Exception
    {
        public ServerErrorException(InternalServerErrorMessage exception)
        {
            InternalServerErrorMessage = exception;
        }
        public InternalServerErrorMessage InternalServerErrorMessage { get; }
    }
}
