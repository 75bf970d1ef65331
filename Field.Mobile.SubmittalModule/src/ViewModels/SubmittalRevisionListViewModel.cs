/*
 * Lists the revisions of one submittal so the user can pick one. Initialize reads the submittal's
 * identifier from the navigation parameters, loads its revisions through the submittal service and
 * fills RevisionList. Revisions appear in ascending revision order, with the currently open item
 * pre-selected. A revision sync event for the same item reloads the list. Choosing a revision
 * marks it selected and pops back, returning its entity identifier under "RevisionSelected".
 */
using Common.Events;
using Field.DTOs.Enums;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.Controls;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.Views;
using Field.Models;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using SlideOverKit;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    public class SubmittalRevisionListViewModel : BaseNavigationAwareViewModel<ISubmittalNavigationService>
    {
        [Dependency]
        public ISubmittalService SubmittalService
        {
            get => _submittalService;
            set
            {
                if (Equals(_submittalService, value)) { return; }

                _submittalService = value;
                RaisePropertyChanged();
            }
        }

        public ObservableRangeCollection<RevisionCellViewModel> RevisionList
        {
            get => _revisionList;
            set
            {
                if (Equals(RevisionList, value)) { return; }

                _revisionList = value;
                RaisePropertyChanged();
            }
        }

        private ObservableRangeCollection<RevisionCellViewModel> _revisionList = new ObservableRangeCollection<RevisionCellViewModel>();
        private Common.Sync.ProjectItemIdentifier _submittalIdentifier;
        private ISubmittalService _submittalService;

        private ICommand _onRevisionSelectedCommand;

        /// <summary>
        /// The tapped cell is passed to OnRevisionSelected, which pops this page.
        /// </summary>
        public ICommand OnRevisionSelectedCommand =>
            _onRevisionSelectedCommand ?? new DelegateCommand<RevisionCellViewModel>(async x => await OnRevisionSelected(x));

        public SubmittalRevisionListViewModel(INavigationService navigationService,
            ISubmittalNavigationService teamNavigationService, 
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        /// <summary>
        /// The identifier must be stored before UpdateList, which uses it both for the query and to
        /// mark the current revision.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _submittalIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.Submittal);

            SetEnterpriseModuleNames(_submittalIdentifier.EnterpriseId);

            await UpdateList();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Reloads only when the event passes the filter in RevisionsUpdatedEvent.
            subscriber.Subscribe<RevisionsSyncSuccessfulEvent, ProjectItemIdentifier>(async x => await RevisionsUpdatedEvent(x));
        }

        private Task OnRevisionSelected(RevisionCellViewModel revVm)
        {
            // Marking the cell before popping keeps the list consistent while the page closes.
            revVm.IsSelected = true;

            // The caller reads the chosen revision from the "RevisionSelected" key.
            NavigationParameters navParams = new NavigationParameters
            {
                { ("RevisionSelected"), revVm.EntityIdentifier }
            };

            return TeamNavigationService.Pop(navParams);
        }

        private async Task UpdateList()
        {
            var submittalRevisions = await SubmittalService.GetSubmittalRevisionsAsync(_submittalIdentifier,
                true);

            // For example, revisions 2, 0 and 1 come out as 0, 1, 2. The Select is lazy, so the
            // cells are built only when ReplaceRange enumerates it on the main thread.
            var revisionList = submittalRevisions.OrderBy(x => x.Revision)
                .Select(x =>
                {
                    var viewModel = new RevisionCellViewModel(x);
                    // Only the revision whose id equals the opened item id starts selected; if
                    // none matches, nothing is selected.
                    if (x.Id == _submittalIdentifier.ItemId)
                    {
                        viewModel.IsSelected = true;
                    }

                    return viewModel;
                });

            // The collection is bound to the view, so it is replaced on the main thread in one
            // range operation.
            Device.BeginInvokeOnMainThread(() => RevisionList.ReplaceRange(revisionList));
        }

        private async Task RevisionsUpdatedEvent(ProjectItemIdentifier identifier)
        {
            // Ignores empty identifiers, other entity types and other items, so syncs elsewhere
            // don't reload this list.
            if (!identifier.IsEmpty() && identifier.ItemEntityType == WorkItemEntityType.Submittal &&
                identifier.ItemId == _submittalIdentifier.ItemId)
            {
                await UpdateList();
            }
        }
    }
}
