/*
 * A Xamarin.Forms content view whose layout comes from its build-time compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views.Cells
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DrawingTileItemTemplate : ContentView
	{
		public DrawingTileItemTemplate ()
		{
			// Builds the XAML-declared children; without it the view stays empty.
			InitializeComponent ();
		}
	}
}
