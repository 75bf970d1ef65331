/*
 * A two-option toggle that highlights either the Public or the Private label to match a bindable
 * folder type. Binding changes repaint through the property-changed callback, and label taps set
 * the value and repaint directly.
 */
using Field.Models.Enums;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PublicPrivateSwitch : ContentView
	{
		private static readonly Color UnselectedBackgroundColor = Color.FromHex("#B3B0AF");
		private static readonly Color UnselectedTextColor = Common.Style.Colors.BritetecWhite;
		private static readonly Color SelectedBackgroundColor = Color.FromHex("#00437B");
		private static readonly Color SelectedTextColor = Common.Style.Colors.BritetecWhite;

		/// <summary>
		/// Defaults to Private; two-way binding lets taps on the control update the bound source.
		/// </summary>
		public static BindableProperty FolderTypeProperty = BindableProperty.Create("FolderType", typeof(FolderType), typeof(PublicPrivateSwitch), FolderType.Private,
			BindingMode.TwoWay, propertyChanged: OnVisibilityChanged);

		public FolderType FolderType
		{
			get => (FolderType)GetValue(FolderTypeProperty);
			set
			{
				// Skips SetValue and the extra notification when the value is unchanged.
				if (FolderType == value)
					return;

				SetValue(FolderTypeProperty, value);
				OnPropertyChanged("FolderType");
			}
		}

		public PublicPrivateSwitch()
		{
			InitializeComponent();

			// The value is still the Private default here, so Private starts highlighted until a
			// binding sets it.
			SetUiState();
		}

		private void SetUiState()
		{
			// Each label is compared to its own option, so a value other than Public or Private
			// leaves both labels unselected.
			PublicLabel.BackgroundColor = FolderType == FolderType.Public ? SelectedBackgroundColor : UnselectedBackgroundColor;
			PublicLabel.TextColor = FolderType == FolderType.Public ? SelectedTextColor : UnselectedTextColor;

			PrivateLabel.BackgroundColor = FolderType == FolderType.Private ? SelectedBackgroundColor : UnselectedBackgroundColor;
			PrivateLabel.TextColor = FolderType == FolderType.Private ? SelectedTextColor : UnselectedTextColor;
		}

		private static void OnVisibilityChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if(oldValue != newValue
				&& bindable is PublicPrivateSwitch publicPrivateSwitch)
			{
				publicPrivateSwitch.SetUiState();
			}
		}

		private void OnPublicSelected(object sender, EventArgs e)
		{
			FolderType = FolderType.Public;
			// Repaints even when the setter returned early because Public was already set.
			SetUiState();
		}

		private void OnPrivateSelected(object sender, EventArgs e)
		{
			FolderType = FolderType.Private;
			SetUiState();
		}
	}
}
