/*
 * A Xamarin.Forms view with a build-time-compiled XAML layout, exposing activity logs, tap state,
 * visibility, history type and a tap command as bindable properties for a page to bind. Each
 * setter returns early when the new value matches the stored one; otherwise it stores the value
 * and raises a change notice under the property's name.
 */
using Field.Models;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;

namespace Field.Mobile.Common.Views.Controls
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HighlightHistoryList : ContentView
	{
		public ObservableCollection<ActivityLog> ActivityLogs
		{
			get { return (ObservableCollection<ActivityLog>)GetValue(ActivityLogsProperty); }
			set
			{
				// Equals compares collection references here, so swapping in a different
				// collection holding the same logs still updates, while edits inside the current
				// collection pass through no setter.
				if (Equals(ActivityLogs, value))
					return;
				SetValue(ActivityLogsProperty, value);
				OnPropertyChanged(nameof(ActivityLogs));
			}
		}
		
		public bool IsHistoryTapped
		{
			get { return (bool)GetValue(IsHistoryTappedProperty); }
			set
			{
				if (IsHistoryTapped == value) return;
				SetValue(IsHistoryTappedProperty, value);
                OnPropertyChanged(nameof(IsHistoryTapped));
			}
		}

		public bool AreActivityLogsVisible
		{
			get { return (bool)GetValue(AreActivityLogsVisibleProperty); }
			set
			{
				if (AreActivityLogsVisible == value) return;
				SetValue(AreActivityLogsVisibleProperty, value);
				OnPropertyChanged(nameof(AreActivityLogsVisible));
			}
		}

		public string HistoryType
		{
			get { return (string)GetValue(HistoryTypeProperty); }
			set
			{
				// Ordinal comparison is case-sensitive, so "a" replacing "A" counts as a change.
				if (string.Equals(HistoryType, value, StringComparison.Ordinal)) return;
				SetValue(HistoryTypeProperty, value);
				OnPropertyChanged(nameof(HistoryType));
			}
		}

        public ICommand OnHistoryTappedCommand
		{
            get { return (ICommand)GetValue(OnHistoryTappedCommandProperty); }
			set
			{
                if (Equals(OnHistoryTappedCommand, value))
					return;
                SetValue(OnHistoryTappedCommandProperty, value);
                OnPropertyChanged(nameof(OnHistoryTappedCommand));
			}
		}

        public HighlightHistoryList()
        {
            // Builds the XAML element tree; named elements do not exist until this runs.
            InitializeComponent();
        }
    }
}
