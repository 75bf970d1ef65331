/*
 * Declares the bindable properties of a history list control, so a page can bind a dropdown
 * command and a list of activity log entries into it. Each CLR property reads and writes through
 * GetValue and SetValue on its static BindableProperty, so bindings and code see one stored value.
 * The constructor builds the compiled XAML layout.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Field.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryListView : ContentView
    {
        #region DropdownCommand Property

        /// <summary>
        /// Defaults to null and flows one way, from source to control, so the control never pushes
        /// a command back to its binding context.
        /// </summary>
        public static readonly BindableProperty DropdownCommandProperty =
            BindableProperty.Create(
                propertyName: "DropdownCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(HistoryListView),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay
                );

        public ICommand DropdownCommand
        {
            get { return (ICommand)GetValue(DropdownCommandProperty); }
            set { SetValue(DropdownCommandProperty, value); }
        }

        #endregion

        #region ActivityLogs Property

        /// <summary>
        /// Two-way by default, so assigning ActivityLogs inside the control also updates the bound
        /// source property.
        /// </summary>
        public static readonly BindableProperty ActivityLogsProperty =
            BindableProperty.Create(
                propertyName: "ActivityLogs",
                returnType: typeof(List<ActivityLog>),
                declaringType: typeof(HistoryListView),
                defaultValue: new List<ActivityLog>(),
                defaultBindingMode: BindingMode.TwoWay
                );

        public List<ActivityLog> ActivityLogs
        {
            get { return (List<ActivityLog>)GetValue(ActivityLogsProperty); }
            set
            {
                SetValue(ActivityLogsProperty, value);
            }
        }


        #endregion

        public bool AreActivityLogsVisible { get; set; } = false;
        #region AreActivityLogsVisible Property

        public static readonly BindableProperty AreActivityLogsVisibleProperty =
            BindableProperty.Create(
                propertyName: "AreActivityLogsVisible",
                returnType: typeof(bool),
                declaringType: typeof(HistoryListView),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay
                );

        #endregion

        public HistoryListView()
        {
            // Builds the child elements declared in this partial class's XAML, compiled at build
            // time because of XamlCompilation.
            InitializeComponent();
        }
    }
}
