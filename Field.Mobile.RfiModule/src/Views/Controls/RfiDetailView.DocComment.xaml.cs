using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.RfiModule.Views.Controls
{
	/// <summary>
	/// Rfi detail view
	/// </summary>
	public partial class RfiDetailView : ContentView
    {
    }
}
