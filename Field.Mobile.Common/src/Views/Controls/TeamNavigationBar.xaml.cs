/*
 * Code-behind for a navigation bar view whose bindable-property callbacks turn settings into the
 * visibility and appearance of child elements declared in XAML. The left-button kind picks which
 * of the menu, back or close buttons shows. The right and secondary-right slots each switch
 * between an image and a text label, and the secondary slot also resizes the grid's third column.
 * Press and release handlers dim button images while they are held. The sync flag swaps a syncing
 * bar for a green bar that fades out when syncing ends, and on UWP that swap waits for NavBar to
 * get a height, which NavBar_PropertyChanged watches for.
 */
using System;
using System.ComponentModel;
using Field.Mobile.Common.Style;
using SlideOverKit;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public partial class TeamNavigationBar : ContentView
    {
        /// <summary>
        /// Sets the three visibility flags so that at most one of menu, back and close is visible,
        /// and None hides all three. A value outside the four cases matches no branch and leaves
        /// the flags as they were.
        /// </summary>
        private static void OnLeftButtonStyleSet(BindableObject bindable, object oldvalue, object newvalue)
        {
            var teamNavigationBar = (TeamNavigationBar) bindable;
            var selectedLeftButtonType = (LeftButtonType) newvalue;
            switch (selectedLeftButtonType)
            {
                case LeftButtonType.Back:
                    teamNavigationBar.IsMenuButtonVisible = false;
                    teamNavigationBar.IsCloseButtonVisible = false;
                    teamNavigationBar.IsBackButtonVisible = true;
                    break;
                case LeftButtonType.Close:
                    teamNavigationBar.IsMenuButtonVisible = false;
                    teamNavigationBar.IsCloseButtonVisible = true;
                    teamNavigationBar.IsBackButtonVisible = false;
                    break;
                case LeftButtonType.Menu:
                    teamNavigationBar.IsMenuButtonVisible = true;
                    teamNavigationBar.IsCloseButtonVisible = false;
                    teamNavigationBar.IsBackButtonVisible = false;
                    break;
                case LeftButtonType.None:
                    teamNavigationBar.IsMenuButtonVisible = false;
                    teamNavigationBar.IsCloseButtonVisible = false;
                    teamNavigationBar.IsBackButtonVisible = false;
                    break;
            }
        }

        /// <summary>
        /// The image and the text share the right slot. A non-null source shows the image and hides
        /// the text, and a null source flips the slot to text mode even if no text is set.
        /// Whichever of this callback and the text callback runs last decides the mode.
        /// </summary>
        private static void OnRightButtonImageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var teamNavigationBar = (TeamNavigationBar) bindable;
            teamNavigationBar.ShowRightButton = (newValue != null);
            teamNavigationBar.ShowRightText = !teamNavigationBar.ShowRightButton;

            teamNavigationBar.RightTintedSvgImage.Source = (string) newValue;
        }

        private static void OnRightButtonImageTintColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null tint is ignored, so the image keeps whatever tint it had before.
            if (newValue != null)
            {
                var teamNavigationBar = (TeamNavigationBar) bindable;
                teamNavigationBar.RightTintedSvgImage.TintColor = (Color) newValue;
            }
        }

        private static void OnRightButtonTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var teamNavigationBar = (TeamNavigationBar) bindable;
            // Text mode needs a non-empty string. For example, "" gives ShowRightText false and
            // therefore ShowRightButton true, so the image side of the slot is shown.
            teamNavigationBar.ShowRightText = (newValue != null) && !string.IsNullOrEmpty((string)newValue);
            teamNavigationBar.ShowRightButton = !teamNavigationBar.ShowRightText;

            teamNavigationBar.RightButtonLabel.Text = (string) newValue;
        }

        /// <summary>
        /// Applies the same image-versus-text rule as the primary right slot, then recomputes the
        /// width of the secondary column.
        /// </summary>
        private static void OnSecondaryRightButtonImageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var teamNavigationBar = (TeamNavigationBar)bindable;
            teamNavigationBar.ShowSecondaryRightButton = (newValue != null);
            teamNavigationBar.ShowSecondaryRightText = !teamNavigationBar.ShowSecondaryRightButton;

            teamNavigationBar.SecondaryRightTintedSvgImage.Source = (string)newValue;
            
            teamNavigationBar.SetSecondaryButtonColumnWidth();
        }

        private static void OnSecondaryRightButtonImageTintColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != null)
            {
                var teamNavigationBar = (TeamNavigationBar)bindable;
                teamNavigationBar.SecondaryRightTintedSvgImage.TintColor = (Color)newValue;
            }
        }

        private static void OnSecondaryRightButtonTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var teamNavigationBar = (TeamNavigationBar)bindable;
            teamNavigationBar.ShowSecondaryRightText = (newValue != null) && !string.IsNullOrEmpty((string)newValue);
            teamNavigationBar.ShowSecondaryRightButton = !teamNavigationBar.ShowSecondaryRightText;
            
            teamNavigationBar.SecondaryRightButtonLabel.Text = (string)newValue;
            
            teamNavigationBar.SetSecondaryButtonColumnWidth();
        }

        /// <summary>
        /// Column 2 of NavBar holds the secondary slot. It is 80 wide when either the image or the
        /// text flag is set and 0 when both are false. The count check skips the resize when the
        /// grid has fewer than three columns.
        /// </summary>
        private void SetSecondaryButtonColumnWidth()
        {
            if (NavBar.ColumnDefinitions.Count > 2)
            {
                NavBar.ColumnDefinitions[2].Width = !ShowSecondaryRightButton && !ShowSecondaryRightText ? 0 : 80;
            }
        }

        /// <summary>
        /// Asks the enclosing slide-over container to open its menu. Nothing happens if
        /// MenuContainer or its ShowMenuAction is null.
        /// </summary>
        private void MenuButtonTapRecognizer_OnTapped(object sender, EventArgs e)
        {
            this.MenuContainer?.ShowMenuAction?.Invoke();
        }
        
        /// <summary>
        /// Each pressed/released pair gives touch feedback by dropping the image to half opacity
        /// while the button is held and restoring full opacity on release.
        /// </summary>
        private void OnMenuButtonPressed(object sender, EventArgs e)
        {
            this.MenuButtonImage.Opacity = .5;
        }

        private void OnMenuButtonReleased(object sender, EventArgs e)
        {
            this.MenuButtonImage.Opacity = 1;
        }

        private void OnBackButtonPressed(object sender, EventArgs e)
        {
            this.BackButtonImage.Opacity = .5;
        }

        private void OnBackButtonReleased(object sender, EventArgs e)
        {
            this.BackButtonImage.Opacity = 1;
        }

        private void OnCloseButtonPressed(object sender, EventArgs e)
        {
            this.CloseButtonImage.Opacity = .5;
        }

        private void OnCloseButtonReleased(object sender, EventArgs e)
        {
            this.CloseButtonImage.Opacity = 1;
        }

        /// <summary>
        /// Does nothing unless the value changed and syncingBar exists. A true value shows the
        /// syncing bar, and a false value shows the green bar and then fades it out.
        /// </summary>
        private static async void OnIsSyncingPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (TeamNavigationBar)bindable;

            if (oldvalue != newvalue && control != null && control.syncingBar != null)
            {
                if ((bool) newvalue)
                {
                    // On UWP the syncing bar is shown only after NavBar has a positive height.
                    // Before that, NavBar_PropertyChanged makes the same swap when Height changes
                    // while IsSyncing is still true.
                    if (Device.RuntimePlatform != Device.UWP || control.NavBar.Height > 0)
                    {
                        control.greenBar.IsVisible = false;
                        control.syncingBar.IsVisible = true;
                    }
                }
                else
                {
                    // The green bar is reset to full opacity before it is shown, because an
                    // earlier fade leaves it at opacity 0.
                    control.syncingBar.IsVisible = false;
                    control.greenBar.Opacity = 1;
                    control.greenBar.IsVisible = true;

                    // The green bar fades out over 3 seconds and is then hidden again.
                    await control.greenBar.FadeTo(0, 3000);
                    control.greenBar.IsVisible = false;
                }
            }
        }

        private static void OnIsImpersonatingChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TeamNavigationBar navBar)
            {
                // This assigns a shared static color, so every later read of
                // BritetecUserStateColor in the app sees the new state. This includes other bars
                // whose XAML reads it at load.
                Colors.BritetecUserStateColor = navBar.IsImpersonating ? Colors.BritetecOrange500 : Colors.BritetecBlue;
                // Tints this bar with the same colour: orange while impersonating and blue
                // otherwise.
                navBar.BackgroundColor = navBar.IsImpersonating ? Colors.BritetecOrange500 : Colors.BritetecBlue;
            }
        }

        private static void OnUserNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TeamNavigationBar navBar)
            {
                // Joins the localized prefix, a space and UserName; for example, a name of "user1"
                // produces the prefix followed by " user1". The text is read from the property
                // rather than from newValue.
                navBar.ImpersonationUserLabel.Text = $"{Strings.FieldLocalization.Impersonating} {navBar.UserName}";
            }
        }

        /// <summary>
        /// Completes the deferred UWP swap from OnIsSyncingPropertyChanged once a Height change
        /// arrives during syncing. Other property changes and other platforms are ignored.
        /// </summary>
        private async void NavBar_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (greenBar != null && syncingBar != null)
            {
                if (Device.RuntimePlatform == Device.UWP && e.PropertyName == "Height" && IsSyncing)
                {
                    greenBar.IsVisible = false;
                    syncingBar.IsVisible = true;
                }
            }
        }
    }
}
