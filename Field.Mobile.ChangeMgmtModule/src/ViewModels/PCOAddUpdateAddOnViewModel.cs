/*
 * Drives a form that creates or edits one add-on row under an existing PCO item. Initialize takes
 * the item from the navigation parameters, loads that item's costs and markups, and in edit mode
 * loads the stored add-on through FillValues. The Open…SelectionCommand commands push lookup
 * pages, and OnNavigatedTo takes the chosen values back under matching keys. Choosing an add-on
 * code copies that code's defaults into the form and recalculates the amounts through PCOService.
 * The IsLoading flag stops this while a stored add-on is being loaded. Save either creates or
 * updates the add-on, and GoBackOrCancel asks before discarding changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Threading;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;
using Unity;
using Field.Mobile.Common;
using Prism.Services;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Strings;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Models.Constants;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Helpers;
using Field.Models.Enums;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
	/// <summary>
	/// Net amount, percent and add-on amount each keep an unrounded backing value and expose a
	/// rounded view, and several setters cascade into one another, so the order of assignments
	/// matters.
	/// </summary>
	public class PCOAddUpdateAddOnViewModel : BasePCOSubItemViewModel
	{
		public PCOAddUpdateAddOnViewModel(INavigationService navigationService,
										  IChangeMgmtNavigationService teamNavigationService,
										  IEventAggregator eventAggregator,
										  INavigationMenuViewModel navigationMenuViewModel,
										  ILogger logger)
			: base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
			// Each key string here is the same key that OnNavigatedTo reads back. The cost type
			// lambda reads SelectedPhase?.Id when the command runs, not when it is built, so it
			// passes the phase chosen at that moment.
			OpenAddOnSelectionCommand = new Command(async () => await OpenLookupSelection("AddOnLookup", ChangeLookupTypes.AddOn));
			OpenPhaseSelectionCommand = new Command(async () => await OpenLookupSelection("PhaseLookup", ChangeLookupTypes.Phase));
			OpenCostTypeSelectionCommand = new Command(async () => await OpenLookupSelection("CostTypeLookup", ChangeLookupTypes.CostType, SelectedPhase?.Id));
		}

		#region Properties

		private bool _canSave;
		public bool CanSave
		{
			get => _canSave;
			set
			{
				if (_canSave == value) return;
				_canSave = value;
				RaisePropertyChanged();
			}
		}

		private string _pcoItemDescription;
		public string PCOItemDescription
		{
			get => _pcoItemDescription;
			set
			{
				if (string.Equals(_pcoItemDescription, value, StringComparison.Ordinal)) return;
				_pcoItemDescription = value;
				RaisePropertyChanged();
			}
		}

		private bool _addOnIsSelected;
		public bool AddOnIsSelected
		{
			get => _addOnIsSelected;
			set
			{
				if (_addOnIsSelected == value) return;
				_addOnIsSelected = value;
				RaisePropertyChanged();
			}
		}

		private bool _phaseIsSelected;
		public bool PhaseIsSelected
		{
			get => _phaseIsSelected;
			set
			{
				if (_phaseIsSelected == value) return;
				_phaseIsSelected = value;
				RaisePropertyChanged();
			}
		}

		private bool _isEditMode;
		public bool IsEditMode
		{
			get => _isEditMode;
			set
			{
				if (_isEditMode == value) return;
				_isEditMode = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The `new` modifier hides the base Title, so only code that reaches it through this type
		/// sees this value. It starts as the new-add-on text, and FillValues replaces it in edit
		/// mode.
		/// </summary>
		private string _title = ChangeMgmtLocalization.NewAddOn;
		public new string Title
		{
			get => _title;
			set
			{
				if (string.Equals(_title, value, StringComparison.Ordinal)) return;
				_title = value;
				RaisePropertyChanged();
			}
		}


		/// <summary>
		/// Parses the code out of CalculationMethodText and compares it without regard to case.
		/// Null or empty text gives false, and so does any method that is neither fixed nor
		/// percentage.
		/// </summary>
		public bool IsCalcMethodFixed
		{
			get => (!string.IsNullOrEmpty(CalculationMethodText) && String.Compare(PCOAddOn.ParseCode(CalculationMethodText), ChangeMgmtConstants.CalculationMethod.Fixed, true) == 0);
		}

		public bool IsCalcMethodPercentage
		{
			get => (!string.IsNullOrEmpty(CalculationMethodText) && String.Compare(PCOAddOn.ParseCode(CalculationMethodText), ChangeMgmtConstants.CalculationMethod.Percentage, true) == 0);
		}

		/// <summary>
		/// True only while FillValues applies a stored add-on. The SelectedAddOnCode setter then
		/// skips copying lookup defaults and recalculating, so the stored amounts are not
		/// overwritten.
		/// </summary>
		private bool IsLoading = false;

		private PCOLookupAddOn _selectedAddOnCode;
		public PCOLookupAddOn SelectedAddOnCode
		{
			get { return _selectedAddOnCode; }
			set
			{
				if (Equals(_selectedAddOnCode, value)) return;
				_selectedAddOnCode = value;
				RaisePropertyChanged();
				// This runs after the field is assigned, so AllFieldsEntered sees the new code.
				// This setter is the only place that recomputes CanSave.
				CanSave = AllFieldsEntered();
				AddOnIsSelected = _selectedAddOnCode != null;
				SelectedAddOnCodeText = _selectedAddOnCode?.Display;

				if (!IsLoading)
				{
					CalculationMethodText = _selectedAddOnCode?.CalcMethod;
					BasisText = _selectedAddOnCode?.Basis;
					BasisCostTypeText = _selectedAddOnCode?.BasisCostType;
					// RoundToWholeDollar is set before any amount below. That way the AddOnAmount
					// setter already applies the new rounding rule.
					RoundToWholeDollar = _selectedAddOnCode != null && _selectedAddOnCode.RoundToWholeDollar;

					// With fixed, the lookup's amount is used, or 0 if it has none. With
					// percentage, the lookup stores a fraction that is shown as a whole percent,
					// so 0.05 becomes 5. NetAmount is kept, and the AddOnPercent setter derives
					// the amount from it. Any other method clears the net amount and percent and
					// zeroes the amount.
					if (IsCalcMethodFixed)
					{
						NetAmount = null;
						AddOnPercent = null;
						AddOnAmount = _selectedAddOnCode?.AddOnAmount ?? decimal.Zero;
					}
					else if (IsCalcMethodPercentage)
					{
						AddOnPercent = (_selectedAddOnCode?.AddOnPercent ?? decimal.Zero) * 100;
					}
					else
					{
						NetAmount = null;
						AddOnPercent = null;
						AddOnAmount = decimal.Zero;
					}

					// Recomputes the net amount and add-on amount from the item's loaded costs and
					// markups. It replaces whatever the branches above left in them.
					CalculateAddOn();
				}
			}
		}

		private string _selectedAddOnCodeText;
		public string SelectedAddOnCodeText
		{
			get => _selectedAddOnCodeText;
			set
			{
				if (string.Equals(_selectedAddOnCodeText, value, StringComparison.Ordinal)) return;
				_selectedAddOnCodeText = value;
				RaisePropertyChanged();
			}
		}

		private string _calculationMethodText;
		public string CalculationMethodText
		{
			get => _calculationMethodText;
			set
			{
				if (string.Equals(_calculationMethodText, value, StringComparison.Ordinal)) return;
				_calculationMethodText = value;
				// The two flags are computed from this text, so bindings to them must be told to
				// refresh along with it.
				RaisePropertyChanged(nameof(IsCalcMethodFixed));
				RaisePropertyChanged(nameof(IsCalcMethodPercentage));
				RaisePropertyChanged();
			}
		}

		private string _basisText;
		public string BasisText
		{
			get => _basisText;
			set
			{
				if (string.Equals(_basisText, value, StringComparison.Ordinal)) return;
				_basisText = value;
				RaisePropertyChanged();
			}
		}

		private string _basisCostTypeText;
		public string BasisCostTypeText
		{
			get => _basisCostTypeText;
			set
			{
				if (string.Equals(_basisCostTypeText, value, StringComparison.Ordinal)) return;
				_basisCostTypeText = value;
				RaisePropertyChanged();
			}
		}

		private PCOLookupPhase _selectedPhase;
		public PCOLookupPhase SelectedPhase
		{
			get { return _selectedPhase; }
			set
			{
				if (Equals(_selectedPhase, value)) return;
				_selectedPhase = value;
				RaisePropertyChanged();
				PhaseIsSelected = _selectedPhase != null;
				SelectedPhaseText = _selectedPhase?.Display;
			}
		}

		private string _selectedPhaseText;
		public string SelectedPhaseText
		{
			get => _selectedPhaseText;
			set
			{
				if (string.Equals(_selectedPhaseText, value, StringComparison.Ordinal)) return;
				_selectedPhaseText = value;
				RaisePropertyChanged();
			}
		}

		private PCOLookup _selectedCostType;
		public PCOLookup SelectedCostType
		{
			get { return _selectedCostType; }
			set
			{
				if (Equals(_selectedCostType, value)) return;
				_selectedCostType = value;
				RaisePropertyChanged();
				SelectedCostTypeText = _selectedCostType?.Display;
			}
		}

		private string _selectedCostTypeText;
		public string SelectedCostTypeText
		{
			get => _selectedCostTypeText;
			set
			{
				if (string.Equals(_selectedCostTypeText, value, StringComparison.Ordinal)) return;
				_selectedCostTypeText = value;
				RaisePropertyChanged();
			}
		}

		private decimal? _unroundedNetAmount;
		/// <summary>
		/// Holds the unrounded net amount in _unroundedNetAmount, while NetAmount shows the same
		/// value rounded.
		/// </summary>
		public decimal? _netAmount
		{
			get => _unroundedNetAmount;
			set
			{
				if (Nullable.Equals(_netAmount, value)) return;
				_unroundedNetAmount = value;
				RaisePropertyChanged(nameof(NetAmount));
				RaisePropertyChanged(nameof(_netAmount));
			}
		}
		public decimal? NetAmount
		{
			// Math.Round with a digit count rounds half to even, so a stored 12.345 shows as
			// 12.34.
			get => _netAmount.HasValue ? Math.Round((_netAmount.Value), 2) : (decimal?)null; 
			set
			{
				// The check compares the rounded view. Say 12.341 is stored: setting 12.344 also
				// rounds to 12.34 and is ignored, so 12.341 stays stored.
				if (Nullable.Equals(NetAmount, value)) return;
				_netAmount = value;
				RaisePropertyChanged();
			}
		}


		private decimal? _addOnPercent;
		public decimal? AddOnPercent
		{
			// Holds a whole-number percent, where 7.5 means 7.5 percent, shown rounded to four
			// places. It is divided by 100 whenever it goes into a PCOAddOn.
			get => _addOnPercent.HasValue ? Math.Round((_addOnPercent.Value), 4) : (decimal?)null;
			set
			{
				if (Nullable.Equals(AddOnPercent, value)) return;
				_addOnPercent = value;

				// Only under the percentage method does a new percent drive the amount. With net
				// 200 and percent 5 the amount becomes 200 × 0.05 = 10. A missing net amount
				// counts as 0.
				if (IsCalcMethodPercentage)
				{
					AddOnAmount = NetAmount.GetValueOrDefault() * ((_addOnPercent.GetValueOrDefault() / 100));
				}

				RaisePropertyChanged();
			}
		}

		private decimal _unroundedAddOnAmount = 0.0M;
		/// <summary>
		/// Private twin of AddOnAmount that stores the unrounded amount and notifies for both
		/// names.
		/// </summary>
		private decimal _addOnAmount
		{
			get => _unroundedAddOnAmount;
			set
			{
				if (decimal.Equals(_unroundedAddOnAmount, value)) return;
				_unroundedAddOnAmount = value;
				RaisePropertyChanged(nameof(AddOnAmount));
				RaisePropertyChanged(nameof(_addOnAmount));
			}
		}
		public decimal AddOnAmount
		{
			get
			{
				// Shows the amount rounded half to even to two places, so 10.125 shows as 10.12.
				return Math.Round(_addOnAmount, 2);
			}
			set
			{
				if (decimal.Equals(AddOnAmount, value)) return;

				// With whole-dollar rounding the stored value itself is rounded away from zero, so
				// 10.5 is stored as 11. RoundToWholeDollar must therefore be set before the
				// amount.
				if (RoundToWholeDollar)
				{
					_addOnAmount = Math.Round(value, 0, MidpointRounding.AwayFromZero);
				}
				else
				{
					_addOnAmount = value;
				}

				RaisePropertyChanged();
			}
		}

		private bool _roundToWholeDollar;
		public bool RoundToWholeDollar
		{
			get => _roundToWholeDollar;
			set
			{
				if (_roundToWholeDollar == value) return;
				_roundToWholeDollar = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Unity fills this through property injection. Initialize uses it straight away, so it
		/// must be set before navigation calls Initialize.
		/// </summary>
		private IPCOCostRepository _pcoCostRepository;
		[Dependency]
		public IPCOCostRepository PCOCostRepository
		{
			get => _pcoCostRepository;
			set
			{
				if (Equals(_pcoCostRepository, value)) return;
				_pcoCostRepository = value;
				RaisePropertyChanged();
			}
		}

		private IPCOMarkupRepository _pcoMarkupRepository;
		[Dependency]
		public IPCOMarkupRepository PCOMarkupRepository
		{
			get => _pcoMarkupRepository;
			set
			{
				if (Equals(_pcoMarkupRepository, value)) return;
				_pcoMarkupRepository = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Hold the current item's costs and markups for CalculateAddOn and stay empty until
		/// Initialize loads them. _addOnCount becomes the Position of a newly created add-on.
		/// </summary>
		private List<PCOCost> _costs = new List<PCOCost>();
		private List<PCOMarkup> _markups = new List<PCOMarkup>();
		private int _addOnCount = 0;
		#endregion Properties

		#region Commands

		private ICommand _openPhaseSelectionCommand;
		public ICommand OpenPhaseSelectionCommand
		{
			get => _openPhaseSelectionCommand;
			set
			{
				if (Equals(_openPhaseSelectionCommand, value)) return;
				_openPhaseSelectionCommand = value;
				RaisePropertyChanged();
			}
		}

		private ICommand _openCostTypeSelectionCommand;
		public ICommand OpenCostTypeSelectionCommand
		{
			get => _openCostTypeSelectionCommand;
			set
			{
				if (Equals(_openCostTypeSelectionCommand, value)) return;
				_openCostTypeSelectionCommand = value;
				RaisePropertyChanged();
			}
		}

		private ICommand _openAddOnSelectionCommand;
		public ICommand OpenAddOnSelectionCommand
		{
			get => _openAddOnSelectionCommand;
			set
			{
				if (Equals(_openAddOnSelectionCommand, value)) return;
				_openAddOnSelectionCommand = value;
				RaisePropertyChanged();
			}
		}

		private ICommand _saveAndAddAnotherAddOnCommand;
		public ICommand SaveAndAddAnotherAddOnCommand
		{
			get => _saveAndAddAnotherAddOnCommand;
			set
			{
				if (Equals(_saveAndAddAnotherAddOnCommand, value)) return;
				_saveAndAddAnotherAddOnCommand = value;
				RaisePropertyChanged();
			}
		}

		#endregion Commands

		/// <summary>
		/// Being async void, this gives control back to its caller at the first await. The loads
		/// and FillValues finish later, and exceptions from them do not reach that caller.
		/// </summary>
		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			_projectIdentifier = parameters.GetProjectIdentifierFromParams();

			if (parameters.TryGetParameter<PCOItem>("CurrentItem", out var pcoItem))
			{
				_pcoItem = pcoItem;
				PCOItemDescription = _pcoItem.Description;
				_costs = await PCOCostRepository.ReadPCOCostsByPCOItemId(pcoItem.Id, CancellationToken.None);
				_markups = await PCOMarkupRepository.ReadPCOMarkupsByPCOItemId(pcoItem.Id, CancellationToken.None);
			}

			if (parameters.TryGetParameter<int>("ItemCount", out var count))
			{
				_addOnCount = count;
			}

			// ConfigureAwait(false) lets FillValues go on off the main thread. That is why
			// FillValues moves its property updates back with InvokeOnMainThreadAsync.
			await FillValues(parameters).ConfigureAwait(false);
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);
			// Takes results returned by the lookup pages. A cost type result is reduced to a
			// PCOLookup carrying only its Id and Display.
			if (parameters.TryGetParameter<PCOLookupAddOn>("AddOnLookup", out var addOn))
			{
				SelectedAddOnCode = addOn;
			}

			if (parameters.TryGetParameter<PCOLookupPhase>("PhaseLookup", out var phase))
			{
				SelectedPhase = phase;
			}

			if (parameters.TryGetParameter<PCOLookupCostType>("CostTypeLookup", out var costType))
			{
				SelectedCostType = new PCOLookup { Id = costType.Id, Display = costType.Display };
			}
		}

		private PCOItem _pcoItem;
		private PCOAddOn _pcoAddOn;
		private async Task FillValues(INavigationParameters parameters)
		{
			// Edit mode needs EditMode to be true and an AddOnItemId to be present. A missing
			// EditMode leaves isEditMode false, so the form stays in create mode.
			if (parameters.TryGetParameter("EditMode", out bool isEditMode) & isEditMode
				&& parameters.TryGetParameter("AddOnItemId", out Guid itemId))
			{
				Title = ChangeMgmtLocalization.EditAddOn;
				IsEditMode = isEditMode;

				_pcoAddOn = await PCOService.GetAddOnById(itemId).ConfigureAwait(false);

				// If no add-on is found, the title and edit flag are set anyway but the fields
				// stay empty.
				if (_pcoAddOn != null)
				{
					IsLoading = true;
					await Device.InvokeOnMainThreadAsync(() =>
					{
						// CalculationMethodText is set before the amounts so the AddOnPercent
						// setter sees the loaded method. NetAmount goes in before AddOnPercent so
						// the amount is derived from it: net 1000 and stored 0.075 give percent
						// 7.5 and amount 75.
						SelectedAddOnCode = _pcoAddOn.AddOnCodeId == null ? null : new PCOLookupAddOn { Id = _pcoAddOn.AddOnCodeId, Display = _pcoAddOn.AddOnCode };
						SelectedPhase = _pcoAddOn.PhaseId == null ? null : new PCOLookupPhase { Id = _pcoAddOn.PhaseId, Display = _pcoAddOn.Phase };
						SelectedCostType = _pcoAddOn.CostTypeId == null ? null : new PCOLookup { Id = _pcoAddOn.CostTypeId, Display = _pcoAddOn.CostType };
						RoundToWholeDollar = _pcoAddOn.RoundToWholeDollar;
						BasisText = _pcoAddOn.Basis;
						BasisCostTypeText = _pcoAddOn.BasisCostType;
						CalculationMethodText = _pcoAddOn.CalcMethod;

						if (_pcoAddOn.IsCalcPercentage)
						{
							NetAmount = _pcoAddOn.NetAmount.GetValueOrDefault();
							AddOnPercent = _pcoAddOn.AddOnPercent.HasValue ? _pcoAddOn.AddOnPercent.Value * 100 : decimal.Zero;
						}
						else if (_pcoAddOn.IsCalcFixed)
						{
							AddOnAmount = _pcoAddOn.AddOnAmount.GetValueOrDefault();
						}
					});

					// Cleared only after the main-thread block has finished. Later add-on
					// selections then copy defaults again.
					IsLoading = false;
				}
			}
		}

		/// <summary>
		/// In edit mode nothing is saved unless FillValues found the stored add-on.
		/// </summary>
		protected override async Task Save()
		{
			if (!IsEditMode)
			{
				await SaveForCreate().ConfigureAwait(false);
			}
			else if (_pcoAddOn != null)
			{
				await SaveForEdit().ConfigureAwait(false);
			}
		}

		protected override async Task GoBackOrCancel()
		{
			// The discard prompt appears only when something differs from the starting state. Edit
			// mode compares with the stored add-on, once loaded; otherwise with an empty form.
			bool fieldChanged = IsEditMode && _pcoAddOn != null ? AnyChangesForEdit() : AnyChangesForCreate();
			// DisplayAlertAsync returns true for the Discard button. Choosing Cancel keeps the
			// page open.
			if (fieldChanged && !await PageDialogService.DisplayAlertAsync(string.Empty, FieldLocalization.Unsaved_Changes, FieldLocalization.Discard, FieldLocalization.Cancel))
			{
				return;
			}

			await TeamNavigationService.Pop((INavigationParameters)null, true);
		}

		private async Task SaveForEdit()
		{
			// Copies the stored add-on through the mapper and then overwrites only the fields this
			// form edits. Both the copy and the original are passed to UpdatePCOAddOn.
			PCOAddOn newAddOn = TeamMapper.Instance.Map<PCOAddOn>(_pcoAddOn);

			newAddOn.AddOnAmount = Convert.ToDecimal(AddOnAmount);
			newAddOn.AddOnCode = SelectedAddOnCode?.Display;
			newAddOn.AddOnCodeId = SelectedAddOnCode?.Id;
			// Turns the whole percent back into a fraction, so 7.5 becomes 0.075. A null percent
			// stays null.
			newAddOn.AddOnPercent = AddOnPercent / 100;
			newAddOn.Basis = BasisText;
			newAddOn.BasisCostType = BasisCostTypeText;
			newAddOn.CalcMethod = CalculationMethodText;
			newAddOn.CostType = SelectedCostType?.Display;
			newAddOn.CostTypeId = SelectedCostType?.Id;
			newAddOn.NetAmount = NetAmount;
			newAddOn.Phase = SelectedPhase?.Display;
			newAddOn.PhaseId = SelectedPhase?.Id;
			newAddOn.RoundToWholeDollar = RoundToWholeDollar;

			await PCOService.UpdatePCOAddOn(newAddOn, _pcoAddOn, _projectIdentifier).ConfigureAwait(false);
		}

		private async Task SaveForCreate()
		{
			PCOAddOn newAddOn = new PCOAddOn
			{
				PCOId = _pcoItem.PCOId,
				PCOItemClientId = _pcoItem.ClientId,
				PCOItemId = _pcoItem.Id,
				AddOnAmount = Convert.ToDecimal(AddOnAmount),
				AddOnCode = SelectedAddOnCode?.Display,
				AddOnCodeId = SelectedAddOnCode?.Id,
				AddOnPercent = AddOnPercent / 100,
				Basis = BasisText,
				BasisCostType = BasisCostTypeText,
				CalcMethod = CalculationMethodText,
				CostType = SelectedCostType?.Display,
				CostTypeId = SelectedCostType?.Id,
				NetAmount = NetAmount,
				Phase = SelectedPhase?.Display,
				PhaseId = SelectedPhase?.Id,
				RoundToWholeDollar = RoundToWholeDollar,
				Position = _addOnCount,
			};

			await PCOService.CreatePCOAddOn(newAddOn, _projectIdentifier).ConfigureAwait(false);
		}

		private void CalculateAddOn()
		{
			// Builds a scratch PCOAddOn from the form, with the percent turned into a fraction,
			// for PCOService.CalculateAddOn to work on together with the loaded costs and markups.
			// The net amount and amount are then read back from it.
			PCOAddOn item = new PCOAddOn
			{
				CalcMethod = CalculationMethodText,
				Basis = BasisText,
				BasisCostType = BasisCostTypeText,
				NetAmount = NetAmount,
				AddOnPercent = AddOnPercent / 100,
				AddOnAmount = AddOnAmount
			};

			PCOService.CalculateAddOn(item, _costs, _markups);
			NetAmount = item.NetAmount;
			// Rounds to PCOConstants.DecimalPlaces, away from zero. The AddOnAmount setter may
			// then round again to a whole dollar.
			AddOnAmount = Math.Round(item.AddOnAmount ?? 0, PCOConstants.DecimalPlaces, MidpointRounding.AwayFromZero);
		}

		private void UpdateAddOnAmount()
		{
			// A new amount is derived only when the method is percentage and both inputs are
			// present. Whole-dollar rounding is then applied to whatever amount results.
			if (IsCalcMethodPercentage && NetAmount.HasValue && AddOnPercent.HasValue)
			{
				AddOnAmount = NetAmount.Value * (AddOnPercent.Value / 100);
			}

			if (RoundToWholeDollar)
			{
				AddOnAmount = Math.Round(AddOnAmount, 0, MidpointRounding.AwayFromZero);
			}
		}

		/// <summary>
		/// Compares the form with the stored add-on by ids and amounts. The stored percent is a
		/// fraction, so it is scaled by 100 before it is compared with AddOnPercent.
		/// </summary>
		private bool AnyChangesForEdit()
		{
			const int percentage = 100;
			return 
				_selectedAddOnCode?.Id != _pcoAddOn.AddOnCodeId ||
				_selectedPhase?.Id != _pcoAddOn.PhaseId ||
				_selectedCostType?.Id != _pcoAddOn.CostTypeId ||
				NetAmount != _pcoAddOn.NetAmount ||
				AddOnPercent != _pcoAddOn.AddOnPercent * percentage;
		}

		private bool AnyChangesForCreate()
		{
			// In create mode any chosen lookup or any entered amount counts as a change. Basis and
			// calculation-method texts are not checked, since they only follow the add-on code.
			return
				_selectedAddOnCode != null ||
				_selectedPhase != null ||
				_selectedCostType != null ||
				NetAmount.HasValue ||
				AddOnPercent.HasValue;
		}

		private bool AllFieldsEntered()
		{
			// Only the add-on code is required for CanSave; the phase and cost type are optional.
			return _selectedAddOnCode != null;
		}
	}
}
