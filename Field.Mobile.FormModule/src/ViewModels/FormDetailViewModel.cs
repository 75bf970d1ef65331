/*
 * Drives the detail page for one project form: it loads a form instance, its questions and related
 * records from the form service, shows them, and saves or submits edits. Initialize reads the
 * identifier and mode from navigation parameters and calls LoadForm, which fills
 * FormInstanceViewModel on the main thread and then sets the navigation bar buttons through
 * SetupTeamNavBar. The right and secondary buttons both go through SaveForm, which checks the
 * questions with QuestionsHaveRequirementsForSending before storing anything. Results from pushed
 * selection, PDF and assignment pages come back through OnNavigatedTo. Sync events subscribed in
 * AddEventSubscriptions reload the form or switch to an error view when they concern the form held
 * in _formIdentifier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.Interfaces;
using Field.Mobile.Common.Views.Controls;
using static Field.Mobile.Common.Views.Controls.TeamNavigationBar;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using ICommand = System.Windows.Input.ICommand;
using Field.DTOs;
using Field.Models;
using Field.Mobile.FormModule.Extensions;
using static Field.Mobile.Common.Services.Navigation.NavigationParametersExtensions;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Mobile.Common.ViewModels.SelectionLists;
using DralaRix.Forms.ViewModels;
using DralaRix.Forms.ViewModels.Interfaces;
using DralaRix.Forms.ViewModels.Questions;
using Syncfusion.DataSource.Interfaces;
using Field.Mobile.Common.Models;
using Field.Models.Enums;
using Field.Strings;
using Field.Mobile.FormModule.Views;
using Field.Mobile.FormModule.ViewModels.Controls;
using Common.Events;

namespace Field.Mobile.FormModule.ViewModels
{
    public class FormDetailViewModel : DetailPageBaseViewModel<IFormNavigationService>, ISwipeableViewModel, IEventSubscriber
    {
        /// <summary>
        /// The services below are set by Unity property injection through [Dependency], after the
        /// constructor has run, so the constructor must not use them; Initialize and later calls
        /// rely on them being set.
        /// </summary>
        [Dependency]
        public IFormService FormService
        {
            get => _formService;
            set
            {
                if (Equals(_formService, value))
                    return;

                _formService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IConnectionService ConnectionService
        {
            get => _connectionService;
            set
            {
                if (Equals(_connectionService, value))
                    return;

                _connectionService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IDialogService DialogService
        {
            get => _dialogService;
            set
            {
                if (Equals(_dialogService, value))
                    return;

                _dialogService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IFormQuestionFactory FormQuestionFactory
        {
            get => _formQuestionFactory;
            set
            {
                if (Equals(_formQuestionFactory, value))
                    return;

                _formQuestionFactory = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IFormRoleService FormRoleService
        {
            get => _formRoleService;
            set
            {
                if (Equals(_formRoleService, value))
                    return;

                _formRoleService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set only by SetPendingSync, from the stored form's IsPendingSend flag.
        /// </summary>
        public bool IsPendingSync
        {
            get => _isPendingSync;
            set
            {
                if (_isPendingSync == value)
                    return;

                _isPendingSync = value;
                RaisePropertyChanged();
            }
        }
        
        public bool IsContentLoaded
        {
            get => _isContentLoaded;
            set
            {
                if (_isContentLoaded == value)
                    return;

                _isContentLoaded = value;
                RaisePropertyChanged();
            }
        }
        
        public bool CanSave
        {
            get => _canSave;
            set
            {
                if (_canSave == value)
                    return;

                _canSave = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True while the form is a draft: taken from the DraftCreateMode parameter in Initialize,
        /// then from the loaded form's IsDraft in LoadForm. It decides the Submit or Update text,
        /// the unsaved-changes prompt in GoBack and the post-save path in SaveForm.
        /// </summary>
        public bool IsCreateMode
        {
            get => _isCreateMode;
            set
            {
                if (_isCreateMode == value)
                    return;

                _isCreateMode = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Identifies the form shown. Event handlers compare incoming identifiers against its
        /// ItemClientId, and ShowFormErrorScreen also against its ItemId. It keeps its default
        /// value until Initialize receives a non-empty identifier.
        /// </summary>
        public ProjectItemIdentifier _formIdentifier;
        
        public FormInstanceViewModel FormInstanceViewModel
        {
            get => _formInstanceViewModel;
            set
            {
                if (Equals(_formInstanceViewModel, value))
                    return;

                _formInstanceViewModel = value;
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// Result of the role check in SetupTeamNavBar, set together with the right button's
        /// visibility.
        /// </summary>
        public bool CanEditInstance
        {
            get => _canEditInstance;
            set
            {
                if (_canEditInstance == value)
                    return;

                _canEditInstance = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// When not Guid.Empty, replaces the form's own TemplateId in the create-permission check
        /// in SetupTeamNavBar; set from the CreateTemplateId navigation parameter.
        /// </summary>
        public Guid CreateTemplateId
        {
            get => _createTemplateId;
            set
            {
                if (_createTemplateId == value)
                    return;

                _createTemplateId = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Created on first use and then shared by every related-record read in LoadForm.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        /// <summary>
        /// Only flips AreQuestionsVisible; unlike the header-tap path in
        /// ToggleFormQuestionsForGroup, it does not move questions into or out of the group.
        /// </summary>
        public ICommand ToggleGroupVisibilityCommand => _toggleGroupVisibilityCommand ??= new Command<FormQuestionGroup>(group => ToggleGroupQuestionVisibility(group));
        public ICommand RefreshDetailsCommand => _refreshDetailsCommand ?? (_refreshDetailsCommand = new Command(RefreshForm));
        public ICommand OnGeneratePdfTapped => _onGeneratePdfTapped ??= new DelegateCommand(OpenGeneratePdfView);

        /// <summary>
        /// Assigned once in the constructor; the assignment picked on the page it opens comes back
        /// through OnNavigatedTo.
        /// </summary>
        public ICommand OpenAssignmentSelectionCommand
        {
            get => _openAssignmentSelectionCommand;
            set
            {
                if (Equals(_openAssignmentSelectionCommand, value))
                    return;

                _openAssignmentSelectionCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Handed to every FormQuestionGroup built by the form service and to the copies made in
        /// ToggleFormQuestionsForGroup, so each group header tap calls back into
        /// ToggleFormQuestionsForGroup.
        /// </summary>
        private ICommand _groupHeaderTappedCommand
        {
            get => _groupHeaderTappedCommandField;

            set
            {
                if (Equals(_groupHeaderTappedCommandField, value))
                    return;

                _groupHeaderTappedCommandField = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Longest form description, in characters, that QuestionsHaveRequirementsForSending
        /// accepts; a 61-character description blocks saving and shows a snackbar.
        /// </summary>
        private const int MaxDescriptionStringLength = 60;

        /// <summary>
        /// Key under which the multi-select page returns its choice. It is built from the list
        /// type, the separator and the question id, so OnNavigatedTo can both find the result and
        /// recover the question id.
        /// </summary>
        public string MultiSelectBackNavKey
        {
            get => _multiSelectBackNavKey;
            set
            {
                if (string.Equals(_multiSelectBackNavKey, value, StringComparison.Ordinal))
                    return;

                _multiSelectBackNavKey = value;
                RaisePropertyChanged();
            }
        }

        private const string MultiSelectBackNavSeparator = ":::";
        #region constructor
        /// <summary>
        /// Sets up the commands and the initial button state; the injected services are not
        /// available yet here.
        /// </summary>
        public FormDetailViewModel(INavigationService navigationService, IFormNavigationService teamNavigationService,
            IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : 
            base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, WorkItemEntityType.ProjectForm)
        {

            // Passes the question's current Value as the preselected items and its ValueOptions as
            // the choices.
            _navigateToMultiSelectPageCommand = new DelegateCommand<object>(async question =>
            {
                var formQuestion = question as CheckboxListQuestion;
                // For a question with Id "q7" the key becomes "FormMultiSelect:::q7".
                MultiSelectBackNavKey = $"{SelectionListType.FormMultiSelect}{MultiSelectBackNavSeparator}{formQuestion.Id}";
                await teamNavigationService.PushSelectionListModal(ProjectIdentifier.Empty,
                    SelectionListType.FormMultiSelect,
                    formQuestion.Value as IList, formQuestion.ValueOptions, true, null, null, MultiSelectBackNavKey);
            });

            OpenAssignmentSelectionCommand = new Command(async () => await OpenAssignmentSelection().ConfigureAwait(false));

            // Both buttons save through SaveForm. The right one marks the form for sending (Submit
            // or Update); the secondary one, shown only for drafts, only stores it (Save).
            RightButtonCommand = new Command(async () => await SaveForm(true).ConfigureAwait(false));
            SecondaryRightButtonCommand = new Command(async () => await SaveForm(false).ConfigureAwait(false));

            SecondaryRightButtonText = FieldLocalization.Save_AllCaps;

            IsEntityActionEnabled = true;
            CanReload = true;

            // Must be set before LoadForm runs, because LoadForm passes it to the form service for
            // the group headers.
            _groupHeaderTappedCommand = new Command(async groupIndex => await ToggleFormQuestionsForGroup(groupIndex));
        }

        /// <summary>
        /// Lets only one ToggleFormQuestionsForGroup run at a time, so a second tap cannot read a
        /// group while the first tap is still moving its questions.
        /// </summary>
        private readonly SemaphoreSlim _formQuestionGroupSemaphore = new SemaphoreSlim(1, 1);

        public FormQuestionGroup grouper
        {
            get => _grouper;
            set
            {
                if (Equals(_grouper, value))
                    return;

                _grouper = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Holds the questions of collapsed groups, keyed by the group's index in
        /// FormQuestionGroups. ToggleFormQuestionsForGroup adds an entry when a group collapses and
        /// removes it when the group expands.
        /// </summary>
        public Dictionary<int, FormQuestionGroup> BackingStoreOfHiddenFormGroups
        {
            get => _backingStoreOfHiddenFormGroups;
            set
            {
                if (Equals(BackingStoreOfHiddenFormGroups, value))
                    return;

                _backingStoreOfHiddenFormGroups = value;
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// Opens the assignment picker with the current assignment preselected, or with an empty
        /// list when none is set, and passes the instance's AssignRoleFilter along. The choice
        /// returns as SelectedToAssignment in OnNavigatedTo.
        /// </summary>
        public async Task OpenAssignmentSelection() =>
            await TeamNavigationService.PushSelectionListModal(_formIdentifier.ProjectIdentifier,
                SelectionListType.ToAssignment,
                FormInstanceViewModel?.Assignment != null ? new List<object> { new Assignment { AssignmentId = FormInstanceViewModel.Assignment.AssignmentId, AssignmentType =  (AssignmentType)FormInstanceViewModel.Assignment.AssignmentType } } : new List<object>(),
                null,
                false,
                FormInstanceViewModel?.AssignRoleFilter
            );
        
        /// <summary>
        /// Collapses or expands a group on a header tap by moving its questions out of and back
        /// into FormQuestionGroups. Collapsing copies the questions into a new group stored under
        /// the group's index and then clears the visible group. Expanding puts the stored copy back
        /// at that index. Example: collapsing the group at index 2 stores its copy under key 2; the
        /// next tap on the now empty group at index 2 swaps the copy back in and drops key 2.
        /// </summary>
        public async Task ToggleFormQuestionsForGroup(object questionGroup)
        {
            await _formQuestionGroupSemaphore.WaitAsync();
            try
            {
                // A parameter that is not a FormQuestionGroup throws here, and the catch below
                // logs it.
                var tappedFormQuestionGroup = (FormQuestionGroup)questionGroup;

                // An index of -1 means the tapped group is not in the current list, and then
                // nothing changes.
                var formGroupIndex = FormInstanceViewModel.FormQuestionGroups.IndexOf(tappedFormQuestionGroup);

                if (formGroupIndex != -1)
                {
                    if (tappedFormQuestionGroup.AreQuestionsVisible)
                    {
                        var groupName = tappedFormQuestionGroup.GroupName;

                        // The copy is taken before Clear, because clearing the tapped group
                        // empties the list the questions come from.
                        var currentFormQuestionGroup = new FormQuestionGroup(groupName, tappedFormQuestionGroup.ToList(), _groupHeaderTappedCommand);

                        // Bound collections are changed on the UI thread, and awaiting the call
                        // holds the semaphore until the change is done.
                        await Device.InvokeOnMainThreadAsync(() =>
                        {
                            // Add throws if this index is already stored; that happens before
                            // Clear, so the group stays as it was and the catch logs the error.
                            BackingStoreOfHiddenFormGroups.Add(formGroupIndex, currentFormQuestionGroup);
                            tappedFormQuestionGroup.Clear();
                            tappedFormQuestionGroup.AreQuestionsVisible = false;
                        });
                    }
                    else
                    {
                        await Device.InvokeOnMainThreadAsync(() =>
                        {
                            // The element is replaced rather than the cleared group refilled, so a
                            // new group instance now sits at this index, and later IndexOf calls
                            // find that copy.
                            FormInstanceViewModel.FormQuestionGroups[formGroupIndex] = BackingStoreOfHiddenFormGroups[formGroupIndex];
                            BackingStoreOfHiddenFormGroups.Remove(formGroupIndex);
                        });
                    }                       
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Exception in ToggleFormQuestionsForGroup - " + ex.Message);
            }
            finally
            {
                // Released in finally so that a failed toggle does not block later taps.
                _formQuestionGroupSemaphore.Release();
            }
        }
        #endregion

        #region lifecycle

        /// <summary>
        /// Sets layout flags from the parameters, then loads the form when an identifier was given.
        /// Because the method is async void, callers do not wait for the load;
        /// ViewModelInitializationCompletedEvent is published only after the load has finished.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            Device.BeginInvokeOnMainThread(() =>
            {
                IsLoading = true;
                IsCreateMode = false;
            });

            var newIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.ProjectForm);
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

            // Refresh follows the connection state at this moment; RefreshForm does nothing while
            // this is false.
            IsRefreshEnabled = ConnectionService.IsOnline();

            // A Close left button also makes SaveForm and GoBack pop the page after a draft save.
            if (parameters.ContainsKey(NavParams.IsFullModal))
            {
                IsModalPage = true;
                LeftButtonType = LeftButtonType.Close;
            }
            else if (RuntimePlatformService.GetCurrentIdiom() == TargetIdiom.Phone)
                LeftButtonType = LeftButtonType.Close;

            if (parameters.TryGetParameter("CreateTemplateId", out Guid? createtempalteId))
            {
                if (createtempalteId != null && createtempalteId.Value != null)
                {
                    CreateTemplateId = createtempalteId.Value;
                }
            }

            // Draft creation turns pull-to-refresh off, so RefreshForm returns at once.
            if (parameters.TryGetParameter<bool>("DraftCreateMode", out var isDraftCreateMode))
            {
                IsCreateMode = isDraftCreateMode;
                Device.BeginInvokeOnMainThread(() => IsRefreshEnabled = false);
            }

            // With no identifier the page shows the empty state and LoadForm is never called.
            if (newIdentifier.IsEmpty())
            {
                IsEmptyEntity = true;
            }
            else
            {
                _formIdentifier = newIdentifier;
                
                await LoadForm().ConfigureAwait(false);

                EventAggregator.GetEvent<ProjectItemDetailNavigatedToEvent>().Publish(_formIdentifier);

                // A background pull is started only for a form with a client id; without one, the
                // loading flags are cleared here instead.
                if (_formIdentifier.ItemClientId != Guid.Empty)
                {
                    SyncManager.StartBackgroundPull<Form, ProjectItemIdentifier>(_formIdentifier);
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        IsContentLoaded = true;
                        IsLoading = false;
                    });
                }
            }

            ModuleName = ModuleNames.Forms;
            EventAggregator.GetEvent<ViewModelInitializationCompletedEvent>().Publish();
        }

        /// <summary>
        /// Acts only when navigation returns to this page: it applies the result of a multi-select,
        /// PDF-fill or assignment page that was pushed from here.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (!IsNewNavigation(parameters))
            {
                if (parameters.TryGetValue(MultiSelectBackNavKey, out List<object> selectedValues))
                {
                    // The question id is the second part of the key: "FormMultiSelect:::q7" splits
                    // into ["FormMultiSelect", "q7"], and index 1 gives "q7".
                    var formQuestionId = (string)MultiSelectBackNavKey.Split(new string[] { MultiSelectBackNavSeparator }, StringSplitOptions.None).GetValue(1);
                    var formQuestion = FormInstanceViewModel.FormQuestionGroups.SelectMany(x => x).FirstOrDefault(y => y.Id == formQuestionId);

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The returned items are cast to LookupItem and stored as a new list; a
                        // null result sets Value to null.
                        formQuestion.Value = selectedValues?.Select(x => (LookupItem)x)?.ToList();
                    });
                }

                // Both PDFAttachmentFillableFields and ItemId must be present. The fields string
                // goes to the question's first attachment, if there is one, and into the
                // question's Value.
                if (parameters.TryGetValue("PDFAttachmentFillableFields", out string PDFFillableFields))
                {
                    if (parameters.TryGetValue("ItemId", out string questionId))
                    {
                        var pdfQuestion = FormInstanceViewModel.FormQuestionGroups.SelectMany(x => x).FirstOrDefault(y => y.Id == questionId);

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            var attachmentModel = (FormAttachmentCellViewModel)pdfQuestion.AttachmentListViewModel.Attachments.FirstOrDefault();
                            
                            if (attachmentModel != null)
                            {
                                attachmentModel.PDFFillableFields = PDFFillableFields;
                            }

                            pdfQuestion.Value = PDFFillableFields;
                        });
                    }
                }

                // The assignment is replaced only when a form is loaded and the returned one
                // differs from the current one; it is stored as a FormAssignment with its type as
                // an int.
                if (parameters.TryGetValue("SelectedToAssignment", out Assignment assignment) && assignment != null && FormInstanceViewModel != null &&
                    !assignment.Equals(FormInstanceViewModel.Assignment))
                {
                    FormInstanceViewModel.Assignment = new FormAssignment
                    {
                        AssignmentId = assignment.AssignmentId,
                        Name = assignment.Name,
                        AssignmentType = (int)assignment.AssignmentType
                    };
                }
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
        #endregion

        #region event subscriptions
        /// <summary>
        /// The first three events go through RefreshIfCurrentForm. Sync failures are filtered
        /// inside ShowFormErrorScreen instead, which also matches by ItemId.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // A send that starts only refreshes the pending-send flag.
            subscriber.Subscribe<StartSendEvent, ProjectItemIdentifier>(x => RefreshIfCurrentForm(x, async () => await SetPendingSync()));
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(postState => RefreshIfCurrentForm(postState.ProjectItemIdentifier, async () => await HandlePushSuccess().ConfigureAwait(false)));
            subscriber.Subscribe<FormInstanceSyncSuccessfulEvent, ProjectItemIdentifier>(x => RefreshIfCurrentForm(x, async () =>
            {
                // DetailUpdatedEvent is published before the reload starts, so its listeners do
                // not wait for the reload.
                EventAggregator.GetEvent<DetailUpdatedEvent>().Publish(x);
                await OnFormInstanceUpdatedEvent();
            }));
            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(async (x) => await ShowFormErrorScreen(x));

        }

        /// <summary>
        /// Decides whether a failed sync concerns this form and, if so, which view to show and
        /// whether to store a new sync state. It matches when the ItemIds are equal and non-zero,
        /// when the ItemClientIds are equal, or always on a deep link. Example: current ItemId 0
        /// with incoming ItemId 0 does not match by id, so only equal client ids count. In create
        /// mode the failure changes nothing.
        /// </summary>
        private async Task ShowFormErrorScreen(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            HandleError(syncIdentifier);

            var itemIdentifier = syncIdentifier.Result;

            var IsSameForm = IsDeepLink || ((_formIdentifier.ItemId != 0 && itemIdentifier.ItemId == _formIdentifier.ItemId) ||
                                            itemIdentifier.ItemClientId == _formIdentifier.ItemClientId);
            if (IsSameForm && !IsCreateMode)
            {
                switch (syncIdentifier.Key)
                {
                    // Access and not-found failures mark the form NotAuthorized, then leave the
                    // switch so that the UpdateForm call below stores that state.
                    case FailedSyncKey.UnAuthorized:
                    case FailedSyncKey.NotFound:
                    case FailedSyncKey.Forbidden:
                        ShowUnavailableView();
                        if (FormInstanceViewModel?.Form is Form unauthorizedform)
                        {
                            unauthorizedform.SyncStatus = SyncState.NotAuthorized;
                        }

                        break;
                    // Generic and offline failures show the can't-load view only when no form is
                    // loaded, so a form already on screen stays visible.
                    case FailedSyncKey.ErrorOccured:
                    case FailedSyncKey.Offline:
                        if (FormInstanceViewModel?.Form == null)
                        {
                            ShowCantLoad();
                        }

                        return; // DONT CHANGE SYNC STATE ON GENERIC ERROR OR TIMEOUT ERROR
                    default:
                        break;
                }

                // Every case that reaches this point, including the default one, stores the form
                // instance through the form service.
                if (FormInstanceViewModel?.Form is Form form)
                {
                    await FormService.UpdateForm(FormInstanceViewModel).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Reloads first, then shows the FormUpdated snackbar; the last argument is true when the
        /// page is not modal.
        /// </summary>
        private async Task HandlePushSuccess()
        {
            await OnFormInstanceUpdatedEvent().ConfigureAwait(false);
            Device.BeginInvokeOnMainThread(async () => await DialogService.DisplaySnackbar(FormLocalization.FormUpdated, 2750, !IsModalPage));
        }

        /// <summary>
        /// Runs the action only for form identifiers whose ItemClientId equals the shown form's.
        /// The async lambdas passed in become async void, so the caller does not wait for them.
        /// </summary>
        private void RefreshIfCurrentForm(ProjectItemIdentifier identifier, Action action)
        {
            if (identifier.ItemEntityType == WorkItemEntityType.ProjectForm && identifier.ItemClientId == _formIdentifier.ItemClientId)
            {
                action();
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Reads the stored form by client id and copies its IsPendingSend to IsPendingSync on the
        /// main thread. Nothing happens when the identifier is empty or no form is found.
        /// </summary>
        public async Task SetPendingSync()
        {
            if (_formIdentifier.IsEmpty()) return;

            var form = await FormService.GetFormByClientId(_formIdentifier.ItemClientId).ConfigureAwait(false);
            if (form != null) Device.BeginInvokeOnMainThread(() => IsPendingSync = form.IsPendingSend);
        }

        public void ToggleGroupQuestionVisibility(FormQuestionGroup formQuestionGroup)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                formQuestionGroup.AreQuestionsVisible = !formQuestionGroup.AreQuestionsVisible;
            });
        }

        /// <summary>
        /// Reload order after a sync or push: the form and its questions first, then the buttons
        /// and title, then the pending-send flag, and last the carousel navigation bar event.
        /// </summary>
        public async Task OnFormInstanceUpdatedEvent()
        {
            await LoadForm().ConfigureAwait(false);

            //update TeamNavBar
            await SetupTeamNavBar();

            await SetPendingSync().ConfigureAwait(false);

            //update carousel page nav bar
            EventAggregator.GetEvent<RefreshCarouselPageNavigationBarEvent>().Publish();
        }

        /// <summary>
        /// Fetches the elements, the instance view model and the related records off the main
        /// thread, then swaps them in together on the main thread and picks the view from the
        /// form's SyncStatus. The instance view model is built with this class's multi-select and
        /// group-header commands, so those question actions call back here.
        /// </summary>
        public async Task LoadForm()
        {
            _originalFormElements = await FormService.GetFormElementsByInstanceId(_formIdentifier.ItemClientId).ConfigureAwait(false);

            var formInstanceViewModel = await FormService.GetFormInstanceViewModel(_formIdentifier.ItemClientId, _navigateToMultiSelectPageCommand, TeamNavigationService, _groupHeaderTappedCommand, IsCreateMode).ConfigureAwait(false);

            var relatedRecords = await RelatedRecordService.ReadRelatedRecordsForEntity(_currentItem.ItemClientId.ToString(), WorkItemEntityType.ProjectForm, false, Cts.Token).ConfigureAwait(false);
            var relatedRecordCells = (from r in relatedRecords select new RelatedRecordCellViewModel(r, TeamNavigationService, HostedModuleService, ProjectIdentifier, CanRemoveRelatedRecord)).ToList();

            await Device.InvokeOnMainThreadAsync(async () =>
            {
                FormInstanceViewModel = formInstanceViewModel;
                RelatedRecords.ReplaceRange(relatedRecordCells);
                
                await SetupTeamNavBar();

                IsEmptyEntity = false;
                IsRequestedRefresh = false;
                IsLoading = false;    
                IsContentLoaded = true;
                
                // IsCreateMode follows the stored form's draft flag after every load. Sync states
                // other than the four handled below leave the current view as it is.
                if (FormInstanceViewModel?.Form is Form form)
                {
                    IsCreateMode = form.IsDraft;
                    ((Form)FormInstanceViewModel.Form).AddTelemetryEvent("ItemDetail", "ViewingForm");
                    switch (form.SyncStatus)
                    {
                        case SyncState.OK:
                            ((Form)FormInstanceViewModel.Form).AddTelemetryEvent("ItemDetail", "ViewedForm");
                            ShowEntity();
                            break;
                        case SyncState.NotFound:
                            ((Form)FormInstanceViewModel.Form).AddTelemetryEvent("ItemDetail", "FormNotViewedNotFound");
                            ShowUnavailableView();
                            break;
                        case SyncState.NotAuthorized:
                            ((Form)FormInstanceViewModel.Form).AddTelemetryEvent("ItemDetail", "FormNotViewedUnauthorized");
                            ShowUnavailableView();
                            break;
                        case SyncState.Error:
                            ((Form)FormInstanceViewModel.Form).AddTelemetryEvent("ItemDetail", "FormNotViewedError");
                            ShowCantLoad();
                            break;
                    }
                }
            });
        }

        /// <summary>
        /// Sets button visibility, texts and the title from the loaded form and the user's role. A
        /// draft, known from IsCreateMode or from the form's own IsDraft, is checked with the
        /// create permission for its template. Any other form is checked with the edit permission
        /// for this instance. For example, a draft with CreateTemplateId set is checked against
        /// that template rather than the form's TemplateId.
        /// </summary>
        public async Task SetupTeamNavBar()
        {
            var formInDraftState = IsCreateMode;
            if (FormInstanceViewModel?.Form != null)
            {
                formInDraftState = formInDraftState || ((Form) FormInstanceViewModel.Form).IsDraft;

                var templateId = CreateTemplateId != Guid.Empty ? CreateTemplateId : ((Form)FormInstanceViewModel.Form).TemplateId;

                var canEditOrCreate = formInDraftState
                    ? await FormRoleService.CheckIfUserCanCreateInstance(templateId).ConfigureAwait(false)
                    : await FormRoleService.CheckIfUserCanEditInstance(_formIdentifier.ItemClientId).ConfigureAwait(false);
                IsRightButtonVisible = CanEditInstance = canEditOrCreate;
                IsRightButtonEnabled = canEditOrCreate;
            }

            // Drafts show a secondary Save button and a Submit primary text; other forms show
            // Update only.
            Device.BeginInvokeOnMainThread(() =>
            {
                IsPageTitleVisible = true;

                Title = PageTitle = FormInstanceViewModel.Form?.ContextId.ToString();

                IsSecondaryRightButtonVisible = formInDraftState;
                RightButtonText = formInDraftState ? FieldLocalization.Submit_AllCaps : FieldLocalization.Update_AllCaps;
            });
        }

        /// <summary>
        /// Returns an empty list for every project.
        /// </summary>
        protected override async Task<List<ProjectItemIdentifier>> GetEntityList(int projectId)
        {
            return new List<ProjectItemIdentifier>();
        }

        /// <summary>
        /// Checks the description length, then the status question and each group question in
        /// order. It stops at the first question that lacks required fields or fails validation, so
        /// only one snackbar is shown. It returns false when no form instance is loaded.
        /// </summary>
        protected bool QuestionsHaveRequirementsForSending()
        {
            var groups = FormInstanceViewModel?.FormQuestionGroups;
            var questions = new List<IFormQuestion>();
            var canStartSend = true;
            var passesValidation = true;
            if (FormInstanceViewModel != null)
            {
                // The description's Value is cast to string, so here it must be a string or null.
                if (FormInstanceViewModel.FormDescriptionQuestion.Value != null && ((string)FormInstanceViewModel.FormDescriptionQuestion.Value).Length > MaxDescriptionStringLength)
                {
                    Device.BeginInvokeOnMainThread(async () => await DialogService.DisplaySnackbar(FormLocalization.DescriptionTooLongError, 2750, !IsModalPage));
                    return false;
                }

                // The status question is checked together with the group questions, so it gets the
                // same required-field and validity tests.
                if (FormInstanceViewModel.FormStatusQuestion != null)
                    questions.Add(FormInstanceViewModel.FormStatusQuestion);

                // ReSharper disable once PossibleNullReferenceException
                if (groups != null) groups.ForEach(x => questions.AddRange(x));

                // ReSharper disable once LoopCanBeConvertedToQuery
                foreach (var iq in questions)
                {
                    if (canStartSend && !iq.HasRequiredFields())
                    {
                        canStartSend = false;
                        break;
                    }

                    if (passesValidation && !iq.IsValidValue())
                    {
                        passesValidation = false;
                        break;
                    }
                }

                // We need to know if there are any required fields in the other FormStatusQuestion & FormDescription Questions
                if (FormInstanceViewModel?.FormStatusQuestion != null && (!FormInstanceViewModel.FormStatusQuestion.HasRequiredFields() ||
                                                                          !FormInstanceViewModel.FormDescriptionQuestion.HasRequiredFields()))
                    canStartSend = false;
                             
                // Missing required fields take precedence over validation errors in the message
                // that is shown.
                if (!canStartSend) {
                    ((Form)FormInstanceViewModel.Form).AddTelemetryEvent("ItemDetail", "FormMissingRequiredFields");
                    Device.BeginInvokeOnMainThread(async () => await DialogService.DisplaySnackbar(FieldLocalization.RequiredFieldsMissing, 2750, !IsModalPage));
                } else if (!passesValidation) {
                    ((Form)FormInstanceViewModel.Form).AddTelemetryEvent("ItemDetail", "FormValidationFailed");
                    Device.BeginInvokeOnMainThread(async () => await DialogService.DisplaySnackbar(FormLocalization.ValidationError, 2750, !IsModalPage));
                }
            }

            return FormInstanceViewModel != null && canStartSend && passesValidation;
        }

        /// <summary>
        /// Validates, then stores the instance, marking it for sending when markForSending is true,
        /// and then handles drafts. In create mode it records the outcome and pops Close-button
        /// pages with ListChanged set; for an existing draft it shows the FormSaved snackbar.
        /// Nothing is stored when validation fails.
        /// </summary>
        protected async Task SaveForm(bool markForSending)
        {
            ((Form)FormInstanceViewModel.Form).AddTelemetryEvent("ItemDetail", "SavingForm");

            var navParams = new NavigationParameters { { "ListChanged", true } };

            if (QuestionsHaveRequirementsForSending())
            {
                await FormService.UpdateForm(FormInstanceViewModel, markForSending).ConfigureAwait(false);

                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    if (IsCreateMode)
                    {
                        if (!markForSending)
                        {
                            ((Form)FormInstanceViewModel.Form).AddTelemetryEvent("ItemDetail", "SavedFormAsDraft");
                            // Publishing PostProjectItemEvent with this form's identifier also
                            // reaches this class's own subscription, which reloads through
                            // HandlePushSuccess when the identifier matches.
                            EventAggregator.GetEvent<PostProjectItemEvent>()
                                .Publish(new ProjectItemPostStateChanged(false, false, _formIdentifier, true));
                        }
                        else
                        {
                            ((Form)FormInstanceViewModel.Form).AddTelemetryEvent("ItemDetail", "SavedFormForReadyToSend");
                        }

                        if (LeftButtonType == LeftButtonType.Close)
                            await TeamNavigationService.Pop(navParams);
                    }
                    else if (FormInstanceViewModel?.Form != null && ((Form) FormInstanceViewModel.Form).IsDraft)
                    {
                        await DialogService.DisplaySnackbar(FormLocalization.FormSaved, 2750, !IsModalPage);
                    }
                });
            }
        }
        #endregion

        /// <summary>
        /// In create mode the user chooses to save, discard or stay; in every other case the page
        /// is simply popped.
        /// </summary>
        protected override async void GoBack()
        {
            if (IsCreateMode)        // Hide this for EDITING of an existing form...
            {
                var cancel_patch_and_go_back = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, FieldLocalization.Dont_Save, FieldLocalization.Save);

                if (cancel_patch_and_go_back == FieldLocalization.Save)
                {
                    // If validation fails inside SaveForm, nothing is stored. A page with a Close
                    // button is popped by SaveForm itself once the form is stored, and stays open
                    // otherwise; other pages are still popped below.
                    await SaveForm(false);
                    if (LeftButtonType == LeftButtonType.Close)
                        return;
                }
                else if (cancel_patch_and_go_back == FieldLocalization.Dont_Save)
                {
                    // Don't Save deletes the stored form before the page is popped.
                    await FormService.DeleteForm(_formIdentifier.ItemClientId).ConfigureAwait(false);
                    ((Form)FormInstanceViewModel.Form).AddTelemetryEvent("ItemDetail", "DeletedForm");
                }
                else if (cancel_patch_and_go_back == FieldLocalization.Cancel)
                {
                    // Cancel keeps the page open; any other result falls through to the pop below.
                    return;
                }
            }

            await Device.InvokeOnMainThreadAsync(async () => await TeamNavigationService.Pop());
        }

        #region private methods
        /// <summary>
        /// Starts a pull for the shown form when refresh is enabled. If a sync of this form is
        /// already running, only the refresh indicator is reset and no second pull starts.
        /// </summary>
        private void RefreshForm()
        {
            if (!IsRefreshEnabled) return;

            IsRequestedRefresh = true;

            if (SyncManager.IsSyncingItem<Form>(_formIdentifier))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsRequestedRefresh = false;
                });
            }
            else
            {
                // A refresh the user asked for pulls even within the sync delay.
                SyncManager.StartBackgroundPull<Form, ProjectItemIdentifier>(_formIdentifier, userRequestedRefresh: true);
            }
        }
        /// <summary>
        /// Opens the PDF generation page for the loaded form; it does nothing until a form is
        /// loaded.
        /// </summary>
        private async void OpenGeneratePdfView()
        {
            if (FormInstanceViewModel?.Form is null)
                return;

            await TeamNavigationService.PushPdfGenerationPage(new ProjectItemIdentifier((Form)FormInstanceViewModel.Form), WorkItemEntityType.ProjectForm);
        }
        #endregion

        #region private fields
        ICommand _toggleGroupVisibilityCommand;
        ICommand _navigateToMultiSelectPageCommand;
        ICommand _refreshDetailsCommand;
        DelegateCommand _onGeneratePdfTapped;

        private IFormService _formService;
        private IConnectionService _connectionService;
        private IDialogService _dialogService;
        private IFormQuestionFactory _formQuestionFactory;
        private IFormRoleService _formRoleService;

        private bool _isPendingSync;
        private bool _isContentLoaded;
        private bool _canSave;
        private bool _isCreateMode;
        private FormInstanceViewModel _formInstanceViewModel;
        private bool _canEditInstance;
        private Guid _createTemplateId;
        private CancellationTokenSource _cts;
        List<FormElement> _originalFormElements;
        ICommand _openAssignmentSelectionCommand;
        ICommand _groupHeaderTappedCommandField;
        private string _multiSelectBackNavKey;
        private FormQuestionGroup _grouper;
        private Dictionary<int, FormQuestionGroup> _backingStoreOfHiddenFormGroups = new Dictionary<int, FormQuestionGroup>();
        #endregion
    }
}
