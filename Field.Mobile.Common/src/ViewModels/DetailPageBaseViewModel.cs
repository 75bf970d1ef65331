/*
 * A base view model for a project work item's detail page, covering one entity type given at
 * construction. Initialize runs SetupViewModel, which reads the current item from the navigation
 * parameters and loads the sibling list from the overridable GetEntityList. SetNextAndPrevious
 * then works out the neighbours that the next and previous commands move to through
 * NavigateDetail. OnNavigatedTo picks up results from the rich text editor and the selection pages
 * that this class pushes. UpdateRelatedRecordsAsync reloads the related records and drawings, and
 * it also runs after each PostDeleteRelatedRecordEvent. The Show helpers always set the three
 * view-state flags together.
 */
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Drawings;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Unity;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// Subclasses pass their entity type to the constructor and override GetEntityList and
    /// AddRelatedRecords to supply paging and related-record handling, since the base versions do
    /// nothing.
    /// </summary>
    public abstract class DetailPageBaseViewModel<TNavigation> 
        : BaseNavigationAwareViewModel<TNavigation>, ISwipeableViewModel 
        where TNavigation : class, ITeamNavigationService
    {
        /// <summary>
        /// Unity fills these properties after the constructor has run, so they can't be used from
        /// inside the constructor.
        /// </summary>
        [Dependency]
        public IProjectService ProjectService { get => projectService; set => SetProperty(ref projectService, value);}

        [Dependency]
        public IHostedModuleService HostedModuleService { get => hostedModuleService ; set => SetProperty(ref hostedModuleService, value); }

        [Dependency]
        public IRelatedRecordService RelatedRecordService { get => relatedRecordService; set => SetProperty(ref relatedRecordService, value); }

        /// <summary>
        /// Its order sets which items count as next and previous, and HandleError can remove
        /// entries from it.
        /// </summary>
        public List<ProjectItemIdentifier> EntityList { get => entityList; private set => SetProperty(ref entityList, value); }

        public ProjectIdentifier ProjectIdentifier { get => projectIdentifier; set => SetProperty(ref projectIdentifier, value); }
        /// <summary>
        /// Besides showing the paging buttons, this flag guards SetupViewModel. Once it is true,
        /// later Initialize calls made from NavigateDetail skip reloading the list and keep the
        /// current item NavigateDetail chose.
        /// </summary>
        public bool IsNextPreviousVisible { get => isNextPreviousVisible; set => SetProperty(ref isNextPreviousVisible, value); }

        public bool HasNextPage { get => hasNextPage; set => SetProperty(ref hasNextPage, value); }

        public bool HasPreviousPage { get => hasPreviousPage; set => SetProperty(ref hasPreviousPage, value); }

        public bool IsEmptyEntity { get => isEmptyEntity; set => SetProperty(ref isEmptyEntity, value); }

        public bool CanViewEntity { get => canViewEntity; set => SetProperty(ref canViewEntity, value); }

        public bool ShowUnavailable { get => showUnavailable; set => SetProperty(ref showUnavailable, value); }
        public string ModuleName { get => moduleName; set => SetProperty(ref moduleName, value); }

        public bool CanReload { get => canReload; set => SetProperty(ref canReload, value); }

        public ICommand RefreshDetailsCommand { get => refreshDetailsCommand; set => SetProperty(ref refreshDetailsCommand, value); }

        public bool IsLoading { get => isLoading; set => SetProperty(ref isLoading, value); }

        public bool IsRefreshEnabled { get => isRefreshEnabled; set => SetProperty(ref isRefreshEnabled, value); }

        public bool IsDeepLink { get => isDeepLink; set => SetProperty(ref isDeepLink, value); }

        public bool CanChangePage { get => canChangePage; set => SetProperty(ref canChangePage, value); }

        public bool AreDrawingsVisible => RelatedDrawings.Any();

        /// <summary>
        /// The related-records section also shows when it is empty but adding is allowed, so the
        /// add action stays reachable.
        /// </summary>
        public bool AreRelatedRecordsVisible => RelatedRecords.Any() || CanAddRelatedRecord;

        public bool AnyRelatedRecords => RelatedRecords.Any();

        /// <summary>
        /// Shows the draft's HTML, or the localized placeholder when there is no draft.
        /// </summary>
        public string CommentText => CommentRichText?.HtmlText ?? FieldLocalization.Comments_Add_Placeholder;

        public RichText CommentRichText
        {
            get => commentRichText;
            set
            {
                if (SetProperty(ref commentRichText, value))
                {
                    RaisePropertyChanged(nameof(CommentText));
                    RaisePropertyChanged(nameof(PostCommentButtonIsEnabled));
                    RaisePropertyChanged(nameof(CommentRichText));
                }
            }
        }

        /// <summary>
        /// True while a draft exists; OnNavigatedTo clears the draft when the editor returns null
        /// HTML, which disables posting.
        /// </summary>
        public bool PostCommentButtonIsEnabled => CommentRichText != null;

        /// <summary>
        /// UpdateRelatedRecordsAsync replaces the contents in place with ReplaceRange rather than
        /// through this setter, so that method raises the dependent visibility properties itself.
        /// </summary>
        public ObservableRangeCollection<RelatedRecordCellViewModel> RelatedDrawings
        {
            get => relatedRawings;
            set
            {
                if (SetProperty(ref relatedRawings, value))
                {
                    RaisePropertyChanged(nameof(AreDrawingsVisible));
                    RaisePropertyChanged(nameof(RelatedDrawings));
                }
            }
        }

        public ObservableRangeCollection<RelatedRecordCellViewModel> RelatedRecords
        {
            get => relatedRecords;
            set
            {
                if (SetProperty(ref relatedRecords, value))
                {
                    RaisePropertyChanged(nameof(AreRelatedRecordsVisible));
                    RaisePropertyChanged(nameof(AnyRelatedRecords));
                    RaisePropertyChanged(nameof(RelatedRecords));
                }
            }
        }

        /// <summary>
        /// Only subclasses set this. A change re-raises AreRelatedRecordsVisible because that
        /// property depends on it.
        /// </summary>
        public bool CanAddRelatedRecord
        {
            get => canAddRelatedRecord;
            protected set 
            {
                if (SetProperty(ref canAddRelatedRecord, value))
                {
                    RaisePropertyChanged(nameof(AreRelatedRecordsVisible));
                    RaisePropertyChanged(nameof(CanAddRelatedRecord));
                }
            }
        }

        /// <summary>
        /// Each record cell gets this value when UpdateRelatedRecordsAsync builds it, so a change
        /// only reaches the cells on the next reload; RemoveRelatedRecord also checks it.
        /// </summary>
        public bool CanRemoveRelatedRecord 
        {
            get => canRemoveRelatedRecord;
            protected set => SetProperty(ref canRemoveRelatedRecord, value); 
        }

        public virtual bool IsEntityActionEnabled
        {
            get => isEntityActionEnabled;
            set => SetProperty(ref isEntityActionEnabled, value);
        }

        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }
        
        /// <summary>
        /// The item on screen. SetupViewModel, NavigateDetail, SetNextAndPrevious and
        /// UpdateCurrentItemIdentifier all replace it.
        /// </summary>
        public ProjectItemIdentifier _currentItem 
        { 
            get => currentItem;
            set => SetProperty(ref currentItem, value);
        }

        /// <summary>
        /// Fixed at construction and used to read the item identifier from the navigation
        /// parameters.
        /// </summary>
        public WorkItemEntityType _entityType { get; }

        private ProjectItemIdentifier _previousItem;
        private ProjectItemIdentifier _nextItem;
        private CancellationTokenSource _cts;
        /// <summary>
        /// Created on first use and shared by the related-record load and delete calls.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        private ICommand _nextDetailPageCommand;
        /// <summary>
        /// The lambda reads _nextItem when the command runs, not when it is created, so it follows
        /// the latest SetNextAndPrevious result.
        /// </summary>
        public ICommand NextDetailPageCommand => _nextDetailPageCommand ?? (_nextDetailPageCommand = new Command(async () => await NavigateDetail(_nextItem)));

        private ICommand _previousDetailPageCommand;
        public ICommand PreviousDetailPageCommand => _previousDetailPageCommand ?? (_previousDetailPageCommand = new Command(async () => await NavigateDetail(_previousItem)));

        private DelegateCommand _openCommentRichTextEditorCommand;
        public ICommand OpenCommentRichTextEditorCommand => _openCommentRichTextEditorCommand ?? (_openCommentRichTextEditorCommand = new DelegateCommand(OpenRichTextEditor));

        private DelegateCommand<WorkItemEntityType?> _goToRelatedRecordSelectionCommand;
        /// <summary>
        /// The parameter is nullable, and a null value makes OpenRelatedRecordSelection return
        /// without navigating.
        /// </summary>
        public ICommand GoToRelatedRecordSelectionCommand => _goToRelatedRecordSelectionCommand ?? (_goToRelatedRecordSelectionCommand = new DelegateCommand<WorkItemEntityType?>(async x => await OpenRelatedRecordSelection(x)));

        private ICommand _removeRelatedRecordCommand;
        public ICommand RemoveRelatedRecordCommand => _removeRelatedRecordCommand ?? (_removeRelatedRecordCommand = new Command<RelatedRecordCellViewModel>(async x => await RemoveRelatedRecord(x)));

        private IProjectService projectService;
        private IHostedModuleService hostedModuleService;
        private IRelatedRecordService relatedRecordService;
        private List<ProjectItemIdentifier> entityList;
        private ProjectIdentifier projectIdentifier;
        private bool isNextPreviousVisible;
        private bool hasNextPage;
        private bool hasPreviousPage;
        /// <summary>
        /// Until a Show helper runs, the page counts as empty but viewable.
        /// </summary>
        private bool isEmptyEntity = true;
        private bool canViewEntity = true;
        private bool showUnavailable = false;
        private string moduleName;
        private bool canReload = true;
        private ICommand refreshDetailsCommand;
        private bool isLoading;
        private bool isRefreshEnabled = true;
        private bool isDeepLink = false;
        private bool canChangePage = true;
        private RichText commentRichText = null;
        private ObservableRangeCollection<RelatedRecordCellViewModel> relatedRawings = new ObservableRangeCollection<RelatedRecordCellViewModel>();
        private ObservableRangeCollection<RelatedRecordCellViewModel> relatedRecords = new ObservableRangeCollection<RelatedRecordCellViewModel>();
        private bool canAddRelatedRecord;
        private bool canRemoveRelatedRecord;
        private bool isEntityActionEnabled;
        private string title;
        private ProjectItemIdentifier currentItem;

        public DetailPageBaseViewModel(INavigationService navigationService,
                                       TNavigation teamNavigationService,
                                       IEventAggregator eventAggregator,
                                       INavigationMenuViewModel navigationMenuViewModel,
                                       ILogger logger,
                                       WorkItemEntityType entityType)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _entityType = entityType;
        }

        
        /// <summary>
        /// NavigateDetail also calls this with the new item's parameters. Setting CanChangePage
        /// back to true here releases the lock that NavigateDetail takes.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            CanChangePage = true;
            await SetupViewModel(parameters);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // The parameters below are results sent back by the rich text editor and the selection
            // list pushed from this class, under the same keys this class passes when pushing
            // them.
            if (IsNewNavigation(parameters))
            {
                return;
            }

            if (parameters.TryGetValue<RichText>("CommentRichTextString", out var richText))
            {
                // A returned RichText with null HTML clears the draft rather than storing an empty
                // one.
                CommentRichText = richText?.HtmlText == null ? null : richText;
                // The two properties are raised again on the main thread, because this method may
                // continue off it after the awaits.
                Device.BeginInvokeOnMainThread(() =>
                {
                    RaisePropertyChanged(nameof(CommentRichText));
                    RaisePropertyChanged(nameof(PostCommentButtonIsEnabled));
                });
            }

            if (parameters.TryGetValue<List<RelatedRecord>>("SelectedRelatedRecords", out var relatedRecords))
            {
                // Subclasses decide how selected records are stored, since the base
                // AddRelatedRecords does nothing.
                await AddRelatedRecords(relatedRecords);
            }
        }

        public void OnCarouselNavigatedTo() { }

        public void OnCarouselNavigatedFrom() { }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Any related-record deletion reloads both lists for the current item.
            subscriber.Subscribe<PostDeleteRelatedRecordEvent>(async () => await UpdateRelatedRecordsAsync());
        }

        /// <summary>
        /// Only swaps the item. Neighbours and related records are not recomputed until their own
        /// methods run.
        /// </summary>
        protected void UpdateCurrentItemIdentifier(ProjectItemIdentifier identifier)
        {
            _currentItem = identifier;
        }

        public async Task SetupViewModel(INavigationParameters parameters)
        {
            if (!IsNextPreviousVisible)
            {
                IsNextPreviousVisible = parameters.TryGetParameterWithDefault<bool>("CanViewNextPrevious");
                _currentItem = parameters.GetProjectItemIdentifierFromParams(_entityType);
                // Called with the current item's EnterpriseId before the entity list is loaded.
                SetEnterpriseModuleNames(_currentItem.EnterpriseId);

                if (IsNextPreviousVisible)
                {
                    // The rest of this method, including SetNextAndPrevious and the property
                    // setters it calls, continues on the calling context.
                    EntityList = await GetEntityList(_currentItem.ProjectId);
                    // With the base GetEntityList returning an empty list, this returns at once
                    // and HasNextPage and HasPreviousPage stay false.
                    SetNextAndPrevious();
                }
            }

            if (parameters.ContainsKey(NavParams.IsDeepLink))
            {
                IsDeepLink = true;
            }

            // The page title shows only on tablets.
            IsPageTitleVisible = RuntimePlatformService.GetCurrentIdiom() == TargetIdiom.Tablet;
        }

        public async Task<bool> SaveChangesOrCancel()
        {
            // Returns false without doing any work.
            return false;
        }

        public async Task UpdateRelatedRecordsAsync()
        {
            // A null result from either service call becomes an empty list, so ReplaceRange below
            // clears the matching section instead of failing.
            var relatedDrawings = await RelatedRecordService.GetEntityRelatedRecordDrawings(_currentItem) ?? new List<RelatedRecord>();

            var relatedRecords = await RelatedRecordService.GetEntityRelatedRecords(_currentItem, false, Cts.Token) ?? new List<RelatedRecord>();
            // Null display strings sort as empty strings under the number-aware comparer.
            relatedRecords = relatedRecords.OrderBy(relatedRecord => relatedRecord.OtherEntityDisplayString ?? string.Empty, new StringsAsNumbersComparer()).ToList();

            // Record cells are built here, off the main thread, using the current
            // CanRemoveRelatedRecord and the current item's project. Drawing cells are built below
            // with true in that same position and with ProjectIdentifier.
            var relatedRecordCells = relatedRecords
                .Select(r => new RelatedRecordCellViewModel(r, TeamNavigationService, HostedModuleService, _currentItem.ProjectIdentifier, CanRemoveRelatedRecord))
                .ToList();

            // The bound collections are changed on the main thread. The computed visibility
            // properties are raised by hand because ReplaceRange doesn't go through the setters.
            Device.BeginInvokeOnMainThread(() =>
            {
                RelatedDrawings.ReplaceRange(relatedDrawings.Select(d => new RelatedRecordCellViewModel(d, TeamNavigationService, HostedModuleService, ProjectIdentifier, true)));
                RelatedRecords.ReplaceRange(relatedRecordCells);
                RaisePropertyChanged(nameof(AreDrawingsVisible));
                RaisePropertyChanged(nameof(AreRelatedRecordsVisible));
                RaisePropertyChanged(nameof(AnyRelatedRecords));
            });
        }

        /// <summary>
        /// Drops an entity from the paging list only for the two failed-delete keys, and only when
        /// the item is non-empty and in the list; other keys change nothing. Neighbours are not
        /// recomputed here.
        /// </summary>
        public void HandleError(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            if (EntityList != null && IsNextPreviousVisible)
            {
                var identifier = syncIdentifier.Result;
                var isInProjectArray = EntityList.Contains(identifier);
                if (isInProjectArray && !identifier.IsEmpty() && IsNextPreviousVisible)
                {
                    switch (syncIdentifier.Key)
                    {
                        case FailedSyncKey.ErrorDeletingBecauseAssociatedWithField:
                        case FailedSyncKey.ErrorDeletingOrphanEntity:
                            EntityList?.Remove(identifier);
                            break;
                    }
                }
            }
        }

        private async void OpenRichTextEditor()
        {
            // StartCommentEvent goes out with the current item before the editor opens, and the
            // edited text comes back under "CommentRichTextString" in OnNavigatedTo.
            EventAggregator.GetEvent<StartCommentEvent>().Publish(_currentItem);
            await TeamNavigationService.PushRichTextEditor(CommentRichText?.HtmlText, "CommentRichTextString", hasTextLimit: true);
        }

        protected virtual async Task OpenRelatedRecordSelection(WorkItemEntityType? entityType)
        {
            if (!entityType.HasValue)
            {
                return;
            }

            // Drawings are picked one at a time with creation off, and drawings already related
            // are left out of the list.
            if (entityType == WorkItemEntityType.Drawing)
            {
                var currentRelatedDrawings = RelatedRecords.Where(x => x.RelatedRecord.OtherEntityTypeId == (int)WorkItemEntityType.Drawing).ToList();
                await ((ITeamNavigationService)TeamNavigationService).PushRelatedRecordSelection(ProjectIdentifier, (WorkItemEntityType)entityType, isSingleSelect: true, allowCreate: false, filteredAlreadyRelatedItemIds: currentRelatedDrawings?.Select(x => x.RelatedRecord.OtherEntityId).ToList() ?? new List<string>());
            }
            else
            {
                // For other types, several items can be picked and new ones created, and ids
                // already related for that type are left out.
                var currentRelated = RelatedRecords.Where(x => x.RelatedRecord.OtherEntityTypeId == (int)entityType).Select(x => x.RelatedRecord.OtherEntityId).ToList();

                // An item can't be related to itself. For example, when viewing item 42 and
                // choosing its own type, "42" is added to the excluded ids.
                if (entityType == _currentItem.ItemEntityType)
                {
                    currentRelated.Add(_currentItem.ItemId.ToString());
                }

                await TeamNavigationService.PushRelatedRecordSelection(ProjectIdentifier, (WorkItemEntityType)entityType, isSingleSelect: false, allowCreate: true, filteredAlreadyRelatedItemIds: currentRelated);
            }
        }

        public async Task OpenAddDrawingSelectionList()
        {
            var currentRelatedDrawings = RelatedRecords.Where(x => x.RelatedRecord.OtherEntityTypeId == (int)WorkItemEntityType.Drawing).ToList();
            // The selection comes back under "SelectedRelatedRecords" and is handled through
            // OnNavigatedTo and AddRelatedRecords.
            await TeamNavigationService.PushSelectionListModal(ProjectIdentifier, SelectionListType.Drawing, new List<DrawingItem>(), null, true, null, currentRelatedDrawings, "SelectedRelatedRecords", false);
        }

        public void AddCurrentRecordToRelatedRecordList(List<RelatedRecordOtherEntity> relatedRecordOtherEntities)
        {
            // An empty current item throws before the list is touched.
            if (_currentItem.IsEmpty())
                throw new CurrentItemIsEmptyException();

            // An ItemId of 0 switches to the client id. For example, ItemId 0 with ItemClientId 7
            // adds "7", while ItemId 15 adds "15".
            relatedRecordOtherEntities.Add(new RelatedRecordOtherEntity(_currentItem.ItemId == 0L ? _currentItem.ItemClientId.ToString() : _currentItem.ItemId.ToString(),
                                                                  (int)_currentItem.ItemEntityType));
        }

        private async Task RemoveRelatedRecord(RelatedRecordCellViewModel relatedCell)
        {
            // Nothing happens when removal isn't allowed or the cell carries no record.
            if (!CanRemoveRelatedRecord || relatedCell?.RelatedRecord == null)
            {
                return;
            }

            // The start event is published before the dialog, so it goes out whichever button the
            // user picks.
            EventAggregator.GetEvent<StartDeleteRelatedRecordEvent>().Publish();
            var shouldDelete = await PageDialogService.DisplayAlertAsync(string.Empty, FieldLocalization.DeleteRelatedRecordDialogText, FieldLocalization.Delete, FieldLocalization.Cancel);

            if (shouldDelete)
            {
                // The cell leaves the list before the service call. With ConfigureAwait(false),
                // the finish event may then be published off the main thread.
                RelatedRecords.Remove(relatedCell);
                await RelatedRecordService.DeleteRelatedRecord(relatedCell.RelatedRecord, Cts.Token).ConfigureAwait(false);
                EventAggregator.GetEvent<FinishDeleteRelatedRecordEvent>().Publish();
            }
        }

        /// <summary>
        /// The base version returns an empty list, which leaves paging with no neighbours.
        /// </summary>
        protected virtual async Task<List<ProjectItemIdentifier>> GetEntityList(int projectId)
        {
            return new List<ProjectItemIdentifier>();
        }

        /// <summary>
        /// The base version completes at once, leaving selected records unhandled.
        /// </summary>
        protected virtual Task AddRelatedRecords(List<RelatedRecord> records)
        {
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Navigates to the next or previous Nav Detail Page
        /// </summary>
        /// <param name="identifier">Contains informaation about the Detail page to navigate to</param>
        protected virtual async Task NavigateDetail(ProjectItemIdentifier identifier)
        {
            // Ignores repeat taps while a page change is still in progress. Initialize is what
            // sets CanChangePage back to true.
            if (!CanChangePage)
                return;

            CanChangePage = false;

            // The step runs on the main thread, so Initialize and the property changes it
            // raises start on the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                // An empty identifier skips the whole step.
                if (!identifier.IsEmpty())
                {
                    // The order matters. The new item comes first so SetNextAndPrevious finds its
                    // neighbours, then the current page's parameters are updated, and then
                    // Initialize reloads the page for this item.
                    _currentItem = identifier;
                    SetNextAndPrevious();
                    var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(_currentItem);
                    TeamNavigationService.UpdateCurrentPageNavParams(navParams);
                    Initialize(navParams);
                }
            });
        }

        protected async Task MarkRecentRecord(RecentRecord recentRecord)
        {
            // A null record is ignored.
            if (recentRecord == null)
                return;

            // The lookup uses both ItemGuid and Id. No stored match inserts the record, and a
            // match with the same Id is updated in place.
            var previousRecent = await ProjectService.GetRecentRecord(recentRecord.ItemGuid, recentRecord.Id).ConfigureAwait(false);

            if (previousRecent != null)
            {
                // If the recent in DB doesn't match the recent passed in, it must have been modified.
                // We need to remove the old one (it could be a new or synced id, and just updating
                // could lead to orphan multi-type get records issues) and replace it with the new one.
                if (previousRecent.Id != recentRecord.Id)
                {
                    await ProjectService.RemoveRecentRecord(previousRecent);
                    await ProjectService.MarkRecentRecord(recentRecord).ConfigureAwait(false);
                }
                else
                {
                    await ProjectService.UpdateRecent(recentRecord).ConfigureAwait(false);
                }
            }
            else
            {
                await ProjectService.MarkRecentRecord(recentRecord).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Matches on project identifier and ItemClientId rather than ItemId, so items known only
        /// by client id are found. An item that isn't in the list leaves every value unchanged.
        /// </summary>
        private void SetNextAndPrevious()
        {
            if (EntityList == null || !EntityList.Any())
            {
                return;
            }

            var current = EntityList.FirstOrDefault(x => x.ProjectIdentifier.Equals(_currentItem.ProjectIdentifier) 
                                                         && x.ItemClientId == _currentItem.ItemClientId);

            if (!current.IsEmpty())
            {
                // A current item without a server id takes the ItemId from the matching list
                // entry.
                if (_currentItem.ItemId == 0)
                {
                    _currentItem = new ProjectItemIdentifier(_currentItem, current.ItemId);
                }

                int currentIndex = EntityList.IndexOf(current);
                int nextIndex = currentIndex + 1;
                int previousIndex = currentIndex - 1;

                // For example, with three items and the current one at index 0, previous is false
                // and next is true, giving entry 1. At index 2, next is false because 3 > 3 is
                // false.
                HasPreviousPage = currentIndex > 0;
                HasNextPage = EntityList.Count > nextIndex;

                // When there is no neighbour, _nextItem and _previousItem keep their old values,
                // and HasNextPage and HasPreviousPage are what gate their use.
                if (HasNextPage)
                {
                    _nextItem = EntityList[nextIndex];
                }
                if (HasPreviousPage)
                {
                    _previousItem = EntityList[previousIndex];
                }
            }
        }

        /// <summary>
        /// Shows the entity as unavailable while still counting it as viewable.
        /// </summary>
        protected void ShowUnavailableView()
        {
            ShowUnavailable = true;
            IsEmptyEntity = true;
            CanViewEntity = true;
        }

        /// <summary>
        /// Shows that the entity can't be viewed, without the unavailable notice.
        /// </summary>
        protected void ShowCantLoad()
        {
            ShowUnavailable = false;
            IsEmptyEntity = true;
            CanViewEntity = false;
        }

        /// <summary>
        /// Shows the loaded entity.
        /// </summary>
        protected void ShowEntity()
        {
            ShowUnavailable = false;
            IsEmptyEntity = false;
            CanViewEntity = true;
        }
    }
}
