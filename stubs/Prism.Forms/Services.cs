// Stands in for Prism (Prism.Forms): alerts and action sheets, shown through the DisplayAlert and
// DisplayActionSheet of the page on screen; a button of an action sheet runs its action when chosen.
using System;
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Xamarin.Forms;

namespace Prism.Services
{
    public interface IPageDialogService
    {
        Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton);

        Task DisplayAlertAsync(string title, string message, string cancelButton);

        Task<string> DisplayActionSheetAsync(string title, string cancelButton, string destroyButton, params string[] otherButtons);

        Task DisplayActionSheetAsync(string title, params IActionSheetButton[] buttons);
    }

    public interface IActionSheetButton
    {
        string Text { get; }

        bool IsCancel { get; }

        Action Action { get; }
    }

    public class ActionSheetButton : IActionSheetButton
    {
        public string Text { get; private set; }

        public bool IsCancel { get; private set; }

        public Action Action { get; private set; }

        public static IActionSheetButton CreateButton(string text, Action action) => new ActionSheetButton { Text = text, Action = action };

        public static IActionSheetButton CreateCancelButton(string text, Action action) => new ActionSheetButton { Text = text, Action = action, IsCancel = true };
    }

    public class PageDialogService : IPageDialogService
    {
        private static Page CurrentPage => PageUtilities.GetCurrentPage(Application.Current.MainPage);

        public Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton)
        {
            return CurrentPage.DisplayAlert(title, message, acceptButton, cancelButton);
        }

        public Task DisplayAlertAsync(string title, string message, string cancelButton)
        {
            return CurrentPage.DisplayAlert(title, message, cancelButton);
        }

        public Task<string> DisplayActionSheetAsync(string title, string cancelButton, string destroyButton, params string[] otherButtons)
        {
            return CurrentPage.DisplayActionSheet(title, cancelButton, destroyButton, otherButtons);
        }

        /// <summary>
        /// Empty slots of the array are skipped.
        /// </summary>
        public async Task DisplayActionSheetAsync(string title, params IActionSheetButton[] buttons)
        {
            // Prism throws an ArgumentException when no non-null button is given. Here an array
            // holding only nulls just shows a sheet with no buttons.
            var shown = buttons.Where(b => b != null).ToList();
            var cancel = shown.FirstOrDefault(b => b.IsCancel);
            var others = shown.Where(b => !b.IsCancel).Select(b => b.Text).ToArray();
            // Prism's action sheet buttons also carry an IsDestroy flag that fills this slot. This
            // stub has no such flag and always passes null.
            var chosen = await CurrentPage.DisplayActionSheet(title, cancel?.Text, null, others);
            shown.FirstOrDefault(b => b.Text == chosen)?.Action?.Invoke();
        }
    }
}
