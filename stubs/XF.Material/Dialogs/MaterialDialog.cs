// Stands in for the XF.Material package (XF.Material.Forms.UI.Dialogs.MaterialDialog): alerts,
// confirmations, snackbars, loading and selection dialogs, answered through the current page's
// own DisplayAlert and DisplayActionSheet. Those cannot be closed by a timer, so a snackbar stays
// until it is answered.
using System.Collections.Generic;
using System.Threading.Tasks;
using XF.Material.Forms.UI.Dialogs.Configurations;
using XF.Material.Forms.UI.Dialogs.ProgressDialog;
using XF.Material.Forms.UI.Dialogs.SelectionDialog;

namespace XF.Material.Forms.UI.Dialogs
{
    public class MaterialDialog
    {
        public static MaterialDialog Instance { get; } = new MaterialDialog();

        public Task AlertAsync(string message, string title = null, string acknowledgementText = "Ok")
        {
            return CurrentPage.AskAsync(async page => { await page.DisplayAlert(title, message, acknowledgementText); return true; }, false);
        }

        /// <summary>
        /// True when confirmed, false when dismissed, null when no page could ask.
        /// </summary>
        public Task<bool?> ConfirmAsync(string message, string title = null, string confirmingText = "Ok", string dismissiveText = "Cancel")
        {
            return CurrentPage.AskAsync<bool?>(async page => await page.DisplayAlert(title, message, confirmingText, dismissiveText), null);
        }

        public Task SnackbarAsync(string message, int msDuration = MaterialSnackbarConfiguration.DurationLong, MaterialSnackbarConfiguration configuration = null)
        {
            return CurrentPage.AskAsync(async page => { await page.DisplayAlert(null, message, "Ok"); return true; }, false);
        }

        /// <summary>
        /// True when the action button was chosen.
        /// </summary>
        public Task<bool> SnackbarAsync(string message, string actionButtonText, int msDuration = MaterialSnackbarConfiguration.DurationLong, MaterialSnackbarConfiguration configuration = null)
        {
            return CurrentPage.AskAsync(page => page.DisplayAlert(null, message, actionButtonText, "Ok"), false);
        }

        public Task<IMaterialModalPage> LoadingDialogAsync(string message)
        {
            return Task.FromResult<IMaterialModalPage>(MaterialLoadingDialog.Show(message));
        }

        /// <summary>
        /// The index of the chosen action, or -1 when none was chosen.
        /// </summary>
        public Task<int> SelectActionAsync(string title, IList<string> actions)
        {
            return MaterialSelectionDialog.SelectAsync(title, actions, "Cancel");
        }

        /// <summary>
        /// The index of the chosen choice, or -1 when the dialog was dismissed.
        /// </summary>
        public Task<int> SelectChoiceAsync(string title, IList<string> choices, string dismissiveText = "Cancel")
        {
            return MaterialSelectionDialog.SelectAsync(title, choices, dismissiveText);
        }
    }
}
