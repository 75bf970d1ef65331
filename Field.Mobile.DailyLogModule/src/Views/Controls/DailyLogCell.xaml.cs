/*
 * A list cell compiled from XAML that takes its selection behavior from SelectionStyleViewCell;
 * its constructor only builds the markup layout.
 */
using Field.Mobile.Common.Helpers;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.Views.Controls;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DailyLogCell : Common.Views.Controls.SelectionStyleViewCell
    {
        public DailyLogCell ()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent ();
        }
    }
}
