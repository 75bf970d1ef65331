using Xamarin.Forms.Xaml;

namespace Field.Mobile.SubmittalModule.Views.Controls
{
    /// <summary>
    /// Cell used to display a submittal.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalCell
    {
        public SubmittalCell()
        {
            // Builds the XAML layout; its bindings read the row's BindingContext.
            InitializeComponent();
        }
    }
}
