/*
 * Content view whose layout is defined in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms.View.CommonControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttachmentList : ContentView
    {
        public AttachmentList()
        {
            // Builds the children declared in the XAML.
            InitializeComponent();
        }
    }
}
