/*
 * Xamarin.Forms list cell whose layout comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkItemCellSkeleton : ViewCell
    {
        /// <summary>
        /// InitializeComponent builds the XAML-defined layout.
        /// </summary>
        public WorkItemCellSkeleton() => InitializeComponent();
    }
}
