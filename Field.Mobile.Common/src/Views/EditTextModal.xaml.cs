/*
 * Full-screen text editor page that focuses the editor on appearing, shrinks it to fit above the
 * on-screen keyboard, and restores its fill layout when the keyboard hides.
 */
using Field.Mobile.Common.Views.Effects;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views
{
	public partial class EditTextModal : ContentPage
	{
		private const double ResponsePadding = 50;

		private double OtherItemsHeight => NavigationBar.Height;

		public EditTextModal()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);

			if (Device.Idiom == TargetIdiom.Tablet ||
				Device.Idiom == TargetIdiom.Desktop)
			{
				Grid.ColumnDefinitions[1].Width = Constants.ViewConstants.MaximumTabletViewWidth;
				NavigationPage.SetHasBackButton(this, false);
			}
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			SummaryText?.Focus();
		}

		private void OnKeyboardShow(object sender, KeyboardShowActionEventArgs args)
		{
			if (SummaryText == null) return;
			SummaryText.VerticalOptions = LayoutOptions.Start;

			// Space left after the bar, padding and keyboard; e.g. page 800, bar 50, keyboard 300
			// gives 800 - (50 + 50 + 300) = 400.
			var height = Height - (OtherItemsHeight + ResponsePadding + args.Height);
			if (height < 1)
			{
				height = Height - (NavigationBar.Height + ResponsePadding + args.Height);
			}
			SummaryText.HeightRequest = height;
		}

		private void OnKeyboardHide(object sender)
		{
			if (SummaryText == null) return;
			SummaryText.VerticalOptions = LayoutOptions.FillAndExpand;
			// -1 clears the height request so FillAndExpand sizes the editor again.
			SummaryText.HeightRequest = -1;
		}
	}
}
