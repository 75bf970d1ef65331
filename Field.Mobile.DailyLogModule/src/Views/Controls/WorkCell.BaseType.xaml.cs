using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkCell : SelectionStyleViewCell
    {
    }
}
