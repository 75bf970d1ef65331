/*
 * Backs the screen for an attachment that is not previewed in the app, offering a button that
 * hands the file to the device's open-with UI, plus a close button. Initialize reads the project
 * identifier, then loads the attachment from the navigation parameters or, when restoring after
 * suspension, from data that OnAppSuspending saved under one shared key. Opening sets the
 * attachment's business unit and project ids from that identifier, asks the cache service for a
 * local file path, and shows the open UI only when the lookup reports no error. Services come in
 * through Unity property injection, so they are set after the constructor has run.
 */
using Field.Models;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.ViewModels;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;
using INavigationService = Prism.Navigation.INavigationService;
using Prism.Events;
using Prism.Navigation;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.RfiModule.ViewModels
{
    public class UnsupportedAttachmentViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        /// <summary>
        /// Both SaveData in OnAppSuspending and GetSavedStateData in Initialize use this key.
        /// Changing it in only one place makes restore find nothing and throw.
        /// </summary>
        private const string AttachmentPreviewStateRestoreKey = "AttachmentPreviewAttachmentData";

        private IAttachmentService _attachmentService;
        private IAttachmentCacheService _attachmentCacheService;
        private IShareFilesService _shareFilesService;
        private IAppSettingService _appSettingService;
        private Attachment _attachment;
        private bool _isOpenEnabled = true;
        private ICommand _openAttachmentCommand;
        private ICommand _closeCommand;
        private string _fileType;
        private ProjectIdentifier _projectIdentifier;

        #region ---- Dependency Injections ----

        [Dependency]
        public IAttachmentService AttachmentService
        {
            get => _attachmentService;
            set
            {
                if (Equals(_attachmentService, value)) return;
                _attachmentService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IAttachmentCacheService AttachmentCacheService
        {
            get => _attachmentCacheService;
            set
            {
                if (Equals(_attachmentCacheService, value)) return;
                _attachmentCacheService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IShareFilesService ShareFilesService
        {
            get => _shareFilesService;
            set
            {
                if (Equals(_shareFilesService, value)) return;
                _shareFilesService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IAppSettingService AppSettingService
        {
            get => _appSettingService;
            set
            {
                if (Equals(_appSettingService, value)) return;
                _appSettingService = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        #region ---- Bindable Properties ----

        public Attachment Attachment
        {
            get => _attachment;
            set
            {
                if (Equals(_attachment, value)) return;
                _attachment = value;
                RaisePropertyChanged();
            }
        }
        public bool IsOpenEnabled
        {
            get => _isOpenEnabled;
            set
            {
                if (_isOpenEnabled == value) return;
                _isOpenEnabled = value;
                RaisePropertyChanged();
            }
        }

        public ICommand OpenAttachmentCommand
        {
            get => _openAttachmentCommand;
            set
            {
                if (Equals(_openAttachmentCommand, value)) return;
                _openAttachmentCommand = value;
                RaisePropertyChanged();
            }
        }
        public ICommand CloseCommand
        {
            get => _closeCommand;
            set
            {
                if (Equals(_closeCommand, value)) return;
                _closeCommand = value;
                RaisePropertyChanged();
            }
        }
        public string FileType
        {
            get => _fileType;
            set
            {
                if (string.Equals(_fileType, value, StringComparison.Ordinal)) return;
                _fileType = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        #region ---- Constructor ----

        public UnsupportedAttachmentViewModel(INavigationService navigationService,
                                              Common.Services.Interfaces.ITeamNavigationService teamNavigationService,
                                              IEventAggregator eventAggregator,
                                              Common.ViewModels.INavigationMenuViewModel navigationMenuViewModel,
                                               Common.Services.Interfaces.ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // Commands only bind methods here, since the injected services are not yet set when
            // the constructor runs.
            CloseCommand = new Command(GoBack);
            OpenAttachmentCommand = new Command(TryOpenAttachment);
        }


        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // The identifier is read on both paths but is not saved with the attachment, so a
            // restore depends on the parameters still carrying it.
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();

            // On restore a missing attachment throws rather than leaving the screen with no file.
            if (parameters.ShouldRestoreState())
            {
                Attachment = StateRestoreService.GetSavedStateData<Attachment>(AttachmentPreviewStateRestoreKey);
                Logger.Log($"[UnsupportedAttachmentPreview]: Restoring data: Attachment = {Attachment}");

                if (Attachment == null)
                {
                    throw new ArgumentNullException("Failed to restore attachment data from StateRestoreService");
                }
            }
            else
            {
                Attachment = parameters.TryGetParameterWithDefault<Attachment>(AttachmentNavParams.Attachment);
            }

            // Attachment must be non-null by this line on both paths. A file type of "pdf" is
            // shown as ".pdf".
            FileType = "." + Attachment.FileType;
        }

        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();
            StateRestoreService.SaveData(AttachmentPreviewStateRestoreKey, Attachment);
            Logger.Log($"[UnsupportedAttachmentPreview]: Saving data for state restoration: Attachment = {Attachment}");
        }
        #endregion

        #region ---- Actions ----
        private async void GoBack()
        {
            await TeamNavigationService.Pop();
        }

        private async void TryOpenAttachment()
        {
            // In demo mode a tap does nothing, and the button stays enabled.
            if (AppSettingService.AppInDemoMode) return;

            // The button is disabled for the whole async open so repeated taps cannot start
            // several opens, and it is enabled again once the open returns.
            IsOpenEnabled = false;
            await OpenAttachment();
            IsOpenEnabled = true;
        }

        private async Task OpenAttachment()
        {
            // This writes the project's ids onto the shared Attachment instance itself before the
            // cache lookup, which receives the whole attachment.
            Attachment.BusinessUnitId = _projectIdentifier.BusinessUnitId;
            Attachment.ProjectId = _projectIdentifier.ProjectId;

            FileCacheService.PathResult filePathResult = await AttachmentCacheService.GetFilePathResultAsync(Attachment);

            // If the lookup reports an error, nothing is shown and no message is given. The method
            // just returns and the button is enabled again.
            if (!filePathResult.HasError)
            {
                await ShareFilesService.ShowOpenUi(filePathResult.FilePath);
            }
        }
        #endregion
    }
}
