/*
 * Code-behind for a ContentView whose layout comes entirely from its compiled XAML markup.
 */
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PhotoSkeletonCollectionView : ContentView
	{
		public PhotoSkeletonCollectionView()
		{
			// Builds the elements declared in the paired XAML file.
			InitializeComponent();
		}
	}
}
