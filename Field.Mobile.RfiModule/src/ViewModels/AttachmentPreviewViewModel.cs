/*
 * Drives a screen that previews one attachment as an image file and shows a loading or error state
 * around it. Initialize takes the project identifier and the attachment from the navigation
 * parameters, or, when state is being restored, takes the attachment from StateRestoreService
 * under the same key that OnAppSuspending writes. DisplayAttachment then asks the cache service
 * for a local file path and sets either ImageFilePath or the error fields on the main thread.
 * IsLoading and HasError together feed NotLoadingNoError, which the view uses for visibility. The
 * reload command reruns the display step after an error, and the close command pops the navigation
 * stack.
 */
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Mobile.RfiModule.ViewModels
{
    public class AttachmentPreviewViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IAttachmentService attachmentService;
        [Unity.DependencyAttribute]
        public IAttachmentService AttachmentService
        {
            get => attachmentService;
            set
            {
                if (Equals(attachmentService, value))
                    return;

                attachmentService = value;
                RaisePropertyChanged(nameof(AttachmentService));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IAttachmentCacheService attachmentCacheService;
        /// <summary>
        /// Unity sets this through property injection, not the constructor; DisplayAttachment uses
        /// it without a null check, so it must be set before Initialize runs.
        /// </summary>
        [Unity.DependencyAttribute]
        public IAttachmentCacheService AttachmentCacheService
        {
            get => attachmentCacheService;
            set
            {
                if (Equals(attachmentCacheService, value))
                    return;

                attachmentCacheService = value;
                RaisePropertyChanged(nameof(AttachmentCacheService));
            }
        }


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string attachmentName;
        public string AttachmentName
        {
            get => attachmentName;
            private set
            {
                // The ordinal comparison means a notification is raised only when the text
                // actually changes, and setting the same name again is ignored.
                if (string.Equals(attachmentName, value, StringComparison.Ordinal))
                    return;

                attachmentName = value;
                RaisePropertyChanged(nameof(AttachmentName));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isLoading = false;
        public bool IsLoading
        {
            get => isLoading;
            set
            {
                if (isLoading == value)
                    return;

                isLoading = value;
                // This property is used to setup the visibility of certain views.
                // We have to make sure to update that computed property as well.
                RaisePropertyChanged(nameof(NotLoadingNoError));
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool hasError = false;
        public bool HasError
        {
            get => hasError;
            set
            {
                if (hasError == value)
                    return;

                hasError = value;
                // This property is used to setup the visibility of certain views.
                // We have to make sure to update that computed property as well.
                RaisePropertyChanged(nameof(NotLoadingNoError));
                RaisePropertyChanged(nameof(HasError));
            }
        }

        // This property is used to setup the visibility of certain views.
        public bool NotLoadingNoError => !IsLoading && !HasError;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string imageFilePath;
        public string ImageFilePath
        {
            get => imageFilePath;
            set
            {
                if (string.Equals(imageFilePath, value, StringComparison.Ordinal))
                    return;

                imageFilePath = value;
                RaisePropertyChanged(nameof(ImageFilePath));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string errorMessage;
        public string ErrorMessage
        {
            get => errorMessage;
            set
            {
                if (string.Equals(errorMessage, value, StringComparison.Ordinal))
                    return;

                errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        private ProjectIdentifier _projectIdentifier;
        private Attachment _attachment;

        private CancellationTokenSource _cts;
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        private DelegateCommand _closeCommand;
        /// <summary>
        /// Both commands are created on first access and cached, so every binding gets the same
        /// instance.
        /// </summary>
        public ICommand CloseCommand => (_closeCommand) ?? (_closeCommand = new DelegateCommand(async () => await CloseModal()));

        private Command _reloadCommand;
        /// <summary>
        /// RetryAttachment is synchronous and pushes its async work onto the main thread itself, so
        /// it can be passed straight to this Xamarin.Forms Command.
        /// </summary>
        public ICommand ReloadCommand => (_reloadCommand) ?? (_reloadCommand = new Command(RetryAttachment));

        public AttachmentPreviewViewModel(
            INavigationService navigationService,
            ITeamNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        /// <summary>
        /// As async void, Initialize returns to its caller at the first await, and the caller
        /// cannot observe exceptions. IsLoading is set first so the view shows the loading state
        /// until the display finishes.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            IsLoading = true;

            _projectIdentifier = parameters.GetProjectIdentifierFromParams();

            if (parameters.ShouldRestoreState())
            {
                _attachment = StateRestoreService.GetSavedStateData<Attachment>("AttachmentPreviewAttachmentData");
                Logger.Log($"[AttachmentPreview]: Restoring data: Attachment = {_attachment}");

                // If no attachment was saved, the screen switches straight to the error state.
                // _attachment stays null, which makes the reload command do nothing.
                if (_attachment == null)
                {
                    IsLoading = false;
                    HasError = true;
                    ErrorMessage = FieldLocalization.FailedToLoadAttachmentMessage;
                    return;
                }
            }
            else
            {
                _attachment = parameters.TryGetParameterWithDefault<Attachment>(AttachmentNavParams.Attachment);
            }

            AttachmentName = _attachment.FileName;

            await DisplayAttachment();

            IsLoading = false;
        }

        private async Task DisplayAttachment()
        {
            // The attachment instance is changed in place. Any later save in OnAppSuspending
            // therefore stores these ids along with it.
            _attachment.BusinessUnitId = _projectIdentifier.BusinessUnitId;
            _attachment.ProjectId = _projectIdentifier.ProjectId;

            var filepath = await AttachmentCacheService.GetFilePathResultAsync(_attachment);
            // The setters raise PropertyChanged for bound views, so the results are applied on the
            // main thread. For example, an error result sets ImageFilePath to "" and HasError to
            // true, which turns NotLoadingNoError false.
            await Device.InvokeOnMainThreadAsync(() =>
            {
                if (filepath.HasError)
                {
                    ImageFilePath = "";
                    HasError = true;
                    ErrorMessage = filepath.ErrorMessage;
                }
                else
                {
                    ImageFilePath = filepath.FilePath;
                    // Clearing the error here lets a successful retry hide an error message left
                    // from an earlier attempt.
                    HasError = false;
                    ErrorMessage = "";
                }
            });

        }

        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();
            // This key is the one Initialize reads when ShouldRestoreState is true. Saving here is
            // what lets the preview come back after the app is suspended.
            StateRestoreService.SaveData("AttachmentPreviewAttachmentData", _attachment);
            Logger.Log($"[AttachmentPreview]: Saving data for state restoration: Attachment = {_attachment}");
        }

        // The user may retry after an error occurs
        private void RetryAttachment()
        {
            if (_attachment == null) return;

            // The whole retry runs on the main thread. The loading and error flags change before
            // the await, so the view shows the loading state while the cache lookup runs. The
            // method returns without waiting for it to finish.
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsLoading = true;
                // The error is reset before reloading. If DisplayAttachment then succeeds,
                // NotLoadingNoError becomes true once IsLoading is cleared.
                HasError = false;
                await DisplayAttachment();
                IsLoading = false;
            });
        }


        private async Task CloseModal()
        {
            await TeamNavigationService.Pop(null, true);
        }

        public override void Destroy()
        {
            base.Destroy();
            // Going through Cts creates the token source if none exists yet, so this call never
            // dereferences null.
            Cts.Cancel();
        }
    }
}
