/*
 * Shows which filters are applied when a filtered list comes back empty. Each list-valued bindable
 * property drives one child AppliedFilter control declared in the XAML. When a list property
 * changes, its static callback casts the bindable back to this view and passes the matching child
 * and the current list to FilterChangedHelper. That helper shows the child only for a non-empty
 * list and hands it the values. The four custom filters also copy a title from a separate string
 * property, read only at that moment, so set each custom title before its list; changing a title
 * alone does not refresh the child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmptyFilterResults : ContentView
	{
		/// <summary>
		/// Every list property here defaults to null and binds two-way. Its propertyChanged
		/// callback is what pushes the list into the matching child control, so a value set through
		/// a binding or SetValue still reaches the UI even though it bypasses the CLR setter below.
		/// </summary>
		public static BindableProperty StateFiltersProperty = BindableProperty.Create("StateFilters", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnStateFiltersChanged);
		public static BindableProperty TypeFiltersProperty = BindableProperty.Create("TypeFilters", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnTypeFilterChanged);
		public static BindableProperty DateFiltersProperty = BindableProperty.Create("DateFilters", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnDateFilterChanged);
		public static BindableProperty OrganizationFiltersProperty = BindableProperty.Create("OrganizationFilters", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnOrganizationFilterChanged);
		public static BindableProperty TakenOnFiltersProperty = BindableProperty.Create("TakenOnFilters", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnTakenOnFilterChanged);
		public static BindableProperty TakenByFiltersProperty = BindableProperty.Create("TakenByFilters", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnTakenByFilterChanged);
		public static BindableProperty FileTypeFiltersProperty = BindableProperty.Create("FileTypeFilters", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnFileTypeFilterChanged);
		public static BindableProperty TagsFiltersProperty = BindableProperty.Create("TagsFilters", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnTagsFilterChanged);

		// Custom Filters
		public static BindableProperty CustomFilterProperty = BindableProperty.Create("CustomFilter", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnCustomFilterChanged);
		/// <summary>
		/// The four custom list properties behave like the standard ones, but their callbacks also
		/// set the child's Title from the matching text property.
		/// </summary>
		public static BindableProperty CustomFilterTwoProperty = BindableProperty.Create("CustomFilterTwo", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnCustomFilterTwoChanged);
		/// <summary>
		/// The title text properties have no change callback, so a new title appears only when its
		/// list property next changes. For example, setting CustomFilterText to a new caption while
		/// CustomFilter stays the same leaves customFilterOne showing the old Title.
		/// </summary>
		public static BindableProperty CustomFilterTextProperty = BindableProperty.Create("CustomFilterText", typeof(string), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: null);
		public static BindableProperty CustomFilterTwoTextProperty = BindableProperty.Create("CustomFilterTwoText", typeof(string), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: null);
		public static BindableProperty CustomFilterThreeTextProperty = BindableProperty.Create("CustomFilterThreeText", typeof(string), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: null);
		public static BindableProperty CustomFilterFourTextProperty = BindableProperty.Create("CustomFilterFourText", typeof(string), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: null);
		public static BindableProperty CustomFilterThreeProperty = BindableProperty.Create("CustomFilterThree", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnCustomFilterThreeChanged);
		public static BindableProperty CustomFilterFourProperty = BindableProperty.Create("CustomFilterFour", typeof(List<string>), typeof(EmptyFilterResults), null, BindingMode.TwoWay, validateValue: null, propertyChanged: OnCustomFilterFourChanged);

		/// <summary>
		/// Setting a text equal to the current one by ordinal, case-sensitive comparison returns
		/// early, so no SetValue or property-changed notification happens; "Site" versus "site"
		/// counts as a change.
		/// </summary>
		public string CustomFilterText
		{
			get { return (string)GetValue(CustomFilterTextProperty); }
			set
			{
				if (string.Equals(CustomFilterText, value, StringComparison.Ordinal))
					return;
				SetValue(CustomFilterTextProperty, value);
				OnPropertyChanged(nameof(CustomFilterText));
			}
		}

		public string CustomFilterTwoText
		{
			get { return (string)GetValue(CustomFilterTwoTextProperty); }
			set
			{
				if (string.Equals(CustomFilterTwoText, value, StringComparison.Ordinal))
					return;
				SetValue(CustomFilterTwoTextProperty, value);
				OnPropertyChanged(nameof(CustomFilterTwoText));
			}
		}

		public string CustomFilterThreeText
		{
			get { return (string)GetValue(CustomFilterThreeTextProperty); }
			set
			{
				if (string.Equals(CustomFilterThreeText, value, StringComparison.Ordinal))
					return;
				SetValue(CustomFilterThreeTextProperty, value);
				OnPropertyChanged(nameof(CustomFilterThreeText));
			}
		}

		public string CustomFilterFourText
		{
			get { return (string)GetValue(CustomFilterFourTextProperty); }
			set
			{
				if (string.Equals(CustomFilterFourText, value, StringComparison.Ordinal))
					return;
				SetValue(CustomFilterFourTextProperty, value);
				OnPropertyChanged(nameof(CustomFilterFourText));
			}
		}

		/// <summary>
		/// Equals here is reference equality for List&lt;string&gt;. Assigning a different list
		/// with the same items goes through and refreshes the child, while adding items to the list
		/// already stored and assigning it again returns early and the child is not updated.
		/// </summary>
		public List<string> CustomFilter
		{
			get { return (List<string>)GetValue(CustomFilterProperty); }
			set
			{
				if (Equals(CustomFilter, value))
					return;
				SetValue(CustomFilterProperty, value);
				OnPropertyChanged(nameof(CustomFilter));
			}
		}

		public List<string> CustomFilterTwo
		{
			get { return (List<string>)GetValue(CustomFilterTwoProperty); }
			set
			{
				if (Equals(CustomFilterTwo, value))
					return;
				SetValue(CustomFilterTwoProperty, value);
				OnPropertyChanged(nameof(CustomFilterTwo));
			}
		}

		public List<string> CustomFilterThree
		{
			get { return (List<string>)GetValue(CustomFilterThreeProperty); }
			set
			{
				if (Equals(CustomFilterThree, value))
					return;
				SetValue(CustomFilterThreeProperty, value);
				OnPropertyChanged(nameof(CustomFilterThree));
			}
		}

		public List<string> CustomFilterFour
		{
			get { return (List<string>)GetValue(CustomFilterFourProperty); }
			set
			{
				if (Equals(CustomFilterFour, value))
					return;
				SetValue(CustomFilterFourProperty, value);
				OnPropertyChanged(nameof(CustomFilterFour));
			}
		}

		/// <summary>
		/// The standard list properties use the same reference guard as the custom ones; each one's
		/// callback targets a single child control named below.
		/// </summary>
		public List<string> StateFilters
		{
			get { return (List<string>)GetValue(StateFiltersProperty); }
			set
			{
				if (Equals(StateFilters, value))
					return;
				SetValue(StateFiltersProperty, value);
				OnPropertyChanged(nameof(StateFilters));
			}
		}

		public List<string> OrganizationFilters
		{
			get { return (List<string>)GetValue(OrganizationFiltersProperty); }
			set
			{
				if (Equals(OrganizationFilters, value))
					return;
				SetValue(OrganizationFiltersProperty, value);
				OnPropertyChanged(nameof(OrganizationFilters));
			}
		}

		public List<string> TakenOnFilters
		{
			get { return (List<string>)GetValue(TakenOnFiltersProperty); }
			set
			{
				if (Equals(TakenOnFilters, value))
					return;
				SetValue(TakenOnFiltersProperty, value);
				OnPropertyChanged(nameof(TakenOnFilters));
			}
		}

		public List<string> TakenByFilters
		{
			get { return (List<string>)GetValue(TakenByFiltersProperty); }
			set
			{
				if (Equals(TakenByFilters, value))
					return;
				SetValue(TakenByFiltersProperty, value);
				OnPropertyChanged(nameof(TakenByFilters));
			}
		}

		public List<string> FileTypeFilters
		{
			get { return (List<string>)GetValue(FileTypeFiltersProperty); }
			set
			{
				if (Equals(FileTypeFilters, value))
					return;
				SetValue(FileTypeFiltersProperty, value);
				OnPropertyChanged(nameof(FileTypeFilters));
			}
		}

		public List<string> TagsFilters
		{
			get { return (List<string>)GetValue(TagsFiltersProperty); }
			set
			{
				if (Equals(TagsFilters, value))
					return;
				SetValue(TagsFiltersProperty, value);
				OnPropertyChanged(nameof(TagsFilters));
			}
		}

		public List<string> DateFilters
		{
			get { return (List<string>)GetValue(DateFiltersProperty); }
			set
			{
				if (Equals(DateFilters, value))
					return;
				SetValue(DateFiltersProperty, value);
				OnPropertyChanged(nameof(DateFilters));
			}
		}

		public List<string> TypeFilters
		{
			get { return (List<string>)GetValue(TypeFiltersProperty); }
			set
			{
				if (Equals(TypeFilters, value))
					return;
				SetValue(TypeFiltersProperty, value);
				OnPropertyChanged(nameof(TypeFilters));
			}
		}

        /// <summary>
        /// InitializeComponent builds the XAML children such as AppliedStateFilter and
        /// customFilterOne. The change callbacks dereference them, so they must exist before any
        /// filter property is set.
        /// </summary>
        public EmptyFilterResults()
		{
            InitializeComponent();
		}

		/// <summary>
		/// Visibility follows the list contents: a null or empty list hides the child and leaves
		/// its FilterValues untouched, while a list with at least one entry shows it and passes
		/// that list. For example, ["Open", "Closed"] makes the child visible with those two
		/// values; a later empty list hides it, but FilterValues still holds the earlier two-item
		/// list.
		/// </summary>
		private static void FilterChangedHelper(AppliedFilter filter, List<string> filters)
		{
			// Any() stops at the first element, and the null check before it keeps a cleared
			// property from throwing.
			filter.IsVisible = filters != null && filters.Any();
			if (filter.IsVisible)
			{
				filter.FilterValues = filters;
			}
		}

		/// <summary>
		/// Callbacks ignore the values passed in and read the property from the view, which already
		/// holds the new list when the callback runs; a bindable of any other type is skipped.
		/// </summary>
		private static void OnCustomFilterChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				FilterChangedHelper(view.customFilterOne, view.CustomFilter);
				// Title is copied from CustomFilterText after visibility is set, and it is copied
				// even when the list is empty and the child is hidden, so a hidden child still
				// carries the latest title.
				view.customFilterOne.Title = view.CustomFilterText;
			}
		}

		private static void OnCustomFilterTwoChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				FilterChangedHelper(view.customFilterTwo, view.CustomFilterTwo);
				view.customFilterTwo.Title = view.CustomFilterTwoText;
			}
		}

		private static void OnCustomFilterThreeChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				FilterChangedHelper(view.customFilterThree, view.CustomFilterThree);
				view.customFilterThree.Title = view.CustomFilterThreeText;
			}
		}

		private static void OnCustomFilterFourChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				FilterChangedHelper(view.customFilterFour, view.CustomFilterFour);
				// customFilterFour follows the same order: visibility and values first, then its
				// title from CustomFilterFourText.
				view.customFilterFour.Title = view.CustomFilterFourText;
			}
		}

		/// <summary>
		/// The standard filters have no title step; each callback only maps its property to one
		/// child, for example StateFilters to AppliedStateFilter.
		/// </summary>
		private static void OnStateFiltersChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				FilterChangedHelper(view.AppliedStateFilter, view.StateFilters);
			}
		}

		private static void OnTypeFilterChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				FilterChangedHelper(view.AppliedTypeFilter, view.TypeFilters);
			}
		}

		private static void OnOrganizationFilterChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				FilterChangedHelper(view.AppliedOrganizationFilter, view.OrganizationFilters);
			}
		}

		private static void OnTakenOnFilterChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				FilterChangedHelper(view.AppliedTakenOnFilter, view.TakenOnFilters);
			}
		}

		private static void OnTakenByFilterChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				FilterChangedHelper(view.AppliedTakenByFilter, view.TakenByFilters);
			}
		}

		private static void OnFileTypeFilterChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				FilterChangedHelper(view.AppliedFileTypeFilter, view.FileTypeFilters);
			}
		}

		private static void OnTagsFilterChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				FilterChangedHelper(view.AppliedTagsFilter, view.TagsFilters);
			}
		}

		private static void OnDateFilterChanged(BindableObject bindable, object newValue, object oldValue)
		{
			if (bindable is EmptyFilterResults view)
			{
				// DateFilters drives the child named AppliedDueDateFilter, so a change to the date
				// list shows or hides that control.
				FilterChangedHelper(view.AppliedDueDateFilter, view.DateFilters);
			}
		}
	}
}
