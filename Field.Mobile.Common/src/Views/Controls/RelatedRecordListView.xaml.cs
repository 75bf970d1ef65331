/*
 * Xamarin.Forms content view that shows a record's related records and exposes bindable properties
 * for the host page to set: the list of cell view models, add and remove commands, a master
 * CanRelateRecords switch, and one switch per record type. The constructor binds parts of the XAML
 * tree to these properties in code rather than in markup. The header label's text and the
 * visibility of two button groups follow CanRelateRecords. A record stack's visibility follows the
 * list's item count through a converter.
 */
namespace Field.Mobile.Common.Views.Controls
{
    using Field.Mobile.Common.Converters;
    using Field.Mobile.Common.Models;
    using Field.Mobile.Common.ViewModels;
    using Field.Strings;
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RelatedRecordListView : ContentView
    {
        /// <summary>
        /// Bound by the host page: the detail's linked records, one tile each.
        /// </summary>
        public static readonly BindableProperty RelatedRecordListProperty = BindableProperty.Create(
            propertyName: nameof(RelatedRecordList),
            returnType: typeof(ObservableCollection<RelatedRecordCellViewModel>),
            declaringType: typeof(RelatedRecordListView));
        /// <summary>
        /// The equality check compares collection instances by reference, so assigning the same
        /// collection again returns early. Adding or removing items never passes through this
        /// setter. XAML bindings write through SetValue directly, so the check only runs when code
        /// assigns the property.
        /// </summary>
        public ObservableCollection<RelatedRecordCellViewModel> RelatedRecordList
        {
            get => (ObservableCollection<RelatedRecordCellViewModel>)GetValue(RelatedRecordListProperty);
            set
            {
                if (RelatedRecordList == value)
                    return;
                
                SetValue(RelatedRecordListProperty, value);
                // With no argument, OnPropertyChanged takes the caller's name, here
                // RelatedRecordList.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No default value is given, so the command reads null until the host supplies one.
        /// </summary>
        public static readonly BindableProperty AddRelatedCommandProperty = BindableProperty.Create(
            propertyName: nameof(AddRelatedCommand),
            returnType: typeof(ICommand),
            declaringType: typeof(RelatedRecordListView));
        public ICommand AddRelatedCommand
        {
            get => (ICommand)GetValue(AddRelatedCommandProperty);
            set
            {
                if (AddRelatedCommand == value)
                    return;

                SetValue(AddRelatedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No default value is given, so this is false until set. While it is false, both button
        /// groups are hidden and the header shows the Relationships text.
        /// </summary>
        public static readonly BindableProperty CanRelateRecordsProperty = BindableProperty.Create(
            propertyName: nameof(CanRelateRecords),
            returnType: typeof(bool),
            declaringType: typeof(RelatedRecordListView));
        public bool CanRelateRecords
        {
            get => (bool)GetValue(CanRelateRecordsProperty);
            set
            {
                if (CanRelateRecords == value)
                    return;

                SetValue(CanRelateRecordsProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Like the add command, this has no default and stays null until bound.
        /// </summary>
        public static readonly BindableProperty RemoveRelatedCommandProperty = BindableProperty.Create(
            propertyName: nameof(RemoveRelatedCommand),
            returnType: typeof(ICommand),
            declaringType: typeof(RelatedRecordListView));
        public ICommand RemoveRelatedCommand
        {
            get => (ICommand)GetValue(RemoveRelatedCommandProperty);
            set
            {
                if (RemoveRelatedCommand == value)
                    return;

                SetValue(RemoveRelatedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike CanRelateRecords, each per-type switch defaults to true. A host that sets none of
        /// them leaves every record type enabled.
        /// </summary>
        public static readonly BindableProperty CanRelateToDrawingsProperty = BindableProperty.Create(
            propertyName: nameof(CanRelateToDrawings),
            returnType: typeof(bool),
            declaringType: typeof(RelatedRecordListView),
            defaultValue: true);
        public bool CanRelateToDrawings
        {
            get => (bool)GetValue(CanRelateToDrawingsProperty);
            set
            {
                if (CanRelateToDrawings == value)
                    return;

                SetValue(CanRelateToDrawingsProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defaults to true, like the other per-type switches.
        /// </summary>
        public static readonly BindableProperty CanRelateToFormsProperty = BindableProperty.Create(
            propertyName: nameof(CanRelateToForms),
            returnType: typeof(bool),
            declaringType: typeof(RelatedRecordListView),
            defaultValue: true);
        public bool CanRelateToForms
        {
            get => (bool)GetValue(CanRelateToFormsProperty);
            set
            {
                if (CanRelateToForms == value)
                    return;

                SetValue(CanRelateToFormsProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defaults to true. Its setter follows the same pattern of an equality check, then
        /// SetValue, then a notification.
        /// </summary>
        public static readonly BindableProperty CanRelateToIssuesProperty = BindableProperty.Create(
            propertyName: nameof(CanRelateToIssues),
            returnType: typeof(bool),
            declaringType: typeof(RelatedRecordListView),
            defaultValue: true);
        public bool CanRelateToIssues
        {
            get => (bool)GetValue(CanRelateToIssuesProperty);
            set
            {
                if (CanRelateToIssues == value)
                    return;

                SetValue(CanRelateToIssuesProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static readonly BindableProperty CanRelateToRFIsProperty = BindableProperty.Create(
            propertyName: nameof(CanRelateToRFIs),
            returnType: typeof(bool),
            declaringType: typeof(RelatedRecordListView),
            defaultValue: true);
        public bool CanRelateToRFIs
        {
            get => (bool)GetValue(CanRelateToRFIsProperty);
            set
            {
                if (CanRelateToRFIs == value)
                    return;

                SetValue(CanRelateToRFIsProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defaults to true, the last of the five per-type switches.
        /// </summary>
        public static readonly BindableProperty CanRelateToSubmittalsProperty = BindableProperty.Create(
            propertyName: nameof(CanRelateToSubmittals),
            returnType: typeof(bool),
            declaringType: typeof(RelatedRecordListView),
            defaultValue: true);
        public bool CanRelateToSubmittals
        {
            get => (bool)GetValue(CanRelateToSubmittalsProperty);
            set
            {
                if (CanRelateToSubmittals == value)
                    return;

                SetValue(CanRelateToSubmittalsProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// InitializeComponent must run before the bindings below, because it creates the named
        /// elements relationshipText, tabletButtons, phoneButtons and RfiRelatedRecordStackList.
        /// Without it those references are null.
        /// </summary>
        public RelatedRecordListView()
        {
            InitializeComponent();
            // The source is the control itself, so the label follows this view's CanRelateRecords
            // rather than the inherited BindingContext. For example, true shows
            // AddRelationship_AllCaps and false shows Relationships_AllCaps.
            this.relationshipText.SetBinding(Label.TextProperty, new Binding(
                path: nameof(CanRelateRecords),
                source: this,
                converter: new BooleanToTextConverter
                {
                    TrueText = FieldLocalization.AddRelationship_AllCaps,
                    FalseText = FieldLocalization.Relationships_AllCaps
                }));
            // The phone group below binds to the same flag, so a single CanRelateRecords change
            // shows or hides both button groups together.
            this.tabletButtons.SetBinding(IsVisibleProperty, new Binding(
                path: nameof(CanRelateRecords),
                source: this,
                mode: BindingMode.OneWay));
            this.phoneButtons.SetBinding(IsVisibleProperty, new Binding(
                path: nameof(CanRelateRecords),
                source: this,
                mode: BindingMode.OneWay));
            // Because the path goes through the list's Count, replacing the list re-evaluates
            // visibility. ObservableCollection also raises a change for Count when items are added
            // or removed, so those edits re-evaluate it too. ListCountToBooleanConverter turns
            // that count into the visibility value.
            this.RfiRelatedRecordStackList.SetBinding(IsVisibleProperty, new Binding(
                path: $"{nameof(RelatedRecordList)}.Count",
                source: this,
                mode: BindingMode.OneWay,
                converter: new ListCountToBooleanConverter()));
        }
    }
}
