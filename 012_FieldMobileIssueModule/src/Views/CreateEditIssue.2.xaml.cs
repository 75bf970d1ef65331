using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.IssueModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateEditIssue : ContentPage
    {
    }
}
