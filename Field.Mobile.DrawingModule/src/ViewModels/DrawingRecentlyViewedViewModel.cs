/*
 * Loads a project's recently viewed drawings and shows them newest first as cell view models in a
 * bound list. Initialize reads the project identifier from the navigation parameters, asks the
 * project service for that project's recent drawings, sorts them by timestamp and swaps them into
 * the existing collection on the main thread. A tap is passed on to the tapped cell's own
 * selection command, which carries the navigation and hosted module services handed to each cell.
 * The project and hosted module services are set by the Unity container through their properties,
 * so they must be in place before Initialize runs.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Prism.Events;
using Field.Mobile.Common.Services.Navigation;
using Prism.Navigation;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DrawingModule.ViewModels
{
    public class DrawingRecentlyViewedViewModel : BaseNavigationAwareViewModel<IDrawingNavigationService>
    {
        #region Payload
        private IProjectService _projectService;
        private IHostedModuleService _hostedModuleService;
        private ICommand _tappedCommand;
        /// <summary>
        /// Set in Initialize; only its ProjectId is used here.
        /// </summary>
        private ProjectIdentifier _projectIdentifier;
        /// <summary>
        /// Created once and kept; GetRecentRecords replaces its contents rather than assigning a
        /// new collection, so bindings keep the same instance.
        /// </summary>
        private ObservableRangeCollection<RecentRecordCellViewModel> _recentlyViewedItems = new ObservableRangeCollection<RecentRecordCellViewModel>();
        #endregion
        #region Properties
        /// <summary>
        /// Injected by the Unity container after construction; the setter raises a change only when
        /// a different instance arrives.
        /// </summary>
        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value))
                {
                    return;
                }

                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        [Dependency]
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set
            {
                if (Equals(_hostedModuleService, value))
                {
                    return;
                }

                _hostedModuleService = value;
                RaisePropertyChanged(nameof(HostedModuleService));
            }
        }
        #endregion

        #region Public Properties
        public ICommand TappedCommand
        {
            get => _tappedCommand;
            set
            {
                if (Equals(_tappedCommand, value))
                {
                    return;
                }
                _tappedCommand = value;
                RaisePropertyChanged(nameof(TappedCommand));
            }
        }
        public ObservableRangeCollection<RecentRecordCellViewModel> RecentlyViewedItems
        {
            get => _recentlyViewedItems;
            set
            {
                if (Equals(_recentlyViewedItems, value))
                {
                    return;
                }

                _recentlyViewedItems = value;
                RaisePropertyChanged(nameof(RecentlyViewedItems));
            }
        }
        #endregion

        public DrawingRecentlyViewedViewModel(INavigationService navigationService, IDrawingNavigationService teamNavigationService,
            IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) :
            base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            TappedCommand = new Command<RecentRecordCellViewModel>(OpenDrawing);
        }

        /// <summary>
        /// async void: the caller does not wait for the fetch, so the list fills some time after
        /// Initialize returns.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();
            // ConfigureAwait(false) lets the rest of the fetch run off the UI thread, which is why
            // GetRecentRecords dispatches the list update.
            await GetRecentRecords(_projectIdentifier.ProjectId).ConfigureAwait(false);

            
        }

        private void OpenDrawing(RecentRecordCellViewModel recentRecord)
        {
            // A null tap, such as a cleared selection, is ignored.
            if (recentRecord != null)
            {
                // Opening the drawing is left to the cell, which holds the navigation and hosted
                // module services it was built with.
                recentRecord.SelectedRecentRecordCommand.Execute(recentRecord);
            }
        }

        private async Task GetRecentRecords(int projectId)
        {
            var recentRecords = await ProjectService.GetRecentDrawings(projectId).ConfigureAwait(false);
            // Newest first: timestamps 09:00, 11:00 and 10:00 come out as 11:00, 10:00, 09:00.
            recentRecords = recentRecords.OrderByDescending(record => record.TimeStamp).ToList();
            // The bound collection must change on the main thread, and the awaited call above may
            // have resumed on a pool thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                // Each record gets the team navigation and hosted module services so its cell can
                // open itself when tapped.
                RecentlyViewedItems.ReplaceRange(recentRecords.Select(x => new RecentRecordCellViewModel(x, TeamNavigationService, HostedModuleService)));
            });
        }
    }
}
