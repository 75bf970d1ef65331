/*
 * Carries the dismissed annotation style dialog to handlers of a dismissal event, keeping the
 * reference passed to the constructor and exposing it read-only.
 */
using System;

namespace pdftron.PDF.Interfaces
{
    /// <summary>
    ///  Represents additional information when OnAnnotStyleDialogFragmentDismissed
    ///  is invoked.
    /// </summary>
    public class AnnotStyleDialogFragmentDismissedEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor with no null check, so it may be null.
        /// </summary>
        private Controls.AnnotStyleDialogFragment styleDialog;
        public AnnotStyleDialogFragmentDismissedEventArgs(Controls.AnnotStyleDialogFragment styleDialog)
        {
            this.styleDialog = styleDialog;
        }
        public Controls.AnnotStyleDialogFragment StyleDialog
        {
            get
            {
                return this.styleDialog;
            }
        }
    }
}
