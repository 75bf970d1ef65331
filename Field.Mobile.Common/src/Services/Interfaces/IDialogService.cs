/*
 * Declares UI feedback: alerts in void and awaitable forms, snackbars with or without an action
 * button, and dismissal of current dialogs.
 */
using System;
using System.Threading.Tasks;
using XF.Material.Forms.UI.Dialogs.Configurations;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IDialogService
    {
        void DisplayAlert(string title, string message, string accept, string cancel, Action acceptAction, Action cancelAction);
        /// <summary>
        /// Only title, message and accept are required, and cancel and both actions default to
        /// null.
        /// </summary>
        Task DisplayAlertAsync(string title, string message, string accept, string cancel = null, Action acceptAction = null, Action cancelAction = null);
        /// <summary>
        /// Both snackbar overloads default duration to 2750, isShowingQuickNav to true and
        /// configuration to null.
        /// </summary>
        Task DisplaySnackbar(string message, int duration = 2750, bool isShowingQuickNav = true, MaterialSnackbarConfiguration configuration = null);
        Task DisplaySnackbar(string message, string actionButtonText, Action buttonAction, int duration = 2750, bool isShowingQuickNav = true, MaterialSnackbarConfiguration configuration = null);

        Task DismissCurrentDialogsAsync();

    }
}
