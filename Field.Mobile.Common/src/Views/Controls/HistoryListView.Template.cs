using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// What the code-built list (HistoryListView.CodeLayout) leaves out: the list's field and the row that
    /// shows one activity log (who did what, with its changed properties) and when.
    /// </summary>
    public partial class HistoryListView : ContentView
    {
        private ListView HistoryList;

        private object LoadDataTemplate()
        {
            var properties = new ActivityLogPropertiesItem();
            properties.SetBinding(ActivityLogPropertiesItem.ActionNameProperty, "ActionName");
            properties.SetBinding(ActivityLogPropertiesItem.EntityTypeProperty, "EntityTypeId");
            properties.SetBinding(ActivityLogPropertiesItem.PropertiesProperty, "Properties");
            properties.SetBinding(ActivityLogPropertiesItem.UsernameProperty, "Username");

            var date = new Label { Style = (Xamarin.Forms.Style)HistoryList.Resources["SecondaryTextStyle"] };
            date.SetBinding(Label.TextProperty, new Binding("ActivityTime", converter: (IValueConverter)HistoryList.Resources["LowerCaseDateTimeConverter"]));

            return new ViewCell { View = new StackLayout { Padding = new Thickness(15, 5), Children = { properties, date } } };
        }
    }
}
