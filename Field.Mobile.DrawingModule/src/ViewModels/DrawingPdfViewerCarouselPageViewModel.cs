/*
 * Shows a project's drawings as a swipeable carousel of PDF viewer pages, with previous and next
 * arrow buttons. The position and visibility of the arrows depend on the device orientation, the
 * zoom state of the PDF, and whether swiping is allowed. Initialize stores the optional area and
 * discipline ids and the recent-record flag before the base initialization runs. GetEntities and
 * EntityToSwipeableViewModel supply the carousel's drawings and their page view models. Zoom,
 * swipe-refresh and exit events from the viewer update IsPdfZoomedOut and IsSwipingEnabled, which
 * drive the arrow visibility properties, and Navigate asks the current page to save or cancel
 * before it moves.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.Interfaces;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Field.Models.Drawings;
using Field.Mobile.Common.Events;
using Field.Mobile.DrawingModule.Helpers;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.DrawingModule.ViewModels
{
    /// <summary>
    /// CurrentItem is cast to DrawingPdfViewerViewModel throughout, so the pages built by
    /// EntityToSwipeableViewModel are used as that type.
    /// </summary>
    public class DrawingPdfViewerCarouselPageViewModel : BaseNextPreviousCarouselViewModel<DrawingItem, IDrawingNavigationService>, IConfirmDeepLinkNavigationAsync
    {
        private IDrawingService _drawingService;
        /// <summary>
        /// Unity sets this by property injection, and GetEntities calls it to load the drawings.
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

        #region Navigation Buttons

        private ICommand _navigateBackwardsCommand;

        public ICommand NavigateBackwardsCommand
        {
            get => _navigateBackwardsCommand;
            set
            {
                if (Equals(_navigateBackwardsCommand, value)) return;

                _navigateBackwardsCommand = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _navigateForwardsCommand;
        public ICommand NavigateForwardsCommand
        {
            get => _navigateForwardsCommand;
            set
            {
                if (Equals(_navigateForwardsCommand, value)) return;
                _navigateForwardsCommand = value;
                RaisePropertyChanged();
            }
        }

        private bool _isLandscape;
        /// <summary>
        /// The two mode-specific arrow visibility properties are computed from IsLandscape, so the
        /// setter raises their names as well as its own.
        /// </summary>
        public bool IsLandscape
        {
            get => _isLandscape;
            set
            {
                if (_isLandscape == value) return;
                _isLandscape = value;
                RaisePropertyChanged(nameof(AreCarouselArrowsVisible_LandscapeMode));
                RaisePropertyChanged(nameof(AreCarouselArrowsVisible_PortraitMode));
                RaisePropertyChanged(nameof(IsLandscape));
            }
        }

        /// <summary>
        /// Gap, in device-independent units, between the screen center and the inner edge of each
        /// portrait arrow; ArrowWidth is used for both orientations.
        /// </summary>
        private const double ArrowButtonSpacingInPortrait = 50;
        public const double ArrowWidth = 70;

        /// <summary>
        /// These Xamarin.Forms layout constraints are set only by SetupArrowDimensions.
        /// </summary>
        private Constraint _arrowLeftPortraitX;
        public Constraint ArrowLeftPortraitX
        {
            get => _arrowLeftPortraitX;
            set
            {
                if (Equals(_arrowLeftPortraitX, value)) return;
                _arrowLeftPortraitX = value;
                RaisePropertyChanged();
            }
        }

        private Constraint _arrowRightPortraitX;
        public Constraint ArrowRightPortraitX
        {
            get => _arrowRightPortraitX;
            set
            {
                if (Equals(_arrowRightPortraitX, value)) return;
                _arrowRightPortraitX = value;
                RaisePropertyChanged();
            }
        }

        private Constraint _arrowLandscapeY;
        public Constraint ArrowLandscapeY
        {
            get => _arrowLandscapeY;
            set
            {
                if (Equals(_arrowLandscapeY, value)) return;
                _arrowLandscapeY = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Worked example: a 400-wide portrait window has center 200, so the left arrow's X is 200
        /// - 70 - 50 = 80 and the right arrow's X is 250, leaving each inner edge 50 from the
        /// center. In landscape, an 800-high display gives center 400 and Y = 400 - 70 = 330.
        /// </summary>
        public void SetupArrowDimensions()
        {
            var currentWindowWidth = RuntimePlatformService.GetWindowWidth();
            // The display height is reported in pixels, so dividing by the density converts it to
            // the same device-independent units as the width.
            var currentWindowHeight = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;

            var deviceCenterX = currentWindowWidth / 2.0;
            var deviceCenterY = currentWindowHeight / 2.0;

            // The sizes are computed on the calling thread, but the bound constraint properties
            // are assigned on the main thread because their setters raise change notifications for
            // the UI.
            Device.BeginInvokeOnMainThread(() =>
            {
                // Only the constraints for the current orientation are recomputed; the constraints
                // for the other orientation keep their last values until the orientation changes.
                if (IsLandscape)
                {
                    ArrowLandscapeY = Constraint.Constant(deviceCenterY - ArrowWidth); 
                }
                else
                {
                    ArrowLeftPortraitX = Constraint.Constant(deviceCenterX - ArrowWidth - ArrowButtonSpacingInPortrait);
                    ArrowRightPortraitX = Constraint.Constant(deviceCenterX + ArrowButtonSpacingInPortrait);
                }
            });
        }
        
        /// <summary>
        /// These values are computed, not stored, so every setter that changes an input has to
        /// raise these names explicitly.
        /// </summary>
        public bool AreCarouselArrowsVisible_LandscapeMode => AreCarouselArrowsVisible && IsLandscape;

        public bool AreCarouselArrowsVisible_PortraitMode => AreCarouselArrowsVisible && !IsLandscape;

        /// <summary>
        /// IsSwipingEnabled comes from the base class and is recalculated in
        /// RefreshCarouselIsSwipingEnabled.
        /// </summary>
        public bool AreCarouselArrowsVisible => IsPdfZoomedOut && IsSwipingEnabled;

        /// <summary>
        /// Starts true so the arrows can appear before the first zoom event arrives.
        /// </summary>
        private bool _isPdfZoomedOut = true;
        public bool IsPdfZoomedOut
        {
            get => _isPdfZoomedOut;
            set
            {
                if (_isPdfZoomedOut == value) return;
                _isPdfZoomedOut = value;
                RaisePropertyChanged(nameof(AreCarouselArrowsVisible));
                RaisePropertyChanged(nameof(AreCarouselArrowsVisible_LandscapeMode));
                RaisePropertyChanged(nameof(AreCarouselArrowsVisible_PortraitMode));
                RaisePropertyChanged(nameof(IsPdfZoomedOut));
            }
        }

        #endregion Navigation Buttons

        #region DrawingViewer

        /// <summary>
        /// Each of these stays null when its navigation parameter is absent; GetEntities passes
        /// _drawingAreaId to the area query.
        /// </summary>
        private long? _drawingAreaId;
        private long? _drawingDisciplineId;
        /// <summary>
        /// When true, RefreshCarouselIsSwipingEnabled turns swiping off whatever the state of the
        /// current viewer.
        /// </summary>
        private bool _isViewingRecentRecord;

        public DrawingPdfViewerCarouselPageViewModel(INavigationService navigationService,
                                                    IDrawingNavigationService teamNavigationService,
                                                    IEventAggregator eventAggregator,
                                                    INavigationMenuViewModel navigationMenuViewModel,
                                                    IUnityContainer unityContainer,
                                                    ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, unityContainer, logger)
        {
            SetupTeamNavigationBar(Common.Views.Controls.TeamNavigationBar.LeftButtonType.None);

            // Both arrows share Navigate, and the flag selects the direction.
            NavigateBackwardsCommand = new Command(async () => await Navigate(false));
            NavigateForwardsCommand = new Command(async () => await Navigate(true));
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // The zoom and swipe-refresh handlers update bound properties, so they are delivered
            // on the UI thread; the exit handler uses the default thread option.
            subscriber.Subscribe<RefreshCarouselIsSwipingEnabledEvent>(UpdateIsSwipingEnabled, ThreadOption.UIThread);
            subscriber.Subscribe<IsPdfZoomedOutEvent, bool>(UpdatePdfZoomedState, ThreadOption.UIThread);
            subscriber.Subscribe<ExitCarouselEvent>(GoBackCleanUp);
        }

        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.TryGetParameter(DrawingNavParams.DrawingAreaId, out long? drawingAreaId))
            {
                _drawingAreaId = drawingAreaId;
            }
            if (parameters.TryGetParameter(DrawingNavParams.DrawingDisciplineId, out long? drawingDisciplineId))
            {
                _drawingDisciplineId = drawingDisciplineId;
            }
            parameters.TryGetParameter("IsViewingRecentRecord", out _isViewingRecentRecord);
            // The fields are assigned before base.Initialize, so they are already in place if the
            // base loads entities through GetEntities.
            base.Initialize(parameters);

            // IsLandscape still holds its earlier value here, which is false on first use;
            // OnNavigatedTo recomputes the arrows for the real orientation.
            SetupArrowDimensions();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // The current display info drives the orientation, the arrow positions and the
            // visibility notification.
            OnDisplayInfoChanged(DeviceDisplay.MainDisplayInfo);

        }

        public async Task<bool> CanDeepLinkNavigateAsync()
        {
            return await (CurrentItem as DrawingPdfViewerViewModel).CanDeepLinkNavigateAsync();
        }

        /// <summary>
        /// The flag makes the current viewer tear itself down when it is navigated away from.
        /// </summary>
        public void GoBackCleanUp()
        {
            (CurrentItem as DrawingPdfViewerViewModel).DestroyOnNavigatedFrom = true;
        }

        public void UpdateIsSwipingEnabled()
        {
            RefreshCarouselIsSwipingEnabled();

        }

        public void UpdatePdfZoomedState(bool isPdfZoomedOut)
        {
            // The setter raises the arrow visibility properties; swiping is then re-evaluated so
            // those properties reflect the new state.
            IsPdfZoomedOut = isPdfZoomedOut;
            RefreshCarouselIsSwipingEnabled();
        }

        public void OnDisplayInfoChanged(DisplayInfo displayInfo)
        {
            // An Unknown orientation is treated as landscape.
            IsLandscape = displayInfo.Orientation == DisplayOrientation.Landscape || displayInfo.Orientation == DisplayOrientation.Unknown;
            SetupArrowDimensions();
            RaisePropertyChanged(nameof(AreCarouselArrowsVisible));
        }

        /// <summary>
        /// Example: with 5 entities at index 4, forward does nothing because 4 &gt; 4 is false; at
        /// index 0, backward does nothing. If SaveChangesOrCancel returns false, neither direction
        /// moves.
        /// </summary>
        public async Task Navigate(bool IsForwards)
        {
            var continueNavigation = await CurrentItem.SaveChangesOrCancel();

            if (!continueNavigation) return;

            // The bounds check and the page switch run on the main thread, and the current viewer
            // gets BeforeCarouselNavigatedFrom before the carousel moves off it.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (IsForwards)
                {
                    if ((Entities.Count - 1) > EntityCurrentIndex)
                    {
                        (CurrentItem as DrawingPdfViewerViewModel).BeforeCarouselNavigatedFrom();
                        await HandleNavigationForwards();
                    }
                }
                else
                {
                    if (EntityCurrentIndex != 0)
                    {
                        (CurrentItem as DrawingPdfViewerViewModel).BeforeCarouselNavigatedFrom();
                        await HandleNavigationBackwards();
                    }
                }
            });
        }

        protected override async Task<ISwipeableViewModel> EntityToSwipeableViewModel(DrawingItem drawingItem)
        {
            // SingleOrDefault picks the one hosted module that handles Drawing work items and
            // throws if more than one module matches.
            var module = HostedModuleService.GetModuleItems().SingleOrDefault(x => x.WorkItemTypes.Contains(Field.DTOs.Enums.WorkItemEntityType.Drawing));

            var entityProjectItemIdentifier = new ProjectItemIdentifier(drawingItem);
            var viewmodel = await module.GetWorkItemDetailViewModel(entityProjectItemIdentifier, default(ICommand), _unityContainer, _navigationService);

            ISwipeableViewModel drawingViewModel = viewmodel as ISwipeableViewModel;
            // The page is given the identifier built from this drawing, and the module name is
            // resolved for display.
            drawingViewModel._currentItem = entityProjectItemIdentifier;
            drawingViewModel.ModuleName = ModuleNames.GetModuleName(module.ModuleName, true);

            return drawingViewModel;
        }

        protected override async Task<List<DrawingItem>> GetEntities(CancellationToken ct)
        {
            // If the project uses areas, drawings are fetched for the stored area id, which may be
            // null; otherwise the whole project list is fetched.
            var isAreasAvailable = await DrawingService.IsAreasAvailable(ProjectIdentifier.ProjectId, ct);
            List<DrawingItem> drawingItems;

            if (isAreasAvailable)
            {
                drawingItems = await DrawingService.GetDrawingForProjectArea(ProjectIdentifier.ProjectId, _drawingAreaId, ct);
            }
            else
            {
                drawingItems = await DrawingService.GetDrawingListAsync(ProjectIdentifier.ProjectId, ct);
            }

            // A non-empty search text filters the list in memory with
            // DrawingListHelper.MatchesSearch; a null result stays null because of the ?.
            // operator.
            return !string.IsNullOrEmpty(SearchTextFilter)
                ? drawingItems?.Where(x => DrawingListHelper.MatchesSearch(x, SearchTextFilter)).ToList()
                : drawingItems;
        }

        protected override DrawingItem GetSelectedItem(ProjectItemIdentifier currentProjectItemIdentifier)
        {
            // An entity matches when its Id equals ItemId, or when its Id is 0 and its ClientId
            // equals ItemClientId; the first match in Entities is returned.
            return Entities.FirstOrDefault(x => x.Id == currentProjectItemIdentifier.ItemId || (x.Id == 0 && x.ClientId == currentProjectItemIdentifier.ItemClientId));
        }

        public void RefreshCarouselIsSwipingEnabled()
        {
            // With no current page, swiping is allowed. Otherwise it is allowed only when the
            // viewer cannot save an annotation, is not showing a linked drawing, and the carousel
            // was not opened for a recent record.
            IsSwipingEnabled = CurrentItem == null ? true : !(CurrentItem as DrawingPdfViewerViewModel).CanSaveAnnotation && !(CurrentItem as DrawingPdfViewerViewModel).IsViewingLinkedDrawing && !_isViewingRecentRecord;
            // All three arrow visibility properties read IsSwipingEnabled, so each is raised here.
            RaisePropertyChanged(nameof(AreCarouselArrowsVisible));
            RaisePropertyChanged(nameof(AreCarouselArrowsVisible_PortraitMode));
            RaisePropertyChanged(nameof(AreCarouselArrowsVisible_LandscapeMode));
        }

       
        /// <summary>
        /// Back is handed to the viewer's close command; the null-conditional call does nothing
        /// when there is no current viewer.
        /// </summary>
        protected override void GoBack()
        {
            (CurrentItem as DrawingPdfViewerViewModel)?.CloseCommand();
        }

        //Navigation
        private async void PreviousButtonPressed()
        {
            // These async void wrappers map the previous and next actions onto Navigate with the
            // matching direction.
            await Navigate(false);
        }

        private async void NextButtonPressed()
        {
            await Navigate(true);
        }
        #endregion DrawingViewer
    }
}
