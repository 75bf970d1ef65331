/*
 * Compiled-XAML Xamarin.Forms view, optionally bound at construction to a photo detail view model.
 */
using Field.Mobile.PhotoModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoProperty : ContentView
    {
        public PhotoProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to the parameterless constructor builds the XAML before BindingContext is set,
        /// so bindings resolve against this view model.
        /// </summary>
        public PhotoProperty(PhotoDetailViewModel viewModel) : this()
        {
            BindingContext = viewModel;
        }
    }
}
