using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkCell : SelectionStyleViewCell
    {
        public WorkCell()
        {
            // Builds the row from WorkCell.xaml; bindings resolve against the cell's
            // BindingContext.
            InitializeComponent();
        }
    }
}
