namespace Field.Mobile.RfiModule.Views.Controls
{
    using Field.Mobile.Common.ViewModels;
    using Field.Mobile.RfiModule.ViewModels.Controls;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.Essentials;
    using DralaRix.Telemetry;
    using Field.Mobile.RfiModule.Enums;
    using Field.Mobile.Common.Enums;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RfiDetailView : ContentView
    {
        #region Constructors

        /// <summary>
        /// Creates the reusable RFI detail section; layout and behaviour come from the XAML, the
        /// response and responder templates of the other parts, and whatever binding context the
        /// host page supplies.
        /// </summary>
        public RfiDetailView()
        {
            // Must run first: it builds the compiled XAML tree, and named child elements are null
            // until it returns.
            InitializeComponent();
            BindableLayout.SetItemTemplate(ResponseList, new DataTemplate(LoadDataTemplate));
            BindableLayout.SetItemTemplate(AdditionalResponderList, CreateAdditionalResponderTemplate());
        }

        #endregion Constructors
    }
}
