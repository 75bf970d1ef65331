/*
 * Code-behind for a view cell whose layout is declared in XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.Views.Controls;

namespace Field.Mobile.RfiModule.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RfiCell : SelectionStyleViewCell
	{
		public RfiCell()
		{
			// Builds the views declared in the paired XAML file.
			InitializeComponent();
		}
	}
}
