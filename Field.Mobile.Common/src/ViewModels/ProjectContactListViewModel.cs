/*
 * Drives a contact list for one project: either the project's root list of assignments, or, when
 * opened with a distribution group path, the members of the last group in that path.
 * SetupViewModel reads the project and the path from the navigation parameters, decides whether
 * the invite button shows, starts a background contact pull and loads the list. The base list
 * class then calls GetCurrentItems, FilterResults and CreateItemViewModel to build the cells.
 * Tapping a group pushes a new page with the path extended by one id, and each page copies the
 * path into its own list. Sync-success events and pull-to-refresh reload the list.
 */
using Common.Events;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Views.Controls;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class ProjectContactListViewModel : ItemListBaseViewModel<ProjectAssignment, ProjectAssignmentCell, ITeamNavigationService>
    {
        private IProjectService _projectService;
        private IAssignmentService _assignmentService;
        private IDistributionGroupService _distributionGroupService;
        private IContactRoleService _contactRoleService;
        private IConnectionService _connectionService;

        /// <summary>
        /// Unity fills these [Dependency] properties after the constructor returns, so they are
        /// usable from Initialize on but not inside the constructor, which builds the footer from
        /// its own projectService parameter instead.
        /// </summary>
        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value)) return;
                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        [Dependency]
        public IAssignmentService AssignmentService
        {
            get => _assignmentService;
            set
            {
                if (Equals(_assignmentService, value)) return;
                _assignmentService = value;
                RaisePropertyChanged(nameof(AssignmentService));
            }
        }

        [Dependency]
        public IDistributionGroupService DistributionGroupService
        {
            get => _distributionGroupService;
            set
            {
                if (Equals(_distributionGroupService, value)) return;
                _distributionGroupService = value;
                RaisePropertyChanged(nameof(DistributionGroupService));
            }
        }

        [Dependency]
        public IContactRoleService ContactRoleService
        {
            get => _contactRoleService;
            set
            {
                if (Equals(_contactRoleService, value))
                {
                    return;
                }
                _contactRoleService = value;
                RaisePropertyChanged(nameof(ContactRoleService));
            }
        }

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
                RaisePropertyChanged(nameof(ConnectionService));
            }
        }

        /// <summary>
        /// Only ChangeSortCommand sets this to true here; nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool _isPickingSort;
        public bool IsPickingSort
        {
            get => _isPickingSort;
            set
            {
                if (_isPickingSort == value) return;
                _isPickingSort = value;
                RaisePropertyChanged(nameof(IsPickingSort));
            }
        }

        /// <summary>
        /// Passed with IsDescendingSort straight to the assignment service queries, so the order
        /// comes from the query rather than from in-memory sorting; defaults to last name,
        /// ascending.
        /// </summary>
        private ContactSortOption _currentSort = ContactSortOption.LastName;
        public ContactSortOption CurrentSort
        {
            get => _currentSort;
            set
            {
                if (_currentSort == value) return;
                _currentSort = value;
                RaisePropertyChanged(nameof(CurrentSort));
            }
        }

        private bool _isDescendingSort = false;
        public bool IsDescendingSort
        {
            get => _isDescendingSort;
            set
            {
                if (_isDescendingSort == value) return;
                _isDescendingSort = value;
                RaisePropertyChanged(nameof(IsDescendingSort));
            }
        }

        private string _title = FieldLocalization.Contacts;

        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Path of distribution group ids from the root list down to the group this page shows;
        /// empty means the root project list, and the last id is the group whose members are
        /// listed. The property hands out this same list instance.
        /// </summary>
        private List<Guid> _currentDistributionGroupNavigation = new List<Guid>();
        public List<Guid> CurrentDistributionGroupNavigation
        {
            get
            {
                return _currentDistributionGroupNavigation;
            }
        }

        private ICommand _changeSortCommand;
        public ICommand ChangeSortCommand => _changeSortCommand ?? (_changeSortCommand = new Command(() => IsPickingSort = true));

        private ICommand _sortCommand;
        /// <summary>
        /// SortList ignores ContactSortOption.None, so choosing it leaves the list as it was.
        /// </summary>
        public ICommand SortCommand => _sortCommand ?? (_sortCommand = new Command(SortList));

        private Command _refreshProjectAssignmentListCommand;
        public Command RefreshProjectAssignmentListCommand => _refreshProjectAssignmentListCommand ?? (_refreshProjectAssignmentListCommand = new Command(RefreshAssignmentList));

        private ICommand _navigateToInviteContactCommand;
        public ICommand NavigateToInviteContactCommand
        {
            get => _navigateToInviteContactCommand;
            set
            {
                if (Equals(_navigateToInviteContactCommand, value)) return;
                _navigateToInviteContactCommand = value;
                RaisePropertyChanged(nameof(NavigateToInviteContactCommand));
            }
        }

        private ICommand _navigateToDetailCommand;
        public ICommand NavigateToDetailCommand
        {
            get => _navigateToDetailCommand;
            set
            {
                if (Equals(_navigateToDetailCommand, value)) return;
                _navigateToDetailCommand = value;
                RaisePropertyChanged(nameof(NavigateToDetailCommand));
            }
        }

        private ProjectIdentifier _projectIdentifier;
        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value)) return;
                _projectIdentifier = value;
                RaisePropertyChanged(nameof(ProjectIdentifier));
            }
        }

        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => _quickNavFooterViewModel;
            set
            {
                if (Equals(_quickNavFooterViewModel, value)) return;
                _quickNavFooterViewModel = value;
                RaisePropertyChanged(nameof(QuickNavFooterViewModel));
            }
        }

        private TeamNavigationBar.LeftButtonType _navigationBarLeftButtonStyle = TeamNavigationBar.LeftButtonType.Menu;
        public TeamNavigationBar.LeftButtonType NavigationBarLeftButtonStyle
        {
            get => _navigationBarLeftButtonStyle;
            set
            {
                if (_navigationBarLeftButtonStyle == value)
                    return;
                _navigationBarLeftButtonStyle = value;
                RaisePropertyChanged(nameof(NavigationBarLeftButtonStyle));
            }
        }

        public ProjectContactListViewModel(
            INavigationService navigationService,
            ITeamNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService,
            IHostedModuleService hostedModuleService,
            IProjectService projectService) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, false)
        {
            NavigateToInviteContactCommand = new Command(async () => await PushInviteContactPage());
            // The footer is built from the constructor's own services and passes Contacts as this
            // page's navigation item.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, customResourceStringService, appSettingService, projectService, hostedModuleService, ProjectNavigationItem.Contacts);
        }

        /// <summary>
        /// Initialize returns void, so its caller cannot wait for the setup; base initialization
        /// runs first.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            await SetupViewModel(parameters);
        }

        internal async Task SetupViewModel(INavigationParameters parameters)
        {
            // The project identifier must be read first, because the role check, the background
            // pull and every later query use it.
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            bool hasAssignmentRole = await ContactRoleService.CheckIfUserHasAddContactRole(ProjectIdentifier.ProjectId, Cts.Token);
            // The invite button is shown and enabled only for users with the add-contact role
            // while a connection is present; this class checks it once here and does not recheck
            // it later.
            bool visibleAndEnabled = hasAssignmentRole && ConnectionService.IsConnected;
            IsRightButtonEnabled = visibleAndEnabled;
            IsRightButtonVisible = visibleAndEnabled;

            // Nested page: the incoming path is copied into this page's own list, the title
            // becomes the last group's name, the left button becomes Back so GoBack pops, and the
            // invite button is hidden regardless of role. Example: path [A, B] lists B's members
            // under B's name.
            if (parameters.ContainsKey("DistributionGroupNavigationList") && parameters.TryGetParameter("DistributionGroupNavigationList", out List<Guid> dgList))
            {
                _currentDistributionGroupNavigation.AddRange(dgList);
                // The await resumes on the calling context, so the following property sets run on
                // the UI thread.
                Title = await DistributionGroupService.GetDistributionGroupName(_currentDistributionGroupNavigation.LastOrDefault(), Cts.Token);
                NavigationBarLeftButtonStyle = TeamNavigationBar.LeftButtonType.Back;
                IsRightButtonEnabled = visibleAndEnabled = false;
                IsRightButtonVisible = visibleAndEnabled;
            }

            // The pull is started without awaiting and the list loads at once; the
            // ProjectSyncSuccessfulEvent subscription reloads it when a contacts sync completes.
            SyncManager.StartBackgroundPull<Contact, ProjectIdentifier>(ProjectIdentifier);
            await UpdateListAsync("Initial update", true);
        }

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Runs on every arrival at the page, not only the first.
            await TeamDialogService.AlertNewFeatures(TeamNavigationService);
        }

        public async Task PushInviteContactPage()
        {
            await TeamNavigationService.PushInviteContactPage(ProjectIdentifier);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Sync events are handled on the UI thread because the reload updates bound
            // properties; UpdateContactList drops any key other than Contacts.
            subscriber.Subscribe<ProjectSyncSuccessfulEvent, ProjectSyncKey>(async s => await UpdateContactList(s), ThreadOption.UIThread);
            // When quick navigation changes, the footer tabs are rebuilt with Contacts passed as
            // this page's item.
            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Contacts));
        }

        private async Task UpdateContactList(ProjectSyncKey syncKey)
        {
            if (syncKey != ProjectSyncKey.Contacts)
                return;

            // Clears the pull-to-refresh indicator before reloading, since the sync it was waiting
            // on has finished.
            IsRequestedRefresh = false;
            await UpdateListAsync("Pull to refresh", false);
        }

        private async void SortList()
        {
            if(CurrentSort == ContactSortOption.None) return;
            await UpdateListAsync("Sort", false);
        }

        /// <summary>
        /// Tells the base list which entity type's sync state belongs to this page.
        /// </summary>
        protected override Type SyncingContentType => typeof(Contact);

        private async void RefreshAssignmentList()
        {
            // If a contact sync is already running, only the refresh indicator is cleared and no
            // second pull starts; the sync's completion event reloads the list through
            // UpdateContactList. Otherwise a pull is started with the extra true argument and the
            // list reloads right away.
            if (SyncManager.IsSyncingItem<Contact>())
            {
                IsRequestedRefresh = false;
            }
            else
            {
                SyncManager.StartBackgroundPull<Contact, ProjectIdentifier>(ProjectIdentifier, true);
                await UpdateListAsync("Pull to refresh", true);
            }
        }

        private void SaveCurrentNavigationParameters()
        {
            // Records the page state on the navigation stack: project, sort field and direction,
            // the group path when it is not empty, and the filter when it is not empty. The path
            // key matches the one SetupViewModel reads back.
            var pageParams = new NavigationParameters().AddProjectIdentifierParameters(ProjectIdentifier);
            pageParams.Add("SortBy", CurrentSort);
            pageParams.Add("IsDescendingSort", IsDescendingSort);

            if (_currentDistributionGroupNavigation.Any())
            {
                pageParams.Add("DistributionGroupNavigationList", _currentDistributionGroupNavigation);
            }

            if(!string.IsNullOrEmpty(Filter))
            {
                pageParams.Add("Filter", Filter);
            }

            TeamNavigationService.UpdateCurrentPageNavParams(pageParams);
        }

        protected override List<ProjectAssignment> FilterResults(List<ProjectAssignment> results)
        {
            // Saving here means every filter pass refreshes the stored parameters, including the
            // current filter text.
            SaveCurrentNavigationParameters();
            // An assignment is kept when its name or its contact's trade contains the filter text;
            // a null name or trade simply fails its half of the test. A null result list gives
            // null.
            return results?.Where(assignment => (assignment?.Name != null && MatchesName(assignment)) ||
                                          (assignment.Contact?.Trade != null && MatchesTrade(assignment))).ToList();
        }
        /// <summary>
        /// Case-insensitive substring match made by lowercasing both sides, e.g. filter "SMI"
        /// matches name "Smith". Needs Name and Filter non-null; FilterResults checks Name first.
        /// </summary>
        public bool MatchesName(Assignment assignment)
        {
            return (assignment.Name.ToLower().Contains(Filter.ToLower()));
        }
        /// <summary>
        /// Same lowercase substring test against the contact's trade; FilterResults checks that
        /// Contact and Trade are non-null before calling.
        /// </summary>
        public bool MatchesTrade(Assignment assignment)
        {
            return (assignment.Contact.Trade.ToLower().Contains(Filter.ToLower()));

        }

        protected override async Task<ProjectAssignment> NavigateToDetailAsync(ProjectAssignmentCell itemDetail)
        {
            // A null cell or a null assignment yields null and no navigation.
            var assignment = itemDetail?.Assignment;
            if (assignment != null)
            {
                // Users open the contact detail page; any other type is treated as a group and
                // pushes the group detail page with the path extended by the tapped id, e.g. [A]
                // plus B gives [A, B]. A group already in the path is not pushed again, so a group
                // is never opened inside itself or its ancestors.
                if (assignment.AssignmentType == AssignmentType.User)
                {
                    await TeamNavigationService.PushContactDetailPage(itemDetail.Assignment.AssignmentId, ProjectIdentifier);
                }
                else if (!_currentDistributionGroupNavigation.Any(x => x == assignment.AssignmentId))
                {
                    var dgList = _currentDistributionGroupNavigation.Concat(new List<Guid>() { assignment.AssignmentId }).ToList();
                    await TeamNavigationService.PushDistributionGroupDetailPage(dgList, ProjectIdentifier);
                }
            }

            return assignment;
        }

        protected override async Task<List<ProjectAssignment>> GetCurrentItems(CancellationToken ct)
        {
            // Root Assignment List
            if (!_currentDistributionGroupNavigation.Any())
            {
                // ConfigureAwait(false) lets the mapping below run off the UI thread; it only
                // builds new ProjectAssignment objects and touches no bound state. Root rows never
                // start selected.
                var assignments = await AssignmentService.GetAssignmentsByProjectId(ProjectIdentifier.ProjectId, CurrentSort, IsDescendingSort, false, Cts.Token).ConfigureAwait(false);

                var test = assignments.Select(x => new ProjectAssignment()
                {
                    AssignmentId = x.AssignmentId,
                    AssignmentType = x.AssignmentType,
                    DistributionGroup = x.DistributionGroup,
                    Contact = x.Contact,
                    Name = x.Name,
                    Trade = x.Contact?.Trade,
                    MemberPreview = x.MemberPreview,
                    OrgName = x.OrgName,
                    HasBeenSelected = false
                }).ToList();

                return test;
            }

            // Nested Assignment List
            var dgAssignments = await AssignmentService.GetAssignmentsByDistributionGroupId(_currentDistributionGroupNavigation.LastOrDefault(), CurrentSort, IsDescendingSort, Cts.Token).ConfigureAwait(false);
            // Nested list: members of the last group in the path. A member group that already
            // appears in the path gets HasBeenSelected true, matching the rows
            // NavigateToDetailAsync will not open.
            return dgAssignments.Select(x => new ProjectAssignment()
            {
                AssignmentId = x.AssignmentId,
                AssignmentType = x.AssignmentType,
                DistributionGroup = x.DistributionGroup,
                Contact = x.Contact,
                Name = x.Name,
                Trade = x.Contact?.Trade,
                MemberPreview = x.MemberPreview,
                OrgName = x.OrgName,
                HasBeenSelected = (x.AssignmentType == AssignmentType.DistributionGroup && _currentDistributionGroupNavigation.Any(c => c == x.AssignmentId))
            }).ToList();
        }

        protected override ProjectAssignmentCell CreateItemViewModel(ProjectAssignment item)
        {
            return new ProjectAssignmentCell(item);
        }

        /// <summary>
        /// Identity is the pair of assignment type and id, so a user and a group sharing a Guid
        /// stay distinct, while other fields may change without the row counting as a different
        /// item.
        /// </summary>
        protected override bool IsEntityEqualToEntityViewModel(ProjectAssignmentCell vmItem, ProjectAssignment entity)
        {
            return vmItem != null && entity != null && vmItem.Assignment.AssignmentType == entity.AssignmentType && vmItem.Assignment.AssignmentId == entity.AssignmentId;
        }

    /// <summary>
    /// Back style is set only on nested group pages, so those pop to the previous group; the root
    /// list goes to the to-do list instead of popping.
    /// </summary>
    protected override void GoBack()
        {
            if (NavigationBarLeftButtonStyle == TeamNavigationBar.LeftButtonType.Back)
                TeamNavigationService.Pop();
            else
                TeamNavigationService.PushToDoList();
        }
    }
}
