using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.Interfaces;
using static Field.Mobile.Common.Views.Controls.TeamNavigationBar;
using Field.Mobile.FormModule.Extensions;
using Field.Mobile.FormModule.Helpers;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Models;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Command = Xamarin.Forms.Command;
using Device = Xamarin.Forms.Device;
using Field.Mobile.Common;
using Field.Mobile.Common.Services.Navigation;
using IUnityContainer = Unity.IUnityContainer;

namespace Field.Mobile.FormModule.ViewModels
{
    /// <summary>
    /// Create Form View Model
    /// </summary>
    public class CreateFormViewModel : BaseNavigationAwareViewModel<IFormNavigationService>
    {
        #region Properties

        #region IOC
        /// <summary>
        /// Set by the Unity container through property injection after construction, so it is null
        /// inside the constructor and must not be used there.
        /// </summary>
        [Unity.Dependency]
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

        /// <summary>
        /// Injected by Unity after construction like FormService; only used from the failure branch
        /// of CreateFormInstance.
        /// </summary>
        [Unity.Dependency]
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
        #endregion

        /// <summary>
        /// The select category text
        /// </summary>
        public string SelectCategoryText
        {
            get
            {
                if (SelectedCategory != null)
                {
                    // Only the first entry is shown; the list is always built with exactly one
                    // pair, so an empty list would throw here.
                    return string.Format(Strings.FormLocalization.SelectedTemplateCategoryText, SelectedCategory[0].Value);
                }

                return Strings.FormLocalization.UnselectedTemplateCategoryText;
            }
        }

        /// <summary>
        /// The select form text
        /// </summary>
        public string SelectTemplateText
        {
            get
            {
                if (SelectedTemplate != null)
                {
                    // As with the category text, assumes one entry and reads its name from index
                    // 0.
                    return string.Format(Strings.FormLocalization.SelectedTemplateText,SelectedTemplate[0].Value);
                }

                return Strings.FormLocalization.UnselectedTemplateText;
            }
        }

        /// <summary>
        /// Command from the UI to select category list
        /// </summary>
        public ICommand SelectCategoryCommand
        {
            get => _selectCategoryCommand;
            set
            {
                if (Equals(_selectCategoryCommand, value))
                {
                    return;
                }

                _selectCategoryCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Command from the UI to select form list
        /// </summary>
        public ICommand SelectTemplateCommand
        {
            get => _selectTemplateCommand;
            set
            {
                if (Equals(_selectTemplateCommand, value))
                {
                    return;
                }

                _selectTemplateCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Indicates if we can select a Form.
        /// </summary>
        public bool CanSelectTemplate => SelectedCategory != null;

        /// <summary>
        /// Indicates if we can create a form instance based on the chosen inputs.
        /// </summary>
        public bool CanCreateTemplateInstance
        {
            get => _canCreateTemplateInstance;
            set
            {
                if (_canCreateTemplateInstance == value)
                    return;

                _canCreateTemplateInstance = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The category to use for the new form
        /// </summary>
        public string Category
        {
            get => _category;
            set
            {
                if (string.Equals(_category, value, StringComparison.Ordinal))
                    return;

                _category = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The form to pair with the category for the new form
        /// </summary>
        public string Template
        {
            get => _template;
            set
            {
                if (string.Equals(_template, value, StringComparison.Ordinal))
                    return;

                _template = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The selected template
        /// </summary>
        public List<KeyValuePair<Guid, string>> SelectedTemplate
        {
            get => _selectedTemplate;
            set
            {
                if (Equals(_selectedTemplate, value))
                    return;

                _selectedTemplate = value;
                // The display text is derived from this list, so it is raised together with the
                // list itself.
                RaisePropertyChanged(nameof(SelectTemplateText));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// selected category
        /// </summary>
        public List<KeyValuePair<Guid, string>> SelectedCategory
        {
            get => _selectedCategory;
            set
            {
                if (Equals(_selectedCategory, value))
                    return;

                // Clearing the category to null also makes CanSelectTemplate false and restores
                // the unselected category text.
                _selectedCategory = value;
                RaisePropertyChanged(nameof(SelectCategoryText));
              RaisePropertyChanged(nameof(CanSelectTemplate));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The project level identifier key
        /// </summary>
        private ProjectIdentifier _projectIdentifier
        {
            get => _projectIdentifierBackingField;
            set
            {
                // Uses the default equality comparer so a ProjectIdentifier that compares equal
                // does not raise a change notification.
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifierBackingField, value))
                    return;

                _projectIdentifierBackingField = value;
                RaisePropertyChanged();
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateFormViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="teamNavigationService">The form navigation service.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="navigationMenuViewModel">The navigation menu.</param>
        /// <param name="logger">The logger.</param>
        public CreateFormViewModel(
            INavigationService navigationService,
            IFormNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger
            ) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            SetupTeamNavigationBar( // sets the current navigation bar title, icon and actions for the current page
               leftButtonType: LeftButtonType.Back,
               iconSet: false,
               showLeftButton: false,
               showRightButton: false,
               barTitle: Strings.FormLocalization.Create_Form,
               showDefaultSearchIcon: true
               );

            // The async lambdas are fire-and-forget from the command's point of view, so an
            // exception thrown inside them is not returned to the caller.
            SelectCategoryCommand = new Command(async ()=>await SelectCategory());
            SelectTemplateCommand = new Command(async ()=>await SelectTemplate());
        }

        #endregion

        #region Methods

        /// <summary>
        /// Overridden OnNavigatedTo for when we navigate to this page
        /// </summary>
        /// <param name="parameters">Any parameters passed to our page from the Nav Service.</param>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Base handling runs first so IsNewNavigation and the rest of the base state are
            // available below.
            base.OnNavigatedTo(parameters);

            // this is our first time seeing this page
            if (IsNewNavigation(parameters))
            {
                // The project comes from the first navigation only; later returns from the
                // selection modals carry just the picked item and keep this value.
                _projectIdentifier = parameters.GetProjectIdentifierFromParams();
            }
            else
            {
                // selecting a template
                if (parameters.TryGetParameter("SelectedFormTemplates", out object selectedTemplate))
                {
                    // The template branch runs before the category branch, so if both keys arrive
                    // together the form is created with the old category.
                    TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemDetail", "SelectedTemplate");
                    // The parameter is read as ModelBase for its id and as FormTemplate for its
                    // name; any other type throws an invalid cast.
                    var templateId = ((ModelBase)selectedTemplate).ClientId;
                    SelectedTemplate = new List<KeyValuePair<Guid, string>>() { new KeyValuePair<Guid, string>(templateId, ((FormTemplate)selectedTemplate).Name) };
                    // Picking a template creates the form at once; there is no separate confirm
                    // step.
                    await CreateFormInstance(templateId);
                }

                // selecting a category
                if (parameters.TryGetParameter("SelectedTemplatesCategories", out object selectedCategory))
                {
                    TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemDetail", "SelectedCategory");
                    // A new category makes any earlier template invalid, so SelectedTemplate is
                    // cleared below.
                    SelectedCategory = new List<KeyValuePair<Guid, string>>() { new KeyValuePair<Guid, string>(((TemplateCategory)selectedCategory).ClientId, ((TemplateCategory)selectedCategory).Name) };

                    // reset template back to default so its selected as available
                    SelectedTemplate = null;
                }
            }
        }

        /// <summary>
        /// Creates the final form instance based on the current parameters.
        /// </summary>
        /// <returns>The created form and navigates, otherwise we show an error message</returns>
        public async Task CreateFormInstance(Guid templateId)
        {
            // Requires both selections to be set; either being null or empty throws before the
            // service is called.
            var (createdFormInstance, succeeded) = await FormService
                                                        .CreateFormInstance(_projectIdentifier, SelectedTemplate[0].Key, SelectedCategory[0].Key).ConfigureAwait(false);

            if (succeeded)
            {
                // Elements are created only once the form exists, since they are keyed by the new
                // form's ClientId.
                await FormService.CreateFormElementsForForm(SelectedTemplate[0].Key, createdFormInstance.ClientId).ConfigureAwait(false);
                var createdFormInstanceProjectIdentifier = new ProjectItemIdentifier(createdFormInstance);
                createdFormInstance.AddTelemetryEvent("ItemDetail", "CreatedForm");

                // BeginInvokeOnMainThread because we need to wait for the previous PopAsync to finish executing before pushing new page
                Device.BeginInvokeOnMainThread(async () => await TeamNavigationService.PushFormInstanceDetail(
                        createdFormInstanceProjectIdentifier,
                        CreateMode: true,
                        templateId: templateId
                        ));
            }
            else
            {
                // Shown on the main thread because the await above may have resumed on a worker
                // thread.
                Device.BeginInvokeOnMainThread(async () =>
                    await DialogService.DisplaySnackbar(Strings.FormLocalization.ErrorDuringInstanceCreation));
            }
        }

        /// <summary>
        /// Push the selection list modal for category selection
        /// </summary>
        public async Task SelectCategory()
        {
            TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemDetail", "SelectingCategory");
            // The current selection, if any, is passed so the modal can show it as already chosen;
            // null when nothing has been picked.
            await TeamNavigationService.PushSelectionListModal(_projectIdentifier,  SelectionListType.FormTemplateCategory, SelectedCategory?.Select(x => new TemplateCategory() { ClientId = x.Key, Name = x.Value }).ToList());
        }

        /// <summary>
        /// Push the selection list modal for template (filtered on category) selection
        /// </summary>
        public async Task SelectTemplate()
        {
            TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemDetail", "SelectingTemplate");
            // Needs a selected category; called with none it throws, which is why
            // CanSelectTemplate gates this on SelectedCategory.
            var selectableTemplates = await FormService.GetFormTemplatesForEnterprise(_projectIdentifier.EnterpriseId, SelectedCategory[0].Key).ConfigureAwait(false);

            // The modal is pushed on the main thread because the service call above resumed
            // without the UI context.
            Device.BeginInvokeOnMainThread(async ()=>
            await TeamNavigationService.PushSelectionListModal(_projectIdentifier,  SelectionListType.FormTemplate, currentSelections: SelectedTemplate?.Select(x => new FormTemplate() { ClientId = x.Key, Name = x.Value }).ToList(), visibleItems: selectableTemplates));
        }
        #endregion

#pragma warning disable CS1591

        #region Field Declarations

        /// <summary>
        /// A backing field for IFormService
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private IFormService _formService;

        /// <summary>
        /// A backing field for IDialogService
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private IDialogService _dialogService;

        /// <summary>
        /// A backing field for SelectCategoryCommand
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private ICommand _selectCategoryCommand;

        /// <summary>
        /// A backing field for SelectTemplateCommand
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private ICommand _selectTemplateCommand;

        /// <summary>
        /// A backing field for CanCreateTemplateInstance
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _canCreateTemplateInstance;

        /// <summary>
        /// A backing field for the category
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _category;

        /// <summary>
        /// A backing field for the template
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _template;

        /// <summary>
        /// A backing field for SelectedTemplate
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private List<KeyValuePair<Guid, string>> _selectedTemplate;

        /// <summary>
        /// A backing field for SelectedCategory
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private List<KeyValuePair<Guid, string>> _selectedCategory;

        /// <summary>
        /// A backing field for _projectIdentifier
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private ProjectIdentifier _projectIdentifierBackingField;
        #endregion
#pragma warning restore CS1591
    }
}
