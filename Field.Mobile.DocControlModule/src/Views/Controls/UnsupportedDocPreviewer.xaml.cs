/*
 * A Xamarin.Forms view built from compiled XAML, which its second constructor binds to an
 * UnsupportedDocumentViewModel.
 */
using Field.Mobile.DocControlModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnsupportedDocPreviewer : ContentView
    {
        public UnsupportedDocPreviewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() loads the XAML first, so its bindings exist before the view model
        /// becomes their source.
        /// </summary>
        public UnsupportedDocPreviewer(UnsupportedDocumentViewModel detailViewModel) : this()
        {
            BindingContext = detailViewModel;
        }
    }
}
