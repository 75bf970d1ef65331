/*
 * Declares the navigation bar's element fields and, in the constructor, connects them to the bar's
 * bindable properties and commands once InitializeComponent has run. The title, subtitle and
 * impersonation label follow properties through bindings, while button clicks go to command
 * properties that are read at click time. The visibility of the right and secondary right areas is
 * copied from properties in OnPropertyChanged and set once at construction, and the enabled
 * callback dims both areas together. Paired visibility properties keep each Button and its image
 * in step.
 */
using System;
using Field.Mobile.Common.Style;
using SlideOverKit;
using Syncfusion.XForms.ProgressBar;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// What the code-built bar (TeamNavigationBar.CodeLayout) leaves to its generated part: the named
    /// elements, the constructor, the visibility flags that the left-button and right-button
    /// callbacks set, the title, the drawer menu, and the buttons' commands.
    /// </summary>
    public partial class TeamNavigationBar : ContentView
    {
        /// <summary>
        /// Each of these fields is dereferenced without a null check once InitializeComponent
        /// returns, so it must be assigned by then.
        /// </summary>
        private TeamNavigationBar CustomNav;
        private Grid NavBar;
        private TintedSvgImage MenuButtonImage;
        private Button MenuButton;
        private TintedSvgImage BackButtonImage;
        private Button BackButton;
        private TintedSvgImage CloseButtonImage;
        private Button CloseButton;
        private Label ImpersonationUserLabel;
        private Label ModalSubtitleLabel;
        private Label ModalTitleLabel;
        private TintedSvgImage SecondaryRightTintedSvgImage;
        private Button SecondaryRightButtonImage;
        private Button SecondaryRightButtonLabel;
        private StackLayout SecondaryRightButtonLayout;
        private TintedSvgImage RightTintedSvgImage;
        private Button RightButtonImage;
        private Grid RighImageButtonGrid;
        private Button RightButtonLabel;
        private StackLayout RightButtonLayout;
        private SfLinearProgressBar sfSyncBar;
        private StackLayout syncingBar;
        private StackLayout greenBar;

        public TeamNavigationBar()
        {
            // This runs first, because every following step uses the element fields.
            InitializeComponent();

            ModalTitleLabel.SetBinding(Label.TextProperty, new Binding(nameof(ModalTitle), source: this));
            ModalTitleLabel.SetBinding(IsVisibleProperty, new Binding(nameof(IsTitleVisible), source: this));
            ModalSubtitleLabel.SetBinding(Label.TextProperty, new Binding(nameof(ModalSubtitle), source: this));
            ImpersonationUserLabel.SetBinding(IsVisibleProperty, new Binding(nameof(IsImpersonating), source: this));

            MenuButton.Clicked += (s, e) => MenuCommand?.Execute(null);
            BackButton.Clicked += (s, e) => BackCommand?.Execute(null);
            // A page that binds only BackCommand under the Close style closes through it.
            CloseButton.Clicked += (s, e) => (CloseCommand ?? BackCommand)?.Execute(null);
            // The image and label forms of each right button share one handler, so either one runs
            // the same command under the same enabled check.
            RightButtonImage.Clicked += OnRightButton_Pressed;
            RightButtonLabel.Clicked += OnRightButton_Pressed;
            SecondaryRightButtonImage.Clicked += OnSecondaryButton_Pressed;
            SecondaryRightButtonLabel.Clicked += OnSecondaryButton_Pressed;

            // The menu is created once, with a null argument. Its binding context is assigned only
            // when NavigationMenuViewModel changes, in OnPropertyChanged.
            SlideMenu = new NavigationMenu(null);

            // The callbacks run only on a change, so the defaults (Menu, no right buttons) are
            // applied here once.
            OnLeftButtonStyleSet(this, null, LeftButtonStyle);
            // The image and text forms of both right buttons start hidden. The two layouts then
            // copy the current visibility properties, which OnPropertyChanged updates only on
            // later changes.
            ShowRightButton = ShowRightText = false;
            ShowSecondaryRightButton = ShowSecondaryRightText = false;
            RightButtonLayout.IsVisible = IsRightButtonVisible;
            SecondaryRightButtonLayout.IsVisible = IsSecondaryRightButtonVisible;
        }

        /// <summary>
        /// The page whose drawer the menu button opens; pages set it to themselves.
        /// </summary>
        public MenuContainerPage MenuContainer { get; set; }

        /// <summary>
        /// The drawer menu that pages hand to SlideOverKit; it shows NavigationMenuViewModel.
        /// </summary>
        public NavigationMenu SlideMenu { get; }

        /// <summary>
        /// The getter reads only the Button, while the setter writes the Button and its image
        /// together, so the two stay matched when set through this property.
        /// </summary>
        public bool IsMenuButtonVisible
        {
            get => MenuButton.IsVisible;
            set => MenuButton.IsVisible = MenuButtonImage.IsVisible = value;
        }

        public bool IsBackButtonVisible
        {
            get => BackButton.IsVisible;
            set => BackButton.IsVisible = BackButtonImage.IsVisible = value;
        }

        public bool IsCloseButtonVisible
        {
            get => CloseButton.IsVisible;
            set => CloseButton.IsVisible = CloseButtonImage.IsVisible = value;
        }

        /// <summary>
        /// This toggles the grid that holds the right image button, not the Button itself.
        /// </summary>
        private bool ShowRightButton
        {
            get => RighImageButtonGrid.IsVisible;
            set => RighImageButtonGrid.IsVisible = value;
        }

        private bool ShowRightText
        {
            get => RightButtonLabel.IsVisible;
            set => RightButtonLabel.IsVisible = value;
        }

        private bool ShowSecondaryRightButton
        {
            get => SecondaryRightButtonImage.IsVisible;
            set => SecondaryRightButtonImage.IsVisible = SecondaryRightTintedSvgImage.IsVisible = value;
        }

        private bool ShowSecondaryRightText
        {
            get => SecondaryRightButtonLabel.IsVisible;
            set => SecondaryRightButtonLabel.IsVisible = value;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Copies three property changes onto the elements they control. A change to
            // NavigationMenuViewModel rebinds the drawer menu to the new view model.
            if (propertyName == IsRightButtonVisibleProperty.PropertyName)
                RightButtonLayout.IsVisible = IsRightButtonVisible;
            else if (propertyName == IsSecondaryRightButtonVisibleProperty.PropertyName)
                SecondaryRightButtonLayout.IsVisible = IsSecondaryRightButtonVisible;
            else if (propertyName == NavigationMenuViewModelProperty.PropertyName)
                SlideMenu.BindingContext = NavigationMenuViewModel;
        }

        /// <summary>
        /// Recomputes both areas from their current values whichever property changed, so one
        /// callback fits either enabled property. For example, primary true and secondary false
        /// give opacities of 1 and 0.5 and disable only the secondary layout.
        /// </summary>
        private static void OnRightButtonEnabledChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var teamNavigationBar = (TeamNavigationBar)bindable;
            teamNavigationBar.RightButtonLayout.IsEnabled = teamNavigationBar.IsRightButtonEnabled;
            teamNavigationBar.RightButtonLayout.Opacity = teamNavigationBar.IsRightButtonEnabled ? 1 : .5;
            teamNavigationBar.SecondaryRightButtonLayout.IsEnabled = teamNavigationBar.IsSecondaryRightButtonEnabled;
            teamNavigationBar.SecondaryRightButtonLayout.Opacity = teamNavigationBar.IsSecondaryRightButtonEnabled ? 1 : .5;
        }

        private void OnRightButton_Pressed(object sender, EventArgs e)
        {
            // The handler checks the enabled flag itself, so no command runs while the button is
            // disabled, whatever the layout lets through.
            if (IsRightButtonEnabled)
                RightButtonCommand?.Execute(null);
        }

        private void OnSecondaryButton_Pressed(object sender, EventArgs e)
        {
            if (IsSecondaryRightButtonEnabled)
                SecondaryRightButtonCommand?.Execute(null);
        }
    }
}
