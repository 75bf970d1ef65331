/*
 * Code-behind for a content view whose layout is defined in XAML compiled at build time.
 */
using BRITETEC.DrawingMgmt.Parsing.Drawings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingPdfView : ContentView
    {
        #region CTOR
        public DrawingPdfView()
        {
            // Builds the children declared in XAML; named elements stay null until this call runs.
            InitializeComponent();
        }
        #endregion
    }
}
