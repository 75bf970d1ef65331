using Field.Mobile.Common.Behaviors;
using Field.Mobile.Common.Models;
using Field.Mobile.Models;
using Field.Mobile.SubmittalModule.Views.Pages;
using Prism.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.SubmittalModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalDetailView : ContentView
    {
        /// <summary>
        /// Constructor only builds the XAML tree; the control holds no state or logic of its own
        /// beyond that markup.
        /// </summary>
        public SubmittalDetailView()
        {
            // Must run first, since named elements from the XAML are null until it loads them.
            InitializeComponent();
        }
    }
}
