/*
 * Shows the last sync time as local, formatted text and drives error labels from a sync error
 * count. The date goes through a bindable property whose change callback writes the label text
 * directly. The error labels are instead bound in the constructor, by path SyncErrorCount, against
 * their binding context through ListCountToBooleanConverter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Field.Mobile.Common.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
	/// <inheritdoc cref="ContentView" />
	/// <summary>Display LastSyncDate in a formatted string style.</summary>
	[SuppressMessage("ReSharper", "RedundantNameQualifier")]
	[SuppressMessage("ReSharper", "StringLiteralTypo")]
	[SuppressMessage("ReSharper", "UnusedMember.Local")]
	// ReSharper disable once RedundantExtendsListEntry
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LastSyncedBanner : ContentView
	{
		/// <summary>
		/// Defaults to null, so the label keeps its XAML text until a value arrives; every change,
		/// including one from the setter, runs OnLastSyncDateChanged.
		/// </summary>
		public static readonly BindableProperty LastSyncDateProperty = BindableProperty.Create(nameof(LastSyncDate),
			typeof(DateTimeOffset?), typeof(LastSyncedBanner), null, BindingMode.OneWay, null,
			OnLastSyncDateChanged);

		/// <summary>The last time the database was synced.</summary>
		public DateTimeOffset? LastSyncDate
		{
			get => (DateTimeOffset?) GetValue(LastSyncDateProperty);
			set
			{
				// Equal values return early, so no SetValue call or PropertyChanged event is
				// raised for them.
				if (LastSyncDate == value)
					return;

				SetValue(LastSyncDateProperty, value);
				OnPropertyChanged();
			}
		}

		public static readonly BindableProperty SyncErrorCountProperty = BindableProperty.Create(
			nameof(SyncErrorCount), typeof(int), typeof(LastSyncedBanner));

		/// <summary>The number of Sync Errors.</summary>
		public int SyncErrorCount
		{
			get => (int) GetValue(SyncErrorCountProperty);
			set
			{
				if (SyncErrorCount == value)
					return;

				SetValue(SyncErrorCountProperty, value);
				OnPropertyChanged();
			}
		}

		public LastSyncedBanner()
		{
			InitializeComponent();

			// ReSharper disable once AssignNullToNotNullAttribute
			ErrorsLabel.SetBinding(IsVisibleProperty, new Binding(nameof(SyncErrorCount),
				converter: new ListCountToBooleanConverter()));

			ErrorsCountLabel.SetBinding(IsVisibleProperty,
				new Binding(nameof(SyncErrorCount), converter: new ListCountToBooleanConverter()));

			// The count itself is shown as the label's text.
			ErrorsCountLabel.SetBinding(Label.TextProperty, new Binding(nameof(SyncErrorCount)));
		}

		private static void OnLastSyncDateChanged(BindableObject bindable, object oldvalue, object newValue)
		{
			if (!(bindable is LastSyncedBanner banner))
				return;

			// Converts to the device's local offset before formatting, using the current culture's
			// month names and a 12-hour clock with AM/PM; null clears the label.
			banner.LastSyncDateLabel.Text = banner.LastSyncDate.HasValue ? banner.LastSyncDate.Value.ToLocalTime().ToString("MMM d, yyyy h:mm tt") : "";
		}
	}
}
