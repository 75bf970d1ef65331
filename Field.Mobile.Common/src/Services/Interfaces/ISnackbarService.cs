namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Manages displaying a Snackbar (similarly to a toast on Android).
    /// </summary>
    public interface ISnackbarService
    {
        /// <summary>
        /// Gets a value indicating whether the snackbar is showing
        /// currently.
        /// </summary>
        bool IsShowing { get; }

        /// <summary>
        /// Gets the number of seconds to show short duration snackbars.
        /// </summary>
        double Short_Timeout { get; }

        /// <summary>
        /// Gets the number of seconds to show long duration snackbars.
        /// </summary>
        double Long_Timeout { get; }

        /// <summary>
        /// Displays a snackbar with the given message for <see cref="Short_Timeout"/> seconds.
        /// </summary>
        /// <param name="message">The message to display in the snackbar.</param>
        void ShowShortSnackbar(string message);

        /// <summary>
        /// Displays a snackbar with the given message for <see cref="Long_Timeout"/> seconds.
        /// </summary>
        /// <param name="message">The message to display in the snackbar.</param>
        void ShowLongSnackbar(string message);

        /// <summary>
        /// Displays a snackbar with the given message for the given number of seconds.
        /// </summary>
        /// <param name="message">The message to display in the snackbar.</param>
        /// <param name="duration">The number of seconds this snackbar should be displayed.</param>
        void ShowSnackbar(string message, double duration);
    }
}
