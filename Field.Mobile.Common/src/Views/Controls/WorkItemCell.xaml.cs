/*
 * Code-behind for a cell whose layout is defined in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkItemCell : SelectionStyleViewCell
    {
        /// <summary>
        /// InitializeComponent builds the cell's content from its XAML markup.
        /// </summary>
        public WorkItemCell() => InitializeComponent();
    }
}
