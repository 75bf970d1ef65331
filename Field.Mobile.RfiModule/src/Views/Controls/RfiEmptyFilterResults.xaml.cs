/*
 * Shows a summary of the active RFI filter when no items match it, handing the filter's states,
 * due date, types and organizations to the inner EmptyFilterControl. All three bindable properties
 * share one change callback, so changing any of them rebuilds every list from the current values
 * of all three. The control is hidden whenever CurrentFilter is null, including right after
 * construction.
 */
namespace Field.Mobile.RfiModule.Views.Controls
{
    using Common.Views.Controls;
    using Field.Mobile.Common.Converters;
    using Field.Models;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// This control is used when no rfi's match the current filter.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RfiEmptyFilterResults : ContentView
    {
        /// <summary>
        /// Each registration routes value changes to OnCurrentFilterChanged; bindings write through
        /// SetValue directly rather than through the CLR setters, so this callback is what
        /// refreshes the view when bound data changes.
        /// </summary>
        public static BindableProperty CurrentFilterProperty = BindableProperty.Create(nameof(CurrentFilter), typeof(RfiListFilter), typeof(RfiEmptyFilterResults), null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnCurrentFilterChanged);
        public static BindableProperty CurrentTypeDisplaysProperty = BindableProperty.Create(nameof(CurrentTypeDisplays), typeof(List<string>), typeof(RfiEmptyFilterResults), null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnCurrentFilterChanged);
        public static BindableProperty CurrentOrganizationDisplaysProperty = BindableProperty.Create(nameof(CurrentOrganizationDisplays), typeof(List<string>), typeof(RfiEmptyFilterResults), null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnCurrentFilterChanged);


        /// <summary>
        /// Gets or sets the current filter used display UI.
        /// </summary>
        public RfiListFilter CurrentFilter
        {
            get => (RfiListFilter)GetValue(CurrentFilterProperty);
            set
            {
                // Returns early when the new value equals the current one, so an unchanged
                // assignment raises no extra PropertyChanged notification.
                if (Equals(CurrentFilter, value))return;

                SetValue(CurrentFilterProperty, value);
                OnPropertyChanged(nameof(CurrentFilter));
            }
        }


        /// <summary>
        /// Gets or sets the levels used on our filters to display type filters.
        /// </summary>
        public List<string> CurrentTypeDisplays
        {
            get => (List<string>)GetValue(CurrentTypeDisplaysProperty);
            set
            {
                if (Equals(CurrentTypeDisplays, value))return;

                SetValue(CurrentTypeDisplaysProperty, value);
                OnPropertyChanged(nameof(CurrentTypeDisplays));
            }
        }


        /// <summary>
        /// Gets or sets the current organizations.
        /// </summary>
        public List<string> CurrentOrganizationDisplays
        {
            get => (List<string>)GetValue(CurrentOrganizationDisplaysProperty);
            set
            {
                if (Equals(CurrentOrganizationDisplays, value))return;

                SetValue(CurrentOrganizationDisplaysProperty, value);
                OnPropertyChanged(nameof(CurrentOrganizationDisplays));
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="RfiEmptyFilterResults"/> class.
        /// </summary>
        public RfiEmptyFilterResults()
        {
            InitializeComponent();

            // CurrentFilter still holds its null default here, so this first call hides the
            // control until a filter is assigned.
            SetUiState();
        }


        /// <summary>
        /// Updates our UI.
        /// </summary>
        void SetUiState()
        {
            // With no filter there is nothing to summarize, so the control hides and leaves the
            // inner control's lists as they were last set.
            if (CurrentFilter == null)
            {
                IsVisible = false;
                return;
            }

            IsVisible = true;

            //States
            var hasStates = CurrentFilter.States != null && CurrentFilter.States.Any();
            // This list stays empty rather than null when the filter has no states, so the inner
            // control always receives a list here; a state the converter maps to null adds a null
            // entry.
            var statesToUpper = new List<string>();
            var converter = new WorkflowStateToStringConverter { ToUpper = false, };

            if (hasStates)
            {
                foreach (var state in CurrentFilter.States)
                {
                    statesToUpper.Add(converter.Convert(state, typeof(string), null, CultureInfo.CurrentCulture)?.ToString());
                }
            }

            EmptyFilterControl.StateFilters = statesToUpper;


            //Date
            if (CurrentFilter.DueDate != null)
            {
                // The due date becomes a one-item list holding its display text; with no due date
                // the list is set to null, unlike the states, which fall back to an empty list.
                EmptyFilterControl.DateFilters = new List<string> { (string)(new DateFilterToDisplayConverter().Convert(CurrentFilter.DueDate, typeof(string), null, CultureInfo.CurrentCulture)), };
            }
            else
            {
                EmptyFilterControl.DateFilters = null;
            }


            // Type and organization texts are passed through unchanged from their own bindable
            // properties rather than derived from CurrentFilter, so either may be null.
            EmptyFilterControl.TypeFilters = CurrentTypeDisplays;
            EmptyFilterControl.OrganizationFilters = CurrentOrganizationDisplays;
        }


        /// <summary>
        /// CurrentFilter property changed so update our UI.
        /// </summary>
        /// <param name="bindable"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        static void OnCurrentFilterChanged(BindableObject bindable, object oldValue, object newValue) => (bindable as RfiEmptyFilterResults)?.SetUiState();
    }
}
