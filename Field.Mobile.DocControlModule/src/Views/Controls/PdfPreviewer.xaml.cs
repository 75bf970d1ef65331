/*
 * Wraps a XAML-defined layout in a ContentView and can bind it to a supplied preview view model.
 */
using Field.Mobile.DocControlModule.ViewModels;
using Xamarin.Forms;

namespace Field.Mobile.DocControlModule.Views.Controls
{
    public partial class PdfPreviewer : ContentView
    {
        public PdfPreviewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the XAML elements are created before the
        /// binding context is set.
        /// </summary>
        public PdfPreviewer(PdfPreviewViewModel detailViewModel) : this()
        {
            BindingContext = detailViewModel;
        }
    }
}
