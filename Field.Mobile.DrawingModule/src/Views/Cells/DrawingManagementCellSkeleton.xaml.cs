/*
 * List cell whose layout comes from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingManagementCellSkeleton : ViewCell
    {
        public DrawingManagementCellSkeleton()
        {
            // Builds the cell's view tree from that markup; without it the cell stays empty.
            InitializeComponent();
        }
    }
}
