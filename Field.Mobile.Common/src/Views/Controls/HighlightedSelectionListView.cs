/*
 * A list view that scrolls to and selects a daily log whenever its bindable NewlyCreatedDailyLog
 * value is set to a non-null log. The property's change callback does this, so setting the value
 * from code or through a one-way binding triggers it.
 */
using Field.Models;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public class HighlightedSelectionListView : ListView
    {
        public DailyLog NewlyCreatedDailyLog
        {
            get
            {
                return (DailyLog)GetValue(NewlyCreatedDailyLogProperty);
            }
            set
            {
                // An unchanged value returns early, so SetValue and the extra change notification
                // are skipped.
                if (Equals(NewlyCreatedDailyLog, value))
                    return;
                SetValue(NewlyCreatedDailyLogProperty, value);
                OnPropertyChanged();
            }
        }

        public static void GroupToNavigateToChanged(BindableObject bindable, object oldValue, object newValue)
        {
            HighlightedSelectionListView list = bindable as HighlightedSelectionListView;
            // A null value does nothing, so the current selection and scroll position stay as they
            // are.
            if (list.NewlyCreatedDailyLog != null)
            {
                // Scrolls without animation so the log sits at the top, then selects it.
                list.ScrollTo(list.NewlyCreatedDailyLog, ScrollToPosition.Start, false);
                list.SelectedItem = list.NewlyCreatedDailyLog;
            }
        }

        // Summary:
        //     Backing store for the ::NewlyCreatedDailyLog property.
        public static readonly BindableProperty NewlyCreatedDailyLogProperty = BindableProperty.Create(propertyName: "NewlyCreatedDailyLog", returnType: typeof(DailyLog), declaringType: typeof(HighlightedSelectionListView), 
            defaultValue: null, defaultBindingMode: BindingMode.OneWay, validateValue: null, propertyChanged: GroupToNavigateToChanged);

        public HighlightedSelectionListView() : base() { }
        public HighlightedSelectionListView(ListViewCachingStrategy cachingStrategy = ListViewCachingStrategy.RecycleElement) : base(cachingStrategy) { }
    }
}
