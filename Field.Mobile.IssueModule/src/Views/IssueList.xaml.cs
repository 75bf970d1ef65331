using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.IssueModule.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IssueList : TelemetryMenuContainerPage {

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public IssueList() {
            // The generated XAML loader must run before anything reads NavigationBar or
            // IssueListControl, since those fields are assigned here.
            InitializeComponent();
            // The page draws its own TeamNavigationBar, so the platform bar and back button are
            // hidden to avoid a second header.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        #endregion Constructors

        #region Public Methods

        protected override void OnAppearing() {
            base.OnAppearing();
            IssueListControl.OnAppearing();

            // Android seems to want to pass touch events through to the page beneath this one by default, disable input when our menu is up on Android devices
            IsEnabled |= Device.RuntimePlatform.Equals(Device.Android);
        }

        protected override void OnBindingContextChanged() {
            base.OnBindingContextChanged();

            // Binding context can be cleared to null during teardown; the menu is only wired up
            // while a view model is attached.
            if (BindingContext != null) {
                // Grab our slide menu, it will be placed on top of our page dynamically
                SlideMenu = NavigationBar.SlideMenu;

                NavigationBar.MenuContainer = this;
            }
        }

        protected override void OnDisappearing() {
            base.OnDisappearing();

            // Android seems to want to pass touch events through to the page beneath this one by default, disable input when our menu is up on Android devices
            IsEnabled &= !Device.RuntimePlatform.Equals(Device.Android);

            //Ensure we don't leave open slidemenus when we navigate away
            if(Device.RuntimePlatform != Device.UWP) {
                HideMenu();
            }
        }

        /// <summary>
        /// Assumes OnBindingContextChanged has already set SlideMenu; a size pass before that would
        /// dereference null.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height) {
            base.OnSizeAllocated(width, height);

            // When the onscreen keyboard opens/closes we need to re-set the height of our menu (slidemenu.hide magically refixes things in iOS)
            SlideMenu.HeightRequest = height;

            // Additionally we need to call the Layout method of our menu to reposition it properly
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }

        /// <summary>
        /// Returning true consumes the hardware back press even when the binding context is not an
        /// IssuePaginatedLogViewModel, so no default navigation happens.
        /// </summary>
        protected override bool OnBackButtonPressed() {
            (BindingContext as ViewModels.IssuePaginatedLogViewModel)?.BackCommand?.Execute(null);
            return true;
        }
        #endregion Public Methods
    }
}
