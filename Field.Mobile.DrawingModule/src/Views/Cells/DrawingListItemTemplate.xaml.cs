/*
 * Code-behind for a XAML list-item cell, with the XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingListItemTemplate
    {
        public DrawingListItemTemplate()
        {
            // Builds the controls declared in the XAML; without this call the cell stays empty.
            InitializeComponent();
        }
    }
}
