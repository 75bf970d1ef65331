/*
 * Builds a XAML-compiled view whose bindings resolve against an OfficePdfPreviewViewModel when the
 * second constructor supplies one.
 */
using Field.Mobile.DocControlModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OfficePdfPreviewer : ContentView
    {
        /// <summary>
        /// Leaves BindingContext unset, so the view inherits its parent's context.
        /// </summary>
        public OfficePdfPreviewer()
        {
            InitializeComponent();
        }

        public OfficePdfPreviewer(OfficePdfPreviewViewModel officeDetailViewModel)
            :this()
        {
            // Runs after this() has built the XAML tree, whose children inherit this context.
            BindingContext = officeDetailViewModel;
        }
    }
}
