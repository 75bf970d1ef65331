// The desktop host's implementation of the platform service IDialogService: alerts are XF.Material's
// dialogs (its stand-in), which the current page's own DisplayAlert shows and the host answers; a
// snackbar is shown over the page, which still takes taps, until its duration ends or its action
// button is tapped, as on a phone. Dismissing closes the open alerts as the back button does.
using System;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Xamarin.Forms;
using XF.Material.Forms.UI.Dialogs;
using XF.Material.Forms.UI.Dialogs.Configurations;

namespace Field.Host.Services
{
    public class DialogService : IDialogService
    {
        public void DisplayAlert(string title, string message, string accept, string cancel, Action acceptAction, Action cancelAction)
        {
            _ = DisplayAlertAsync(title, message, accept, cancel, acceptAction, cancelAction);
        }

        /// <summary>
        /// Without cancel, the alert has the accept button alone.
        /// </summary>
        public async Task DisplayAlertAsync(string title, string message, string accept, string cancel = null, Action acceptAction = null, Action cancelAction = null)
        {
            if (cancel == null)
            {
                await MaterialDialog.Instance.AlertAsync(message, title, accept);
                acceptAction?.Invoke();
                return;
            }
            var accepted = await MaterialDialog.Instance.ConfirmAsync(message, title, accept, cancel);
            if (accepted == true)
            {
                acceptAction?.Invoke();
            }
            else if (accepted == false)
            {
                cancelAction?.Invoke();
            }
        }

        public Task DisplaySnackbar(string message, int duration = 2750, bool isShowingQuickNav = true, MaterialSnackbarConfiguration configuration = null)
        {
            return ShowSnackbar(message, null, duration);
        }

        public async Task DisplaySnackbar(string message, string actionButtonText, Action buttonAction, int duration = 2750, bool isShowingQuickNav = true, MaterialSnackbarConfiguration configuration = null)
        {
            if (await ShowSnackbar(message, actionButtonText, duration))
            {
                buttonAction?.Invoke();
            }
        }

        // True when the action button was tapped before the snackbar's time ended.
        static Task<bool> ShowSnackbar(string message, string actionButtonText, int duration)
        {
            var answered = new TaskCompletionSource<bool>();
            Device.BeginInvokeOnMainThread(() =>
            {
                var snackbar = new Dialog(null, message, actionButtonText == null ? Array.Empty<string>() : new[] { actionButtonText }, button => answered.TrySetResult(button != null), true);
                HostPlatform.Dialogs.Add(snackbar);
                Device.StartTimer(TimeSpan.FromMilliseconds(duration), () =>
                {
                    if (HostPlatform.Dialogs.Contains(snackbar))
                    {
                        snackbar.Answer(null);
                    }
                    return false;
                });
            });
            return answered.Task;
        }

        public Task DismissCurrentDialogsAsync()
        {
            return Device.InvokeOnMainThreadAsync(() => HostPlatform.Dialogs.ToList().ForEach(dialog => dialog.Answer(null)));
        }
    }
}
