/*
 * A reusable Xamarin.Forms content view whose XAML layout is fed by five bindable properties: a
 * collection of related record groups, a visibility flag, and commands for adding, removing and
 * going to related record selection. Each wrapper property reads through GetValue. Its setter
 * returns early when the new value equals the current one; otherwise it stores the value and
 * raises a property change. The view holds no logic of its own, so its data and command behaviour
 * come entirely from whatever sets or binds these properties.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Command = Xamarin.Forms.Command;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCODetail : ContentView
    {
        /// <summary>
        /// Registered with no default value, so it stays null until one is set, and anything bound
        /// to it must cope with a null collection.
        /// </summary>
        public static readonly BindableProperty RelatedRecordsProperty = BindableProperty.Create(nameof(RelatedRecords), typeof(ObservableCollection<RelatedRecordGroup>), typeof(PCODetail));

        public static readonly BindableProperty AddRelatedCommandProperty = BindableProperty.Create(nameof(AddRelatedCommand), typeof(ICommand), typeof(PCODetail));

        /// <summary>
        /// Defaults to false, so the related records stay hidden until a true value arrives.
        /// </summary>
        public static readonly BindableProperty AreRelatedRecordsVisibleProperty = BindableProperty.Create(nameof(AreRelatedRecordsVisible), typeof(bool), typeof(PCODetail), false, BindingMode.OneWay);

        public static readonly BindableProperty RemoveRelatedCommandProperty = BindableProperty.Create(nameof(RemoveRelatedCommand), typeof(ICommand), typeof(PCODetail), null, BindingMode.OneWay);

        public static readonly BindableProperty GoToRelatedRecordSelectionCommandProperty = BindableProperty.Create(nameof(GoToRelatedRecordSelectionCommand), typeof(ICommand), typeof(PCODetail), null, BindingMode.OneWay);

        public ObservableCollection<RelatedRecordGroup> RelatedRecords
        {
            get => (ObservableCollection<RelatedRecordGroup>)GetValue(RelatedRecordsProperty);
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check.
                // Assigning the same instance does nothing, while item changes inside it reach the
                // view through its own collection notifications.
                if (Equals(RelatedRecords, value)) return;
                SetValue(RelatedRecordsProperty, value);
                OnPropertyChanged(nameof(RelatedRecords));
            }
        }

        public ICommand AddRelatedCommand
        {
            get => (ICommand)GetValue(AddRelatedCommandProperty);
            set
            {
                if (Equals(AddRelatedCommand, value)) return;
                SetValue(AddRelatedCommandProperty, value);
                OnPropertyChanged(nameof(AddRelatedCommand));
            }
        }

        public bool AreRelatedRecordsVisible
        {
            get => (bool)GetValue(AreRelatedRecordsVisibleProperty);
            set
            {
                if (AreRelatedRecordsVisible == value) return;

                SetValue(AreRelatedRecordsVisibleProperty, value);
                OnPropertyChanged(nameof(AreRelatedRecordsVisible));
            }
        }

        public ICommand RemoveRelatedCommand
        {
            get => (ICommand)GetValue(RemoveRelatedCommandProperty);
            set
            {
                if (Equals(RemoveRelatedCommand, value)) return;
                SetValue(RemoveRelatedCommandProperty, value);
                OnPropertyChanged(nameof(RemoveRelatedCommand));
            }
        }

        public ICommand GoToRelatedRecordSelectionCommand
        {
            get => (ICommand)GetValue(GoToRelatedRecordSelectionCommandProperty);
            set
            {
                if (Equals(GoToRelatedRecordSelectionCommand, value)) return;
                SetValue(GoToRelatedRecordSelectionCommandProperty, value);
                OnPropertyChanged(nameof(GoToRelatedRecordSelectionCommand));
            }
        }

        public PCODetail()
		{
			// Loads the compiled XAML content, so this call must come before any child elements
			// are touched.
			InitializeComponent();
		}
    }
}
