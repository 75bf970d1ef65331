/*
 * Lays a half-transparent black backdrop under a centered white panel of sort rows, and shows the
 * whole overlay only while IsPickingSort is true. Each row built by CreateOption watches
 * CurrentSort and IsDescendingSort to show its check mark and direction arrow, and its tap goes to
 * ChangeSort. ChangeSort writes the new choice into those properties, runs SortCommand, and clears
 * IsPickingSort after a short pause. CurrentSort, IsDescendingSort and IsPickingSort default to
 * two-way binding, so changes made here flow back to whatever the page binds them to.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Models.PullQueryParams;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The sort popup of a module's list, shown while IsPickingSort: due date, number, created and
    /// modified, the current one checked with its direction. Tapping the current option flips the
    /// direction, another option sorts ascending by it; then SortCommand runs and the popup
    /// closes. A tap on the dimmed backdrop closes it unchanged.
    /// </summary>
    public class SortPicker : ContentView
    {
        public static readonly BindableProperty CurrentSortProperty = BindableProperty.Create(nameof(CurrentSort), typeof(SortOption), typeof(SortPicker), SortOption.None, BindingMode.TwoWay);
        public static readonly BindableProperty IsDescendingSortProperty = BindableProperty.Create(nameof(IsDescendingSort), typeof(bool), typeof(SortPicker), false, BindingMode.TwoWay);
        public static readonly BindableProperty IsPickingSortProperty = BindableProperty.Create(nameof(IsPickingSort), typeof(bool), typeof(SortPicker), false, BindingMode.TwoWay);
        public static readonly BindableProperty SortCommandProperty = BindableProperty.Create(nameof(SortCommand), typeof(ICommand), typeof(SortPicker));
        public static readonly BindableProperty ItemTypeProperty = BindableProperty.Create(nameof(ItemType), typeof(string), typeof(SortPicker));
        /// <summary>
        /// Both flags default to true, so the due-date and number rows show unless a page turns
        /// them off. The created and modified rows have no such flag.
        /// </summary>
        public static readonly BindableProperty CanSortByDueDateProperty = BindableProperty.Create(nameof(CanSortByDueDate), typeof(bool), typeof(SortPicker), true);
        public static readonly BindableProperty CanSortByNumberProperty = BindableProperty.Create(nameof(CanSortByNumber), typeof(bool), typeof(SortPicker), true);

        public SortPicker()
        {
            SetBinding(IsVisibleProperty, new Binding(nameof(IsPickingSort), source: this));

            var backdrop = new Grid { BackgroundColor = Colors.BritetecBlack, Opacity = 0.5 };
            // This sets only IsPickingSort, so the sort values are left as they were and
            // SortCommand does not run.
            backdrop.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => IsPickingSort = false) });

            var itemType = new Label { FontSize = 12, TextColor = Colors.BritetecGravelLight };
            itemType.SetBinding(Label.TextProperty, new Binding(nameof(ItemType), source: this));
            var options = new StackLayout
            {
                Spacing = 20,
                Padding = new Thickness(15, 15, 15, 30),
                BackgroundColor = Colors.BritetecWhite,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 200,
                Children =
                {
                    itemType,
                    new Label { Text = FieldLocalization.SortBy, FontSize = 14, TextColor = Colors.BritetecGravel },
                    CreateOption(SortOption.Due, FieldLocalization.Due, FieldAutomationIds.Sort_DueDate, nameof(CanSortByDueDate)),
                    CreateOption(SortOption.Number, RfiLocalization.Number, FieldAutomationIds.Sort_Number, nameof(CanSortByNumber)),
                    CreateOption(SortOption.Created, DocLocalization.PropertiesDateCreated, FieldAutomationIds.Sort_CreatedDate, null),
                    CreateOption(SortOption.Modified, DocLocalization.PropertiesDateModified, FieldAutomationIds.Sort_ModifiedDate, null)
                }
            };
            // The backdrop is the first child, so the options panel draws over it in the same grid
            // cell.
            Content = new Grid { Children = { backdrop, options } };
        }

        public SortOption CurrentSort { get => (SortOption)GetValue(CurrentSortProperty); set => SetValue(CurrentSortProperty, value); }
        public bool IsDescendingSort { get => (bool)GetValue(IsDescendingSortProperty); set => SetValue(IsDescendingSortProperty, value); }
        public bool IsPickingSort { get => (bool)GetValue(IsPickingSortProperty); set => SetValue(IsPickingSortProperty, value); }
        public ICommand SortCommand { get => (ICommand)GetValue(SortCommandProperty); set => SetValue(SortCommandProperty, value); }
        public string ItemType { get => (string)GetValue(ItemTypeProperty); set => SetValue(ItemTypeProperty, value); }
        public bool CanSortByDueDate { get => (bool)GetValue(CanSortByDueDateProperty); set => SetValue(CanSortByDueDateProperty, value); }
        public bool CanSortByNumber { get => (bool)GetValue(CanSortByNumberProperty); set => SetValue(CanSortByNumberProperty, value); }

        private View CreateOption(SortOption option, string text, string automationId, string allowedBy)
        {
            // A local function gives each target its own Binding. The converter receives this
            // row's option as its parameter, and its result drives the visibility of both the
            // arrow and the check.
            Binding isCurrent() => new Binding(nameof(CurrentSort), source: this, converter: new Converters.SelectedItemsAreEqualToBoolConverter(), converterParameter: option);
            var direction = new TintedSvgImage { Source = SVGResourcePaths.ArrowDown, WidthRequest = 15, HeightRequest = 15, TintColor = Colors.BritetecBlack, VerticalOptions = LayoutOptions.Center };
            direction.SetBinding(IsVisibleProperty, isCurrent());
            // Descending shows the down arrow as drawn (0 degrees); ascending turns it 180 degrees
            // so it points up. The arrow is visible only on the current row.
            direction.SetBinding(TintedSvgImage.ImageRotationProperty, new Binding(nameof(IsDescendingSort), source: this, converter: new Converters.BooleanToObjectConverter { TrueValue = 0d, FalseValue = 180d }));
            var check = new TintedSvgImage { Source = SVGResourcePaths.Check, WidthRequest = 15, HeightRequest = 15, TintColor = Colors.BritetecBlue, VerticalOptions = LayoutOptions.Center };
            check.SetBinding(IsVisibleProperty, isCurrent());

            // The arrow sits in a fixed 30-unit slot whose container stays in the layout even when
            // the arrow is hidden, so the labels line up across rows.
            var row = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 5,
                AutomationId = automationId,
                Children =
                {
                    new ContentView { WidthRequest = 30, Content = direction },
                    new Label { Text = text, FontSize = 16, TextColor = Colors.BritetecAsphaltDark, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Center },
                    check
                }
            };
            // A row given a property name hides while that flag is false. A null name, as for the
            // created and modified rows, leaves the row visible.
            if (allowedBy != null)
                row.SetBinding(IsVisibleProperty, new Binding(allowedBy, source: this));
            row.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(async () => await ChangeSort(option)) });
            return row;
        }

        private async Task ChangeSort(SortOption newSort)
        {
            // Example: with Due ascending, tapping Due gives Due descending; tapping Number then
            // gives Number ascending, because a new option resets the direction.
            if (CurrentSort == newSort)
            {
                IsDescendingSort = !IsDescendingSort;
            }
            else
            {
                CurrentSort = newSort;
                IsDescendingSort = false;
            }

            // This runs only after both values are written, so anything reading them through the
            // two-way bindings already sees the new sort. With a null command no sort runs, but
            // the popup still closes.
            SortCommand?.Execute(null);

            // The pause lets the user see the check mark and arrow update before the popup hides.
            await Task.Delay(300);
            IsPickingSort = false;
        }
    }
}
