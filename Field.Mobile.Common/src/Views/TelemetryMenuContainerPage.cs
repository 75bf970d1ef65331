using System;
using SlideOverKit;
using DralaRix.Telemetry;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views
{
    /// <summary>
    /// A MenuContainerPage that tags show/hide of the drawer with telemetry
    /// Custom Renderers are not supported in .netstandard2.0
    /// </summary>
    public class TelemetryMenuContainerPage : MenuContainerPage
    {
        // On Android the menu counts as already initialized, so its actions are not wrapped
        bool _menuInitialized = Device.RuntimePlatform == "Android";

        // Backup existing Show/Hide actions from the base type
        private Action _baseShowAction;
        /// <summary>
        /// Both stay null on Android, where nothing is wrapped.
        /// </summary>
        private Action _baseHideAction;

        /// <summary>
        /// Capture actual Show/Hide menu commands so we can insert telemetry calls
        /// in between without interrupting existing functionality.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The flag keeps the wrapping to one pass, since OnAppearing runs on every return to
            // the page; a second pass would wrap the wrappers and send each event twice.
            if (_menuInitialized)
                return;

            _menuInitialized = true;

            // Save the base actions before replacing them: assigning the wrappers first would
            // leave the wrappers calling themselves.
            _baseShowAction = ShowMenuAction;
            _baseHideAction = HideMenuAction;

            ShowMenuAction = ShowMenuWithTelemetry;
            HideMenuAction = HideMenuWithTelemetry;
        }

        /// <summary>
        /// Toggles visibility of the slide over menu and tag with telemetry as 'ShowMenu'
        /// </summary>
        private void ShowMenuWithTelemetry()
        {
            Telemetry.TrackEvent("Navigation", "HamburgerMenu", "ShowMenu");
            ((NavigationMenu)(object)SlideMenu)?.ResetLayouts();
            // The base action runs last, so the event is recorded and the layout reset before the
            // drawer opens; a null base action is skipped.
            _baseShowAction?.Invoke();
        }

        /// <summary>
        /// Toggles visibility of the slide over menu and tag with telemetry as 'HideMenu'
        /// </summary>
        private void HideMenuWithTelemetry()
        {
            Telemetry.TrackEvent("Navigation", "HamburgerMenu", "HideMenu");
            _baseHideAction?.Invoke();
        }
    }
}
