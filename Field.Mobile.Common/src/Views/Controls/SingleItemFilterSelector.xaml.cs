/*
 * Wraps a title label and a selected-item control into one filter row, with five bindable
 * properties for a page to bind to. The constructor links each property to an element from the
 * XAML through a binding whose source is this control, not the inherited BindingContext.
 * SelectedFilter is two-way along the whole path, so the inner control can write back a changed or
 * cleared selection. A tap on the recognizer runs SelectFilterCommand, and FilterClearedCommand
 * becomes the inner control's item-cleared command.
 */
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleItemFilterSelector : ContentView
    {
        public static BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(MultiItemFilterSelector), null, BindingMode.OneWay);
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            // The setter returns early on an unchanged value, so PropertyChanged is not raised
            // again; bindings call SetValue directly and never pass through this setter.
            set
            {
                if (string.Equals(Title, value)) return;
                SetValue(TitleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Two-way by default, so a parent's binding receives selections pushed up from the inner
        /// control.
        /// </summary>
        public static readonly BindableProperty SelectedFilterProperty = BindableProperty.Create(nameof(SelectedFilter), typeof(object), typeof(SingleItemFilterSelector), null, BindingMode.TwoWay);
        public object SelectedFilter
        {
            get { return GetValue(SelectedFilterProperty); }
            set
            {
                if (Equals(SelectedFilter, value)) return;
                SetValue(SelectedFilterProperty, value);
                OnPropertyChanged();
            }
        }
        public static readonly BindableProperty SelectedFilterDisplayProperty = BindableProperty.Create(nameof(SelectedFilterDisplay), typeof(string), typeof(TappableSelectedItemControl), null, BindingMode.TwoWay);
        public string SelectedFilterDisplay
        {
            get { return (string)GetValue(SelectedFilterDisplayProperty); }
            set
            {
                if (string.Equals(SelectedFilterDisplay, value)) return;
                SetValue(SelectedFilterDisplayProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty SelectFilterCommandProperty = BindableProperty.Create(nameof(SelectFilterCommand), typeof(ICommand), typeof(TappableSelectedItemControl), null, BindingMode.OneWay);
        public ICommand SelectFilterCommand
        {
            get { return (ICommand)GetValue(SelectFilterCommandProperty); }
            set
            {
                if (Equals(SelectFilterCommand, value)) return;
                SetValue(SelectFilterCommandProperty, value);
                OnPropertyChanged();
            }
        }
        public static readonly BindableProperty FilterClearedCommandProperty = BindableProperty.Create(nameof(FilterClearedCommand), typeof(ICommand), typeof(TappableSelectedItemControl), null, BindingMode.OneWay);
        public ICommand FilterClearedCommand
        {
            get { return (ICommand)GetValue(FilterClearedCommandProperty); }
            set
            {
                if (Equals(FilterClearedCommand, value)) return;
                SetValue(FilterClearedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because FilterTitle, SelectedFilterItem and
        /// SelectItemTapRecognizer are created by it and are null before.
        /// </summary>
        public SingleItemFilterSelector()
        {
            InitializeComponent();
            FilterTitle.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            // Two-way, so a selection changed or cleared inside the inner control flows back into
            // SelectedFilter and on to the parent.
            SelectedFilterItem.SetBinding(TappableSelectedItemControl.SelectedItemProperty, new Binding(nameof(SelectedFilter), BindingMode.TwoWay, source: this));
            // One-way here, so the inner control's display text follows SelectedFilterDisplay but
            // does not write back.
            SelectedFilterItem.SetBinding(TappableSelectedItemControl.DisplayTextProperty, new Binding(nameof(SelectedFilterDisplay), source: this));
            SelectedFilterItem.SetBinding(TappableSelectedItemControl.ItemClearedCommandProperty, new Binding(nameof(FilterClearedCommand), source: this));

            // Any command the parent binds runs on tap, with no command parameter set here.
            SelectItemTapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(SelectFilterCommand), source: this));
        }
    }
}
