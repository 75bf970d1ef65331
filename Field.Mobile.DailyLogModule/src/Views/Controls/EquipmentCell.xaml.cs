/*
 * Code-behind for a list cell defined in XAML, compiled at build time, and derived from
 * SelectionStyleViewCell.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.Converters;
using Field.Strings.XamlMarkupExtensions;
using Field.Mobile.Common.Helpers;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EquipmentCell : Field.Mobile.Common.Views.Controls.SelectionStyleViewCell
    {
        public EquipmentCell()
        {
            // Builds the cell's XAML content; it must run before anything touches the cell's child
            // views.
            InitializeComponent();
        }
    }
}
