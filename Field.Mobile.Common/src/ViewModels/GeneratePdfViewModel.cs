/*
 * Runs one PDF generation request for a project item and shows its progress. Initialize reads the
 * item and the include options from the navigation parameters, marks the item on
 * GeneratePdfService.BulletinSuppressingItem, and then either starts generation or shows the
 * no-network state. Starting returns a message id. Completion arrives later as a SignalR
 * notification with the same id, whose JSON body gives a status (1 success, 2 failure), a file
 * name and a URL. Four flags (generating, generated, errored, no network) are always set together
 * on the main thread by the On* helpers, and one of them is true after each helper. Connectivity
 * events retry a request that stalled offline. OpenPdfCommand hands the result URL to the share
 * service.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Newtonsoft.Json;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class GeneratePdfViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        /// <summary>
        /// All four state flags start false and are only changed as a group by the On* helpers
        /// below.
        /// </summary>
        private bool _pdfGenerating = false;
        private bool _pdfGenerated = false;
        private bool _pdfErrored = false;
        private bool _noNetwork = false;
        private ProjectItemIdentifier _generatePdfItemIdentifier;
        private bool _includeCoverSheet;
        private bool _includeComments;
        private bool _includeHistory;
        private string _logoUrl;

        /// <summary>
        /// Holds the id returned by StartPdfGenerationAsync. Until a request has started it is
        /// Guid.Empty, and each retry overwrites it.
        /// </summary>
        private Guid _messageId;
        /// <summary>
        /// Holds the last matching notification, deserialized. It stays null until one arrives, and
        /// OpenGeneratedPdf reads its Url and FileName.
        /// </summary>
        private PdfGenerationResult _generationResult;

        private IGeneratePdfService _generatePdfService;
        /// <summary>
        /// Filled by Unity property injection after the constructor runs, so the constructor cannot
        /// use these services; Initialize and later code can.
        /// </summary>
        [Dependency]
        public IGeneratePdfService GeneratePdfService
        {
            get => _generatePdfService;
            set
            {
                if (Equals(_generatePdfService, value))
                {
                    return;
                }

                _generatePdfService = value;
                
                RaisePropertyChanged();
            }
        }

        private IConnectionService _connectionService;
        [Dependency]
        public IConnectionService ConnectionService
        {
            get => _connectionService;
            set
            {
                if (Equals(_connectionService, value))
                {
                    return;
                }

                _connectionService = value;

                // update IsOnline
                RaisePropertyChanged(nameof(IsOnline));
                RaisePropertyChanged();
            }
        }

        private IShareFilesService _shareFileService;

        [Dependency]
        public IShareFilesService ShareFileService
        {
            get => _shareFileService;
            set
            {
                if (Equals(_shareFileService, value))
                {
                    return;
                }

                _shareFileService = value;

                RaisePropertyChanged();
            }
        }

        public bool PdfGenerating
        {
            get => _pdfGenerating;
            set
            {
                if (_pdfGenerating == value)
                {
                    return;
                }

                _pdfGenerating = value;

                RaisePropertyChanged();
            }
        }

        public bool PdfGenerated
        {
            get => _pdfGenerated;
            set
            {
                if (_pdfGenerated == value)
                {
                    return;
                }

                _pdfGenerated = value;

                RaisePropertyChanged();
            }
        }

        public bool PdfErrored
        {
            get => _pdfErrored;
            set
            {
                if (_pdfErrored == value)
                {
                    return;
                }

                _pdfErrored = value;

                RaisePropertyChanged();
            }
        }

        public bool NoNetwork
        {
            get => _noNetwork;
            set
            {
                if (_noNetwork == value)
                {
                    return;
                }

                _noNetwork = value;

                RaisePropertyChanged();
            }
        }

        private string _pdfName;
        public string PdfName
        {
            get => _pdfName;
            set
            {
                if (string.Equals(_pdfName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _pdfName = value;

                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Not cached: every read asks ConnectionService again, so repeated checks can change
        /// answer between calls.
        /// </summary>
        public bool IsOnline => ConnectionService.IsOnline();

        DateTimeOffset _createdDateTime;
        /// <summary>
        /// Set from DateTime.UtcNow on success, so the implicit conversion gives an offset of zero.
        /// </summary>
        public DateTimeOffset CreatedDateTime
        {
            get => _createdDateTime;
            set
            {
                if (_createdDateTime == value)
                {
                    return;
                }

                _createdDateTime = value;

                RaisePropertyChanged();
            }
        }

        public ICommand CloseCommand { get; }
        public ICommand RetryCommand { get; }
        public ICommand OpenPdfCommand { get; }

        public GeneratePdfViewModel(INavigationService navigationService,
            ITeamNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) : base(navigationService,
                teamNavigationService,
                eventAggregator,
                navigationMenuViewModel,
                logger)
        {

            CloseCommand = new Command(GoBack);

            // A retry reruns the whole GeneratePdf flow, which replaces _messageId, so late
            // notifications for the earlier request no longer match.
            RetryCommand = new Command(async () =>
            {
                await GeneratePdf();
            });

            OpenPdfCommand = new Command(async () =>
            {
                await OpenGeneratedPdf();
            });
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<SignalRNotificationEvent, SignalRNotifcationMessage>(OnSignalRNotification);
        }

        private void OnSignalRNotification(SignalRNotifcationMessage message)
        {
            // Notifications for other requests are ignored. The comparison is an ordinal string
            // match against the Guid's default hyphenated lowercase form.
            if (message.MessageId == _messageId.ToString())
            {
                // The result is stored even for a status other than 1 or 2. In that case no helper
                // runs and the flags stay as they were, for example still generating.
                _generationResult = JsonConvert.DeserializeObject<PdfGenerationResult>(message.JsonMessage);

                // Success
                if (_generationResult.Status == 1)
                {
                    OnPdfGenerated(_generationResult.FileName);
                }
                // Failure
                else if (_generationResult.Status == 2)
                {
                    OnPdfErrored();
                }
            }
        }

        /// <summary>
        /// Because this is async void, control returns to the caller at the first await and
        /// exceptions are not observed by it.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // if we went offline while trying to do something, but now are online, kick off the activity
            ConnectionService.OnConnectivityChanged -= OnConnectivityChanged;
            // Removing the handler before adding it keeps a single subscription if Initialize runs
            // again on the same instance.
            ConnectionService.OnConnectivityChanged += OnConnectivityChanged;

            // RULE: If the user cancel the dialog and returns back, we do not start the PDF genration process again
            if (parameters.ShouldRestoreState())
            {
                // Returning here also skips reading the parameters, so the identifier, options and
                // state from the earlier run are kept as they were.
                return;
            }

            var itemType = parameters.GetValue<WorkItemEntityType>("ItemEntityType");

            _generatePdfItemIdentifier = parameters.GetProjectItemIdentifierFromParams(itemType);
            _includeCoverSheet = parameters.GetValue<bool>("IncludeCoverSheet");
            _includeComments = parameters.GetValue<bool>("IncludeComments");
            _includeHistory = parameters.GetValue<bool>("IncludeHistory");
            _logoUrl = parameters.GetValue<string>("LogoUrl");
            // Set to this item while the page is shown and cleared back to
            // ProjectItemIdentifier.Empty in OnNavigatedFrom.
            GeneratePdfService.BulletinSuppressingItem = _generatePdfItemIdentifier;

            if (IsOnline)
            {
                //  NOTE: This is kinda a hack but we need to get off the main thread so we can do some blocking inside the implementations
                await GeneratePdf().ConfigureAwait(false);
            }
            else
            {
                OnNoNetworkConnection();
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            // Cleared on every navigation away, including pushes on top of this page, not only
            // when it is closed.
            GeneratePdfService.BulletinSuppressingItem = ProjectItemIdentifier.Empty;
        }

        public override void Destroy()
        {
            base.Destroy();
            // Matches the subscription made in Initialize, so the handler stops firing once the
            // page is gone.
            ConnectionService.OnConnectivityChanged -= OnConnectivityChanged;
        }

        async void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            await HandleConnectionChangeAsync();
        }

        async void OnConnectivityTypeChanged(object sender, ConnectivityChangedEventArgs e)
        {
            await HandleConnectionChangeAsync();
        }

        /// <summary>
        /// Offline and not yet generated switches to the no-network state, even mid-generation or
        /// after an error. Online with NoNetwork set retries. Every other case does nothing, so a
        /// finished PDF survives going offline, and an errored one is not retried automatically.
        /// </summary>
        private async Task HandleConnectionChangeAsync()
        {
            // NOT online, Not Done
            if (!PdfGenerated && !IsOnline)
            {
                OnNoNetworkConnection();
            }
            // Online, Not Done => Try Now
            else if (NoNetwork && IsOnline)
            {
                await GeneratePdf();
            }
        }

        private async Task GeneratePdf()
        {
            // In demo mode this returns before any state change, so the flags stay where they were
            // (all false on first entry).
            if (AppSettingService.AppInDemoMode)
            {
                return;
            }

            // Only queued on the main thread, so the generating state may appear slightly after
            // the request starts.
            OnPdfGenerating();

            var options = new PdfGenerationOptionsDto()
            {
                IncludeCover = _includeCoverSheet,
                IncludeComments = _includeComments,
                IncludeHistory = _includeHistory,
                LogoUrl = _logoUrl
            };

            try
            {
                // Tell the service to start generating the PDF document, placing the results into the cache when it is done.
                _messageId = await GeneratePdfService.StartPdfGenerationAsync(_generatePdfItemIdentifier, options).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The page then shows the error state, from
                // which RetryCommand can start over.
                Logger.Log($"GeneratePdfViewModel: Exception while starting pdf generation: {ex.Message}");
                OnPdfErrored();
            }
        }

        private async Task OpenGeneratedPdf()
        {
            // Does nothing until a result with a non-empty Url has arrived.
            if (string.IsNullOrEmpty(_generationResult?.Url)) return;

            Uri fileUri = null;

            // Only spaces are escaped, for example "a b.pdf" becomes "a%20b.pdf". A string that
            // still is not an absolute URI makes the method return silently.
            var escapedUrl = _generationResult.Url.Replace(" ", "%20");

            if (!Uri.TryCreate(escapedUrl, UriKind.Absolute, out fileUri)) return;

            // The file name comes from the same notification, and the MIME type is fixed to PDF.
            await ShareFileService.ShowShareUiByUrl(_generationResult.FileName, fileUri.AbsoluteUri, "application/pdf");
        }

        private void OnPdfGenerating()
        {

            // The bound properties are set on the main thread because callers can be on other
            // threads, for example after the ConfigureAwait(false) awaits above.
            Device.BeginInvokeOnMainThread(() =>
            {
                PdfGenerated = false;
                PdfGenerating = true;
                PdfErrored = false;
                NoNetwork = false;
            });
        }

        private void OnPdfGenerated(string fileName)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // The timestamp records when the success notification was handled, not when the
                // server produced the file.
                CreatedDateTime = DateTime.UtcNow;
                PdfName = fileName;

                PdfGenerated = true;
                PdfGenerating = false;
                PdfErrored = false;
                NoNetwork = false;
            });
        }

        private void OnPdfErrored()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                PdfGenerated = false;
                PdfGenerating = false;
                PdfErrored = true;
                NoNetwork = false;
            });
        }

        private void OnNoNetworkConnection()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                PdfGenerated = false;
                PdfGenerating = false;
                PdfErrored = false;
                NoNetwork = true;
            });
        }
    }
}
