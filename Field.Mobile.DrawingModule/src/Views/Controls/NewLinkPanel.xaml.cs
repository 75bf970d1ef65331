#pragma warning disable CS0108, CS1591

using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views.Controls
{
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class NewLinkPanel : global::Xamarin.Forms.ContentView
    {
        /// <summary>
        /// Commands and shape flags bind to the inherited BindingContext; this view sets none.
        /// </summary>
        public NewLinkPanel ()
        {
            // FiraSans and Britetec resources must come from an ancestor's resources, or loading
            // fails.
            InitializeComponent();
        }
    }
}
#pragma warning restore CS0108, CS1591
