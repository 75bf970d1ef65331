/*
 * Edits the percent of an existing PCO markup, loaded by id from the navigation parameters, and
 * saves it back through PCOService. Initialize reads the project identifier and then runs
 * FillValues, which fills the bound properties on the main thread. Each change to MarkupPercent
 * recalculates MarkupAmount from NetAmount and refreshes CanSave, using the loaded markup as the
 * baseline. A cost type picked on the lookup page comes back through OnNavigatedTo. Going back
 * asks for confirmation when the percent differs from the loaded one.
 */
using System;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using System;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Navigation;
using Field.Mobile.Common.Sync;
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Navigation;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public class PCOUpdateMarkupViewModel : BasePCOSubItemViewModel
    {
        /// <summary>
        /// Set once by FillValues and kept unchanged. It is the baseline for AnyChangesForEdit and
        /// the source that Save maps from.
        /// </summary>
        private PCOMarkup _pcoMarkup;

        private bool _canSave;
        /// <summary>
        /// Only the MarkupPercent setter recalculates this, so edits to the other fields leave it
        /// as it was.
        /// </summary>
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

        private PCOLookup _selectedCostType;
        public PCOLookup SelectedCostType
        {
            get
            {
                return _selectedCostType;
            }
            set
            {
                if (Equals(_selectedCostType, value)) return;
                _selectedCostType = value;
                RaisePropertyChanged();
                // Keeps the displayed text in step with the lookup; a null lookup clears the text.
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

        public decimal _netAmount { get; set; } = 0.0m;
        public decimal NetAmount
        {
            get
            {
                return Math.Round(_netAmount, 2);
            }
            set
            {
                // The check uses the rounded getter, so with 10.004 stored, setting 10.00 counts
                // as no change and is ignored.
                if (Equals(NetAmount, value)) return;
                _netAmount = value;
                RaisePropertyChanged();
            }
        }

        private decimal _markupPercent { get; set; } = 0.0m;
        public decimal MarkupPercent
        {
            get
            {
                // Held as a whole-number percent (15 means 15%), shown to four places: 12.34567
                // reads as 12.3457.
                return Math.Round(_markupPercent, 4);
			}
			set
            {
				if (Equals(MarkupPercent, value)) return;
				_markupPercent = value;
                // Uses NetAmount as already set, e.g. 1234.56 * (10 / 100) = 123.456, which the
                // MarkupAmount getter shows as 123.46.
                MarkupAmount = NetAmount * (_markupPercent / 100.0m);
                CanSave = AnyChangesForEdit();
                RaisePropertyChanged();
            }
        }

        private decimal _markupAmount { get; set; } = 0.0m;
		public decimal MarkupAmount
		{
			get
			{
				return Math.Round(_markupAmount, 2);
			}
			set
			{
				if (Equals(MarkupAmount, value)) return;
                // Whole-dollar rounding applies to incoming values: 123.456 becomes 123 and 122.5
                // becomes 123, since midpoints go away from zero.
                if(RoundToWholeDollar)
                {
                    _markupAmount = Math.Round(value, 0, MidpointRounding.AwayFromZero);
                }
                else
                {
                    _markupAmount = value;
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

        private ICommand _saveAndAddAnotherMarkupCommand;
        public ICommand SaveAndAddAnotherMarkupCommand
        {
            get => _saveAndAddAnotherMarkupCommand;
            set
            {
                if (Equals(_saveAndAddAnotherMarkupCommand, value)) return;
                _saveAndAddAnotherMarkupCommand = value;
                RaisePropertyChanged();
            }
        }

        public PCOUpdateMarkupViewModel(INavigationService navigationService, 
                                        IChangeMgmtNavigationService teamNavigationService, IEventAggregator eventAggregator, 
                                        INavigationMenuViewModel navigationMenuViewModel, 
                                        ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // The lookup key is the same one OnNavigatedTo reads when the selection page returns.
            OpenCostTypeSelectionCommand = new Command(async () =>
                await OpenLookupSelection("CostTypeLookup", ChangeLookupTypes.CostType));

            GoBackOrCancelCommand = new Command(async () => await GoBackOrCancel());
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();

            // ConfigureAwait(false) lets the rest of the load resume off the UI thread, which is
            // why FillValues marshals its property writes.
            await FillValues(parameters).ConfigureAwait(false);
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

			if (parameters.TryGetParameter("CostTypeLookup", out PCOLookup lookup))
			{
                SelectedCostType = lookup;
			}
        }

        private async Task FillValues(INavigationParameters parameters)
        {
            if(parameters.TryGetParameter("MarkupItemId", out Guid itemId))
            {
                _pcoMarkup = await PCOService.GetMarkupById(itemId).ConfigureAwait(false);

                // With no markup found, _pcoMarkup stays null; the change check then finds no
                // change, so save stays hidden.
                if (_pcoMarkup != null)
                {
                    // These setters raise property-changed events for bound views, so they run on
                    // the main thread.
                    await Device.InvokeOnMainThreadAsync(() =>
                    {
                        SelectedCostType = _pcoMarkup.CostType == null ? null : new PCOLookup() { Id = _pcoMarkup.CostTypeId, Display = _pcoMarkup.CostType };
                        // The order matters. RoundToWholeDollar and NetAmount must be set before
                        // MarkupPercent, whose setter computes MarkupAmount from them. The stored
                        // MarkupAmount is then applied last.
                        RoundToWholeDollar = _pcoMarkup.RoundToWholeDollar;
                        NetAmount = _pcoMarkup.NetAmount ?? 0;
                        // The stored percent is a fraction: 0.15 becomes 15 here, and it matches
                        // the baseline, so CanSave stays false after loading.
                        MarkupPercent = (_pcoMarkup.MarkupPercent ?? 0) * 100.0m;
                        MarkupAmount = _pcoMarkup.MarkupAmount ?? 0;
                    });
                }
            }
        }

        protected override async Task Save()
        {
            var updatedMarkup = TeamMapper.Instance.Map<PCOMarkup>(_pcoMarkup);

            // Turns the whole-number percent back into a fraction (15 becomes 0.15). Only the
            // percent and amount are taken from the form.
            updatedMarkup.MarkupPercent = MarkupPercent / 100.0m;
            updatedMarkup.MarkupAmount = MarkupAmount;

            await PCOService.UpdatePCOMarkup(updatedMarkup, _projectIdentifier).ConfigureAwait(false);
        }

		protected override async Task GoBackOrCancel()
		{
			// True means there are unsaved changes that could keep the page open.
			var cancelNavigation = AnyChangesForEdit();

			if (cancelNavigation)
				cancelNavigation = !await PageDialogService.DisplayAlertAsync(string.Empty, Strings.FieldLocalization.Unsaved_Changes, Strings.FieldLocalization.Discard, Strings.FieldLocalization.Cancel);

			if (cancelNavigation)
			{
				return;
			}

			await TeamNavigationService.Pop();
		}

        private bool AnyChangesForEdit()
        {
            // Compares the raw percent with the loaded one scaled to the same whole-number form;
            // net and amount changes are not counted. Before a markup is loaded nothing counts.
            if (_pcoMarkup == null)
                return false;

            // Uses the raw field, not the rounded getter, so 15.00004 counts as a change even
            // though it shows as 15.
            if (_markupPercent != (_pcoMarkup.MarkupPercent ?? 0) * 100.0m)
                return true;

            return false;
        }

    }
}
