// Stands in for the Acr.UserDialogs package: the dialogs the code calls.
namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void ShowLoading(string title = null);

        void HideLoading();
    }
}
