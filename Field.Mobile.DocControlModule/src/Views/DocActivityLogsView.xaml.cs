/*
 * Presents activity logs in a Xamarin.Forms view with a two-way bindable view model, and passes
 * taps on list items to that model's dropdown command. The tap handler reads the tapped element's
 * binding context as the log and this view's BindingContext as the view model, so both must hold
 * those types.
 */
using Field.Mobile.DocControlModule.ViewModels;
using System;
using DralaRix.Telemetry;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DocExpandableListView : ContentView
	{
		public static readonly BindableProperty ExpandableListViewModelProperty = BindableProperty.Create(nameof(ExpandableListViewModel), typeof(DocActivityLogsViewModel), typeof(DocExpandableListView), null, BindingMode.TwoWay, propertyChanged: ViewModelPropertyChanged);
		public DocActivityLogsViewModel ExpandableListViewModel
		{
			get { return (DocActivityLogsViewModel)GetValue(ExpandableListViewModelProperty); }
			set
			{
				// Stops recursion: the property-changed callback writes the same value back
				// through this setter.
				if (Equals(ExpandableListViewModel, value)) return;

				SetValue(ExpandableListViewModelProperty, value);
				OnPropertyChanged(nameof(ExpandableListViewModel));
			}
		}

		public DocExpandableListView()
		{
			InitializeComponent();
		}

		private static void ViewModelPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var element = (DocExpandableListView)bindable;
			if (element == null)
				return;
			// SetValue has already stored newValue here, so the setter's equality check returns
			// early.
			element.ExpandableListViewModel = newValue as DocActivityLogsViewModel;
		}

		void Handle_Tapped(object sender, System.EventArgs e)
		{
			var item = (Xamarin.Forms.Element)sender;
			var viewCell = (Xamarin.Forms.ViewCell)item.Parent;
			var log = (Field.Models.ActivityLog)item.BindingContext;
			// Uses BindingContext, not ExpandableListViewModel.
			var vm = (DocActivityLogsViewModel)this.BindingContext;
			// Only UWP and Android run the command and send telemetry; taps on other platforms do
			// nothing.
			if (Device.RuntimePlatform == "UWP" || (Device.RuntimePlatform == "Android"))
			{
				vm.DropdownCommand.Execute(log);
				Telemetry.TrackEvent("DocControlModule", "ActivityLog", nameof(Handle_Tapped));
			}
		}
	}
}
