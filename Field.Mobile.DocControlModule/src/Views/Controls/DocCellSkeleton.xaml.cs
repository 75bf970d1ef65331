/*
 * Defines a ViewCell whose content comes wholly from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DocCellSkeleton : ViewCell
	{
		public DocCellSkeleton ()
		{
			// Builds this cell's content from the XAML markup.
			InitializeComponent ();
		}
	}
}
