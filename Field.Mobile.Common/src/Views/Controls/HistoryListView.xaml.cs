namespace Field.Mobile.Common.Views.Controls
{
    using System.Collections.Generic;
    using System.Windows.Input;
    using Field.Models;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <inheritdoc />
    /// <summary>
    /// Lists the activity logs and their details
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryListView : ContentView
    {
        /// <summary>
        /// Initializes the view and its layout
        /// </summary>
        public HistoryListView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Command that is executed to expand a History item to display its detail
        /// </summary>
        public static readonly BindableProperty DropdownCommandProperty = BindableProperty.Create(
            nameof(DropdownCommand),
            typeof(ICommand),
            typeof(HistoryListView));

        /// <summary>
        /// Value that backs <see cref="DropdownCommandProperty"/>
        /// </summary>
        public ICommand DropdownCommand
        {
            get => (ICommand)this.GetValue(DropdownCommandProperty);

            set
            {
                if (Equals(this.DropdownCommand, value))
                {
                    return;
                }

                this.SetValue(DropdownCommandProperty, value);
                this.OnPropertyChanged(nameof(this.DropdownCommand));
            }
        }

        /// <summary>
        /// Backing store for <see cref="ActivityLogs" />
        /// </summary>
        public static readonly BindableProperty ActivityLogsProperty = BindableProperty.Create(
            nameof(ActivityLogs),
            typeof(List<ActivityLog>),
            typeof(HistoryListView));

        /// <summary>
        /// Value that backs <see cref="ActivityLogsProperty"/>
        /// </summary>
        public List<ActivityLog> ActivityLogs
        {
            get => (List<ActivityLog>)this.GetValue(ActivityLogsProperty);

            set
            {
                // Lists are compared by reference, so assigning the same list instance after
                // changing its contents is ignored here.
                if (Equals(this.ActivityLogs, value))
                {
                    return;
                }

                this.SetValue(ActivityLogsProperty, value);
                this.OnPropertyChanged(nameof(this.ActivityLogs));
            }
        }

        /// <summary>
        /// Backing store for <see cref="AreActivityLogsVisible" />
        /// </summary>
        public static readonly BindableProperty AreActivityLogsVisibleProperty = BindableProperty.Create(
            nameof(AreActivityLogsVisible),
            typeof(bool),
            typeof(HistoryListView));

        /// <summary>
        /// Whether the activity logs are shown. It defaults to false because no default value is
        /// given.
        /// </summary>
        public bool AreActivityLogsVisible
        {
            get => (bool)this.GetValue(AreActivityLogsVisibleProperty);

            set
            {
                if (this.AreActivityLogsVisible == value)
                {
                    return;
                }

                this.SetValue(AreActivityLogsVisibleProperty, value);
                this.OnPropertyChanged(nameof(this.AreActivityLogsVisible));
            }
        }

        /// <summary>
        /// Event that fires when the item is tapped
        /// </summary>
        /// <param name="sender">The element sending the event</param>
        /// <param name="e">Event arguments used</param>
        private void ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clears the selection so a tapped row is not left highlighted.
            this.HistoryList.SelectedItem = null;
        }

        /// <summary>
        /// Event that is fired when the top bar of the history item is tapped
        /// </summary>
        /// <param name="sender">The element sending the event</param>
        /// <param name="e">Event arguments used</param>
        private void Handle_Tapped(object sender, System.EventArgs e)
        {
            var element = (Element)sender;
            // Assumes the tapped header's direct parent is the row's ViewCell; any other parent
            // makes this cast throw.
            var viewCell = (ViewCell)element.Parent;
            // The header shares the row's binding context, so this is the record whose details are
            // toggled.
            var item = (ActivityLog)element.BindingContext;
            // With no command bound, nothing expands, but the iOS resize below still runs.
            this.DropdownCommand?.Execute(item);

            // HACK: iOS workaround for updating the ListView layout
            if (Device.RuntimePlatform == Device.iOS)
            {
                // Queued to the main thread so the resize runs after the command has changed the
                // row's content.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Re-measures the cell so its height follows the expanded or collapsed
                    // details.
                    viewCell.ForceUpdateSize();
                });
            }
        }
    }
}
