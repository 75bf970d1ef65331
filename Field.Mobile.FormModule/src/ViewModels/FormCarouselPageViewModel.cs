using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.Interfaces;
using static Field.Mobile.Common.Views.Controls.TeamNavigationBar;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Models;
using Field.Models.PullQueryParams;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Command = Xamarin.Forms.Command;
using IUnityContainer = Unity.IUnityContainer;

namespace Field.Mobile.FormModule.ViewModels
{
    /// <summary>
    /// This is our view model class for forms
    /// </summary>
    public class FormCarouselPageViewModel : BaseCarouselPageViewModel<Form, IFormNavigationService>
    {
        #region Properties

        #region IOC
        /// <summary>
        /// Injected by Unity after construction, so it must not be used from the constructor.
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

        [Unity.Dependency]
        public IListFilterService FilterService
        {
            get => _filterService;
            set
            {
                if (Equals(_filterService, value))
                    return;

                _filterService = value;

                RaisePropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// The current sorting option
        /// </summary>
        public SortOption CurrentSort
        {
            get => _currentSort;
            set
            {
                if (_currentSort == value)
                    return;

                _currentSort = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The current sorting direction
        /// </summary>
        public bool IsDescendingSort
        {
            get => _isDescendingSort;
            set
            {
                if (_isDescendingSort == value)
                    return;

                _isDescendingSort = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Right button text
        /// </summary>
        public override string CarouselRightButtonText => (CurrentItem as FormDetailViewModel)?.RightButtonText;

        /// <summary>
        /// Right button text
        /// </summary>
        public override string CarouselSecondaryRightButtonText => (CurrentItem as FormDetailViewModel)?.SecondaryRightButtonText;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FormCarouselPageViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="teamNavigationService">The form navigation service.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="navigationMenuViewModel">The navigation menu.</param>
        /// <param name="unityContainer">The unity container.</param>
        /// <param name="hostedModuleService">The hosted module service.</param>
        /// <param name="logger">The logger.</param>
        public FormCarouselPageViewModel(
            INavigationService navigationService,
            IFormNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            IUnityContainer unityContainer,
            IHostedModuleService hostedModuleService,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, unityContainer, hostedModuleService, logger)
        {
            // Setup the nav bar
            SetupTeamNavigationBar(
                leftButtonType: LeftButtonType.Back,
                iconSet: false,
                showLeftButton: true,
                showRightButton: true,
                barTitle: string.Empty,
                showDefaultSearchIcon: true,
                rightButtonIcon: string.Empty,
                rightButtonImageSource: null,
                rightButtonCommand: new Command(ExecuteEntityActionCommand),
                secondaryRightButtonIcon: string.Empty,
                secondaryRightButtonCommand: new Command(ExecuteEntitySecondaryButtonCommand),
                secondaryRightButtonText: string.Empty,
                showSecondaryRightButtonInMenu: false);

            // Set our carousel images
            CarouselRightButtonImageSource = null;
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        protected override async Task<ISwipeableViewModel> EntityToSwipeableViewModel(Form form)
        {
            // SingleOrDefault throws if more than one hosted module handles forms, and yields null
            // if none does, which then fails on the next use of module.
            var module = HostedModuleService.GetModuleItems().SingleOrDefault(x => x.WorkItemTypes.Contains(DTOs.Enums.WorkItemEntityType.ProjectForm));

            var entityProjectItemIdentifier = new ProjectItemIdentifier(form);

            var viewmodel = await module.GetWorkItemDetailViewModel(entityProjectItemIdentifier, null, _unityContainer, _navigationService);

            // A detail view model that does not implement ISwipeableViewModel becomes null here
            // and fails on the following assignment.
            var swipeableViewModel = viewmodel as ISwipeableViewModel;
            // The identifier is stored on the view model so GetSelectedItem can match it back to
            // an entity by ClientId.
            swipeableViewModel._currentItem = entityProjectItemIdentifier;
            swipeableViewModel.ModuleName = ModuleNames.GetModuleName(module.ModuleName);
            return swipeableViewModel;
        }

        /// <inheritdoc/>
        protected override async Task<List<Form>> GetEntities(System.Threading.CancellationToken ct)
        {
            // Uses the class's own Cts token rather than the ct parameter, so cancelling ct alone
            // does not stop this call.
            var forms = await FormService
                                            .GetFormsForProject(
                                                ProjectIdentifier.ProjectId, Cts.Token).ConfigureAwait(false);

            // Filtering happens only on non-empty search text; a null result from the service
            // stays null in both branches.
            return !string.IsNullOrEmpty(SearchTextFilter)
                        ? forms?.Where(ContainsText).ToList()
                        : forms;
        }

        /// <inheritdoc/>
        protected override Form GetSelectedItem(ProjectItemIdentifier currentProjectItemIdentifier)
        {
            // Returns null when the current item is no longer in Entities, for example after the
            // search filter removes it.
            return Entities.FirstOrDefault(x => x.ClientId == currentProjectItemIdentifier.ItemClientId);
        }

        /// <summary>
        /// Override from base class to trigger PageTitle update after we switch pages
        /// </summary>
        public override void UpdateNavigationBar()
        {
            // Update our nav bar via our base class
            base.UpdateNavigationBar();

            // Override to update our page title after base class updates it to the right value
            PageTitle = CurrentItem?.Title;
        }

        /// <summary>
        /// Determins if the text string contains our filter text string
        /// </summary>
        /// <param name="x">The form to use for comparison</param>
        /// <returns>T/F based on if we found the string in the team</returns>
        private bool ContainsText(Form x)
        {
            // A form matches if any of the three fields contains the text, ignoring case; null
            // fields count as no match, not as an error.
            return x?.ContextId.ToString().Contains_CaseInsensitive(SearchTextFilter) == true
                || x?.Description?.Contains_CaseInsensitive(SearchTextFilter) == true
                || x?.TemplateName?.Contains_CaseInsensitive(SearchTextFilter) == true;
        }
        #endregion

#pragma warning disable CS1591

        #region Field Declarations

        /// <summary>
        /// A private backing field for IFormService
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private IFormService _formService;

        /// <summary>
        /// A private backing field for IListFilterService
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private IListFilterService _filterService;

        /// <summary>
        /// The current sorting option
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private SortOption _currentSort = SortOption.Number;

        /// <summary>
        /// The current sorting direction
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _isDescendingSort = true;
        #endregion
#pragma warning restore CS1591
    }
}
