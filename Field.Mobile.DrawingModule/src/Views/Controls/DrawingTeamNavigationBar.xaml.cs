/*
 * A Xamarin.Forms header view that shows either a close or a back button, an old-revision warning
 * label and a sync indicator. The page sets bindable properties. The PrimaryButtonStyle callback
 * turns the style into two plain visibility flags, which the constructor binds to the buttons and
 * their images, and both buttons share BackCommand. IsSyncing switches between an animated syncing
 * bar and a green bar that fades out over three seconds once syncing ends. On UWP, when the nav
 * bar has no height yet, showing the syncing bar waits until a Height change reaches
 * NavBar_PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Models.Enums;
using Syncfusion.XForms.ProgressBar;
using DralaRix.Common.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF.Material.Forms.UI;

namespace Field.Mobile.DrawingModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingTeamNavigationBar : ContentView
    {
        #region DependencyProperties

        /// <summary>
        /// Defaults to false; the constructor binds it to the visibility of
        /// OldRevisionWarningLabel.
        /// </summary>
        public static readonly BindableProperty IsOldRevisionLabelVisibleProperty =
         BindableProperty.Create(nameof(IsOldRevisionLabelVisible), typeof(bool), typeof(DrawingTeamNavigationBar), false);

        /// <summary>
        /// The constructor binds this single command to both CloseButton and BackButton, so close
        /// and back run the same action.
        /// </summary>
        public static readonly BindableProperty BackCommandProperty =
         BindableProperty.Create(nameof(BackCommand), typeof(ICommand), typeof(DrawingTeamNavigationBar), defaultBindingMode: BindingMode.Default);

        /// <summary>
        /// Defaults to Close; each change runs OnLeftButtonStylePropertyChanged, which decides
        /// which of the two buttons is visible.
        /// </summary>
        public static readonly BindableProperty PrimaryButtonStyleProperty =
                BindableProperty.Create(nameof(PrimaryButtonStyle), typeof(NavigationLeftButtonType), typeof(DrawingTeamNavigationBar), NavigationLeftButtonType.Close, defaultBindingMode: BindingMode.Default, propertyChanged: OnLeftButtonStylePropertyChanged);

        /// <summary>
        /// Each change runs OnIsSyncingPropertyChanged, which plays the show and hide animations.
        /// </summary>
        public static readonly BindableProperty IsSyncingProperty =
             BindableProperty.Create(nameof(IsSyncing), typeof(bool), typeof(DrawingTeamNavigationBar), false, defaultBindingMode: BindingMode.Default, propertyChanged: OnIsSyncingPropertyChanged);

        #endregion

        public bool IsOldRevisionLabelVisible
        {
            get => (bool)GetValue(IsOldRevisionLabelVisibleProperty);
            set
            {
                // Setting an unchanged value returns early, so no PropertyChanged event fires; a
                // binding that writes through SetValue skips this setter and relies on the
                // property callbacks instead.
                if (IsOldRevisionLabelVisible == value) return;

                SetValue(IsOldRevisionLabelVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        public NavigationLeftButtonType PrimaryButtonStyle
        {
            get => (NavigationLeftButtonType)GetValue(PrimaryButtonStyleProperty);
            set
            {
                if (PrimaryButtonStyle == value) return;

                SetValue(PrimaryButtonStyleProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand BackCommand
        {
            get => (ICommand)GetValue(BackCommandProperty);
            set
            {
                if (Equals(BackCommand, value)) return;

                SetValue(BackCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A plain field rather than a bindable property; it is set by the button-style callback
        /// and raises PropertyChanged so that the constructor's bindings, whose source is this
        /// control, refresh.
        /// </summary>
        private bool _isCloseButtonVisible;
        public bool IsCloseButtonVisible
        {
            get => _isCloseButtonVisible;
            set
            {
                if (_isCloseButtonVisible == value) return;

                _isCloseButtonVisible = value;
                OnPropertyChanged();
            }
        }

        private bool _isBackButtonVisible = false;
        public bool IsBackButtonVisible
        {
            get => _isBackButtonVisible;
            set
            {
                if (_isBackButtonVisible == value) return;

                _isBackButtonVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Runs as async void, so the caller does not wait for the fades to finish.
        /// </summary>
        private static async void OnIsSyncingPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            DrawingTeamNavigationBar control = (DrawingTeamNavigationBar)bindable;

            if (oldvalue == newvalue || control == null) return;

            // Leaves the method if the XAML parts are not yet in place.
            if (control.syncingBar == null) return;

            if ((bool)newvalue)
            {
                // On UWP the nav bar can report a Height of 0 before layout; in that case nothing
                // is shown here and NavBar_PropertyChanged shows the bar later.
                if (Device.RuntimePlatform != Device.UWP || control.NavBar.Height > 0)
                {
                    control.greenBar.IsVisible = false;
                    control.syncingBar.IsVisible = true;
                    // Fades the Syncfusion bar to full opacity over 1000 ms.
                    await control.sfSyncBar.FadeTo(1, 1000);
                }
            }
            else
            {
                // Example: when IsSyncing goes from true to false, the syncing bar hides, the
                // green bar jumps to opacity 1, appears, fades to 0 over 3000 ms, then hides.
                control.syncingBar.IsVisible = false;
                await Task.WhenAll(control.greenBar.FadeTo(1, 0));
                control.greenBar.IsVisible = true;
                await control.greenBar.FadeTo(0, 3000);
                control.greenBar.IsVisible = false;
            }
        }
        private async void NavBar_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Acts only on UWP, only for a "Height" change, and only while IsSyncing is still
            // true, which completes a show that the sync callback put off.
            if (Device.RuntimePlatform == Device.UWP && e.PropertyName == "Height" && IsSyncing)
            {
                greenBar.IsVisible = false;
                syncingBar.IsVisible = true;
                await syncingBar.FadeTo(1, 1000);
            }
        }


        public bool IsSyncing
        {
            get
            {
                return (bool)GetValue(IsSyncingProperty);
            }
            set
            {
                if (IsSyncing == value) return;

                SetValue(IsSyncingProperty, value);
                OnPropertyChanged();
            }
        }

        public DrawingTeamNavigationBar()
        {
            InitializeComponent();
            // Both bars start hidden; only the sync handlers reveal them.
            syncingBar.IsVisible = false;
            greenBar.IsVisible = false;

            // Each binding names this control as its source, so the buttons follow the control's
            // own properties whatever the BindingContext is.
            CloseButton.SetBinding(IsVisibleProperty, new Binding(nameof(IsCloseButtonVisible), BindingMode.Default, source: this));
            CloseButton.SetBinding(Button.CommandProperty, new Binding(nameof(BackCommand), BindingMode.Default, source: this));
            CloseButtonImage.SetBinding(IsVisibleProperty, new Binding(nameof(IsCloseButtonVisible), BindingMode.Default, source: this));

            BackButton.SetBinding(IsVisibleProperty, new Binding(nameof(IsBackButtonVisible), BindingMode.Default, source: this));
            BackButton.SetBinding(Button.CommandProperty, new Binding(nameof(BackCommand), BindingMode.Default, source: this));
            BackButtonImage.SetBinding(IsVisibleProperty, new Binding(nameof(IsBackButtonVisible), BindingMode.Default, source: this));

            OldRevisionWarningLabel.SetBinding(IsVisibleProperty, new Binding(nameof(IsOldRevisionLabelVisible), BindingMode.Default, source: this));

            // The property-changed callback does not run for the default value (Close). This
            // call applies the initial close/back visibility.
            OnLeftButtonStylePropertyChanged(this, null, PrimaryButtonStyle);
        }

        /// <summary>
        /// Called through the bindable property on each change, and once by the constructor with a
        /// null oldValue; only newValue is read.
        /// </summary>
        private static void OnLeftButtonStylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (DrawingTeamNavigationBar)bindable;
            var newstyle = (NavigationLeftButtonType)newValue;
            switch (newstyle)
            {
                case NavigationLeftButtonType.Back:
                    control.IsCloseButtonVisible = false;
                    control.IsBackButtonVisible = true;
                    break;
                case NavigationLeftButtonType.Close:
                    control.IsCloseButtonVisible = true;
                    control.IsBackButtonVisible = false;
                    break;
                case NavigationLeftButtonType.Cancel:
                // Cancel and any unlisted value show the close button, the same as Close.
                default:
                    control.IsCloseButtonVisible = true;
                    control.IsBackButtonVisible = false;
                    break;
            }
        }
    }
}
