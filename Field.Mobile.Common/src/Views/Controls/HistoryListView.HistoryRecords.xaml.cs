/*
 * Holds a collection of history records and a data template for showing them, and can build that
 * template itself. ItemsSource and ItemTemplate are bindable and TwoWay by default. Each change
 * handler may overwrite the value just set: a null ItemsSource becomes an empty collection, and a
 * template set while the collection is null or empty is cleared to null. Callers must therefore
 * fill ItemsSource before assigning ItemTemplate, for example with the result of LoadDataTemplate.
 * When both are present, either handler asks the view to lay out its children again.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Markup;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Helpers;
using Field.DTOs.WorkItem;
using Field.Mobile.Common.Models.GeoDecon;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryListView : ContentView
    {
        #region Bindable Properties

        #region ItemsSource

        /// <summary>
        /// ItemsSource Bindable Property
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(
                nameof(ItemsSource),
                typeof(ObservableCollection<HistoryRecord>),
                typeof(HistoryListView),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((HistoryListView)bindable)?.OnItemsSourceChanged(bindable, EventArgs.Empty);
                });

        /// <summary>
        /// Runs after every ItemsSource change, including the one it triggers itself.
        /// </summary>
        private void OnItemsSourceChanged(object sender, EventArgs e)
        {
            // Replacing null with a new empty collection raises this handler again. The nested
            // call sees a non-null value and reassigns the same instance, which SetValue ignores
            // as unchanged, so the recursion stops after one level. Under TwoWay binding the empty
            // collection is also written back to the bound source. Example: binding a null list
            // leaves the view holding an empty collection and, if a template is set, produces two
            // layout requests (nested and outer).
            ItemsSource = ItemsSource == null
                ? new ObservableCollection<HistoryRecord>()
                : ItemsSource;

            // This handler creates no item views; UpdateChildrenLayout only requests a new layout
            // pass of the current children, and only when a template exists.
            if (ItemTemplate != null)
            {
                UpdateChildrenLayout();
            }
        }

        /// <summary>
        /// ItemsSource Property.
        /// </summary>
        public ObservableCollection<HistoryRecord> ItemsSource
        {
            // The property has no default value, so this returns null until the first assignment,
            // because the changed handler does not run for the default.
            get { return (ObservableCollection<HistoryRecord>)GetValue(ItemsSourceProperty); }
            // SetValue raises the changed handler only when the new value differs from the stored
            // one, so reassigning the same instance does nothing; adding items to the collection
            // does not raise it either.
            set { SetValue(ItemsSourceProperty, value); }
        }

        #endregion

        #region ItemTemplate

        /// <summary>
        /// ItemTemplate Bindable Property
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(
                nameof(ItemTemplate),
                typeof(DataTemplate),
                typeof(HistoryListView),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((HistoryListView)bindable)?.OnItemTemplateChanged(bindable, EventArgs.Empty);
                });

        private void OnItemTemplateChanged(object sender, EventArgs e)
        {
            // A template is kept only while the collection has at least one item. Otherwise it is
            // set to null, which re-enters this handler once with null and, under TwoWay binding,
            // pushes null back to the source. Example: a template set while ItemsSource holds 0
            // records leaves ItemTemplate null, and adding records later does not restore it; it
            // must be assigned again.
            ItemTemplate = ItemsSource == null || ItemsSource?.Count == 0 ? null : ItemTemplate;

            if (ItemTemplate != null)
            {
                UpdateChildrenLayout();
            }
        }

        /// <summary>
        /// ItemTemplate Property.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            // Null by default, and it stays null unless assigned while ItemsSource has items.
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        #endregion

        #endregion

        #region Lifecycle

        /// <summary>
        /// Default constructor
        /// </summary>
        public HistoryListView()
        {              
            // Builds the XAML-declared part of the view; the bindable properties above do not
            // depend on it.
            InitializeComponent();
        }

        #endregion

        #region Members

        /// <summary>
        /// Builds the template that shows a single history entry.
        /// </summary>
        public DataTemplate LoadDataTemplate()
        {
            // The factory runs once for each item view the template produces, so every label,
            // resource lookup and binding is created fresh per record. The bindings resolve
            // against that item's BindingContext. Paths are plain strings, so a renamed property
            // leaves the value label empty rather than failing to build.
            return new DataTemplate(() =>
            {
                // The Resources lookups below use the app's resource dictionary, where these keys
                // are defined; this view's own dictionary has none of them. A missing key throws
                // at the indexer, and an entry of the wrong type makes the Color or string cast
                // throw when an item is built. The Style lookups use "as" and give null on a type
                // mismatch, but a missing key still throws.
                return new StackLayout()
                {
                    Margin = new Thickness(10, 5, 10, 5),
                    Children =
                    {
                        new StackLayout
                        {
                            // Each of the three rows pairs a fixed bold caption with a wrapping
                            // value label to its right.
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                new Label
                                {
                                    // The caption is fixed text. The value label beside it binds
                                    // FieldName through StringActionNameToStringStateConverter
                                    // with the parameter "Field", so it shows the converter's
                                    // output rather than the raw name.
                                    Text = Strings.Strings.Field_AllCaps,
                                    VerticalTextAlignment= TextAlignment.Center,
                                    HorizontalTextAlignment = TextAlignment.Start,
                                    HorizontalOptions = LayoutOptions.Start,
                                    Style = Application.Current.Resources["SecondaryTextStyle"]as Xamarin.Forms.Style,
                                    FontFamily = (string) Application.Current.Resources["FiraSansBold"],
                                    TextColor = (Color)Application.Current.Resources["BritetecGravelDark"]
                                },

                                new Label
                                {
                                    VerticalTextAlignment= TextAlignment.End,
                                    LineBreakMode = LineBreakMode.WordWrap,
                                    HorizontalOptions = LayoutOptions.Start,
                                    Style = Application.Current.Resources["SecondaryTextStyle"]as Xamarin.Forms.Style,
                                    TextColor = (Color)Application.Current.Resources["BritetecGravelLight"],
                                }.Bind(Label.TextProperty, "FieldName",
                                    converter: (IValueConverter)Application.Current.Resources["StringActionNameToStringStateConverter"],
                                    converterParameter: "Field")
                            }
                        },
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                new Label
                                {
                                    // Unlike the Field caption, the Old and New captions request a
                                    // minimum width of 30. The value beside this one shows
                                    // OldValue as bound, with no converter.
                                    Text = Strings.Strings.Old_AllCaps,
                                    MinimumWidthRequest = 30,
                                    VerticalTextAlignment= TextAlignment.Center,
                                    HorizontalOptions = LayoutOptions.Start,
                                    HorizontalTextAlignment = TextAlignment.Start,
                                    Style = Application.Current.Resources["SecondaryTextStyle"]as Xamarin.Forms.Style,
                                    FontFamily = (string) Application.Current.Resources["FiraSansBold"],
                                    TextColor = (Color)Application.Current.Resources["BritetecGravelDark"]
                                },
                                new Label
                                {
                                    LineBreakMode = LineBreakMode.WordWrap,
                                    VerticalTextAlignment= TextAlignment.End,
                                    HorizontalOptions = LayoutOptions.Start,
                                    Style = Application.Current.Resources["SecondaryTextStyle"]as Xamarin.Forms.Style,
                                    TextColor = (Color)Application.Current.Resources["BritetecGravelLight"],
                                }.Bind(Label.TextProperty, "OldValue")
                            }
                        },
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                new Label
                                {
                                    // Same layout as the Old row, with the value label bound to
                                    // NewValue.
                                    Text = Strings.Strings.New_AllCaps,
                                    MinimumWidthRequest = 30,
                                    VerticalTextAlignment= TextAlignment.Center,
                                    HorizontalOptions = LayoutOptions.Start,
                                    Style = Application.Current.Resources["SecondaryTextStyle"]as Xamarin.Forms.Style,
                                    HorizontalTextAlignment = TextAlignment.Start,
                                    FontFamily = (string) Application.Current.Resources["FiraSansBold"],
                                    TextColor = (Color)Application.Current.Resources["BritetecGravelDark"]
                                },
                                new Label
                                {
                                    LineBreakMode = LineBreakMode.WordWrap,
                                    VerticalTextAlignment= TextAlignment.End,
                                    HorizontalOptions = LayoutOptions.Start,
                                    Style = Application.Current.Resources["SecondaryTextStyle"]as Xamarin.Forms.Style,
                                    TextColor = (Color)Application.Current.Resources["BritetecGravelLight"],
                                }.Bind(Label.TextProperty, "NewValue")
                            }
                        },
                    },
                };
            });
        }

        #endregion
    }
}
