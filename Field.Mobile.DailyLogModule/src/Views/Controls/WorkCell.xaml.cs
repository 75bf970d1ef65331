/*
 * Code-behind whose constructor loads the cell's markup-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    public partial class WorkCell
    {
        public WorkCell()
        {
            InitializeComponent();
        }
    }
}
