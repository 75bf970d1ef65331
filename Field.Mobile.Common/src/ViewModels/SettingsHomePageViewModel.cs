/*
 * Lets the user choose the app's home page: either the default "assigned to me" or a project
 * together with that project's home page or one of its hosted modules. Initialize loads the stored
 * choice through the settings and project services. The commands push project and module selection
 * pages, and their results come back as navigation parameters that OnNavigatedTo merges into the
 * shared state: SelectedProject, SelectedModule and the selection flags. After each change
 * SetDisplayNames rebuilds the two labels. Saving writes one of three setting shapes, pops the
 * page and logs a telemetry event, while going back first compares the state with the stored
 * setting and offers to save or discard.
 */
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// The state has three shapes: assigned to me; a project with HomePageIsSelected and no module,
    /// which is the project home page; or a project with a module.
    /// </summary>
    public class SettingsHomePageViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        /// <summary>
        /// Used to push the selection pages and to pop this page after a save. The same instance is
        /// also handed to the base class.
        /// </summary>
        private readonly ITeamNavigationService _teamNavigationService;

        private System.Windows.Input.ICommand _goBackCommand;
        private System.Windows.Input.ICommand _selectHomePageCommand;
        private System.Windows.Input.ICommand _selectHomePageTitleCommand;
        private System.Windows.Input.ICommand _selectAssigneToMeCommand;
        private Command _saveSelectionCommand;

        private ISettingsService _settingsService;
        private IProjectService _projectService;
        private IHostedModuleService _hostedModuleService;

        /// <summary>
        /// Unity fills these properties through the Dependency attribute after construction, so the
        /// constructor must not use them.
        /// </summary>
        [Dependency]
        public ISettingsService SettingsService
        {
            get => _settingsService;
            set
            {
                if (Equals(_settingsService, value)) return;
                _settingsService = value;
                RaisePropertyChanged(nameof(SettingsService));
            }
        }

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
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set
            {
                if (Equals(_hostedModuleService, value)) return;
                _hostedModuleService = value;
                RaisePropertyChanged(nameof(HostedModuleService));
            }
        }

        /// <summary>
        /// Placeholder label for the page choice. SetDisplayNames keeps it whenever neither a
        /// module nor the project home page is chosen.
        /// </summary>
        private string _projectHomePageTitle = FieldLocalization.ProjectHomePageModule;
        public string ProjectHomePageTitle
        {
            get => _projectHomePageTitle;
            set
            {
                if (string.Equals(_projectHomePageTitle, value, StringComparison.Ordinal)) return;
                _projectHomePageTitle = value;
                RaisePropertyChanged(nameof(ProjectHomePageTitle));
            }
        }

        /// <summary>
        /// Placeholder label for the project choice. It is replaced by "Project: ..." once
        /// SelectedProject is set.
        /// </summary>
        private string _homePageProject = FieldLocalization.HomePageProject;
        public string HomePageProject
        {
            get => _homePageProject;
            set
            {
                if (string.Equals(_homePageProject, value, StringComparison.Ordinal)) return;
                _homePageProject = value;
                RaisePropertyChanged(nameof(HomePageProject));
            }
        }

        /// <summary>
        /// When true, SaveAsync deletes the stored custom home page instead of writing one.
        /// </summary>
        private bool _isAssignedToMeSelected;
        public bool IsAssignedToMeSelected
        {
            get => _isAssignedToMeSelected;
            set
            {
                if (_isAssignedToMeSelected == value) return;
                _isAssignedToMeSelected = value;
                RaisePropertyChanged(nameof(IsAssignedToMeSelected));
            }
        }

        /// <summary>
        /// Gates GoToModuleSelection, so a page can only be picked after a project is chosen.
        /// SetDisplayNames clears it whenever SelectedProject is null.
        /// </summary>
        private bool _projectIsSelected;
        public bool ProjectIsSelected
        {
            get => _projectIsSelected;
            set
            {
                if (_projectIsSelected == value) return;
                _projectIsSelected = value;
                RaisePropertyChanged(nameof(ProjectIsSelected));
            }
        }

        private Project _selectedProject;
        public Project SelectedProject
        {
            get => _selectedProject;
            set
            {
                if (Equals(_selectedProject, value)) return;
                _selectedProject = value;
                RaisePropertyChanged(nameof(SelectedProject));
            }
        }

        /// <summary>
        /// A plain field, so assigning it raises no PropertyChanged. The UI only sees module
        /// changes through ProjectHomePageTitle, which SetDisplayNames recomputes.
        /// </summary>
        public IHostedModuleItem SelectedModule;

        /// <summary>
        /// True with a null SelectedModule means the project home page. True with a module means
        /// that module's page.
        /// </summary>
        private bool _homePageIsSelected;
        public bool HomePageIsSelected
        {
            get => _homePageIsSelected;
            set
            {
                if (_homePageIsSelected == value) return;
                _homePageIsSelected = value;
                RaisePropertyChanged(nameof(HomePageIsSelected));
            }
        }

        private bool _canSave;
        public bool CanSave
        {
            get => _canSave;
            set
            {
                if (_canSave == value) return;
                _canSave = value;
                RaisePropertyChanged(nameof(CanSave));
            }
        }

        public System.Windows.Input.ICommand BackCommand
        {
            get
            {
                // Each command is created on first access and cached in its backing field, so
                // bindings get the same instance every time.
                return _goBackCommand ?? (_goBackCommand = new Command(async () =>
                    await GoBackAndSetCustomHomePage()
                ));
            }
        }

        public System.Windows.Input.ICommand SelectHomePageCommand
        {
            get
            {
                return _selectHomePageCommand ?? (_selectHomePageCommand = new Command(async () =>
                {
                    await GoToProjectSelection();
                }));
            }
        }

        public System.Windows.Input.ICommand SelectHomePageTitleCommand
        {
            get
            {
                return _selectHomePageTitleCommand ?? (_selectHomePageTitleCommand = new Command(async () =>
                    await GoToModuleSelection()
                 ));
            }
        }

        public System.Windows.Input.ICommand SelectAssigneToMeCommand
        {
            get
            {
                // Restores the default choice: clears the project and module, resets both labels
                // to their placeholders and enables saving.
                return _selectAssigneToMeCommand ?? (_selectAssigneToMeCommand = new Command(() =>
                {
                    SelectedModule = null;
                    SelectedProject = null;
                    ProjectIsSelected = false;
                    HomePageIsSelected = false;
                    HomePageProject = FieldLocalization.HomePageProject;
                    ProjectHomePageTitle = FieldLocalization.ProjectHomePageModule;
                    CanSave = true;
                    IsAssignedToMeSelected = true;
                }));
            }
        }

        public SettingsHomePageViewModel(
            INavigationService navigationService,
            ITeamNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            IConnectionService connectionService,
            IVersionService versionService,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _teamNavigationService = teamNavigationService;
        }

        /// <summary>
        /// With a stored custom home page, the stored project and module are selected. Without one,
        /// the view starts on "assigned to me".
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            var customHomePage = SettingsService.GetCustomHomePage();

            if(customHomePage != null)
            {
                // The await resumes on the calling context, so the property setters below run on
                // the UI thread. If the stored project is missing, nothing is selected and "assigned to
                // me" also stays false.
                var project = await ProjectService.GetProject(customHomePage.ProjectId);
                if (project != null)
                {
                    SelectedProject = project;
                    ProjectIsSelected = true;
                    HomePageIsSelected = true;
                    // The stored Module is matched against ModuleName. If no hosted module
                    // matches, SelectedModule stays null while HomePageIsSelected is true, so the
                    // view shows the project home page label.
                    SelectedModule = HostedModuleService.GetModuleItems().ToList().FirstOrDefault(x => x.ModuleName == customHomePage.Module);
                }
            }
            else
            {
                IsAssignedToMeSelected = true;
            }

            SetDisplayNames();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only returns from pushed selection pages are handled here; a fresh navigation relies
            // on Initialize.
            if (IsNewNavigation(parameters)) return;

            // The project key is processed before the module keys, so a page picked on the same
            // return is applied after any reset that a project change causes.
            if (parameters.ContainsKey("SelectedProjects"))
            {
                parameters.TryGetValue("SelectedProjects", out List<Project> projects);

                // A missing or empty list gives a null project. ProjectIsSelected is still set
                // below, but SetDisplayNames then clears it because SelectedProject is null.
                var project = projects?.FirstOrDefault();

                // Switching to a different project drops the old page choice, because a module
                // belongs to its project. When no project was selected before, nothing is reset.
                if (SelectedProject != null && !SelectedProject.Equals(project))
                {
                    SelectedModule = null;
                    ProjectHomePageTitle = FieldLocalization.ProjectHomePageModule;
                    HomePageIsSelected = false;
                }

                SelectedProject = project;
                ProjectIsSelected = true;
                IsAssignedToMeSelected = false;
            }
            if (parameters.ContainsKey("HomePageModule")) 
            {
                parameters.TryGetValue("HomePageModule", out IHostedModuleItem module);

                SelectedModule = module;
                HomePageIsSelected = true;
                CanSave = true;
            }

            // A false value keeps the current title but still clears the module and turns off the
            // home page selection.
            if (parameters.ContainsKey("HomePageIsProjectHomePage"))
            {
                parameters.TryGetValue("HomePageIsProjectHomePage", out bool isProjectHomePage);

                HomePageIsSelected = isProjectHomePage;
                SelectedModule = null;
                ProjectHomePageTitle = isProjectHomePage ? FieldLocalization.Page_Project_Home : ProjectHomePageTitle;
                CanSave = true;
            }

            SetDisplayNames();
        }

        private void SetDisplayNames()
        {
            HomePageProject = SelectedProject != null ? $"Project: {SelectedProject.ProjectDescription}" : HomePageProject;
            // The module label reads SelectedProject.EnterpriseId, so it relies on a project being
            // selected whenever a module is. For example, after a project switch with no new page,
            // SelectedModule is null and HomePageIsSelected is false, so the label keeps the
            // placeholder set in OnNavigatedTo.
            ProjectHomePageTitle = SelectedModule != null ?
                $"Page: {CustomResourceStringService.GetCustomModuleNameForEnterprise(SelectedProject.EnterpriseId, SelectedModule.ModuleName, false)}"
                : HomePageIsSelected ? FieldLocalization.Page_Project_Home : ProjectHomePageTitle;

            ProjectIsSelected &= SelectedProject != null;
        }

        public System.Windows.Input.ICommand SaveSelectionCommand
        {
            get
            {
                return _saveSelectionCommand ?? (_saveSelectionCommand = new Command(async () =>
                    await SaveAsync()
                ));
            }
        }

        private async Task GoToProjectSelection()
        {
            // The current project is passed so the selection page opens with it already marked.
            // With no project, an empty list is sent.
            var selectedprojects = new List<ProjectIdentifier>();
            if (SelectedProject != null)
            {
                selectedprojects.Add(new ProjectIdentifier(SelectedProject));
            }

            await _teamNavigationService.PushProjectSelectionPage(selectedprojects, false);
        }

        private async Task GoToModuleSelection()
        {
            // Does nothing until a project is chosen.
            if (ProjectIsSelected)
            {
                // The last argument is true only for the project home page choice, meaning home
                // page selected and no module.
                await _teamNavigationService.PushModuleSelectionPage(new ProjectIdentifier(SelectedProject), SelectedModule, HomePageIsSelected && SelectedModule == null);
            }
        }

        private async Task GoBackAndSetCustomHomePage()
        {
            // Guards against a second tap starting a parallel dialog or pop while the first is
            // still running.
            if (!CanNavigate) return;

            CanNavigate = false;
            var customHomepage = SettingsService.GetCustomHomePage();
            if (UnsavedChanges())
            {
                // Any answer other than Save or Don't Save leaves the page open with the current
                // selection.
                var action = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, null, new string[] { FieldLocalization.Save, FieldLocalization.Dont_Save });
                if (action == FieldLocalization.Save)
                {
                    // SaveAsync pops the page itself, but only when one of its three cases
                    // applies.
                    await SaveAsync();
                }
                else if (action == FieldLocalization.Dont_Save)
                {
                    GoBack();
                }
            }
            else GoBack();
            // Re-enabled after the dialog and navigation finish, so the user can try again if the
            // page stayed open.
            CanNavigate = true;
        }

        /// <summary>
        /// Compares the on-screen choice with the stored setting and reports true when leaving
        /// would lose it.
        /// </summary>
        private bool UnsavedChanges()
        {
            var hasUnsavedChanges = false;
            
            var customHomepage = SettingsService.GetCustomHomePage();
            if (customHomepage == null)
            {
                // Without a stored page, only a completed project home page choice counts. A
                // module choice leaves HomePageIsSelected true too, so it counts as well, while a
                // project with no page does not.
                hasUnsavedChanges = SelectedProject != null && HomePageIsSelected;
            }
            else if (IsAssignedToMeSelected)
            {
                // A stored page exists but the user chose "assigned to me", so saving would delete
                // it.
                hasUnsavedChanges = true;
            }
            else
            {
                // An incomplete choice, meaning no project or no page, is not treated as a change.
                if (SelectedProject != null && HomePageIsSelected)
                {
                    var projectIdentifier = new ProjectIdentifier
                    {
                        BusinessUnitId = customHomepage.BusinessUnitId,
                        ProjectId = customHomepage.ProjectId,
                        EnterpriseId = customHomepage.EnterpriseId
                    };

                    // Business unit, project and enterprise ids from the stored setting are
                    // compared with those of the selected project.
                    var isSameProject = projectIdentifier.Equals(new ProjectIdentifier(SelectedProject));
                    if (SelectedModule == null)
                    {
                        // With no module, the choice is unchanged only for the same project and a
                        // stored Module equal to 0.
                        hasUnsavedChanges = !isSameProject || customHomepage.Module != 0;
                    }
                    else
                    {
                        hasUnsavedChanges = !isSameProject || SelectedModule.ModuleName != customHomepage.Module;
                    }
                }
            }

            return hasUnsavedChanges;
        }

        /// <summary>
        /// The cases are checked in order: module page, then project home page, then "assigned to
        /// me". Each one writes the setting and pops the page.
        /// </summary>
        private async Task SaveAsync()
        {
            var telemetryProperties = new Dictionary<string, string>();

            // A module with a project wins even when HomePageIsSelected is also true.
            if (SelectedModule != null && SelectedProject != null)
            {
                telemetryProperties.Add("SelectedProjectId", SelectedProject.Id.ToString());
                telemetryProperties.Add("SelectedProject", SelectedProject.ProjectDescription ?? string.Empty);
                telemetryProperties.Add("SelectedModule", SelectedModule.ModuleName.ToString());
                telemetryProperties.Add("HomePageSelected", false.ToString());
                telemetryProperties.Add("AssignedToMeSelected", false.ToString());
                SettingsService.SetCustomHomePage(SelectedModule, SelectedProject);
                await _teamNavigationService.Pop(null, true);
            }
            else if (SelectedProject != null && HomePageIsSelected && SelectedModule == null)
            {
                // The project home page shape is stored without a module.
                telemetryProperties.Add("SelectedProjectId", SelectedProject.Id.ToString());
                telemetryProperties.Add("SelectedProject", SelectedProject.ProjectDescription ?? string.Empty);
                telemetryProperties.Add("HomePageSelected", true.ToString());
                telemetryProperties.Add("AssignedToMeSelected", false.ToString());
                SettingsService.SetCustomHomePageToProjectHome(SelectedProject);
                await _teamNavigationService.Pop(null, true);
            }
            else if (IsAssignedToMeSelected)
            {
                // Removing the stored setting returns the app to its default home page.
                telemetryProperties.Add("AssignedToMeSelected", true.ToString());
                SettingsService.DeleteCustomHomePage();
                await _teamNavigationService.Pop(null, true);
            }

            // Runs after every call. When no case matched, nothing is saved, the page stays, and
            // the event is sent with an empty property set.
            Settings.AppSettingTelemetryHelper.AddTelemetryEvent("HomePage", false, telemetryProperties);
        }   
    }
}
