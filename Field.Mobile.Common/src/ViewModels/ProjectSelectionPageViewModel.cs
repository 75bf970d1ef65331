/*
 * Lets the user pick projects from grouped SelectableProject wrappers and hands the chosen Project
 * objects back under "SelectedProjects". Initialize reads the multi-select flag and the
 * identifiers already selected, loads the groups with them, then refreshes the UI. In
 * single-select mode a tap clears every selection, selects the tapped project and returns at once.
 * In multi-select mode taps toggle, and the selection is returned when the user goes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.ObjectModel;
using Prism.Events;
using Prism.Navigation;
using Field.Models;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.Common.ViewModels
{
    public class ProjectSelectionPageViewModel : BaseProjectListViewModel
    {
        /// <summary>
        /// This is kept so SaveSelection can pop back with the result.
        /// </summary>
        private readonly ITeamNavigationService _teamNavigationService;
        private bool _isMultiSelect;
        public bool IsMultiSelect
        {
            get { return _isMultiSelect; }
            set
            {
                if (_isMultiSelect == value) return;
                _isMultiSelect = value;
                RaisePropertyChanged();
            }
        }

        public ProjectSelectionPageViewModel(INavigationService navigationService,
                                        ITeamNavigationService teamNavigationService,
                                        IEventAggregator eventAggregator,
                                        INavigationMenuViewModel navigationMenuViewModel,
                                        IConnectionService connectionService,
                                        IVersionService versionService,
                                        ILogger logger)
            : base(navigationService,
                   teamNavigationService,
                   eventAggregator,
                   navigationMenuViewModel,
                   logger)
        {
            _teamNavigationService = teamNavigationService;
            // ProjectsGrouped starts empty, and the GetGroups call in Initialize fills it.
            ProjectsGrouped = new ObservableCollection<ProjectGroup<string, SelectableProject>>();
        }

        #region Overrides

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // This is false unless the key is present and its value is true.
            IsMultiSelect = parameters.ContainsKey(CreateEditListNavParams.IsMultiSelect) &&
                parameters.TryGetParameterWithDefault<bool>(CreateEditListNavParams.IsMultiSelect);

            //Check to see what items are already 'selected' so we can update our new list
            var selectedProjects = parameters.TryGetParameterWithDefault<List<ProjectIdentifier>>("SelectedProjects");

            await GetGroups(true, selectedProjects);

            // UpdateUi runs only after GetGroups has finished loading the groups.
            UpdateUi();

        }

        protected override async void GoBack()
        {
            // In multi-select mode, going back returns the toggled selection instead of doing a
            // plain back navigation.
            if (IsMultiSelect)
                await SaveSelection();
            else
                base.GoBack();
        }

        #endregion

        #region Commands
        private Command<SelectableProject> _selectProjectCommand;
        public ICommand SelectProjectCommand 
        {
            // The command is created on first access and reused after that.
            get => _selectProjectCommand ?? (_selectProjectCommand = new Command<SelectableProject>(async (x) => await SelectProject(x)));
        }

        #endregion

        #region Methods

        private async Task SaveSelection()
        {
            var selectedProjects = new List<Project>();
            // The returned list follows group order first, then item order within each group.
            foreach (var projects in ProjectsGrouped)
            {
                //Grab all the selectable selectedProjects, then grab the actual project in the selectable project's wrapper
                selectedProjects.AddRange(projects.Where(x => x.IsSelected).Select(x => x.Project));
            }

            var navParams = new NavigationParameters
            {
                {"SelectedProjects", selectedProjects}
            };

            await _teamNavigationService.Pop(navParams, true);
        }


        private async Task SelectProject(SelectableProject selectedProject)
        {
            // Null or non-selectable projects are ignored.
            if (selectedProject != null && selectedProject.IsSelectable)
            {
                if (!IsMultiSelect)
                {
                    //Deselect any others, if there are any
                    foreach (var projects in ProjectsGrouped)
                        foreach (var project in projects)
                            project.IsSelected = false;

                    selectedProject.IsSelected = true;
                    // In single-select mode, exactly one project is returned and the page closes
                    // right away.
                    await SaveSelection();

                }
                else
                {
                    // A multi-select tap only toggles the item. Nothing is returned until GoBack.
                    selectedProject.IsSelected = !selectedProject.IsSelected;
                }
            }

        }

        #endregion
    }
}
