using System;
using System.Collections.Generic;
using System.Windows.Input;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync.Interfaces;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Unity;
using Xamarin.Forms;
using static Field.Mobile.Common.Views.Controls.TeamNavigationBar;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// Base of the page view models. Initialize subscribes the events of AddEventSubscriptions
    /// once; Destroy drops them. Background sync changes reach OnSyncChanged and app suspension
    /// reaches OnAppSuspending, so a page can save its state for restoration.
    /// </summary>
    public abstract class BaseNavigationAwareViewModel<TNavigation> : BindableBase, ITeamNavigationViewModel
        where TNavigation : class, ITeamNavigationService
    {
        private readonly List<Action> _unsubscribeActions = new List<Action>();
        private bool _isSubscribed;
        private bool _isFetchingData;
        private bool _isRequestedRefresh;
        private bool _canNavigate = true;
        private bool _isModalPage;
        private bool _isRightButtonVisible;
        private bool _isRightButtonEnabled = true;
        private string _rightButtonText;
        private ICommand _rightButtonCommand;
        private ImageSource _rightButtonImageSource;
        private bool _isSecondaryRightButtonVisible;
        private string _secondaryRightButtonText;
        private ICommand _secondaryRightButtonCommand;
        private EnterpriseModuleNames _moduleNames;
        private ICommand _backCommand;
        private ICommand _closeCommand;
        private LeftButtonType _leftButtonType = LeftButtonType.Menu;
        private string _pageTitle;
        private string _pageSubtitle;
        private bool _isPageTitleVisible;
        private bool _isSendingData;

        protected BaseNavigationAwareViewModel(INavigationService navigationService, TNavigation teamNavigationService,
            IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
        {
            PrismNavigationService = navigationService;
            TeamNavigationService = teamNavigationService;
            // The page's own navigation service goes to a team navigation service that has none
            // yet (each ITeamNavigationService resolve is new; the modules' shared ones get theirs
            // from their project home builders and deep links).
            if (teamNavigationService != null && teamNavigationService.PrismNavigationService == null)
            {
                teamNavigationService.PrismNavigationService = navigationService;
            }
            EventAggregator = eventAggregator;
            NavigationMenuViewModel = navigationMenuViewModel;
            Logger = logger;
        }

        public INavigationService PrismNavigationService { get; set; }

        public TNavigation TeamNavigationService { get; set; }

        public IEventAggregator EventAggregator { get; set; }

        public INavigationMenuViewModel NavigationMenuViewModel { get; set; }

        public ILogger Logger { get; set; }

        [Dependency]
        public IPageDialogService PageDialogService { get; set; }

        [Dependency]
        public ISyncManager SyncManager { get; set; }

        [Dependency]
        public IAppSettingService AppSettingService { get; set; }

        [Dependency]
        public IStateRestoreService StateRestoreService { get; set; }

        [Dependency]
        public IRuntimePlatformService RuntimePlatformService { get; set; }

        [Dependency]
        public ICustomResourceStringService CustomResourceStringService { get; set; }

        [Dependency]
        public ITeamDialogService TeamDialogService { get; set; }

        [Dependency]
        public IDialogService DialogService { get; set; }

        /// <summary>
        /// The module names of the current enterprise, set by SetEnterpriseModuleNames.
        /// </summary>
        public EnterpriseModuleNames ModuleNames
        {
            get => _moduleNames;
            set => SetProperty(ref _moduleNames, value);
        }

        public bool IsImpersonating => AppSettingService?.IsImpersonating ?? false;

        public string UserName => AppSettingService?.CurrentUserName;

        /// <summary>
        /// True while a background (not user requested) sync of this page's data runs.
        /// </summary>
        public bool IsFetchingData
        {
            get => _isFetchingData;
            set => SetProperty(ref _isFetchingData, value);
        }

        /// <summary>
        /// True while a sync that the user asked for, such as pull to refresh, runs.
        /// </summary>
        public bool IsRequestedRefresh
        {
            get => _isRequestedRefresh;
            set => SetProperty(ref _isRequestedRefresh, value);
        }

        /// <summary>
        /// False while a navigation started from this page is under way, so a second tap does not
        /// push the page twice.
        /// </summary>
        public bool CanNavigate
        {
            get => _canNavigate;
            set => SetProperty(ref _canNavigate, value);
        }

        public bool IsModalPage
        {
            get => _isModalPage;
            set => SetProperty(ref _isModalPage, value);
        }

        public bool IsRightButtonVisible
        {
            get => _isRightButtonVisible;
            set => SetProperty(ref _isRightButtonVisible, value);
        }

        public bool IsRightButtonEnabled
        {
            get => _isRightButtonEnabled;
            set => SetProperty(ref _isRightButtonEnabled, value);
        }

        public string RightButtonText
        {
            get => _rightButtonText;
            set => SetProperty(ref _rightButtonText, value);
        }

        public ICommand RightButtonCommand
        {
            get => _rightButtonCommand;
            set => SetProperty(ref _rightButtonCommand, value);
        }

        public ImageSource RightButtonImageSource
        {
            get => _rightButtonImageSource;
            set => SetProperty(ref _rightButtonImageSource, value);
        }

        public bool IsSecondaryRightButtonVisible
        {
            get => _isSecondaryRightButtonVisible;
            set => SetProperty(ref _isSecondaryRightButtonVisible, value);
        }

        public string SecondaryRightButtonText
        {
            get => _secondaryRightButtonText;
            set => SetProperty(ref _secondaryRightButtonText, value);
        }

        public ICommand SecondaryRightButtonCommand
        {
            get => _secondaryRightButtonCommand;
            set => SetProperty(ref _secondaryRightButtonCommand, value);
        }

        public ICommand BackCommand => _backCommand ?? (_backCommand = new Command(GoBack));

        /// <summary>
        /// The close button of a modal page; it pops the page as the back button does.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new Command(GoBack));

        /// <summary>
        /// Which button the navigation bar shows on its left.
        /// </summary>
        public LeftButtonType LeftButtonType
        {
            get => _leftButtonType;
            set => SetProperty(ref _leftButtonType, value);
        }

        public string PageTitle
        {
            get => _pageTitle;
            set => SetProperty(ref _pageTitle, value);
        }

        public string PageSubtitle
        {
            get => _pageSubtitle;
            set => SetProperty(ref _pageSubtitle, value);
        }

        public bool IsPageTitleVisible
        {
            get => _isPageTitleVisible;
            set => SetProperty(ref _isPageTitleVisible, value);
        }

        /// <summary>
        /// True while local changes are being sent.
        /// </summary>
        public bool IsSendingData
        {
            get => _isSendingData;
            set => SetProperty(ref _isSendingData, value);
        }

        /// <summary>
        /// Sets up the navigation bar of the page: its left button, title and right buttons. The
        /// right button icon is its text (an icon font glyph). A secondary button shown in the menu
        /// is not shown on the bar. iconSet, showLeftButton and showDefaultSearchIcon have no
        /// part in this bar.
        /// </summary>
        protected void SetupTeamNavigationBar(LeftButtonType leftButtonType, bool iconSet = false, bool showLeftButton = true,
            bool showRightButton = false, string barTitle = null, bool showDefaultSearchIcon = false, string rightButtonIcon = null,
            ImageSource rightButtonImageSource = null, ICommand rightButtonCommand = null, string secondaryRightButtonIcon = null,
            ICommand secondaryRightButtonCommand = null, string secondaryRightButtonText = null, bool showSecondaryRightButtonInMenu = false)
        {
            LeftButtonType = leftButtonType;
            PageTitle = barTitle;
            IsPageTitleVisible = !string.IsNullOrEmpty(barTitle);
            IsRightButtonVisible = showRightButton;
            IsRightButtonEnabled = showRightButton;
            RightButtonText = rightButtonIcon;
            RightButtonImageSource = rightButtonImageSource;
            RightButtonCommand = rightButtonCommand;
            SecondaryRightButtonText = string.IsNullOrEmpty(secondaryRightButtonText) ? secondaryRightButtonIcon : secondaryRightButtonText;
            SecondaryRightButtonCommand = secondaryRightButtonCommand;
            IsSecondaryRightButtonVisible = secondaryRightButtonCommand != null && !showSecondaryRightButtonInMenu;
        }

        protected void SetRightButtonVisibility(bool isVisible)
        {
            IsRightButtonVisible = isVisible;
        }

        protected void SetEnterpriseModuleNames(long enterpriseId)
        {
            ModuleNames = CustomResourceStringService?.GetEnterpriseModuleNames((int)enterpriseId);
        }

        /// <summary>
        /// True when the page is being opened, false when it is shown again after the page above
        /// it was popped.
        /// </summary>
        protected bool IsNewNavigation(INavigationParameters parameters)
        {
            return parameters == null || parameters.GetNavigationMode() == NavigationMode.New;
        }

        /// <summary>
        /// Pops this page. Pages with unsaved changes override it to ask first.
        /// </summary>
        protected virtual async void GoBack()
        {
            await TeamNavigationService.Pop(null, true);
        }

        public virtual void Initialize(INavigationParameters parameters)
        {
            if (_isSubscribed)
                return;

            _isSubscribed = true;
            AddEventSubscriptions(this);
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public virtual void Destroy()
        {
            UnsubscribeFromEvents();
        }

        protected virtual void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            subscriber.Subscribe<BackgroundSyncChangedEvent, SyncStateChanged>(OnSyncChanged);
            subscriber.Subscribe<AppSuspendingEvent>(OnAppSuspending);
        }

        protected virtual void OnSyncChanged(SyncStateChanged syncStateChange)
        {
        }

        /// <summary>
        /// Called when the app goes to the background; pages save what they need to restore.
        /// </summary>
        protected virtual void OnAppSuspending()
        {
        }

        public void Subscribe<TEvent, TPayload>(Action<TPayload> action, ThreadOption? option = null)
            where TEvent : PubSubEvent<TPayload>, new()
        {
            var pubSubEvent = EventAggregator.GetEvent<TEvent>();
            var token = pubSubEvent.Subscribe(action, option ?? ThreadOption.PublisherThread, true);
            _unsubscribeActions.Add(() => pubSubEvent.Unsubscribe(token));
        }

        public void Subscribe<TEvent>(Action action, ThreadOption? option = null) where TEvent : PubSubEvent, new()
        {
            var pubSubEvent = EventAggregator.GetEvent<TEvent>();
            var token = pubSubEvent.Subscribe(action, option ?? ThreadOption.PublisherThread, true);
            _unsubscribeActions.Add(() => pubSubEvent.Unsubscribe(token));
        }

        public virtual void UnsubscribeFromEvents()
        {
            foreach (var unsubscribe in _unsubscribeActions)
            {
                unsubscribe();
            }

            _unsubscribeActions.Clear();
            _isSubscribed = false;
        }
    }
}
