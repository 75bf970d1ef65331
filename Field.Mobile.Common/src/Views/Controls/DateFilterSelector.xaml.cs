/*
 * A reusable filter view exposes a title, a filter type, a from/to date pair and two commands as
 * bindable properties, and connects them to its XAML children. The constructor binds the two date
 * pickers two-way to FromDate and ToDate, and binds the two labels to Title and to DateFilterType,
 * with the control itself as the binding source. Taps are only passed on to the bound commands.
 * The view changes its own layout only when DateFilterType changes, through the static changed
 * callback.
 */
using System;
using System.Windows.Input;
using Field.Mobile.Common.Converters;
using Field.Models.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateFilterSelector : ContentView
    {
        /// <summary>
        /// Title has no changed callback, so the title label follows it only through the binding
        /// set in the constructor.
        /// </summary>
        public static BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(DateFilterSelector), null);

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                // The equality check and the explicit OnPropertyChanged run only when code assigns
                // through this CLR property. Bindings call SetValue directly and skip this setter.
                if (string.Equals(Title, value))
                    return;

                SetValue(TitleProperty, value);
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// The changed callback keeps the detail rows, clear button, chevron and colon in step with
        /// the filter type. It does not run for the default None, so the initial visibility in the
        /// XAML must match the None state.
        /// </summary>
        public static BindableProperty DateFilterTypeProperty = BindableProperty.Create(nameof(DateFilterType), typeof(DateFilterType), 
            typeof(DateFilterSelector), DateFilterType.None, BindingMode.TwoWay, propertyChanged: OnDateFilterTypeChanged);

        public DateFilterType DateFilterType
        {
            get { return (DateFilterType)GetValue(DateFilterTypeProperty); }
            set
            {
                if (DateFilterType == value)
                    return;

                SetValue(DateFilterTypeProperty, value);
                OnPropertyChanged(nameof(DateFilterType));
            }
        }

        /// <summary>
        /// DateTime.Now is read once, when the static field is initialised. Every instance starts
        /// from that same moment, so a control created an hour later still defaults to the time the
        /// type was loaded.
        /// </summary>
        public static BindableProperty FromDateProperty = BindableProperty.Create(nameof(FromDate), typeof(DateTime), typeof(DateFilterSelector), DateTime.Now, BindingMode.TwoWay);

        public DateTime FromDate
        {
            get { return (DateTime)GetValue(FromDateProperty); }
            set
            {
                // DateTime equality compares ticks only, so two values with the same ticks but a
                // different Kind count as equal and are not set.
                if (DateTime.Equals(FromDate, value))
                    return;

                SetValue(FromDateProperty, value);
                OnPropertyChanged(nameof(FromDate));
            }
        }

        /// <summary>
        /// ToDate shares the once-captured default and the two-way mode, so edits in ToDatePicker
        /// flow back to whatever is bound here.
        /// </summary>
        public static BindableProperty ToDateProperty = BindableProperty.Create(nameof(ToDate), typeof(DateTime), typeof(DateFilterSelector), DateTime.Now, BindingMode.TwoWay);

        public DateTime ToDate
        {
            get { return (DateTime)GetValue(ToDateProperty); }
            set
            {
                if (DateTime.Equals(ToDate, value))
                    return;

                SetValue(ToDateProperty, value);
                OnPropertyChanged(nameof(ToDate));
            }
        }

        public static BindableProperty SelectDateTypeCommandProperty = BindableProperty.Create(nameof(SelectDateTypeCommand), typeof(ICommand), typeof(DateFilterSelector), null);

        public ICommand SelectDateTypeCommand
        {
            get { return (ICommand)GetValue(SelectDateTypeCommandProperty); }
            set
            {
                if (Equals(SelectDateTypeCommand, value))
                    return;

                SetValue(SelectDateTypeCommandProperty, value);
                OnPropertyChanged(nameof(SelectDateTypeCommand));
            }
        }

        public static BindableProperty ClearSelectionCommandProperty = BindableProperty.Create(nameof(ClearSelectionCommand), typeof(ICommand), typeof(DateFilterSelector), null);

        public ICommand ClearSelectionCommand
        {
            get { return (ICommand)GetValue(ClearSelectionCommandProperty); }
            set
            {
                if (Equals(ClearSelectionCommand, value))
                    return;

                SetValue(ClearSelectionCommandProperty, value);
                OnPropertyChanged(nameof(ClearSelectionCommand));
            }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the named children. Setting the
        /// bindings before it would use fields that are still null.
        /// </summary>
        public DateFilterSelector()
        {
            InitializeComponent();

            FromDatePicker.SetBinding(DatePicker.DateProperty, new Binding(nameof(FromDate), BindingMode.TwoWay, source: this));
            ToDatePicker.SetBinding(DatePicker.DateProperty, new Binding(nameof(ToDate), BindingMode.TwoWay, source: this));
            DateFilterTitle.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            // The converter turns the enum into the label text. Label.Text binds one way by
            // default, so the text follows DateFilterType but never writes back.
            DateFilterTypeText.SetBinding(Label.TextProperty, new Binding(nameof(DateFilterType), converter: new DateFilterTypeToStringConverter(), source: this));
        }

        /// <summary>
        /// This handler is wired from XAML. It passes a null parameter, does not consult
        /// CanExecute, and does nothing when no command is bound.
        /// </summary>
        private void OnDateTypeSelected(object sender, EventArgs e)
        {
            SelectDateTypeCommand?.Execute(null);
        }

        /// <summary>
        /// The callback is static as the BindableProperty API requires, and the instance arrives as
        /// bindable. It reads the property again instead of using newValue. For example, Range
        /// shows the detail layout, the clear button, the colon and both to-date controls, and
        /// hides the chevron. Any other set type shows the same items except the to-date label and
        /// picker.
        /// </summary>
        private static void OnDateFilterTypeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var dateFilterSelector = bindable as DateFilterSelector;
            if (dateFilterSelector != null)
            {
                // Only None counts as unset. Range is the one type that also shows the end date
                // row.
                var dateFilterSet = dateFilterSelector.DateFilterType != DateFilterType.None;
                dateFilterSelector.DateFilterLayout.IsVisible = dateFilterSet;
                dateFilterSelector.ClearButton.IsVisible = dateFilterSet;
                dateFilterSelector.ChevronImage.IsVisible = !dateFilterSet;
                dateFilterSelector.ToDateLabel.IsVisible = dateFilterSelector.DateFilterType == DateFilterType.Range;
                dateFilterSelector.ToDatePicker.IsVisible = dateFilterSelector.DateFilterType == DateFilterType.Range;
                dateFilterSelector.DateFilterTitleColon.IsVisible = dateFilterSet;
            }
        }

        /// <summary>
        /// The view does not reset DateFilterType itself. Returning to None has to come from the
        /// command's owner through the two-way binding.
        /// </summary>
        private void OnClearSelection(object sender, EventArgs e)
        {
            ClearSelectionCommand?.Execute(null);
        }
    }
}
