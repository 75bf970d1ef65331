using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.RfiModule.Views.Controls
{
	/// <summary>
	/// Rfi detail view
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RfiDetailView : ContentView
    {
    }
}
