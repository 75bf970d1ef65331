/*
 * View model for a page that creates a new PCO line item or edits an existing one, then saves it
 * through PCOService. Initialize reads the navigation parameters, loads the parent PCO's title,
 * fills the fields when an existing item is being edited, and decides whether the project is
 * standalone. Each of those steps resumes off the UI thread, so bound properties are set through
 * Device.InvokeOnMainThreadAsync. Lookup pickers open through the three selection commands and
 * hand their choice back to OnNavigatedTo under the same parameter keys. Save, and the
 * unsaved-changes prompt in GoBackOrCancel, both branch on IsEditMode.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Models;
using Field.DTOs.Enums;
using Field.Strings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Prism.Navigation;
using Prism.Events;
using Xamarin.Forms;
using Field.Models.Enums;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public partial class PCOCreateEditLineItemViewModel : BasePCOSubItemViewModel
    {
        private bool _canSave;
        private bool _isStandalone;
        private string _pcoTitle;
        /// <summary>
        /// Stays as the "new" caption unless FillFields loads an existing item, which replaces it
        /// with the edit caption.
        /// </summary>
        private string _title = ChangeMgmtLocalization.NewLineItem;
        private bool _isEditMode;
        private double _calculatedTotal;
        private string _numberText;
        private string _description;
        /// <summary>
        /// Null means the item has no fixed total. In that case UnitPrice edits leave it null and
        /// CanEditUnitPrice reports false.
        /// </summary>
        private double? _fixedTotal;
        private PCOLookup _selectedStatus;
        private PCOLookup _selectedContractBillingItem;
        private double? _quantity;
        private PCOLookup _selectedUnitOfMeasure;
        private double? _unitPrice;
        private string _notes;
        private ProjectItemIdentifier _projectItemIdentifier;
        /// <summary>
        /// The item as loaded from PCOService. It stays unchanged while the user edits.
        /// UpdatePCOItem maps a copy from it, and Save treats a null value in edit mode as "nothing
        /// to update".
        /// </summary>
        private PCOItem _pcoItem;
        private ICommand _openStatusSelectionCommand;
        private ICommand _openContractBillingItemSelectionCommand;
        private ICommand _openUnitOfMeasureSelectionCommand;
        private ICommand _saveAndAddCostCommand;
        private ICommand _saveAndAddAddOnCommand;

        /// <summary>
        /// True only when NumberText is non-empty. It is recomputed only in the NumberText setter.
        /// </summary>
        public bool CanSave
        {
            get => _canSave;
            set
            {
                // Every setter in this class returns early on an equal value, so the view gets no
                // redundant change notifications.
                if (_canSave == value) return;
                _canSave = value;
                RaisePropertyChanged(nameof(CanSave));
            }
        }

        public bool IsStandalone
        {
            get => _isStandalone;
            set
            {
                if (_isStandalone == value) return;
                _isStandalone = value;
                RaisePropertyChanged(nameof(IsStandalone));
            }
        }

        public string SubTitle
        {
            get => _pcoTitle;
            set
            {
                if (string.Equals(_pcoTitle, value, StringComparison.Ordinal)) return;
                _pcoTitle = value;
                RaisePropertyChanged(nameof(SubTitle));
            }
        }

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

        public bool IsEditMode
        {
            get => _isEditMode;
            set
            {
                if (_isEditMode == value) return;
                _isEditMode = value;
                RaisePropertyChanged(nameof(IsEditMode));
            }
        }

        public string NumberText
        {
            get => _numberText;
            set
            {
                if (string.Equals(_numberText, value, StringComparison.Ordinal)) return;
                _numberText = value;
                // Number is the only required field, so CanSave follows it directly.
                CanSave = AllFieldsEntered();
                RaisePropertyChanged();
            }
        }

        public string DescriptionText
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal)) return;
                _description = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Read-only for bindings. It changes only through FillFields, or through the UnitPrice
        /// setter when a fixed total already exists.
        /// </summary>
        public double? FixedTotal => _fixedTotal;

        public PCOLookup SelectedStatus
        {
            get => _selectedStatus;
            set
            {
                if (Equals(_selectedStatus, value)) return;
                _selectedStatus = value;
                RaisePropertyChanged(nameof(SelectedStatus));
                // Keeps the displayed text in step with the lookup. Setting the lookup to null
                // clears the text.
                SelectedStatusText = _selectedStatus?.Display;
            }
        }
        
        private string _selectedStatusText;
        public string SelectedStatusText
        {
            get => _selectedStatusText;
            set
            {
                if (string.Equals(_selectedStatusText, value, StringComparison.Ordinal)) return;
                _selectedStatusText = value;
                RaisePropertyChanged(nameof(SelectedStatusText));
            }
        }

        public PCOLookup SelectedContractBillingItem
        {
            get => _selectedContractBillingItem;
            set
            {
                if (Equals(_selectedContractBillingItem, value)) return;
                _selectedContractBillingItem = value;
                RaisePropertyChanged(nameof(SelectedContractBillingItem));
                SelectedContractBillingItemText = _selectedContractBillingItem?.Display;
            }
        }
        
        private string _selectedContractBillingItemText;
        public string SelectedContractBillingItemText
        {
            get => _selectedContractBillingItemText;
            set
            {
                if (string.Equals(_selectedContractBillingItemText, value, StringComparison.Ordinal)) return;
                _selectedContractBillingItemText = value;
                RaisePropertyChanged(nameof(SelectedContractBillingItemText));
            }
        }

        private int? _scheduleImpact;
        public int? ScheduleImpact
        {
            get => _scheduleImpact;
            set
            {
                // Compares through the getter. Nullable ints box so that two nulls, or two equal
                // values, count as equal.
                if (Equals(ScheduleImpact, value)) return;
                _scheduleImpact = value;
                RaisePropertyChanged(nameof(ScheduleImpact));
            }
        }

        /// <summary>
        /// Read-only here. Its only assignment in this code is the load in FillFields.
        /// </summary>
        public double? Quantity => _quantity;

        public PCOLookup SelectedUnitOfMeasure
        {
            get => _selectedUnitOfMeasure;
            set
            {
                if (Equals(_selectedUnitOfMeasure, value)) return;
                _selectedUnitOfMeasure = value;
                RaisePropertyChanged(nameof(SelectedUnitOfMeasure));
                SelectedUnitOfMeasureText = _selectedUnitOfMeasure?.Display;
            }
        }
        
        private string _selectedUnitOfMeasureText;
        public string SelectedUnitOfMeasureText
        {
            get => _selectedUnitOfMeasureText;
            set
            {
                if (string.Equals(_selectedUnitOfMeasureText, value, StringComparison.Ordinal)) return;
                _selectedUnitOfMeasureText = value;
                RaisePropertyChanged(nameof(SelectedUnitOfMeasureText));
            }
        }

        public double? UnitPrice
        {
            get => _unitPrice;
            set
            {
                if (Equals(UnitPrice, value)) return;
                _unitPrice = value;
                // A fixed total is recomputed from quantity times price, with a missing value
                // counted as 0. For example, quantity 3 and price 2.5 give 7.5, and no quantity
                // gives 0. If the item has no fixed total, it stays null.
                if (_fixedTotal != null)
                {
                    _fixedTotal = _quantity.GetValueOrDefault() * _unitPrice.GetValueOrDefault();
                    RaisePropertyChanged(nameof(CanEditUnitPrice));
                }
                RaisePropertyChanged(nameof(UnitPrice));
                RaisePropertyChanged(nameof(FixedTotal));
            }
        }

        /// <summary>
        /// Unit price is editable only for items that carry a fixed total.
        /// </summary>
        public bool CanEditUnitPrice => FixedTotal != null;
        
        public string NotesText
        {
            get => _notes;
            set
            {
                if (string.Equals(_notes, value, StringComparison.Ordinal)) return;
                _notes = value;
                RaisePropertyChanged();
            }
        }

        public ICommand OpenStatusSelectionCommand
        {
            get => _openStatusSelectionCommand;
            set
            {
                if (Equals(_openStatusSelectionCommand, value)) return;
                _openStatusSelectionCommand = value;
                RaisePropertyChanged(nameof(OpenStatusSelectionCommand));
            }
        }
        public ICommand OpenContractBillingItemSelectionCommand
        {
            get => _openContractBillingItemSelectionCommand;
            set
            {
                if (Equals(_openContractBillingItemSelectionCommand, value)) return;
                _openContractBillingItemSelectionCommand = value;
                RaisePropertyChanged(nameof(OpenContractBillingItemSelectionCommand));
            }
        }
        public ICommand OpenUnitOfMeasureSelectionCommand
        {
            get => _openUnitOfMeasureSelectionCommand;
            set
            {
                if (Equals(_openUnitOfMeasureSelectionCommand, value)) return;
                _openUnitOfMeasureSelectionCommand = value;
                RaisePropertyChanged(nameof(OpenUnitOfMeasureSelectionCommand));
            }
        }
        public ICommand SaveAndAddCostCommand
        {
            get => _saveAndAddCostCommand;
            set
            {
                if (Equals(_saveAndAddCostCommand, value)) return;
                _saveAndAddCostCommand = value;
                RaisePropertyChanged(nameof(SaveAndAddCostCommand));
            }
        }
        public ICommand SaveAndAddAddOnCommand
        {
            get => _saveAndAddAddOnCommand;
            set
            {
                if (Equals(_saveAndAddAddOnCommand, value)) return;
                _saveAndAddAddOnCommand = value;
                RaisePropertyChanged(nameof(SaveAndAddAddOnCommand));
            }
        }

        public PCOCreateEditLineItemViewModel(
            INavigationService navigationService,
            IChangeMgmtNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // The string keys must match the ones OnNavigatedTo reads, because the lookup page
            // returns its selection under the same key.
            OpenStatusSelectionCommand = new Command(async () => await OpenLookupSelection("StatusLookup", ChangeLookupTypes.Status));
            OpenContractBillingItemSelectionCommand = new Command(async () => await OpenLookupSelection("ScheduleOfValueLookup", ChangeLookupTypes.ScheduleOfValue));
            OpenUnitOfMeasureSelectionCommand = new Command(async () => await OpenLookupSelection("UnitOfMeasureLookup", ChangeLookupTypes.UnitOfMeasure));
        }

        /// <summary>
        /// async void, so exceptions from the awaited steps are not observed by the caller. The
        /// order matters: _projectIdentifier must be set before SetFieldVisibility reads it, and
        /// FillFields sets IsEditMode, which Save and GoBackOrCancel rely on later.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            _projectItemIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.PCO);
            // This is the field that Save and SetFieldVisibility use later.
            _projectIdentifier = _projectItemIdentifier.ProjectIdentifier;
            await SetPCOTitle(_projectItemIdentifier).ConfigureAwait(false);
            await FillFields(parameters).ConfigureAwait(false);
            await SetFieldVisibility(_projectIdentifier).ConfigureAwait(false);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Runs when navigation returns from a lookup page. Status is checked on its own, but
            // the contract billing item and unit of measure are exclusive: when both keys are
            // present, only the contract billing item is applied.
            if (parameters.TryGetParameter("StatusLookup", out PCOLookup status))
            {
                SelectedStatus = status;
            }

            if (parameters.TryGetParameter("ScheduleOfValueLookup", out PCOLookup contractBillingItem))
            {
                SelectedContractBillingItem = contractBillingItem;
            }
            else if (parameters.TryGetParameter("UnitOfMeasureLookup", out PCOLookup unitOfMeasure))
            {
                SelectedUnitOfMeasure = unitOfMeasure;
            }
        }

        private async Task SetPCOTitle(ProjectItemIdentifier itemIdentifier)
        {
            var pco = await PCOService.GetPCO(itemIdentifier).ConfigureAwait(false);
            // ConfigureAwait(false) may leave execution on a worker thread, so the bound property
            // is set on the UI thread. A missing PCO gives a null subtitle.
            await Device.InvokeOnMainThreadAsync(() => SubTitle = pco?.Title);
        }

        protected async Task SetFieldVisibility(ProjectIdentifier projectIdentifier)
        {
            var standalone = await PCOService.IsStandalone(projectIdentifier.ProjectId).ConfigureAwait(false);
            await Device.InvokeOnMainThreadAsync(() => IsStandalone = standalone);
        }

        protected async Task FillFields(INavigationParameters parameters)
        {
            // Edit mode needs both a true EditMode flag and a LineItemId. Otherwise the page stays
            // in create mode with empty fields.
            if (parameters.TryGetParameter("EditMode", out bool isEditMode) && isEditMode
                    && parameters.TryGetParameter("LineItemId", out Guid itemId))
            {
                // Set before the item is fetched. If the fetch returns null, the page remains in
                // edit mode with no item, and Save then does nothing.
                IsEditMode = isEditMode;

                _pcoItem = await PCOService.GetPCOItem(itemId).ConfigureAwait(false);

                if (!(_pcoItem is null))
                {
                    await Device.InvokeOnMainThreadAsync(() =>
                    {
                        // _pcoItem has already been checked for null above, so the fallback to 0
                        // applies only to a null CalculatedTotal.
                        _calculatedTotal = _pcoItem?.CalculatedTotal ?? 0;

                        Title = ChangeMgmtLocalization.EditLineItem;
                        NumberText = _pcoItem.Number;
                        DescriptionText = _pcoItem.Description;
                        // Fixed total, quantity and unit price are written to their backing fields
                        // rather than through setters. This way the UnitPrice setter cannot
                        // recompute the loaded fixed total from a quantity that has not been set
                        // yet. Notifications for these fields are raised together at the end of
                        // this block.
                        _fixedTotal = _pcoItem.FixedTotal;
                        // A lookup is built only when the item has an id. A display name without
                        // an id leaves the selection empty.
                        SelectedStatus = !_pcoItem.StatusId.HasValue ? null : new PCOLookup
                        {
                            Id = _pcoItem.StatusId,
                            Display = _pcoItem.Status
                        };
                        SelectedContractBillingItem = !_pcoItem.ContractBillingItemId.HasValue ? null : new PCOLookup
                        {
                            Id = _pcoItem.ContractBillingItemId,
                            Display = _pcoItem.ContractBillingItem
                        };
                        ScheduleImpact = _pcoItem.ScheduleImpact;
                        _quantity = _pcoItem.Quantity;
                        SelectedUnitOfMeasure = !_pcoItem.UnitOfMeasureId.HasValue ? null : new PCOLookup
                        {
                            Id = _pcoItem.UnitOfMeasureId,
                            Display = _pcoItem.UnitOfMeasure
                        };
                        _unitPrice = _pcoItem.UnitPrice;
                        NotesText = _pcoItem.Notes;

                        // These properties were changed through backing fields, so the bindings
                        // are told explicitly. CanEditUnitPrice depends on the freshly loaded
                        // fixed total.
                        RaisePropertyChanged(nameof(CanEditUnitPrice));
                        RaisePropertyChanged(nameof(FixedTotal));
                        RaisePropertyChanged(nameof(UnitPrice));
                        RaisePropertyChanged(nameof(Quantity));
                    });
                }
            }
        }

        protected override async Task Save()
        {
            // IsEditMode alone decides between create and update; it is true only after an
            // existing item was requested in FillFields. An item that was not found is not saved.
            if (IsEditMode && _pcoItem == null)
                return;

            // Update works on a mapped copy of the loaded item. Create builds a new item attached
            // to the parent PCO.
            var item = IsEditMode ? UpdatePCOItem() : GetNewPCOItem();

            if (!IsEditMode)
            {
                await PCOService.CreatePCOItem(item, _projectIdentifier).ConfigureAwait(false);
            }
            else
            {
                await PCOService.UpdatePCOItem(item, _projectIdentifier).ConfigureAwait(false);
            }
        }

        protected PCOItem UpdatePCOItem()
        {
            // Edits go onto a new object mapped from the loaded item, so _pcoItem keeps the loaded
            // values for comparison. Members not assigned below keep whatever the mapping
            // produced.
            var item = TeamMapper.Instance.Map<PCOItem>(_pcoItem);

            item.ContractBillingItem = SelectedContractBillingItem?.Display;
            item.ContractBillingItemId = SelectedContractBillingItem?.Id;
            item.Description = DescriptionText;
            item.Number = NumberText;
            item.FixedTotal = FixedTotal;
            item.Notes = NotesText;
            // The HTML notes receive the same plain text as Notes.
            item.NotesHtml = NotesText;
            item.Quantity = Convert.ToDouble(Quantity);
            item.ScheduleImpact = ScheduleImpact;
            item.Status = SelectedStatus?.Display;
            item.StatusId = SelectedStatus?.Id;
            item.UnitOfMeasure = SelectedUnitOfMeasure?.Display;
            item.UnitOfMeasureId = SelectedUnitOfMeasure?.Id;
            item.UnitPrice = UnitPrice;

            return item;
        }

        protected PCOItem GetNewPCOItem() =>
            new PCOItem
            {
                PCOId = _projectItemIdentifier.ItemClientId,
                ContractBillingItem = SelectedContractBillingItem?.Display,
                ContractBillingItemId = SelectedContractBillingItem?.Id,
                Description = DescriptionText,
                FixedTotal = FixedTotal,
                Notes = NotesText,
                NotesHtml = NotesText,
                Number = NumberText,
                Quantity = Convert.ToDouble(Quantity),
                ScheduleImpact = ScheduleImpact,
                Status = SelectedStatus?.Display,
                StatusId = SelectedStatus?.Id,
                UnitOfMeasure = SelectedUnitOfMeasure?.Display,
                UnitOfMeasureId = SelectedUnitOfMeasure?.Id,
                UnitPrice = UnitPrice
            };

        protected override async Task GoBackOrCancel()
        {
            // Create mode counts any filled field as a change. Edit mode uses its own comparison.
            var anyChanges = (IsEditMode) ? AnyChangesForEdit() : AnyChangesForCreate();
            // DisplayAlertAsync returns true when Discard is chosen. If the user cancels while
            // there are changes, the page stays open. Without changes, it closes with no prompt.
            if (anyChanges && !await PageDialogService.DisplayAlertAsync(string.Empty, FieldLocalization.Unsaved_Changes, FieldLocalization.Discard, FieldLocalization.Cancel))
            {
                return;
            }
            await TeamNavigationService.Pop(null, true);
        }

        /// <summary>
        /// Returns true when at least one field holds a value. For example, typing only notes makes
        /// it true. Empty strings count the same as null, so clearing a typed number returns it to
        /// the unchanged state.
        /// </summary>
        protected bool AnyChangesForCreate()
        {
            return !(string.IsNullOrEmpty(_numberText)
                && string.IsNullOrEmpty(_description)
                && _fixedTotal == null
                && _selectedStatus == null
                && _selectedContractBillingItem == null
                && ScheduleImpact == null
                && _quantity == null
                && _selectedUnitOfMeasure == null
                && _unitPrice == null
                && string.IsNullOrEmpty(_notes));
        }

        /// <summary>
        /// Number is the single required field for enabling save.
        /// </summary>
        private bool AllFieldsEntered()
        {
            return !string.IsNullOrEmpty(_numberText);
        }
    }
}
