/*
 * Shows one active filter as a title label and a value label, with a click handler that runs a
 * remove command. The hosting view supplies the title, value, command and command parameter
 * through bindable properties. The constructor binds both labels to this control's own properties,
 * and the click handler passes the parameter to the command.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Field.Mobile.Common.Converters;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActiveFilter : ContentView
    {
        /// <summary>
        /// Null by default. The constructor binds the title label's visibility to this value
        /// through a converter.
        /// </summary>
        public static BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(ActiveFilter), null);

        public static BindableProperty FilterValueProperty = BindableProperty.Create("FilterValue", typeof(string), typeof(ActiveFilter), null);

        public string Title
        {
            get => ((string)GetValue(TitleProperty));
            set
            {
                // An unchanged value returns early, so no redundant change notification is raised.
                // Bindings set the value through SetValue directly and do not run this setter.
                if (string.Equals(Title, value))
                    return;

                SetValue(TitleProperty, value);
                OnPropertyChanged();
            }
        }

        public string FilterValue
        {
            get => (string)GetValue(FilterValueProperty);
            set
            {
                if (string.Equals(FilterValue, value))
                    return;

                SetValue(FilterValueProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty RemoveCommandProperty = BindableProperty.Create("RemoveCommand", typeof(ICommand), typeof(ActiveFilter), null);

        public ICommand RemoveCommand
        {
            get => (ICommand)GetValue(RemoveCommandProperty);
            set
            {
                // This is object equality, so assigning a different command instance replaces the
                // old one.
                if (Equals(RemoveCommand, value))
                    return;

                SetValue(RemoveCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty RemoveCommandParameterProperty = BindableProperty.Create("RemoveCommandParameter", typeof(object), typeof(ActiveFilter), null);

        public object RemoveCommandParameter
        {
            get => GetValue(RemoveCommandParameterProperty);
            set
            {
                if (Equals(RemoveCommandParameter, value))
                    return;

                SetValue(RemoveCommandParameterProperty, value);
                OnPropertyChanged();
            }
        }

        public ActiveFilter()
        {
            InitializeComponent();

            // The source is this control, so the bindings read its own properties and not the
            // inherited BindingContext.
            ActiveFilterTitle.SetBinding(Label.TextProperty, new Binding("Title", source: this));
            ActiveFilterTitle.SetBinding(IsVisibleProperty, new Binding("Title", converter: new StringNullOrEmptyToBooleanConverter(), source: this));

            ActiveFilterValue.SetBinding(Label.TextProperty, new Binding("FilterValue", source: this));
        }

        void OnRemoveFilterButtonClicked(object sender, System.EventArgs e)
        {
            // If no command is set, the click does nothing.
            RemoveCommand?.Execute(RemoveCommandParameter);
        }
    }
}
