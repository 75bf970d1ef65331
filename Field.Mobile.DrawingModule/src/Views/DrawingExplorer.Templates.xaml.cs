/*
 * Builds the Xamarin.Forms data templates the drawing explorer page uses for list rows, tiles,
 * group headers and loading skeletons; each template creates a fresh view whenever it is invoked.
 * The list row wraps its cell in a layout whose background follows the item's IsSelected value
 * through a converter looked up by key.
 */
using Prism;
using Prism.Ioc;
using Field.Mobile.Common.Views;
using Field.Mobile.DrawingModule.ViewModels;
using Field.Mobile.DrawingModule.Views.Cells;
using Xamarin.Forms;
using Field.Strings;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views
{
    public partial class DrawingExplorer : TelemetryMenuContainerPage
    {
        private DataTemplate CreateListItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // If no "SelectionColorConverter" resource is found, or it is not an
                // IValueConverter, the binding is created with no converter.
                layout.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("IsSelected", converter: FindResource("SelectionColorConverter") as IValueConverter));
                layout.Children.Add(new DrawingListItemTemplate());
                return layout;
            });
        }

        private DataTemplate CreateTileItemTemplate()
        {
            return new DataTemplate(() => new DrawingTileItemTemplate());
        }

        private DataTemplate CreateGroupHeaderTemplate()
        {
            return new DataTemplate(() =>
            {
                var header = new DrawingGroupHeaderCell();
                header.SetBinding(DrawingGroupHeaderCell.KeyProperty, new Binding("Key"));
                var automationId = new DrawingAutomationIdsExtension { Text = "Drawing_DisciplineHeader" };
                // The markup extension is evaluated directly in code with no service provider, and
                // its result is cast to string for the header's AutomationId.
                header.AutomationId = (string)((IMarkupExtension)automationId).ProvideValue(null);
                return header;
            });
        }

        private DataTemplate CreateSkeletonTemplate()
        {
            return new DataTemplate(() => new DrawingManagementCellSkeleton());
        }

        /// <summary>
        /// Checks page resources before application resources, so a page entry wins for the same
        /// key; returns null when neither has it.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }
}
