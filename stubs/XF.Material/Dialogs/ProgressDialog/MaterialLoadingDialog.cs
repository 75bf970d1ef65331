// Stands in for the XF.Material package: a loading dialog. While it is open, the page that was on
// screen shows as busy (Page.IsBusy, the platform's own activity indicator).
using System.Threading.Tasks;
using Xamarin.Forms;

namespace XF.Material.Forms.UI.Dialogs.ProgressDialog
{
    public class MaterialLoadingDialog : IMaterialModalPage
    {
        private readonly Page _page;

        private MaterialLoadingDialog(Page page, string message)
        {
            _page = page;
            MessageText = message;
        }

        public string MessageText { get; set; }

        internal static MaterialLoadingDialog Show(string message)
        {
            var dialog = new MaterialLoadingDialog(CurrentPage.Find(), message);
            dialog.SetBusy(true);
            return dialog;
        }

        public Task DismissAsync()
        {
            SetBusy(false);
            return Task.CompletedTask;
        }

        private void SetBusy(bool busy)
        {
            if (_page != null)
            {
                Device.BeginInvokeOnMainThread(() => _page.IsBusy = busy);
            }
        }
    }
}
