/*
 * Shows a filter's title and its selected values, choosing the layout from how many values there
 * are. Title reaches the title span through a binding made in the constructor. Assigning
 * FilterValues triggers the change callback, which calls UpdateUi to switch between a single
 * label, a list and nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppliedFilter
    {

        /// <summary>
        /// The change callback is the only path into UpdateUi, so the layout is refreshed only when
        /// a different list is assigned, not when the same list is changed in place.
        /// </summary>
        public static BindableProperty FilterValuesProperty =
            BindableProperty.Create(nameof(FilterValues), typeof(List<string>), typeof(AppliedFilter), null, BindingMode.OneWay, propertyChanged: OnFilterValuesChanged);

        public static BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(AppliedFilter), null, BindingMode.OneWay);
        public List<string> FilterValues
        {
            get => (List<string>)GetValue(FilterValuesProperty);
            set
            {
                if (Equals(FilterValues, value))
                    return;

                SetValue(FilterValuesProperty, value);
                OnPropertyChanged(nameof(FilterValues));
            }
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set
            {
                if (string.Equals(Title, value))
                    return;

                SetValue(TitleProperty, value);
                OnPropertyChanged(nameof(Title));
            }
        }

        public AppliedFilter()
        {
            InitializeComponent();

            // The binding's source is the control itself, so setting Title updates the span's
            // text.
            FilterTitleSpan.SetBinding(Span.TextProperty, new Binding(nameof(Title), BindingMode.TwoWay, source: this));
        }

        private void UpdateUi()
        {
            var showViewValues = FilterValues != null && FilterValues.Any();

            if (showViewValues)
            {
                // For example, ["Open"] shows the label with "Open", while ["Open", "Closed"]
                // shows both values in the list.
                if (FilterValues.Count == 1)
                {
                    FiltersList.IsVisible = false;
                    // Clearing the items source keeps the hidden list from holding values from an
                    // earlier assignment.
                    BindableLayout.SetItemsSource(FiltersList, null);

                    SingleFilterLabel.Text = FilterValues[0];
                    SingleFilterLabel.IsVisible = true;
                }
                else
                {
                    SingleFilterLabel.IsVisible = false;

                    BindableLayout.SetItemsSource(FiltersList, FilterValues);
                    FiltersList.IsVisible = true;
                }
            }
            else
            {
                // A null or empty list hides both views.
                SingleFilterLabel.IsVisible = false;
                FiltersList.IsVisible = false;
            }
        }

        /// <summary>
        /// A bindable that is not an AppliedFilter is ignored through the null-conditional call.
        /// </summary>
        private static void OnFilterValuesChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as AppliedFilter)?.UpdateUi();
        }
    }
}
