/*
 * XAML-compiled list view; a host must call OnAppearing itself, which on phones clears the
 * RfiListView selection.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WorkItemsList : ContentView
	{
		public WorkItemsList()
		{
			InitializeComponent();
		}

        public void OnAppearing()
        {
			// Other idioms, such as tablets, keep the current selected item.
			if (Device.Idiom == TargetIdiom.Phone)
			{
                RfiListView.SelectedItem = null;
			}
		}
    }
}
