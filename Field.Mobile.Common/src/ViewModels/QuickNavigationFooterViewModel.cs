/*
 * Builds a quick-navigation footer from the favorite navigation items kept in app settings, and
 * sends a tapped tab either to its page or to a no-access page. The constructor reads the current
 * project identifier and loads the enterprise module names. It then fills QuickNavFavorites and
 * starts a background fetch of the full project. Module names must be set before the tabs are
 * generated, because each NavigationItem is built with them. Access checks in HasAccessToModule
 * pass along the project held from that background fetch.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Prism.Commands;

namespace Field.Mobile.Common.ViewModels
{
    public class QuickNavigationFooterViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand QuickTabNavigationCommand { get; private set; }
        /// <summary>
        /// Created once and refilled in place by GenerateQuickTabs, so views bound to it keep the
        /// same collection instance.
        /// </summary>
        public ObservableRangeCollection<NavigationItem> QuickNavFavorites { get; set; } = new ObservableRangeCollection<NavigationItem>();
        public EnterpriseModuleNames ModuleNames { get; set; }

        private readonly ITeamNavigationService _teamNavigationService;
        private readonly ProjectIdentifier _currentProjectIdentifier;
        private readonly ProjectNavigationItem _currentPage;
        private readonly ICustomResourceStringService _customResourceStringService;
        private readonly IAppSettingService _appSettingService;
        private readonly IProjectService _projectService;
        private readonly IHostedModuleService _hostedModuleService;
        /// <summary>
        /// Set only by the background load started in the constructor; it stays null until that
        /// load completes, and it is what each module's access check receives.
        /// </summary>
        private Field.Models.Project _currentProject;

        public QuickNavigationFooterViewModel(ITeamNavigationService teamNavigationService, ICustomResourceStringService customResourceStringService, IAppSettingService appSettingService,
                                              IProjectService projectService, IHostedModuleService hostedModuleService, ProjectNavigationItem currentPage, ProjectNavigationItem? desiredPageYouDoNotHaveAccessTo = null)
        {
            _teamNavigationService = teamNavigationService;
            _appSettingService = appSettingService;
            _currentProjectIdentifier = _appSettingService.CurrentProject;
            _currentPage = currentPage;
            _projectService = projectService;
            _hostedModuleService = hostedModuleService;
            _customResourceStringService = customResourceStringService;
            // The parameter is nullable so that a missing command parameter reaches
            // NavigateFromQuickTab, which then returns without navigating.
            QuickTabNavigationCommand = new DelegateCommand<ProjectNavigationItem?>(async x => await NavigateFromQuickTab(x));
            // Must run before GenerateQuickTabs, which hands ModuleNames to every NavigationItem
            // it creates.
            SetEnterpriseModuleNames(_currentProjectIdentifier.EnterpriseId);
            GenerateQuickTabs(_currentPage, desiredPageYouDoNotHaveAccessTo);
            // The constructor does not wait for this; the fetched project is stored in
            // _currentProject on a thread-pool thread whenever the call finishes.
            Task.Run(async () => _currentProject = await _projectService.GetProject(_currentProjectIdentifier.ProjectId).ConfigureAwait(false));
        }

        protected void SetEnterpriseModuleNames(int enterpriseId)
        {
            ModuleNames = _customResourceStringService.GetEnterpriseModuleNames(enterpriseId);
        }

        public void GenerateQuickTabs(ProjectNavigationItem currentPage, ProjectNavigationItem? desiredPageYouDoNotHaveAccessTo = null)
        {
            // With no favorites list the existing tabs are left as they are, while an empty list
            // clears them by replacing the range with no items.
            if (_appSettingService.FavoriteNavigationItems == null) { return; }

            var quickTabs = new System.Collections.Generic.List<NavigationItem>();
            if (_appSettingService?.FavoriteNavigationItems.Count != 0)
            {
                foreach (var item in _appSettingService?.FavoriteNavigationItems)
                {
                    // Show the desired page if we specified one that the account doesn't have access to
                    var selectedPage = desiredPageYouDoNotHaveAccessTo.HasValue ? desiredPageYouDoNotHaveAccessTo.Value : currentPage;

                    // Every tab is built against the same selected page; for example, with current
                    // page Contacts and no desired page, each favorite gets Contacts.
                    var navItem = new NavigationItem(item, selectedPage, ModuleNames);
                    quickTabs.Add(navItem);
                }
            }

            QuickNavFavorites.ReplaceRange(quickTabs);
        }

        public async Task NavigateFromQuickTab(ProjectNavigationItem? navigationItem)
        {
            if (!navigationItem.HasValue) { return; }

            // Items the account can't open go to a no-access page, which receives the requested
            // item.
            if (await HasAccessToModule(navigationItem))
            {
                await _teamNavigationService.NavigateFromQuickTabs(_currentProjectIdentifier, navigationItem.Value);
            }
            else
            {
                await _teamNavigationService.PushNoAccessToModulePage(_currentProjectIdentifier, navigationItem);
            }
        }

        public async Task NavigateToSettings()
        {
            await _teamNavigationService.PushSettingsNavigationFavorites();
        }

        public async Task<bool> HasAccessToModule(ProjectNavigationItem? navigationItem)
        {
            // Contacts and the project home page are always allowed, and they skip both the module
            // lookup and the use of the fetched project.
            if (navigationItem == ProjectNavigationItem.Contacts || navigationItem == ProjectNavigationItem.ProjectHome)
            {
                return true;
            }

            // Other items are mapped to a module name and matched against the first hosted module
            // with that name; that module then decides access for the current project.
            var moduleName = EnumConverter.ConvertProjectNavigationItemToModuleName(navigationItem);
            var module = _hostedModuleService.GetModuleItems().FirstOrDefault(x => x.ModuleName == moduleName);
            var hasAccess = await module.HasAccess(_currentProject).ConfigureAwait(false);
            return hasAccess;
        }
    }
}
