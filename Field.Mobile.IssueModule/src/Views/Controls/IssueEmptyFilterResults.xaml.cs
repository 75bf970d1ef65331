/*
 * Shows a summary of an active issue filter through an inner EmptyFilterResults control, filling
 * it with state, due-date, type and organization strings. All three bindable properties share one
 * change callback that reruns SetUiState, so a change to any of them refreshes every field of the
 * inner control. SetUiState hides the whole view when no filter is set. The constructor must load
 * the XAML before calling SetUiState, because SetUiState writes to EmptyFilterControl.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Field.Mobile.Common.Converters;
using Field.Models;
using Field.Models.Enums;
using System.Collections.Generic;

namespace Field.Mobile.IssueModule.Views.Controls
{
	[XamlFilePath("Views\\Controls\\IssueEmptyFilterResults.xaml")]
    public class IssueEmptyFilterResults : ContentView
    {
		/// <summary>
		/// Its change callback is the same one the two display-list properties use.
		/// </summary>
		public static BindableProperty CurrentFilterProperty =
			BindableProperty.Create(nameof(CurrentFilter), typeof(IssueListFilter), typeof(IssueEmptyFilterResults), default(IssueListFilter), BindingMode.OneWay, propertyChanged: OnCurrentFilterChanged);

		public IssueListFilter CurrentFilter
		{
			get { return (IssueListFilter)GetValue(CurrentFilterProperty); }
			set
			{
				// An equal value returns early, so no extra property-changed notification is
				// raised.
				if (Equals(CurrentFilter, value))
					return;
				SetValue(CurrentFilterProperty, value);
				OnPropertyChanged(nameof(CurrentFilter));
			}
		}

		public static BindableProperty CurrentTypeDisplaysProperty =
			BindableProperty.Create(nameof(CurrentTypeDisplays), typeof(List<string>), typeof(IssueEmptyFilterResults), default(List<string>), BindingMode.OneWay, propertyChanged: OnCurrentFilterChanged);

		public List<string> CurrentTypeDisplays
        {
			get { return (List<string>)GetValue(CurrentTypeDisplaysProperty); }
            set
            {
				// For lists, Equals compares references, so a new list with the same strings still
				// updates and refreshes.
				if (Equals(CurrentTypeDisplays, value))
					return;
				SetValue(CurrentTypeDisplaysProperty, value);
				OnPropertyChanged(nameof(CurrentTypeDisplays));
            }
        }

		public static BindableProperty CurrentOrganizationDisplaysProperty =
			BindableProperty.Create(nameof(CurrentOrganizationDisplays), typeof(List<string>), typeof(IssueEmptyFilterResults), default(List<string>), BindingMode.OneWay, propertyChanged: OnCurrentFilterChanged);

		public List<string> CurrentOrganizationDisplays
		{
			get { return (List<string>)GetValue(CurrentOrganizationDisplaysProperty); }
			set
			{
				if (Equals(CurrentOrganizationDisplays, value))
					return;
				SetValue(CurrentOrganizationDisplaysProperty, value);
				OnPropertyChanged(nameof(CurrentOrganizationDisplays));
			}
		}

		/// <summary>
		/// Assigned in InitializeComponent from the XAML element of the same name; null before
		/// that.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private global::Field.Mobile.Common.Views.Controls.EmptyFilterResults EmptyFilterControl;

		public IssueEmptyFilterResults()
        {
            InitializeComponent();

			// CurrentFilter is still its default null here, so the view starts hidden.
			SetUiState();
		}

		private void SetUiState()
		{
			// When hidden, the inner control keeps whatever values it last received.
			if (CurrentFilter == null)
			{
				IsVisible = false;
				return;
			}
			
			IsVisible = true;

			// States
			EmptyFilterControl.StateFilters = CurrentFilter.States?.Select(x => x.ToString()).ToList();

			// Dates
			if (CurrentFilter.DueDate != null)
			{
				var converter = new DateFilterToDisplayConverter();
				// The due date becomes a one-item list holding the converter's text in the current
				// culture.
				EmptyFilterControl.DateFilters = new List<string>{ (string)converter.Convert(CurrentFilter.DueDate, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture) };
			}
			else
			{
				// Clearing the dates stops a previous filter's date from staying visible.
				EmptyFilterControl.DateFilters = null;
			}

			// Types
			EmptyFilterControl.TypeFilters = CurrentTypeDisplays;

			// Organizations
			EmptyFilterControl.OrganizationFilters = CurrentOrganizationDisplays;
		}

		private static void OnCurrentFilterChanged(BindableObject bindable, object newValue, object oldValue)
		{
			(bindable as IssueEmptyFilterResults)?.SetUiState();
		}

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<IssueEmptyFilterResults>(this, typeof(IssueEmptyFilterResults));
			EmptyFilterControl = this.FindByName<global::Field.Mobile.Common.Views.Controls.EmptyFilterResults>("EmptyFilterControl");
		}
	}
}
