/*
 * Fits a response text field above the on-screen keyboard and undoes that when the keyboard
 * closes. On show, it gives the field the height the keyboard leaves, hiding the three rows around
 * it when they leave no room. Back presses go to the view model's close command.
 */
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.Common.Views.Effects;
using Field.Mobile.RfiModule.ViewModels;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.RfiModule.Views
{
	public partial class ForwardRfi : ContentPage
	{
		private const double ResponsePadding = 10.0;

		public ForwardRfiViewModel ViewModel => BindingContext as ForwardRfiViewModel;

		/// <summary>
		/// Height of the rows laid out around the response field.
		/// </summary>
		private double OtherItemsHeight => NavigationBar.Height + ToContactSelection.Height + ResponseLabel.Height + ParticipantSelection.Height;

		/// <summary>
		/// Initializes a new instance of the <see cref="ForwardRfi"/> class.
		/// </summary>
		public ForwardRfi()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
		}

		protected override bool OnBackButtonPressed()
		{
			ViewModel.CloseCommand.Execute(null);
			// Returning true stops the default back navigation.
			return true;
		}

		private void OnKeyboardShow(object sender, KeyboardShowActionEventArgs args)
		{
			ResponseText.VerticalOptions = LayoutOptions.Start;
			var height = Height - (OtherItemsHeight + ResponsePadding + args.Height);
			// Example: page 700, other rows 300, padding 10, keyboard 400 gives -10, so the rows
			// are hidden and a 50 bar leaves 240.
			if (height < 1)
			{
				ToContactSelection.IsVisible = false;
				ResponseLabel.IsVisible = false;
				ParticipantSelection.IsVisible = false;
				height = Height - (NavigationBar.Height + ResponsePadding + args.Height);
			}
			ResponseText.HeightRequest = height;
		}

		private void OnKeyboardHide(object sender)
		{
			ResponseText.VerticalOptions = LayoutOptions.FillAndExpand;
			// -1 drops the fixed height, so the field fills the space again.
			ResponseText.HeightRequest = -1.0;
			ToContactSelection.IsVisible = true;
			ResponseLabel.IsVisible = true;
			ParticipantSelection.IsVisible = true;
		}
	}
}
