/*
 * Lets the user pick which page serves as the project's home: either the project home page itself
 * or one of the hosted modules the selected project may access. Initialize loads the project named
 * in the navigation parameters and builds the list of modules that project can use. It then
 * restores the earlier choice from the "HomePageModule" or "HomePageIsProjectHomePage" parameter.
 * Both commands clear every module's IsSelected flag and mark the new choice. They then pop back
 * through the team navigation service, passing the choice under those same keys so the calling
 * page can read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class ModuleSelectionPageViewModel: BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        /// <summary>
        /// Filled by the Unity container through property injection; Initialize calls it, so it
        /// must be set before Initialize runs.
        /// </summary>
        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value))
                {
                    return;
                }

                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        /// <summary>
        /// Injected the same way as ProjectService; Initialize reads the full module list from it
        /// before filtering by access.
        /// </summary>
        [Dependency]
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set
            {
                if (Equals(_hostedModuleService, value))
                {
                    return;
                }

                _hostedModuleService = value;
                RaisePropertyChanged(nameof(HostedModuleService));
            }
        }

        /// <summary>
        /// The module last chosen, either restored from the incoming parameters or set by
        /// ChooseModule; SaveAndClose sends it back to the calling page.
        /// </summary>
        public IHostedModuleItem ChosenModule
        {
            get => _chosenModule;
            set
            {
                if (Equals(_chosenModule, value))
                {
                    return;
                }

                _chosenModule = value;
                RaisePropertyChanged(nameof(ChosenModule));
            }
        }

        public Project SelectedProject
        {
            get => _selectedProject;
            set
            {
                if (Equals(_selectedProject, value))
                {
                    return;
                }

                _selectedProject = value;
                RaisePropertyChanged(nameof(SelectedProject));
            }
        }

        /// <summary>
        /// True when the project home page, rather than a module, is the chosen home; ChooseModule
        /// clears it and SelectProjectHome sets it.
        /// </summary>
        public bool IsProjectHomeSelected
        {
            get => _isProjectHomeSelected;
            set
            {
                if (_isProjectHomeSelected == value)
                {
                    return;
                }

                _isProjectHomeSelected = value;
                RaisePropertyChanged(nameof(IsProjectHomeSelected));
            }
        }

        /// <summary>
        /// Bound list of the modules the project can access, kept sorted by module name; Initialize
        /// refills this same instance with ReplaceRange instead of assigning a new one.
        /// </summary>
        public ObservableRangeCollection<ModuleItem> HostedModules
        {
            get => _hostedModules;
            set
            {
                if (Equals(HostedModules, value))
                {
                    return;
                }

                _hostedModules = value;
                RaisePropertyChanged(nameof(HostedModules));
            }
        }

        /// <summary>
        /// Both commands are built on first access and then cached in their fields. The module
        /// command casts its parameter straight to ModuleItem, so the view must pass a ModuleItem.
        /// </summary>
        public ICommand ChooseProjectHomeCommand => _chooseProjectHomeCommand ?? (_chooseProjectHomeCommand = new Command(async () => await SelectProjectHome()));
        public ICommand ChooseModuleCommand => _chooseModuleCommand ?? (_chooseModuleCommand = new Command(async x => await ChooseModule((ModuleItem)x)));

        private IProjectService _projectService;
        private IHostedModuleService _hostedModuleService;
        private IHostedModuleItem _chosenModule;
        private Project _selectedProject;
        private bool _isProjectHomeSelected;
        private ProjectIdentifier _projectIdentifier;
        private readonly ITeamNavigationService _teamNavigationService;
        private ObservableRangeCollection<ModuleItem> _hostedModules = new ObservableRangeCollection<ModuleItem>();
        private ICommand _chooseProjectHomeCommand = null;
        private ICommand _chooseModuleCommand = null;

        public ModuleSelectionPageViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService,
            IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, IConnectionService connectionService, 
            IVersionService versionService, ILogger logger) : base(navigationService,
            teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _teamNavigationService = teamNavigationService;
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // The enterprise id goes to SetEnterpriseModuleNames before ModuleNames.GetModuleName
            // is used for the display names below.
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();
            SetEnterpriseModuleNames(_projectIdentifier.EnterpriseId);

            SelectedProject = await ProjectService.GetProject(_projectIdentifier.ProjectId);

            var hostedModules = new List<ModuleItem>();

            // If no project is found, no list is built and HostedModules keeps its current
            // contents; only the incoming choice is restored.
            if (SelectedProject != null)
            {
                var modules = HostedModuleService.GetModuleItems();
                foreach (var module in modules)
                {
                    // Access is checked module by module against the loaded project, one await at
                    // a time; only modules that pass are listed, and each starts unselected.
                    if (await module.HasAccess(SelectedProject))
                    {
                        var item = new ModuleItem
                        {
                            Item = module,
                            CustomModuleName = ModuleNames.GetModuleName(module.ModuleName),
                            IsSelected = false
                        };
                        hostedModules.Add(item);
                    }
                }

                // The list is filled on the UI thread as a posted callback, so it may still be
                // empty when SetSelectedModule runs just below. In that case the callback marks
                // the chosen item once the list is filled.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Sorting uses the string form of ModuleName, so the order follows that text
                    // and not the custom display name.
                    HostedModules.ReplaceRange(hostedModules.OrderBy(x => x.Item.ModuleName.ToString()));
                    if (ChosenModule != null)
                    {
                        SetSelectedModule();
                    }
                });
            }

            // Restores the module the calling page passed as its current home choice.
            if (parameters.ContainsKey("HomePageModule"))
            {
                parameters.TryGetValue<IHostedModuleItem>("HomePageModule", out var selectedModule);

                if (selectedModule != null)
                {
                    ChosenModule = selectedModule;
                    SetSelectedModule();
                }
            }

            if (parameters.ContainsKey("HomePageIsProjectHomePage"))
            {
                // If the value is missing or not a bool, moduleIsSelected stays false and the flag
                // is cleared.
                parameters.TryGetValue("HomePageIsProjectHomePage", out bool moduleIsSelected);
                IsProjectHomeSelected = moduleIsSelected;
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        /// <summary>
        /// Marks the list item whose ModuleName equals ChosenModule's. ChosenModule must not be
        /// null, and both callers check this first. Other items are not cleared here, and if
        /// nothing matches the list is left as it is.
        /// </summary>
        private void SetSelectedModule()
        {
            var selectedModule = HostedModules.FirstOrDefault(x => x.Item.ModuleName.Equals(ChosenModule.ModuleName));

            if(selectedModule != null)
            {
                selectedModule.IsSelected = true;
            }
        }

        private async Task SelectProjectHome()
        {
            // Clearing every module flag leaves the home page as the only selected option.
            IsProjectHomeSelected = true;

            foreach (var module in HostedModules)
            {
                module.IsSelected = false;
            }

            // Only the home-page flag is returned; no HomePageModule key is added.
            var navParams = new NavigationParameters
            {
                { "HomePageIsProjectHomePage", true }
            };

            await _teamNavigationService.Pop(navParams, true);

        }

        /// <summary>
        /// Clears every flag before marking the tapped item, so at most one module shows as
        /// selected. It then stores the item's hosted module for SaveAndClose.
        /// </summary>
        private async Task ChooseModule(ModuleItem chosenModule)
        {
            foreach (var module in HostedModules)
            {
                module.IsSelected = false;
            }

            IsProjectHomeSelected = false;
            chosenModule.IsSelected = true;
            ChosenModule = chosenModule.Item;
            
            await SaveAndClose();
        }

        private async Task SaveAndClose()
        {
            // If the chosen item held no module, the page still closes but returns no parameters.
            if (ChosenModule != null)
            {
                var navParams = new NavigationParameters
                {
                    { "HomePageModule", ChosenModule }
                };

                await _teamNavigationService.Pop(navParams, true);
            }
            else
            {
                await _teamNavigationService.Pop(null, true);
            }
        }
    }
}
