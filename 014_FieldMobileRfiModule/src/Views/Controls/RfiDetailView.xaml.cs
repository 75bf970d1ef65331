namespace Field.Mobile.RfiModule.Views.Controls
{
    using Field.Mobile.Common.Constants;
    using Field.Mobile.Common.ViewModels;
    using Field.Mobile.RfiModule.Constants;
    using Field.Mobile.RfiModule.ViewModels.Controls;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.Essentials;
    using DralaRix.Telemetry;
    using Field.Mobile.RfiModule.Interfaces.Services;
    using Field.Mobile.RfiModule.Enums;
    using Field.Mobile.Common.Enums;
    using Field.Mobile.Common.Interfaces.Services;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RfiDetailView : ContentView
    {
        #region Constructors

        /// <summary>
        /// Creates the reusable RFI detail section; the class holds no logic of its own, so layout
        /// and behaviour come from the XAML and whatever binding context the host page supplies.
        /// </summary>
        public RfiDetailView()
        {
            // Must run first: it builds the compiled XAML tree, and named child elements are null
            // until it returns.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
