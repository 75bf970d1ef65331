/*
 * Hosts a XAML-defined submittal list; its owner must call OnAppearing itself, which clears the
 * list's selection on phones only.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.SubmittalModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalListView : ContentView
    {
        public SubmittalListView()
        {
            InitializeComponent();
        }

        public void OnAppearing()
        {
            // On tablets and other idioms, the current selection stays as it is.
            if(Device.Idiom == TargetIdiom.Phone)
            {
                SubmittalList.SelectedItem = null;
            }
        }
    }
}
