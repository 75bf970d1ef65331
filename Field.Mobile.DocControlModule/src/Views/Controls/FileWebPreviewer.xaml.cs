/*
 * Compiled-XAML view that can be created empty or with a FileWebPreviewViewModel as its binding
 * context.
 */
using Field.Mobile.DocControlModule.ViewModels;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views.Controls
{
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FileWebPreviewer
    {
        public FileWebPreviewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls the parameterless constructor first, so the XAML is loaded before the view model
        /// becomes the binding context.
        /// </summary>
        public FileWebPreviewer(FileWebPreviewViewModel detailViewModel) : this()
        {
            BindingContext = detailViewModel;
        }
    }
}
