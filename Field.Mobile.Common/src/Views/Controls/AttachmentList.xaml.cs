/*
 * Code-behind for a compiled XAML content view whose constructor only builds the layout declared
 * in its markup.
 */
namespace Field.Mobile.Common.Views.Controls
{
  using Syncfusion.DataSource.Extensions;
  using Xamarin.Forms;
  using Xamarin.Forms.Internals;
  using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttachmentList : ContentView
    {
        public AttachmentList()
        {
            // Builds the child elements from the paired XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
