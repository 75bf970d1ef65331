/*
 * Shows a list of action-bar actions. The bindable ActionBarActions property holds the list, and
 * the constructor binds the stack layout's items source to it so the layout renders one item per
 * action.
 */
using System.Collections.Generic;
using Field.Mobile.Common.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActionBar : ContentView
    {
        public IList<IActionBarAction> ActionBarActions
        {
            get => (IList<IActionBarAction>)GetValue(ActionBarActionsProperty);
            set
            {
                // Assigning the same list, by Equals, raises no notification; changes made inside
                // an already assigned list don't pass through this setter.
                if (Equals(ActionBarActions, value))
                    return;

                SetValue(ActionBarActionsProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty ActionBarActionsProperty =
            BindableProperty.Create(
                nameof(ActionBarActions), 
                typeof(IList<IActionBarAction>), 
                typeof(ActionBar), defaultBindingMode: BindingMode.OneWay);

        public ActionBar()
        {
            InitializeComponent();

            // Has to follow InitializeComponent, which creates ActionBarStackLayout; source: this
            // ties the binding to this view's own property rather than to its BindingContext.
            ActionBarStackLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding(nameof(ActionBarActions), source: this));
        }
    }
}
