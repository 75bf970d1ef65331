/*
 * Collects the user's choices for a PDF export and hands them to the PDF generation page.
 * Initialize reads the target item and whether the cover sheet may be toggled from the navigation
 * parameters. The toggle commands flip the three include flags through their property setters.
 * CreatePdfCommand passes the identifier and the current flags to
 * TeamNavigationService.PushPdfGenerationPage, so Initialize must run before the command is used.
 */
using System;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class GeneratePdfOptionsViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        /// <summary>
        /// All three include flags start true, so every section goes into the PDF unless the user
        /// switches it off.
        /// </summary>
        private bool _includeCoverSheet = true;
        private bool _includeComments = true;
        private bool _includeHistory = true;
        /// <summary>
        /// Stays true unless the navigation parameters carry a "CanToggleCoverSheet" value. It is
        /// exposed for binding only and is not read anywhere in this class.
        /// </summary>
        private bool _canToggleCoverSheet = true;

        /// <summary>
        /// Set only in Initialize and read by GeneratePdf, which dereferences it to get
        /// ItemEntityType.
        /// </summary>
        private ProjectItemIdentifier _generatePdfItemIdentifier;

        public bool IncludeCoverSheet
        {
            get => _includeCoverSheet;
            set
            {
                // The equality guard means PropertyChanged is raised only when the value really
                // changes, so setting the same value twice notifies once.
                if (_includeCoverSheet == value)
                {
                    return;
                }

                _includeCoverSheet = value;
                RaisePropertyChanged();
            }
        }

        public bool IncludeComments
        {
            get => _includeComments;
            set
            {
                if (_includeComments == value)
                {
                    return;
                }

                _includeComments = value;
                RaisePropertyChanged();
            }
        }

        public bool IncludeHistory
        {
            get => _includeHistory;
            set
            {
                if (_includeHistory == value)
                {
                    return;
                }

                _includeHistory = value;
                RaisePropertyChanged();
            }
        }

        public bool CanToggleCoverSheet
        {
            get => _canToggleCoverSheet;
            set
            {
                if (_canToggleCoverSheet == value)
                {
                    return;
                }

                _canToggleCoverSheet = value;
                RaisePropertyChanged();
            }
        }

        public ICommand CloseCommand { get; }
        public ICommand ToggleCoverSheetCommand { get; }
        public ICommand ToggleCommentsCommand { get; }
        public ICommand ToggleHistoryCommand { get; }
        public ICommand CreatePdfCommand { get; }

        public GeneratePdfOptionsViewModel(
            INavigationService navigationService,
            ITeamNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            CloseCommand = new Command(GoBack);
            // Each toggle goes through the property setter rather than the field, so bindings are
            // notified. For example, IncludeCoverSheet true becomes false and raises one
            // PropertyChanged.
            ToggleCoverSheetCommand = new Command(() => IncludeCoverSheet = !IncludeCoverSheet);
            ToggleCommentsCommand = new Command(() => IncludeComments = !IncludeComments);
            ToggleHistoryCommand = new Command(() => IncludeHistory = !IncludeHistory);
            // The async lambda is not awaited by the Command, so Execute returns before the
            // navigation push completes.
            CreatePdfCommand = new Command(async () => await GeneratePdf());
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // The entity type is read first because GetProjectItemIdentifierFromParams needs it to
            // build the identifier.
            var itemType = parameters.GetValue<WorkItemEntityType>("ItemEntityType");
            _generatePdfItemIdentifier = parameters.GetProjectItemIdentifierFromParams(itemType);

            // TryGetValue leaves CanToggleCoverSheet at its current value when the key is absent,
            // which is true for a fresh instance.
            if (parameters.TryGetValue<bool>("CanToggleCoverSheet", out var canToggleCover))
            {
                CanToggleCoverSheet = canToggleCover;
            }
        }

        private async System.Threading.Tasks.Task GeneratePdf()
        {
            // The entity type comes from the stored identifier itself, and the flags are read at
            // the moment of the call. The trailing true is passed as-is.
            await TeamNavigationService.PushPdfGenerationPage(_generatePdfItemIdentifier, _generatePdfItemIdentifier.ItemEntityType, IncludeCoverSheet, IncludeComments, IncludeHistory, true);
        }
    }
}
