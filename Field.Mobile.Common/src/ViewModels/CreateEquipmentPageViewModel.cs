using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// View model for a page that creates one piece of equipment from a typed description. Saving
    /// checks that the description is present and not already used, sends the new equipment through
    /// the equipment service, then pops back with it. Closing instead reopens the equipment
    /// selection list.
    /// </summary>
    public class CreateEquipmentPageViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        #region Properties
        /// <summary>
        /// Only FormIsValid and the duplicate check assign this, each with its own localized
        /// message, so the view shows whichever check failed last.
        /// </summary>
        private string _descriptionErrorText;
        public string DescriptionErrorText
        {
            get => _descriptionErrorText;
            set
            {
                // Ordinal comparison means "Pump" to "pump" counts as a change and raises the
                // event, while assigning an identical string raises nothing.
                if (String.Equals(_descriptionErrorText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _descriptionErrorText = value;
                RaisePropertyChanged(nameof(DescriptionErrorText));
            }
        }
        private string _descriptionText;
        public string DescriptionText
        {
            get => _descriptionText;
            set
            {
                if (String.Equals(_descriptionText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _descriptionText = value;
                RaisePropertyChanged(nameof(DescriptionText));
            }
        }
        private ProjectIdentifier _projectIdentifier;
        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                // Listeners are notified only when the new identifier is not equal to the stored
                // one by its own Equals.
                if (_projectIdentifier.Equals(value)) return;
                _projectIdentifier = value;
                RaisePropertyChanged(nameof(ProjectIdentifier));
            }
        }
        private ICommand _saveCommand;
        /// <summary>
        /// Built on first read and then reused, so bindings always see the same instance. Each
        /// execution awaits the whole save flow: validation, duplicate lookup, send, then
        /// navigation.
        /// </summary>
        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new Command(async () => await SaveAndSelectEquipment()));
        private ICommand _closeCommand;
        /// <summary>
        /// Runs synchronously from the command's point of view; the actual navigation is queued to
        /// the main thread inside the method.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new Command(GoBackToEquipmentSelectPage));
        private IEquipmentService _equipmentService;
        public IEquipmentService EquipmentService
        {
            get => _equipmentService;
            set
            {
                if (Equals(_equipmentService, value))
                {
                    return;
                }

                _equipmentService = value;
                RaisePropertyChanged(nameof(EquipmentService));
            }
        }
        private INavigationParameters _previousSelectionListNavParams;
        public INavigationParameters PreviousSelectionListNavParams
        {
            get => _previousSelectionListNavParams;
            set
            {
                if (Equals(_previousSelectionListNavParams, value))
                {
                    return;
                }

                _previousSelectionListNavParams = value;
                // Also notifies for CloseCommand, because closing reads these parameters to
                // restore the list's earlier selections.
                RaisePropertyChanged(nameof(CloseCommand));
                RaisePropertyChanged(nameof(PreviousSelectionListNavParams));
            }
        }
        #endregion

        public CreateEquipmentPageViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger, IEquipmentService equipmentService) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // Assigned through the property, so the usual change notification fires during
            // construction.
            EquipmentService = equipmentService;
        }

        #region INavigationAware
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // The project identifier supplies the enterprise and business unit ids for new
            // equipment and the context for the selection list modal.
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            // These parameters are optional; without them the property stays null and closing
            // reopens the list with no prior selections.
            if (parameters.TryGetValue(CreateEditListNavParams.PreviousCreateEditListNavParams, out INavigationParameters previousSelectionListNavParams))
            {
                PreviousSelectionListNavParams = previousSelectionListNavParams;
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (IsNewNavigation(parameters))
            {
            }
        }
        #endregion

        #region Helpers
        public void GoBackToEquipmentSelectPage()
        {
            var previousSelections = new List<object>();
            // Comparing with true covers a null property: the null-conditional yields null, which
            // is not true, so the empty list is kept.
            if (PreviousSelectionListNavParams?.ContainsKey(CreateEditListNavParams.InitialSelectedItems) == true)
            {
                // If the stored value is not a List<object>, the as cast gives null, and that null
                // is what gets passed to the modal.
                previousSelections = PreviousSelectionListNavParams[CreateEditListNavParams.InitialSelectedItems] as List<object>;
            }
            // The push is dispatched to the UI thread and not awaited, so this method returns
            // before the modal appears.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await TeamNavigationService.PushSelectionListModal(ProjectIdentifier, SelectionListType.Equipment, previousSelections, null, false, null, null, null, true);
            });
        }
        public async Task SaveAndSelectEquipment()
        {
            // The && short-circuits, so an empty description never reaches the service lookup.
            // Equipment is created and sent only when both checks pass.
            if (FormIsValid() && await EquipmentWithIdenticalDescriptionDoesNotAlreadyExist())
            {
                var equipment = CreateEquipment();
                await EquipmentService.SendEquipment(equipment);
                await NavigateBackToCreateEditForm(equipment);
            }
        }
        public async Task<bool> EquipmentWithIdenticalDescriptionDoesNotAlreadyExist()
        {
            // Any non-null match for the exact description text counts as a duplicate, whatever
            // else the stored equipment holds.
            var result = await EquipmentService.GetEquipmentFromDescription(DescriptionText);
            if (result == null)
            {
                return true;
            }
            //Description is not unique
            DescriptionErrorText = DailyLogLocalization.EquipmentDescriptionDuplicateError;
            return false;
        }
        public Equipment CreateEquipment()
        {
            // Only the description and the two ids taken from the project identifier are set here.
            return new Equipment
            {
                Description = DescriptionText,
                EnterpriseId = ProjectIdentifier.EnterpriseId,
                BusinessUnitId = ProjectIdentifier.BusinessUnitId
            };
        }
        public async Task NavigateBackToCreateEditForm(Equipment createdEquipment)
        {
            // Hands the created equipment to the navigation service, which handles returning to
            // the previous form.
            await TeamNavigationService.PopFromCreateEquipmentPage(createdEquipment);
        }
        public bool FormIsValid()
        {
            //Check that DescriptionText field is populated
            if (!string.IsNullOrEmpty(DescriptionText))
            {
                return true;
            }

            DescriptionErrorText = DailyLogLocalization.EquipmentDescriptionError;
            return false;
        }
        #endregion
    }
}
