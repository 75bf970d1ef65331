/*
 * Wraps a XAML-defined form list and clears its selected item on tablets whenever OnAppearing is
 * called.
 */
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Style;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.FormModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormListView : ContentView
    {
        

        public FormListView()
        {
            // Builds the XAML tree that creates FormList, which OnAppearing depends on.
            InitializeComponent();
        }

        /// <summary>
        /// ContentView has no appearing hook of its own, so a host must call this explicitly.
        /// </summary>
        public void OnAppearing()
        {
            // Phones keep their current selection.
            if(Device.Idiom == TargetIdiom.Tablet)
            {
                // pass default value to unselect item in listview
                FormList.SelectedItem = default(ViewModels.Controls.FormCellViewModel);
            }
        }
    }
}
