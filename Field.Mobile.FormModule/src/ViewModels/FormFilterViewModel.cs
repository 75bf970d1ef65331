/*
 * Lets the user edit the saved filter for a project's form list by template, category and a single
 * form state. Initialize loads the stored filter, keeps only the template and category ids still
 * found locally, and resolves their names. Selection screens are pushed as modals, and their picks
 * come back through OnNavigatedTo as navigation parameters. Each pick or clear recomputes CanApply
 * by comparing the current picks with the loaded filter. Applying saves or clears the stored
 * filter and pops with a FilterChanged flag, while going back with pending changes asks whether to
 * apply, discard or cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.FormModule.Helpers;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Xamarin.Forms;

namespace Field.Mobile.FormModule.ViewModels
{
    public class FormFilterViewModel : BaseNavigationAwareViewModel<IFormNavigationService>
    {
        private IListFilterService _filterService;
        /// <summary>
        /// Unity fills this property after construction, so it can be used from Initialize onward
        /// but not in the constructor.
        /// </summary>
        [Dependency]
        public IListFilterService FilterService
        {
            get => _filterService;
            set
            {
                if (Equals(_filterService, value))
                {
                    return;
                }
                _filterService = value;
                RaisePropertyChanged(nameof(FilterService));
            }
        }

        private IFormService _formService;
        [Dependency]
        public IFormService FormService
        {
            get => _formService;
            set
            {
                if (Equals(_formService, value))
                {
                    return;
                }
                _formService = value;
                RaisePropertyChanged(nameof(FormService));
            }
        }

        /// <summary>
        /// Read from the navigation parameters in Initialize and passed to every service call and
        /// telemetry event, so the commands depend on Initialize having run first.
        /// </summary>
        private ProjectIdentifier _projectIdentifier;

        private bool _canApply;
        public bool CanApply
        {
            get => _canApply;
            set
            {
                if (_canApply == value)
                {
                    return;
                }

                _canApply = value;

                RaisePropertyChanged(nameof(CanApply));
            }
        }

        /// <summary>
        /// Holds the filter as loaded in Initialize, or an empty FormListFilter when none was
        /// stored. It is not replaced afterwards and is the baseline UpdateCanApply compares
        /// against.
        /// </summary>
        private FormListFilter _currentFilter;

        /// <summary>
        /// Each pair holds a template ClientId as key and its name as value. The keys are what
        /// ApplyFilters saves, and the values are what the page shows.
        /// </summary>
        private List<KeyValuePair<Guid, string>> _selectedTemplates = new List<KeyValuePair<Guid, string>>();
        public List<KeyValuePair<Guid, string>> SelectedTemplates
        {
            get => _selectedTemplates;
            set
            {
                if (Equals(_selectedTemplates, value))
                {
                    return;
                }

                _selectedTemplates = value;

                // The display list is derived from this property, so it is announced as well for
                // bindings on it to refresh.
                RaisePropertyChanged(nameof(SelectedTemplateDisplays));
                RaisePropertyChanged(nameof(SelectedTemplates));
            }
        }
        /// <summary>
        /// Returns null when SelectedTemplates is null, which happens when a selection result
        /// arrives as a null list.
        /// </summary>
        public List<string> SelectedTemplateDisplays => SelectedTemplates?.Select(x => x.Value).ToList();

        /// <summary>
        /// Same key and name shape as SelectedTemplates, holding category ClientIds.
        /// </summary>
        private List<KeyValuePair<Guid, string>> _selectedCategories = new List<KeyValuePair<Guid, string>>();
        public List<KeyValuePair<Guid, string>> SelectedCategories
        {
            get => _selectedCategories;
            set
            {
                if (Equals(_selectedCategories, value))
                {
                    return;
                }

                _selectedCategories = value;

                RaisePropertyChanged(nameof(SelectedCategoryDisplays));
                RaisePropertyChanged(nameof(SelectedCategories));
            }
        }
        public List<string> SelectedCategoryDisplays => SelectedCategories?.Select(x => x.Value).ToList();

        private FormState _selectedState;
        public FormState SelectedState
        {
            get => _selectedState;
            set
            {
                if (_selectedState == value)
                {
                    return;
                }

                _selectedState = value;
                RaisePropertyChanged(nameof(SelectedStateDisplays));
                RaisePropertyChanged(nameof(SelectedState));
            }
        }
        /// <summary>
        /// Returns null rather than an empty list when no state is chosen; for example, Open gives
        /// a one-item list holding "Open".
        /// </summary>
        public List<string> SelectedStateDisplays
        {
            get
            {
                if (SelectedState == FormState.None)
                {
                    return null;
                }

                return new List<string> { SelectedState.ToString() };
            }
        }

        private ICommand _actionCommand;
        public ICommand ActionCommand
        {
            get => _actionCommand;
            set
            {
                if (Equals(_actionCommand, value))
                {
                    return;
                }
                _actionCommand = value;
                RaisePropertyChanged(nameof(ActionCommand));
            }
        }

        private ICommand _openTemplateSelectionCommand;
        public ICommand OpenTemplateSelectionCommand
        {
            get => _openTemplateSelectionCommand;
            set
            {
                if (Equals(_openTemplateSelectionCommand, value))
                {
                    return;
                }
                _openTemplateSelectionCommand = value;
                RaisePropertyChanged(nameof(OpenTemplateSelectionCommand));
            }
        }

        private ICommand _clearTemplateSelectionCommand;
        public ICommand ClearTemplateSelectionCommand
        {
            get => _clearTemplateSelectionCommand;
            set
            {
                if (Equals(_clearTemplateSelectionCommand, value))
                {
                    return;
                }
                _clearTemplateSelectionCommand = value;
                RaisePropertyChanged(nameof(ClearTemplateSelectionCommand));
            }
        }

        private ICommand _openCategorySelectionCommand;
        public ICommand OpenCategorySelectionCommand
        {
            get => _openCategorySelectionCommand;
            set
            {
                if (Equals(_openCategorySelectionCommand, value))
                {
                    return;
                }
                _openCategorySelectionCommand = value;
                RaisePropertyChanged(nameof(OpenCategorySelectionCommand));
            }
        }

        private ICommand _clearCategorySelectionCommand;
        public ICommand ClearCategorySelectionCommand
        {
            get => _clearCategorySelectionCommand;
            set
            {
                if (Equals(_clearCategorySelectionCommand, value))
                {
                    return;
                }
                _clearCategorySelectionCommand = value;
                RaisePropertyChanged(nameof(ClearCategorySelectionCommand));
            }
        }

        private ICommand _openStateSelectionCommand;
        public ICommand OpenStateSelectionCommand
        {
            get => _openStateSelectionCommand;
            set
            {
                if (Equals(_openStateSelectionCommand, value))
                {
                    return;
                }
                _openStateSelectionCommand = value;
                RaisePropertyChanged(nameof(OpenStateSelectionCommand));
            }
        }

        private ICommand _clearStateSelectionCommand;
        public ICommand ClearStateSelectionCommand
        {
            get => _clearStateSelectionCommand;
            set
            {
                if (Equals(_clearStateSelectionCommand, value))
                {
                    return;
                }
                _clearStateSelectionCommand = value;
                RaisePropertyChanged(nameof(ClearStateSelectionCommand));
            }
        }

        public FormFilterViewModel(INavigationService navigationService, IFormNavigationService teamNavigationService,
            IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // Open commands push selection modals, clear commands reset one part of the filter and
            // recompute CanApply, and ActionCommand applies and closes the page.
            OpenTemplateSelectionCommand = new Command(async () => await GoToTemplateSelection());
            OpenCategorySelectionCommand = new Command(async () => await GoToCategorySelection());
            OpenStateSelectionCommand = new Command(async () => await GoToStateSelection());

            ClearTemplateSelectionCommand = new Command(ClearTemplateSelections);
            ClearCategorySelectionCommand = new Command(ClearCategorySelections);
            ClearStateSelectionCommand = new Command(ClearStateSelections);

            ActionCommand = new Command(async () => await ApplyFilters());
        }

        /// <summary>
        /// Declared async void to match the base signature, so the caller does not wait for the
        /// loading below; commands used before it finishes see a null or partial baseline.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _projectIdentifier = parameters.GetProjectIdentifierFromParams();
            TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "ApplyingFormsFilter");

            // The filter is stored per project id and ProjectForm entity type, the same key
            // ApplyFilters uses to save or clear it.
            _currentFilter = (await FilterService.GetFilterForList<FormListFilter>(_projectIdentifier.ProjectId, WorkItemEntityType.ProjectForm));

            if (_currentFilter == null)
            {
                _currentFilter = new FormListFilter();
            }

            if (_currentFilter != null)
            {
                SelectedState = _currentFilter.State;
            }

            if (_currentFilter?.Templates != null)
            {
                var localTemplates = await FormService.GetFormTemplatesForProject(_projectIdentifier.ProjectId, true);
                // Ids with no matching local template are dropped, and the rest are turned into
                // pairs with their current names. For example, stored {A, B} with only A present
                // locally gives one pair for A. Because _currentFilter still lists B, the count
                // check in UpdateCanApply reports a change after the next pick.
                SelectedTemplates = _currentFilter.Templates.Where(t => localTemplates.Any(local => local.ClientId == t)).Select(t => TemplateToPair(localTemplates.FirstOrDefault(local => local.ClientId == t))).ToList();
            }

            if (_currentFilter?.Categories != null)
            {
                var localCategories = await FormService.GetCategories(true);
                // Filters categories the same way as templates: unknown ids are dropped and names
                // are taken from the local categories.
                SelectedCategories = _currentFilter.Categories.Where(c => localCategories.Any(local => local.ClientId == c)).Select(c => CategoryToPair(localCategories.FirstOrDefault(local => local.ClientId == c))).ToList();
            }

            // The setters above do not call UpdateCanApply, so the page starts with nothing to
            // apply.
            CanApply = false;
        }

        /// <summary>
        /// On a new navigation, returns early and leaves the result parameters unread. Otherwise
        /// the page is being returned to from a selection modal, and whichever results are present
        /// replace the current picks.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (IsNewNavigation(parameters))
            {
                return;
            }

            // Selection results arrive as a list of objects that are cast to FormTemplate; a null
            // list sets SelectedTemplates to null.
            if (parameters.TryGetParameter("SelectedFormTemplates", out List<object> templates))
            {
                TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "SelectedTemplateFormsFilter");
                SelectedTemplates = templates?.Select(t => new KeyValuePair<Guid, string>(((FormTemplate)t).ClientId, ((FormTemplate)t).Name)).ToList();
                UpdateCanApply();
            }

            if (parameters.TryGetParameter("SelectedTemplatesCategories", out List<object> categories))
            {
                TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "SelectedCategoriesFormsFilter");
                SelectedCategories = categories?.Select(c => new KeyValuePair<Guid, string>(((TemplateCategory)c).ClientId, ((TemplateCategory)c).Name)).ToList();
                UpdateCanApply();
            }

            // The state modal returns a single FormState under this key, not a list.
            if (parameters.TryGetParameter("SelectedMultiSelect", out FormState state))
            {
                TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "SelectedStateFormsFilter");
                SelectedState = state;
                UpdateCanApply();
            }
        }

        private async Task GoToCategorySelection()
        {
            TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "SelectingCategoriesFormsFilter");

            // The current picks are rebuilt as TemplateCategory objects carrying only ClientId and
            // Name, so the modal can show them as already selected.
            await TeamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.FormTemplateCategory, SelectedCategories.Select(x => new TemplateCategory{ClientId = x.Key, Name = x.Value}).ToList(), isMultiSelect: true);
        }

        private async Task GoToStateSelection()
        {
            TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "SelectingStateFormsFilter");

            // Only Open and Closed are offered, although None can still be set through
            // ClearStateSelections.
            var allowedStates = new List<FormState>()
            {
                FormState.Open,
                FormState.Closed
            };

            // The current state is passed as a one-item list; when nothing is chosen, that item is
            // None.
            await TeamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.FormStateMultiSelect, new List<FormState>() { SelectedState }, allowedStates);
        }

        private async Task GoToTemplateSelection()
        {
            TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "SelectingTemplateFormsFilter");

            await TeamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.FormTemplate, SelectedTemplates.Select(x => new FormTemplate {ClientId = x.Key, Name = x.Value}).ToList(), isMultiSelect: true);
        }

        private void ClearStateSelections()
        {
            TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "ClearedStateFormsFilter");

            // None is treated throughout as "no state filter".
            SelectedState = FormState.None;
            UpdateCanApply();
        }

        private void ClearTemplateSelections()
        {
            TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "ClearedTemplateFormsFilter");

            // Assigns a new empty list instead of clearing the existing one, so the setter's
            // reference check sees a change and raises notifications.
            SelectedTemplates = new List<KeyValuePair<Guid, string>>();
            UpdateCanApply();
        }

        private void ClearCategorySelections()
        {
            TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "ClearedCategoriesFormsFilter");

            SelectedCategories = new List<KeyValuePair<Guid, string>>();
            UpdateCanApply();
        }

        /// <summary>
        /// Sets CanApply when the state differs from the baseline or either id set differs. Each id
        /// set is compared by count and by whether every selected key occurs in the original, so
        /// order is ignored. For example, original {A, B} against selected {B, A} is no change,
        /// while against {A, C} it is a change because C is missing. Before Initialize has loaded a
        /// baseline, it returns early and leaves CanApply as it was.
        /// </summary>
        private void UpdateCanApply()
        {
            var hasChanges = false;

            if (_currentFilter == null)
            {
                return;
            }

            var originalState = _currentFilter.State;
            if (originalState != SelectedState)
            {
                hasChanges = true;
            }

            // A stored null list counts as empty, so an empty selection matches a filter saved
            // without templates.
            var originalTemplates = _currentFilter.Templates ?? new List<Guid>();
            if (originalTemplates.Count != SelectedTemplates.Count || !SelectedTemplates.All(x => originalTemplates.Any(templateId => x.Key == templateId)))
            {
                hasChanges = true;
            }

            var originalCategories = _currentFilter.Categories ?? new List<Guid>();
            if (originalCategories.Count != SelectedCategories.Count || !SelectedCategories.All(x => originalCategories.Any(categoryId => x.Key == categoryId)))
            {
                hasChanges = true;
            }

            CanApply = hasChanges;
        }

        /// <summary>
        /// With pending changes, an action sheet offers Apply or Discard. Apply saves, and
        /// ApplyFilters pops the page. Discard leaves through the base back navigation. Cancel or
        /// any other result stays on the page.
        /// </summary>
        protected override async void GoBack()
        {
            if (CanApply)
            {
                var result = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, null, FieldLocalization.Apply, FieldLocalization.Discard);

                if (result == FieldLocalization.Apply)
                {
                    await ApplyFilters();
                    // Logged after ApplyFilters has already popped the page.
                    TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "AppliedFormsFilter");

                }
                else if (result == FieldLocalization.Discard)
                {
                    base.GoBack();
                }
            }
            else
            {
                base.GoBack();
            }
        }

        /// <summary>
        /// Writes storage only when there are changes, but always pops with FilterChanged set to
        /// true, so the list is told to refresh even when nothing was saved.
        /// </summary>
        private async Task ApplyFilters()
        {
            if (CanApply)
            {
                // When everything is empty or None, the stored filter is removed instead of saving
                // an empty one; for example, clearing all three parts and applying leaves no
                // filter for the list.
                if (!SelectedTemplates.Any() && !SelectedCategories.Any() && SelectedState == FormState.None)
                {
                    await FilterService.ClearFilterForList(_projectIdentifier.ProjectId, WorkItemEntityType.ProjectForm);
                }
                else
                {
                    var filter = new FormListFilter
                    {
                        State = SelectedState,
                        Templates = SelectedTemplates?.Select(x => x.Key).ToList() ?? new List<Guid>(),
                        Categories = SelectedCategories?.Select(x => x.Key).ToList() ?? new List<Guid>(),
                    };

                    await FilterService.SaveFilterForList(_projectIdentifier.ProjectId, WorkItemEntityType.ProjectForm, filter);
                }
            }

            await TeamNavigationService.Pop(new NavigationParameters { { "FilterChanged", true } });
        }

        /// <summary>
        /// Used in Initialize only for ids already matched by the Any check, so the FirstOrDefault
        /// result passed in is not null there.
        /// </summary>
        private KeyValuePair<Guid, string> TemplateToPair(FormTemplate template)
        {
            return new KeyValuePair<Guid, string>(template.ClientId, template.Name);
        }

        /// <summary>
        /// Mirrors TemplateToPair for categories, with the same guarantee from the Any check in
        /// Initialize.
        /// </summary>
        private KeyValuePair<Guid, string> CategoryToPair(TemplateCategory category)
        {
            return new KeyValuePair<Guid, string>(category.ClientId, category.Name);
        }
    }
}
