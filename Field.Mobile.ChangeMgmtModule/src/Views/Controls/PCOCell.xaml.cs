/*
 * A list cell view built on SelectionStyleViewCell, with its layout defined in compiled XAML.
 */
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOCell : SelectionStyleViewCell
    {
        public PCOCell()
        {
            // Loads the XAML layout, so named elements are usable only after this call.
            InitializeComponent();
        }
    }
}
