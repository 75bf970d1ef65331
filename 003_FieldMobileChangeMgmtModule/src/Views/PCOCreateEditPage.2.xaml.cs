using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{	
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class PCOCreateEditPage : ContentPage
	{	
		public PCOCreateEditPage ()
		{
			// Loads the XAML; date and summary bind two-way to CreateEditPCO.
			InitializeComponent ();
		}
	}
}
