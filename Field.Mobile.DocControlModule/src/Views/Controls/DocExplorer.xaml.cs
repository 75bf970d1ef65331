using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.WindowsSpecific;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocExplorer : ContentView
    {
        public DocExplorer()
        {
            InitializeComponent();
            // Windows-only setting that makes list rows inaccessible to selection; other platforms
            // ignore this call.
            DocList.On<Xamarin.Forms.PlatformConfiguration.Windows>().SetSelectionMode(Xamarin.Forms.PlatformConfiguration.WindowsSpecific.ListViewSelectionMode.Inaccessible);
        }

        //this is a workaround for a bug we are seeing on autoscroll into view when a listview is selected
        // this is a bandaid until xamforms fixes this bug in the framework.
        public void OnAppearing()
        {
            // Only phones clear the selection; tablets and desktops keep the highlighted row when
            // the view reappears.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                // Also clears the two-way bound SelectedItem in the view model.
                DocList.SelectedItem = null;
            }
        }
    }
}
