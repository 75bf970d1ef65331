/*
 * Shows a list of selectable item view models and passes row taps to a command. The constructor
 * binds the inner list view's ItemsSource to this control's SelectableItems, so assigning a new
 * collection refreshes the list. Tapping a row executes SelectItemCommand with that row's view
 * model.
 */
using Xamarin.CommunityToolkit.Extensions;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectableList : ContentView
    {
        public static BindableProperty SelectableItemsProperty = BindableProperty.Create(nameof(SelectableItems), typeof(ObservableCollection<SelectableListItemViewModel>), typeof(SelectableList));
        public ObservableCollection<SelectableListItemViewModel> SelectableItems
        {
            get => (ObservableCollection<SelectableListItemViewModel>)GetValue(SelectableItemsProperty);
            set
            {
                // Assigning a value equal to the current one returns early and raises no change
                // notification.
                if (Equals(SelectableItems, value))
                    return;
                SetValue(SelectableItemsProperty, value);
                OnPropertyChanged(nameof(SelectableItems));
            }
        }

        public static BindableProperty SelectItemCommandProperty = BindableProperty.Create(nameof(SelectItemCommand), typeof(ICommand), typeof(SelectableList));
        public ICommand SelectItemCommand
        {
            get => (ICommand)GetValue(SelectItemCommandProperty);
            set
            {
                if (Equals(SelectItemCommand, value))
                    return;
                SetValue(SelectItemCommandProperty, value);
                OnPropertyChanged(nameof(SelectItemCommand));
            }
        }

        public SelectableList()
        {
            InitializeComponent();

            // The source is this control rather than the inherited BindingContext, so the list
            // follows SelectableItems whatever context the page supplies.
            SelectableListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding(nameof(SelectableItems), source: this));
        }

        void OnSelectableItemTapped(object sender, EventArgs e)
        {
            // Taps are ignored unless the sender is a StackLayout bound to an item view model, and
            // nothing runs while SelectItemCommand is null.
            if (sender is StackLayout view && view.BindingContext is SelectableListItemViewModel viewModel)
            {
                SelectItemCommand?.Execute(viewModel);
            }
        }
    }
}
