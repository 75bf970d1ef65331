/*
 * Lists a project's drawings as cell view models and, when a cell is tapped, opens the revision
 * selection page for that cell's drawing. Initialize reads the project identifier from the
 * navigation parameters, then loads the drawings through the injected drawing service and swaps
 * them into the bound list in one range replacement. The drawing service arrives by Unity property
 * injection, so it has to be set before Initialize runs. A failed load is logged, if a logger
 * exists, instead of being thrown.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Prism.Events;
using Prism.Navigation;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;
using Field.Models.Drawings;

namespace Field.Mobile.DrawingModule.ViewModels
{
    public class DrawingItemSelectionViewModel : BaseNavigationAwareViewModel<IDrawingNavigationService>
    {
        private IDrawingService _drawingService;

        /// <summary>
        /// Unity assigns this property after construction; the setter skips the change notification
        /// when the same instance is assigned again.
        /// </summary>
        [Dependency]
        public IDrawingService DrawingService
        {
            get => _drawingService;
            set
            {
                if (Equals(_drawingService, value)) return;
                _drawingService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The list instance is created once and its contents are replaced with ReplaceRange, so
        /// views bound to this instance see new drawings without the property being reassigned.
        /// </summary>
        private ObservableRangeCollection<DrawingCellViewModel> _drawingList = new ObservableRangeCollection<DrawingCellViewModel>();

        private ProjectIdentifier _projectIdentifier;

        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value)) return;
                _projectIdentifier = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _tappedCommand;

        public ICommand TappedCommand
        {
            get => _tappedCommand;
            set
            {
                if (Equals(_tappedCommand, value)) return;
                _tappedCommand = value;
                RaisePropertyChanged();
            }
        }

        public ObservableRangeCollection<DrawingCellViewModel> DrawingList
        {
            get => _drawingList;
            set
            {
                if (Equals(DrawingList, value)) return;
                _drawingList = value;
                RaisePropertyChanged();
            }
        }
       
        public DrawingItemSelectionViewModel(INavigationService navigationService,
                                            IDrawingNavigationService teamNavigationService,
                                            IEventAggregator eventAggregator,
                                            INavigationMenuViewModel navigationMenuViewModel,
                                            ILogger logger) :
                                            base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // The command receives the tapped cell as its parameter and awaits the navigation.
            TappedCommand = new Command<DrawingCellViewModel>(async x => await TappedCommandMethod(x));
        }

        /// <summary>
        /// Initialize is async void because it overrides a void method, so no caller can await it
        /// or catch its exceptions; the try/catch here is what keeps a load failure from escaping.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // LoadItems reads the ProjectIdentifier property rather than its argument, so this
            // assignment must happen before the call.
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

            try
            {
                await LoadItems(ProjectIdentifier);
            }
            catch (System.Exception ex)
            {
                Logger?.Log(ex.Message);
            }
        }

        public async Task LoadItems(ProjectIdentifier identifier)
        {
            // Drawings are fetched by the ProjectId of the current ProjectIdentifier property.
            List<DrawingItem> drawings = await DrawingService.GetDrawingListAsync(ProjectIdentifier.ProjectId);

            // Each drawing is wrapped in its own cell, and ReplaceRange swaps out everything that
            // was in the list before.
            DrawingList.ReplaceRange(drawings.Select(x => new DrawingCellViewModel(x)));
        }

        private async Task TappedCommandMethod(DrawingCellViewModel cell)
        {
             // Only the drawing itself is passed on, so the next page chooses the revision.
             await TeamNavigationService.PushDrawingRevisionSelectionPage(cell.Drawing);
        }
    }
}
