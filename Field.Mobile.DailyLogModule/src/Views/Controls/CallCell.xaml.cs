/*
 * Code-behind for a XAML-compiled list cell whose selection styling comes from
 * SelectionStyleViewCell.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Field.Mobile.Common.Views.Controls;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallCell : SelectionStyleViewCell
    {
        public CallCell()
        {
            // Loads the cell's markup-defined layout; named elements stay unset until this call.
            InitializeComponent();
        }
    }
}
