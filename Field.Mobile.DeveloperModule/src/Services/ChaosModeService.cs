using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.DeveloperModule.Services.Interfaces;
using Unity;
using BaseUriType = Field.Mobile.Common.Services.BaseUriType;

namespace Field.Mobile.DeveloperModule.Services
{
    /// <summary>
    /// Manages toggling Chaos Mode on/off by swapping IRestService registrations.
    /// </summary>
    public class ChaosModeService : IChaosModeService
    {
        /// <summary>
        /// The container is kept so registrations can be swapped at runtime; only resolutions made
        /// after a swap see the new type.
        /// </summary>
        private readonly IUnityContainer _container;

        public bool IsChaosActive { get; private set; }

        public ChaosModeService(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Replaces the IRestService registration with a ChaosRestService wrapper.
        /// Reads pass through to the real service; writes always fail.
        /// </summary>
        public void EnterChaosMode()
        {
            // Register ChaosRestService as a proxy over the original RestService
            _container.RegisterType<IRestService, ChaosRestServiceImpl>();
            // The flag is set after registering, so it records the request, not whether existing
            // IRestService instances were replaced.
            IsChaosActive = true;
        }

        /// <summary>
        /// Restores the original RestService registration.
        /// </summary>
        public void ExitChaosMode()
        {
            // Restore original RestService
            _container.RegisterType<IRestService, RestService>();
            IsChaosActive = false;
        }

        /// <summary>
        /// Concrete implementation of ChaosRestService that the container builds over a RestService.
        /// </summary>
        private class ChaosRestServiceImpl : ChaosRestService
        {
            /// <summary>
            /// Depending on the concrete RestService stops the container from resolving
            /// IRestService here, which would otherwise recurse into this same type.
            /// </summary>
            public ChaosRestServiceImpl(RestService coreService)
                : base(coreService)
            {
            }
        }
    }

    /// <summary>
    /// Decorator around RestService whose write operations always fail (Chaos Mode).
    /// Returns properly typed error responses so the app doesn't crash on deserialization.
    /// </summary>
    public class ChaosRestService : IRestService
    {
        private readonly IRestService _innerService;

        public ChaosRestService(IRestService innerService)
        {
            _innerService = innerService;
        }

        public Task<TModel> Get<TModel>(string requestUri, CancellationToken cancellationToken, BaseUriType baseUriType = BaseUriType.Portal)
        {
            // Reads still work so the app loads data
            return _innerService.Get<TModel>(requestUri, cancellationToken, baseUriType);
        }

        /// <summary>
        /// This goes to the inner Get with the wrapped type, not the inner GetMobileResponse, so
        /// any behaviour specific to that method is bypassed.
        /// </summary>
        public Task<MobileResponse<TModel>> GetMobileResponse<TModel>(
            string requestUri, CancellationToken cancellationToken, BaseUriType baseUriType = BaseUriType.Portal)
        {
            // Reads still work so the app loads data
            return _innerService.Get<MobileResponse<TModel>>(requestUri, cancellationToken, baseUriType);
        }

        public async Task<TResponseType> Post<TRequestType, TResponseType>(
            string requestUri, TRequestType requestBody, CancellationToken cancellationToken)
        {
            // If the caller expects a MobileResponse<T>, return a properly typed error response
            if (IsMobileResponseType<TResponseType>())
            {
                // For a MobileResponse<T>, argument zero is the DTO type T, for example
                // FormExpandedDto.
                System.Type dtoType = typeof(TResponseType).GenericTypeArguments[0];
                return BuildErrorResponse<TResponseType>(dtoType);
            }

            // Non-MobileResponse callers get a thrown exception instead, so they must handle
            // ServerErrorException to survive chaos mode.
            throw GetServerError();
        }

        private static ServerErrorException GetServerError()
        {
            InternalServerErrorMessage errorMessage = new InternalServerErrorMessage
            {
                ExceptionMessage = "Hear me and rejoice!  The universal scales tip toward balance because of your request's sacrifice."
            };
            return new ServerErrorException(errorMessage);
        }

        /// <summary>
        /// Checks if TResponseType is a MobileResponse of some DTO
        /// </summary>
        private bool IsMobileResponseType<TResponseType>()
        {
            System.Type responseType = typeof(TResponseType);
            return responseType.IsConstructedGenericType &&
                   responseType.GetGenericTypeDefinition() == typeof(MobileResponse<>);
        }

        /// <summary>
        /// Builds a properly typed error MobileResponse&lt;DTO&gt; so the caller can deserialize it
        /// </summary>
        private TResponseType BuildErrorResponse<TResponseType>(System.Type dtoType)
        {
            // Activator requires a public parameterless constructor on the response type or this
            // throws MissingMethodException.
            TResponseType response = System.Activator.CreateInstance<TResponseType>();

            // Close the generic type: MobileResponse<FormExpandedDto> instead of MobileResponse<>
            System.Type specificType = typeof(MobileResponse<>).MakeGenericType(dtoType);
            // HasError and HttpStatusCode are looked up by name on the closed type; renaming
            // either property makes GetProperty return null and this line throw.
            specificType.GetProperty(nameof(MobileResponse<object>.HasError)).SetValue(response, true);
            specificType.GetProperty(nameof(MobileResponse<object>.HttpStatusCode)).SetValue(response, System.Net.HttpStatusCode.InternalServerError);

            return response;
        }

        /// <summary>
        /// File downloads count as reads and always pass through unchanged.
        /// </summary>
        public Task<System.IO.Stream> GetFile(ExpandedAttachmentDto attachment, IConnectionService connectionService)
        {
            return _innerService.GetFile(attachment, connectionService);
        }

        public Task<System.IO.Stream> GetFile(DocumentBlobDto documentBlob)
        {
            return _innerService.GetFile(documentBlob);
        }

        public Task<System.IO.Stream> GetFile(BlobDto drawingBlob)
        {
            return _innerService.GetFile(drawingBlob);
        }

        public Task<System.IO.Stream> GetFileStream(string fileUrl)
        {
            return _innerService.GetFileStream(fileUrl);
        }

        public Task<TResponseType> Put<TRequestType, TResponseType>(string requestUri, TRequestType requestBody, CancellationToken cancellationToken)
        {
            // Throwing synchronously means the exception surfaces at the call, not when the
            // returned task is awaited; both are caught by a normal await.
            throw GetServerError();
        }

        public Task<TResponseType> Delete<TResponseType>(string requestUri, CancellationToken cancellationToken)
        {
            throw GetServerError();
        }

        public Task<TResponseType> Delete<TRequestType, TResponseType>(string requestUri, TRequestType requestBody, CancellationToken cancellationToken)
        {
            throw GetServerError();
        }

        public Task<TResponseType> Patch<TRequestType, TResponseType>(string requestUri, TRequestType requestBody, CancellationToken cancellationToken)
        {
            throw GetServerError();
        }
    }
}
