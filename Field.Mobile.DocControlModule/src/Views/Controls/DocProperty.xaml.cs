using Field.Mobile.DocControlModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views.Controls
{
    /// <summary>
    /// The properties and history of a document or folder, one tab at a time.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocProperty : ContentView
    {
        public DocProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so the XAML loads before the binding context is set.
        /// </summary>
        public DocProperty(DocDetailViewModel detailViewModel) : this()
        {
            BindingContext = detailViewModel;
        }
    }
}
