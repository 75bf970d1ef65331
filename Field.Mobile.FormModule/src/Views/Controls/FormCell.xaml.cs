/*
 * Code-behind for a cell whose layout is declared in XAML, compiled at build time, and which
 * derives from SelectionStyleViewCell.
 */
using Field.Mobile.Common.Converters;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.FormModule.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FormCell : Field.Mobile.Common.Views.Controls.SelectionStyleViewCell
	{
		public FormCell()
		{
			// Builds the child views declared in the XAML; without this call the cell has no
			// content.
			InitializeComponent();
		}
	}
}
