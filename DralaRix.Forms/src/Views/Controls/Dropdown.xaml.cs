/*
 * Keeps a bindable LookupItem value in step with a picker and a delete button. Picking an entry
 * copies the option at the picker's index into Value, and tapping clears both the picker and
 * Value. The delete button's visibility is bound to Value through a null-to-boolean converter.
 */
using System;
using System.Collections.Generic;
using DralaRix.Forms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Dropdown : ContentView
	{
		public static BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(LookupItem), typeof(Dropdown), null, BindingMode.TwoWay);
		public LookupItem Value
		{
			get => (LookupItem)GetValue(ValueProperty);
			set
			{
				// Skipping equal values avoids a redundant SetValue and change notification.
				if (Equals(Value, value)) return;
				SetValue(ValueProperty, value);
				OnPropertyChanged(nameof(Value));
			}
		}

		public static BindableProperty ValueOptionsProperty = BindableProperty.Create(nameof(ValueOptions), typeof(List<LookupItem>), typeof(Dropdown), null, BindingMode.OneWay);
		public List<LookupItem> ValueOptions
		{
			get => (List<LookupItem>)GetValue(ValueOptionsProperty);
			set
			{
				if (Equals(ValueOptions, value)) return;
				SetValue(ValueOptionsProperty, value);
				OnPropertyChanged(nameof(ValueOptions));
			}
		}

		public Dropdown()
		{
			InitializeComponent();
			
			// The binding source is this control, so the button follows Value whatever the
			// BindingContext is.
			DeleteButton.SetBinding(IsVisibleProperty, new Binding(nameof(Value), converter: new Converters.NullToBooleanConverter(), source: this));
		}

		private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			// De-select value, set value to null
			DropdownPicker.SelectedItem = null;
			Value = null;
		}

		private void DropdownPicker_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!(sender is Picker picker)) return;
			if (ValueOptions is null) return;
			// Clearing the selection, here or in the tap handler, re-raises this event with index
			// -1, which is ignored so Value is kept.
			if (picker.SelectedIndex >= 0)
			{
				// The index is used directly, so ValueOptions must match the picker's item order.
				Value = ValueOptions[picker.SelectedIndex];
				if (Device.RuntimePlatform == Device.iOS)
					ValueLabel.IsVisible = false;
				else
					picker.SelectedItem = null;
			}
		}
	}
}
