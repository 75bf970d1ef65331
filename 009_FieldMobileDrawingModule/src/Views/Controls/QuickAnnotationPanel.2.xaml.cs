using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class QuickAnnotationPanel : ContentView
	{
		public QuickAnnotationPanel ()
		{
			// Builds the markup layout; named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}
