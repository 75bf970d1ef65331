/*
 * Shows a PDF attachment and lets its fillable fields be edited and sent back to the page
 * underneath. Initialize takes the attachment either from state saved by OnAppSuspending or from
 * the navigation parameters, then DisplayAttachment resolves a local file through the attachment
 * cache. It publishes FilePath, the error state and any incoming form values for the viewer to
 * bind to. The header's right button first switches the viewer from read-only to edit mode. A
 * second press runs GetAnnotationsFromPdfCommand, which is set through its public setter rather
 * than in this class, and pops back with the serialized fillable fields and the item id.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Helpers.CustomAnnotations;
using Field.Mobile.Common.Services;
using static Field.Mobile.Common.Services.FileCacheService;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Models.Drawings;
using Field.Strings;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using DralaRix.Storage;
using FormsCommand = Xamarin.Forms.Command;
using Device = Xamarin.Forms.Device;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Field.Mobile.RfiModule.ViewModels
{
    public class AttachmentPdfPreviewViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>, IPdfViewerBaseViewModel
    {
        private IAttachmentService attachmentService;
        private IAttachmentCacheService attachmentCacheService;
        /// <summary>
        /// Form field values bound into the viewer, filled from the FillableFields JSON once the
        /// file path is known.
        /// </summary>
        private Dictionary<string, object> fields = new Dictionary<string, object>();
        private string attachmentName;
        private bool isLoading;
        private bool hasError;
        private string filePath;
        private string errorMessage;
        private PdfTronCommand pdfCommand;
        private PdfViewerState currentViewerState = PdfViewerState.Readonly;
        private bool isPdfDisplaying;
        private bool canSaveAnnotation = false;
        private ICommand getAnnotationsFromPdfCommand;
        private PdfAnnotations pdfAnnotations;
        private DateTimeOffset dateCreated;
        private bool inLinkFlow;

        [Dependency]
        public IAttachmentService AttachmentService
        {
            get => attachmentService;
            set
            {
                if (Equals(attachmentService, value))
                {
                    return;
                }
                attachmentService = value;
                RaisePropertyChanged(nameof(AttachmentService));
            }
        }

        [Dependency]
        public IAttachmentCacheService AttachmentCacheService
        {
            get => attachmentCacheService;
            set
            {
                if (Equals(attachmentCacheService, value))
                {
                    return;
                }
                attachmentCacheService = value;
                RaisePropertyChanged(nameof(AttachmentCacheService));
            }
        }

        /// <summary>
        /// Raw JSON of incoming form values, kept from Initialize until DisplayAttachment
        /// deserializes it; null means no values were passed.
        /// </summary>
        private string FillableFields = null;
        public Dictionary<string, object> Fields
        {
            get => fields;
            set
            {
                if (Equals(Fields, value))
                {
                    return;
                }
                fields = value;
                RaisePropertyChanged(nameof(Fields));
            }
        }
        public string AttachmentName
        {
            get => attachmentName;
            private set
            {
                if (string.Equals(attachmentName, value, StringComparison.Ordinal))
                {
                    return;
                }
                attachmentName = value;
                RaisePropertyChanged(nameof(AttachmentName));
            }
        }

        public bool IsLoading
        {
            get => isLoading;
            set
            {
                if (isLoading == value)
                {
                    return;
                }
                isLoading = value;
                // NotLoadingNoError is computed from this flag, so its change is raised as well.
                RaisePropertyChanged(nameof(NotLoadingNoError));
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        public bool HasError
        {
            get => hasError;
            set
            {
                if (hasError == value)
                {
                    return;
                }
                hasError = value;
                // Raised here too because NotLoadingNoError also reads HasError.
                RaisePropertyChanged(nameof(NotLoadingNoError));
                RaisePropertyChanged(nameof(HasError));
            }
        }

        /// <summary>
        /// True only when both flags are false, e.g. IsLoading false and HasError true gives false.
        /// </summary>
        public bool NotLoadingNoError => !IsLoading && !HasError;

        public string FilePath
        {
            get => filePath;
            set
            {
                if (string.Equals(filePath, value, StringComparison.Ordinal))
                {
                    return;
                }
                filePath = value;
                RaisePropertyChanged(nameof(FilePath));
            }
        }

        public string ErrorMessage
        {
            get => errorMessage;
            set
            {
                if (string.Equals(errorMessage, value, StringComparison.Ordinal))
                {
                    return;
                }
                errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        public PdfTronCommand PdfCommand
        {
            get => pdfCommand;
            set
            {
                if (Equals(pdfCommand, value))
                {
                    return;
                }
                pdfCommand = value;
                RaisePropertyChanged(nameof(PdfCommand));
            }
        }

        public PdfViewerState CurrentViewerState
        {
            get => currentViewerState;
            set
            {
                if (currentViewerState == value)
                {
                    return;
                }
                currentViewerState = value;
                RaisePropertyChanged(nameof(CurrentViewerState));
            }
        }
        public bool IsPdfDisplaying
        {
            get => isPdfDisplaying;
            set
            {
                if (isPdfDisplaying == value)
                {
                    return;
                }
                isPdfDisplaying = value;
                RaisePropertyChanged(nameof(IsPdfDisplaying));
            }
        }

        private object _itemId;
        private ProjectIdentifier _projectIdentifier;
        private Attachment _attachment;
        private CancellationTokenSource _cts;
        private DelegateCommand _closeCommand;
        private FormsCommand _reloadCommand;

        /// <summary>
        /// Created on first access, so Destroy creates and cancels a fresh source if nothing
        /// touched it earlier.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());
        /// <summary>
        /// Commands are built lazily and then reused, so bindings always get the same instance.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(async () => await CloseModal()));
        public ICommand ReloadCommand => _reloadCommand ?? (_reloadCommand = new FormsCommand(RetryAttachment));

        public bool CanSaveAnnotation
        {
            get => canSaveAnnotation;
            set
            {
                if (this.canSaveAnnotation == value) return;
                this.canSaveAnnotation = value;
                RaisePropertyChanged(nameof(CanSaveAnnotation));
            }
        }

        public ICommand GetAnnotationsFromPdfCommand
        {
            get => getAnnotationsFromPdfCommand;
            set
            {
                if (Equals(getAnnotationsFromPdfCommand, value))
                {
                    return;
                }
                getAnnotationsFromPdfCommand = value;
                RaisePropertyChanged(nameof(GetAnnotationsFromPdfCommand));
            }
        }

        public PdfAnnotations PdfAnnotations
        {
            get => pdfAnnotations;
            set
            {
                if (Equals(pdfAnnotations, value))
                {
                    return;
                }
                pdfAnnotations = value;
                RaisePropertyChanged(nameof(PdfAnnotations));
            }
        }

        public DateTimeOffset DateCreated
        {
            get => dateCreated;
            set
            {
                if (dateCreated == value) return;
                dateCreated = value;
                RaisePropertyChanged(nameof(DateCreated));
            }
        }

        public bool InLinkFlow
        {
            get => inLinkFlow;
            set
            {
                if (inLinkFlow == value)
                {
                    return;
                }
                inLinkFlow = value;
                RaisePropertyChanged(nameof(InLinkFlow));
            }
        }

        public AttachmentPdfPreviewViewModel(
            INavigationService navigationService,
            ITeamNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // The right button starts as Edit; RightButtonPressed decides what each press does
            // from CurrentViewerState.
            RightButtonText = FieldLocalization.Edit;
            RightButtonCommand = new FormsCommand(async () => await RightButtonPressed());

        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _projectIdentifier = parameters.GetProjectIdentifierFromParams();

            // Called with null before any attachment for this page is loaded.
            AnnotationManager.ResetAndInitialise(null);

            //For on resume after app close/suspend
            if (parameters.ShouldRestoreState())
            {
                // The key must match the one written in OnAppSuspending. Only the attachment is
                // restored, so _itemId stays null and the edit button stays hidden after a
                // restore.
                _attachment = StateRestoreService.GetSavedStateData<Attachment>("AttachmentPdfPreviewAttachmentData");
                Logger.Log($"[AttachmentPdfPreview]: Restoring data: Attachment = {_attachment}");
                if (_attachment is null)
                {
                    // Initialize is async void, so this exception cannot be awaited or caught by
                    // the caller.
                    throw new ArgumentNullException("Failed to restore attachment data from StateRestoreService");
                }
            }
            else
            {
                //Initial startup. Unpack params passed in
                _attachment = parameters.TryGetParameterWithDefault<Attachment>(AttachmentNavParams.Attachment);
                // Identifies the record the PDF belongs to; it controls whether editing is offered
                // and is passed back on save.
                _itemId = parameters.TryGetParameterWithDefault<object>("ItemId");
                // Only a non-null string is kept, so FillableFields stays null when the parameter
                // is missing.
                if (parameters.TryGetParameter(AttachmentNavParams.PDFAttachmentFillableFields, out string fillableFieldString) && fillableFieldString != null)
                {
                    this.FillableFields = fillableFieldString;
                }
            }
            // Both branches must have produced a non-null attachment before this point.
            AttachmentName = _attachment.FileName;

            // Awaited last, so AttachmentName is already set when loading starts.
            await DisplayAttachment();
        }


        private async Task DisplayAttachment()
        {
            IsLoading = true;

            // The business unit and project from the navigation parameters are copied onto the
            // attachment before the cache service receives it.
            _attachment.BusinessUnitId = _projectIdentifier.BusinessUnitId;
            _attachment.ProjectId = _projectIdentifier.ProjectId;

            // Each display, including a retry, starts with a new default command, resetting any
            // tool state.
            PdfCommand = new PdfTronCommand();

            // The result carries either a FilePath or HasError with an ErrorMessage.
            PathResult filePath = await AttachmentCacheService.GetFilePathResultAsync(_attachment);


            // Cleared before the UI update is posted, so NotLoadingNoError can briefly be true
            // before HasError is set.
            IsLoading = false;
            // The bound properties are updated on the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (filePath.HasError)
                {
                    // An empty path is set on failure so the viewer has no file to open.
                    FilePath = "";
                    HasError = true;
                    ErrorMessage = filePath.ErrorMessage;
                }
                else
                {
                    FilePath = filePath.FilePath;
                    // Edit is offered only when an item id came in, because SaveChanges returns
                    // that id to the previous page.
                    IsRightButtonVisible = this._itemId != null;
                    if (this.FillableFields != null)
                    {
                        // Newtonsoft maps the JSON object to a dictionary; for example
                        // {"Signed":true,"Count":2} gives a bool true and a long 2.
                        Dictionary<string, object> fields = JsonConvert.DeserializeObject<Dictionary<string, object>>(this.FillableFields);
                        this.Fields = fields;
                        // This is raised again unconditionally, so bindings refresh even if the
                        // setter's reference check skipped the update.
                        RaisePropertyChanged(nameof(Fields));
                    }
                    // A successful load clears any error left by an earlier failed attempt.
                    HasError = false;
                    ErrorMessage = "";
                }
            });
        }

        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();

            // Uses the same key that Initialize reads when the app resumes with restore requested.
            StateRestoreService.SaveData("AttachmentPdfPreviewAttachmentData", _attachment);
            Logger.Log($"[AttachmentPdfPreview]: Saving data for state restoration: Attachment = {_attachment}");
        }

        private async Task LoadWebView()
        {
            // Points FilePath at a temporary copy from the attachment service instead of the
            // cached path.
            IFile tempAttachment = await AttachmentService.GetAttachmentTempFile(_attachment);

            FilePath = tempAttachment.Path;
        }

        private void RetryAttachment()
        {
            // Runs on the main thread so the flags change before the new load begins.
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsLoading = true;
                // The earlier error is cleared first so the loading state shows instead of the
                // error message.
                HasError = false;

                await DisplayAttachment();

                // Set again after DisplayAttachment, which already cleared it before posting its
                // UI update.
                IsLoading = false;
            });
        }

        private async Task CloseModal()
        {
            // Closes the preview without passing any parameters back.
            await TeamNavigationService.Pop();
        }

        public override void Destroy()
        {
            base.Destroy();
            // Cancels the token source after base teardown.
            Cts.Cancel();
        }

        //IpdfViewerBaseViewModel
        public void OpenLinkedDocument(string link)
        {
            throw new NotImplementedException();
        }

        public Task OpenLinkedUri(string uri)
        {
            throw new NotImplementedException();
        }

        public async Task GetAnnotationsAsync(string annots, IEnumerable<CustomAnnotation> linkedAnnots, Dictionary<string, object> formFields)
        {
        }

        public void EnableSaveAnnotations(bool IsEnabled)
        {
            // The viewer reports whether there are changes to save; the result is exposed through
            // CanSaveAnnotation.
            CanSaveAnnotation = IsEnabled;
        }

        public void NavigateToRelateRecordPage(string annotationId)
        {
            throw new NotImplementedException();
        }

        public void AddToCustomAnnotations(CustomAnnotation customAnnotation)
        {
        }

        public void WriteToLog(string logEntry)
        {
            // Null, empty or whitespace-only entries are dropped, and nothing is logged when
            // Logger is null.
            if (string.IsNullOrWhiteSpace(logEntry)) return;
            Logger?.Log(logEntry);
        }

        private async Task RightButtonPressed()
        {
            // The first press enters edit mode; any press after that saves and leaves the page.
            if (CurrentViewerState == PdfViewerState.Readonly)
                OpenEditMode();
            else
                await SaveChanges();
        }

        private void OpenEditMode()
        {
            // The viewer binds to this state to allow editing, and the button label changes so the
            // next press saves.
            CurrentViewerState = PdfViewerState.EditMode;
            RightButtonText = FieldLocalization.Save;
        }

        private async Task SaveChanges()
        {
            // With no action pending, the tools below are re-issued as NotAnnotation; for example
            // Ruler with None becomes Ruler with NotAnnotation.
            if (PdfCommand.Action == PdfToolAction.None)
            {
                // These are the only annotation types that do not need to be an annotation type to show the save button appear 
                if (PdfCommand.Tool == PdfToolType.LinkCreation ||
                    PdfCommand.Tool == PdfToolType.Ruler || PdfCommand.Tool == PdfToolType.Area
                    || PdfCommand.Tool == PdfToolType.TextForm)
                {
                    // A new instance is assigned, so the setter's reference check passes and the
                    // change reaches the viewer.
                    PdfCommand = new PdfTronCommand(PdfCommand.Tool, PdfToolAction.NotAnnotation);
                }
            }
            // PdfAnnotations is read right after this call, so the command must fill it before
            // returning.
            GetAnnotationsFromPdfCommand.Execute(null);

            // The fillable fields go back as JSON, the same form that Initialize accepts through
            // PDFAttachmentFillableFields.
            string fields = JsonConvert.SerializeObject(PdfAnnotations.FillableFields);

            // This creates a back navigation to the form, because we cannot programmatically add an Update RecordHistoryItem.
            var navParams = new NavigationParameters
            {
              { "PDFAttachmentFillableFields", fields },
              { "ItemId", _itemId }
            };
            // The pop with results runs on the main thread, returning the fields and item id to
            // the previous page.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                await TeamNavigationService.Pop(navParams);
            });
        }

        /// <summary>
        /// Zoom changes from the viewer are not used by this view model.
        /// </summary>
        public void ZoomChanged(double zoomValue)
        {
            //N/A
        }

        public async Task ShowRelatedSlideupPanel(CustomAnnotation customAnnotation)
        {
            //N/A
        }
    }
}
