/*
 * Builds the history ListView in code, binds its visibility and items to the view model, and
 * routes each selection to DropdownCommand.
 */
using System;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Helpers;
using Field.Models;
using Field.Strings.XamlMarkupExtensions;
using DralaRix.Common.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    public partial class HistoryListView : ContentView
    {
        private void InitializeComponent()
        {
            var secondaryTextStyle = new Xamarin.Forms.Style(typeof(Label));
            secondaryTextStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            secondaryTextStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Application.Current.Resources["BritetecAsphaltDark"] });
            secondaryTextStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = Application.Current.Resources["FiraSansLight"] });

            var resources = new ResourceDictionary();
            resources.Add("SecondaryTextStyle", secondaryTextStyle);
            resources.Add("LowerCaseDateTimeConverter", new TeamDateTimeConverter { ToUpper = false, Placeholder = "-" });

            HistoryList = new ListView
            {
                Resources = resources,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                AutomationId = (string)((IMarkupExtension)new FieldAutomationIdsExtension { Text = "History_FullView" }).ProvideValue(null)
            };
            HistoryList.SetBinding(VisualElement.IsVisibleProperty, "AreActivityLogsVisible");
            HistoryList.SetBinding(ListView.ItemsSourceProperty, "ActivityLogs");
            HistoryList.ItemTapped += ItemTapped;

            var dropdownBehavior = new EventToCommandBehavior();
            dropdownBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "ItemSelected");
            dropdownBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "DropdownCommand");
            dropdownBehavior.Converter = (IValueConverter)Application.Current.Resources["EventArgsToSelectedItemConverter"];
            HistoryList.Behaviors.Add(dropdownBehavior);

            HistoryList.ItemTemplate = new DataTemplate(LoadDataTemplate);

            Content = HistoryList;
        }
    }
}
