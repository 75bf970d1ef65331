/*
 * A Xamarin.Forms view that shows a notice when a filtered list has no items, and can host
 * caller-supplied content. Four bindable properties drive it. FilterContent replaces what
 * InnerContentGrid holds, ListTypeText is formatted into TitleLabel through a localized template,
 * and Visibility toggles EditFilters. EditFilterCommand reaches the tap gesture through a binding
 * made in the constructor. The UI work happens in the property-changed callbacks, so it runs
 * whether a value arrives through the CLR setter or through a binding.
 */
using Field.Mobile.Common.Helpers;
using Field.Strings;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// Container that does notification when there are 0 items in the list and we are applying a filter
    /// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmptyFilterResultsContainer : ContentView
    {
        /// <summary>
        /// The callback runs after the new value is stored, so OnControlTemplateChanged can read it
        /// back through the FilterContent getter.
        /// </summary>
        public static readonly BindableProperty FilterContentProperty = BindableProperty.Create(
            nameof(FilterContent), typeof(View), typeof(EmptyFilterResultsContainer), null, BindingMode.TwoWay,
            propertyChanged: OnControlTemplateChanged);

        public static readonly BindableProperty EditFilterCommandProperty = BindableProperty.Create(
            nameof(EditFilterCommand), typeof(ICommand), typeof(EmptyFilterResultsContainer), null, BindingMode.TwoWay);

        public static readonly BindableProperty ListTypeTextProperty = BindableProperty.Create(
            nameof(ListTypeText), typeof(string), typeof(EmptyFilterResultsContainer), null, BindingMode.TwoWay,
            propertyChanged: OnListTypeChanged);

        /// <summary>
        /// Defaults to true, and the callback fires only on a change, so EditFilters keeps its XAML
        /// visibility until Visibility is first set to false.
        /// </summary>
        public static readonly BindableProperty VisibilityProperty = BindableProperty.Create(
            nameof(Visibility), typeof(bool), typeof(EmptyFilterResultsContainer), true, BindingMode.TwoWay,
            propertyChanged: VisibilityChanged);

        /// <summary>
        /// Where we will place the content for the filter page control template
        /// </summary>
        public View FilterContent
        {
            get => (View)GetValue(FilterContentProperty);
            set
            {
                // Skipping equal values avoids raising a redundant PropertyChanged notification.
                if (Equals(FilterContent, value)) 
                    return;
                SetValue(FilterContentProperty, value);
                // With no argument, the caller member name supplies "FilterContent" as the
                // property name.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Command that we can execute to edit the search filters
        /// </summary>
        public ICommand EditFilterCommand
        {
            get => (ICommand)GetValue(EditFilterCommandProperty);
            set
            {
                if (Equals(EditFilterCommand, value)) 
                    return;
                SetValue(EditFilterCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The text that we will use to construct the notification
        /// </summary>
        public string ListTypeText
        {
            get => (string)GetValue(ListTypeTextProperty);
            set
            {
                // Ordinal comparison means a change in letter case alone still counts as a new
                // value and refreshes the title.
                if (string.Equals(ListTypeText, value, System.StringComparison.Ordinal)) 
                    return;
                SetValue(ListTypeTextProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Whether or not we should display the notification 
        /// </summary>
        public bool Visibility
        {
            get => (bool)GetValue(VisibilityProperty);
            set 
            {
                if (Visibility != value)
                {
                    SetValue(VisibilityProperty, value);
                    OnPropertyChanged();
                }
                    
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public EmptyFilterResultsContainer()
        {
            InitializeComponent();

#pragma warning disable CS0618 // Type or member is obsolete
            // The binding's source is this control, so a tap runs the current EditFilterCommand
            // whatever the BindingContext is. It must follow InitializeComponent, which creates
            // EditFilterGestureRecognizer.
            EditFilterGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("EditFilterCommand", mode: BindingMode.Default, source: this));
#pragma warning restore CS0618 // Type or member is obsolete
        }

        private static void OnListTypeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is EmptyFilterResultsContainer instance)
            {
                // ListTypeText is passed as the first format argument of NoFilteredResultText. A
                // null or empty value clears the title instead of producing the template with a
                // blank gap.
                instance.TitleLabel.Text = !string.IsNullOrEmpty(instance.ListTypeText) ? 
                    string.Format(FieldLocalization.NoFilteredResultText, instance.ListTypeText) 
                    : string.Empty;
            }
        }

        private static void VisibilityChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is EmptyFilterResultsContainer instance)
            {
                // Only the EditFilters element follows the flag. TitleLabel and the hosted content
                // keep their own visibility.
                instance.EditFilters.IsVisible = instance.Visibility;
            }
        }

        private static void OnControlTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is EmptyFilterResultsContainer instance)
            {
                // Clearing first makes new content replace the old instead of stacking beside it,
                // and setting FilterContent to null leaves the grid empty.
                instance.InnerContentGrid.Children.Clear();
                if (instance.FilterContent != null)
                {
                    instance.InnerContentGrid.Children.Add(instance.FilterContent);
                }
            }
        }
    }
}
