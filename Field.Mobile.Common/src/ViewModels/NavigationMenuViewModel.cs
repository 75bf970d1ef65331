/*
 * Drives the app's hamburger menu: it loads the current project, its menu access rules, the
 * enterprise module names and a bulletin count, and turns menu taps into page pushes through the
 * team navigation service. Data flows from the project, bulletin and custom string services into
 * bindable properties, and CurrentProject is the only one that raises a change notification, after
 * each project load. Two event subscriptions made in the constructor keep the menu current: a full
 * project sync reloads the project items and a published bulletin reloads the count. Signing out
 * checks for unsynced work before clearing cached projects and handing off to the app lifecycle
 * handler.
 */
using Common.Events;
using Field.DTOs;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using DralaRix.Telemetry;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Unity;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class NavigationMenuViewModel : INavigationMenuViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Command backing fields stay null until their property is first read; from then on the
        /// same instance is returned on every read.
        /// </summary>
        private DelegateCommand _logoutCommand;
        private DelegateCommand<string> _navigateCommand;
        private DelegateCommand _navigateToProjectHomeCommand;
        private DelegateCommand _navigateToProjectContactsCommand;
        private DelegateCommand<ModuleName?> _navigateToProjectModuleCommand;

        private readonly INavigationService _navigationService;
        private readonly ITeamNavigationService _teamNavigationService;
        private readonly IHandleAppLifecycle _handleAppLifecycleService;
        private readonly ILogger _logger;
        private readonly IRuntimePlatformService _runtimePlatformService;
        private readonly IAppSettingService _appSettingsService;
        private readonly IPageDialogService _pageDialogService;
        private readonly ISyncManager _syncManager;
        private readonly IProjectService _projectService;
        private readonly IBulletinService _bulletinService;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Holds the handle returned by the bulletin-published subscription made in the
        /// constructor.
        /// </summary>
        private object _bulletinPublishedSubscriptionToken;

        /// <summary>
        /// These properties are filled by Unity property injection after the constructor runs, so
        /// the constructor cannot use them; LoadCurrentProjectItems and NavigateToProjectModule
        /// dereference them without null checks, so they must be set before either runs.
        /// </summary>
        [Unity.Dependency]
        public ICustomResourceStringService CustomResourceStringService { get; set; }

        [Unity.Dependency]
        public IHostedModuleService HostedModuleService { get; set; }

        [Unity.Dependency]
        public IOfficeToPdfWrapperService OfficeToPdfWrapperService { get; set; }

        [Unity.Dependency]
        public IPdfCompareWrapperService PdfCompareWrapperService { get; set; }

        public int BulletinCount { get; set; }

        public NavigationListItem RecentProjectItem { get; set; }

        public string CurrentUserName => _appSettingsService.CurrentUserName;

        /// <summary>
        /// Null until a project is loaded and again after logout; LoadCurrentProjectItems replaces
        /// it and then raises the only change notification this class sends.
        /// </summary>
        public Project CurrentProject { get; set; }

        /// <summary>
        /// Read live from app settings on each access, so the guards below always test the project
        /// currently chosen in settings.
        /// </summary>
        public ProjectIdentifier CurrentProjectIdentifier => _appSettingsService.CurrentProject;

        public bool AssignedToMeSelected { get; set; }

        public bool RecentProjectSelected { get; set; }

        public EnterpriseModuleNames ModuleNames { get; set; }

        /// <summary>
        /// Starts as an empty instance so bindings never see null before the first load fills it
        /// through SetProperties.
        /// </summary>
        public ProjectMenuItemAccess ProjectMenuItemAccess { get; set; } = new ProjectMenuItemAccess();

        /// <summary>
        /// Handle for the sync event subscription; Destroy disposes it so full syncs stop reloading
        /// this menu.
        /// </summary>
        public SubscriptionToken SubscriptionToken { get; set; }

        public bool IsImpersonating => _appSettingsService.IsImpersonating;

        /// <summary>
        /// The async lambdas are fire-and-forget: Execute returns as soon as the first await
        /// yields, so callers cannot wait for navigation or logout to finish.
        /// </summary>
        public DelegateCommand LogoutCommand =>
            _logoutCommand ?? (_logoutCommand = new DelegateCommand(async () => await DoLogout().ConfigureAwait(false)));

        public DelegateCommand<string> NavigateCommand =>
            _navigateCommand ?? (_navigateCommand = new DelegateCommand<string>(async (a) => await Navigate(a)));

        public DelegateCommand NavigateToProjectHomeCommand =>
            _navigateToProjectHomeCommand ?? (_navigateToProjectHomeCommand = new DelegateCommand(async () => await NavigateToProjectHome()));

        public DelegateCommand NavigateToProjectContactsCommand =>
            _navigateToProjectContactsCommand ?? (_navigateToProjectContactsCommand = new DelegateCommand(async () => await NavigateToProjectContacts()));

        public DelegateCommand<ModuleName?> NavigateToProjectModuleCommand => 
            _navigateToProjectModuleCommand ?? (_navigateToProjectModuleCommand = new DelegateCommand<ModuleName?>(async (x) => await NavigateToProjectModule(x)));

        public NavigationMenuViewModel(INavigationService navigationService,
            ITeamNavigationService teamNavigationService,
            IRuntimePlatformService runtimePlatformService,
            IHandleAppLifecycle handleAppLifecycleService,
            ILogger logger,
            IAppSettingService appSettingsService,
            IPageDialogService pageDialogService,
            ISyncManager syncManager,
            IProjectService projectService,
            IBulletinService bulletinService,
            IEventAggregator eventAggregator)
        {
            _navigationService = navigationService;

            _teamNavigationService = teamNavigationService;
            // Gives the team navigation service the Prism navigation service this view model
            // received, before any of the Push calls below can run.
            _teamNavigationService.PrismNavigationService = navigationService;
            _runtimePlatformService = runtimePlatformService;
            _handleAppLifecycleService = handleAppLifecycleService;
            _logger = logger;
            _appSettingsService = appSettingsService;
            _pageDialogService = pageDialogService;
            _syncManager = syncManager;
            _projectService = projectService;
            _bulletinService = bulletinService;
            _eventAggregator = eventAggregator;
            _runtimePlatformService = runtimePlatformService;

            // The event carries the sync key; RefreshMenuProjects filters on it so only a full
            // sync reloads the menu.
            SubscriptionToken = _eventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Subscribe(async (x) => await RefreshMenuProjects(x).ConfigureAwait(false));
            // The payload is ignored; any published bulletin re-reads the whole count.
            _bulletinPublishedSubscriptionToken = _eventAggregator.GetEvent<BulletinPublishedEvent>().Subscribe(async (_) => await LoadBulletinCount().ConfigureAwait(false));
        }

        /// <summary>
        /// Project items load first, then the bulletin count; the two are awaited one after the
        /// other, not in parallel.
        /// </summary>
        public async Task LoadNavItems()
        {
            await LoadCurrentProjectItems().ConfigureAwait(false);
            await LoadBulletinCount().ConfigureAwait(false);
        }

        private async Task RefreshMenuProjects(ProjectSyncKey syncCompletedKey)
        {
            // Only a full sync (ProjectSyncKey.Full) reloads the menu. Syncs for other keys are
            // ignored.
            if (syncCompletedKey != ProjectSyncKey.Full)
            {
                return;
            }

            await LoadCurrentProjectItems().ConfigureAwait(false);
        }

        private async Task LoadCurrentProjectItems()
        {
            // A null result is passed on: the block below is skipped and SetProperties receives
            // null.
            CurrentProject = await _projectService.GetProject(CurrentProjectIdentifier.ProjectId).ConfigureAwait(false);
            //null check is for change or close project, needed for action auth.
            if (CurrentProject != null && CurrentProject.ActionAuthorizationBitString == null)
            {
                // Fetched only when missing, so a project that already carries a bit string keeps
                // it.
                string actionAuthString = await _projectService.GetActionAuthorizationForProject(CurrentProjectIdentifier.ProjectId).ConfigureAwait(false);
                CurrentProject.ActionAuthorizationBitString = actionAuthString;
            }
            await ProjectMenuItemAccess.SetProperties(HostedModuleService, CurrentProject).ConfigureAwait(false);
            // Module names are looked up by enterprise id, not project id, so projects in the same
            // enterprise get the same labels.
            ModuleNames = CustomResourceStringService.GetEnterpriseModuleNames(CurrentProjectIdentifier.EnterpriseId);

            // Needed because CurrentProject is an auto-property; without this call bound menu
            // items would keep showing the old project after a reload.
            OnPropertyChanged("CurrentProject");
        }

        private async Task LoadBulletinCount()
        {
            // Unlike the other awaits this one has no ConfigureAwait, so the continuation resumes
            // on the captured context when there is one.
            BulletinCount = await _bulletinService.GetBulletinCount();
        }

        /// <summary>
        /// Cached projects are cleared and CurrentProject nulled before the lifecycle handler's
        /// OnLogout runs.
        /// </summary>
        private async Task DoLogout()
        {
            _logger.Log("Log out");
            await _projectService.ClearCachedProjects().ConfigureAwait(false);
            CurrentProject = null;
            await _handleAppLifecycleService.OnLogout().ConfigureAwait(false);
        }

        private async Task NavigateToProjectModule(ModuleName? moduleName)
        {
            // Returns with no side effect when no project is chosen or the command parameter is
            // null, so the background pull and file deletion below only happen for a real module
            // tap.
            if (this.CurrentProjectIdentifier.Equals(ProjectIdentifier.Empty) || moduleName == null) return;

            // Before leaving the menu for a module, starts a background pull for Enterprise and
            // deletes the files left by both the Office-to-PDF and PDF-compare services.
            _syncManager.StartBackgroundPull<Enterprise>();
            OfficeToPdfWrapperService.DeleteConvertedFiles();
            PdfCompareWrapperService.DeleteConvertedFiles();

            // The nullable enum concatenates as its name, so tapping a module whose value is named
            // Foo logs "Foo_OnTapped".
            Telemetry.TrackEvent("Navigation", "HamburgerMenu", moduleName + "_OnTapped");

            await _teamNavigationService.PushProjectItemPage(moduleName.Value, CurrentProjectIdentifier).ConfigureAwait(false);
        }

        private async Task NavigateToProjectHome()
        {
            if (this.CurrentProjectIdentifier.Equals(ProjectIdentifier.Empty)) return;

            Telemetry.TrackEvent("Navigation", "HamburgerMenu", "Project_Home_OnTapped");

            await _teamNavigationService.PushProjectHome(CurrentProjectIdentifier);
        }

        private async Task NavigateToProjectContacts()
        {
            if (this.CurrentProjectIdentifier.Equals(ProjectIdentifier.Empty)) return;
            Telemetry.TrackEvent("Navigation", "HamburgerMenu", "Project_Contacts_OnTapped");

            await _teamNavigationService.PushProjectContactListPage(CurrentProjectIdentifier);
        }

        /// <summary>
        /// Dispatches on the tapped item's display text: selectedItem must equal the current
        /// localized string exactly, so an unmatched or null value does nothing.
        /// </summary>
        private async Task Navigate(string selectedItem)
        {
            if (FieldLocalization.BulletinList_Title.Equals(selectedItem))
            {
                // The bulletin list and suggestion box branches are the only ones that send no
                // telemetry.
                await _teamNavigationService.PushBulletinList();
            }
            else if (FieldLocalization.ChangeProject.Equals(selectedItem))
            {
                Telemetry.TrackEvent("Navigation", "HamburgerMenu", "ChangeProject_OnTapped");
                await _teamNavigationService.PushProjectList();
            }
            else if (FieldLocalization.AssignedToMe.Equals(selectedItem))
            {
                Telemetry.TrackEvent("Navigation", "HamburgerMenu", "AssignedToMe_OnTapped");
                await _teamNavigationService.PushToDoList();
            }
            else if (FieldLocalization.About.Equals(selectedItem))
            {
                Telemetry.TrackEvent("Navigation", "HamburgerMenu", "About_OnTapped");
                await _teamNavigationService.PushAboutPage();
            }
            else if (FieldLocalization.Settings.Equals(selectedItem))
            {
                Telemetry.TrackEvent("Navigation", "HamburgerMenu", "Settings_OnTapped");
                await _teamNavigationService.PushSettingsPage();
            }
            else if (FieldLocalization.SuggestionBox.Equals(selectedItem))
            {
                // Opens the suggestion page outside the app; the bool result of TryOpenAsync is
                // discarded, so a failed launch shows nothing.
                await Launcher.TryOpenAsync(new Uri("https://suggestions.example/"));
            }
            else if (FieldLocalization.SignOut.Equals(selectedItem))
            {
                Telemetry.TrackEvent("Navigation", "HamburgerMenu", "SignOut_OnTapped");
                // In demo mode the && short-circuits, so CheckIfAnyPending is never called and
                // sign-out goes straight to DoLogout.
                bool pendingItems = !_appSettingsService.AppInDemoMode && await _syncManager.CheckIfAnyPending();
                if (pendingItems)
                {
                    // DisplayAlertAsync returns true for the accept button, SignOut, and false for
                    // Cancel.
                    bool logoutOption = await _pageDialogService.DisplayAlertAsync(FieldLocalization.SignOut_Warning_Title, FieldLocalization.SignOut_Warning_Message, FieldLocalization.SignOut, FieldLocalization.Cancel);

                    if (logoutOption)
                    {
                        await DoLogout();
                    }
                    else
                    {
                        // Choosing to stay signed in starts a background push so the pending items
                        // can still upload.
                        _syncManager.StartBackgroundPush(true);
                    }
                }
                else
                {
                    await DoLogout();
                }
            }
        }

        /// <summary>
        /// Disposes only the sync subscription held in SubscriptionToken, which ends the full-sync
        /// menu reloads.
        /// </summary>
        public void Destroy()
        {
            SubscriptionToken?.Dispose();
        }

        #region Property Changed
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills the name when called from a property setter;
        /// LoadCurrentProjectItems passes "CurrentProject" explicitly because it calls from outside
        /// a setter.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
