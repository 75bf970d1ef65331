using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOAddUpdateAddOn : ContentPage
    {
        /// <summary>
        /// Code-behind holds no logic; the page's behavior comes from its bound view model's
        /// properties and commands.
        /// </summary>
        public PCOAddUpdateAddOn()
        {
            // Builds the compiled XAML tree; bindings resolve only after the view model becomes
            // BindingContext.
            InitializeComponent();
        }
    }
}
