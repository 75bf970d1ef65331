/*
 * Shows one activity-log entry as a Xamarin.Forms view whose action name, user name, property list
 * and entity type arrive through two-way bindable properties. Properties and EntityType share one
 * change callback, so the state label is refreshed whenever either of them changes, in any order.
 * The refresh does nothing until the list is non-empty and EntityType is non-zero. For each
 * property named "State", the callback turns the raw value into an enum member name chosen by
 * entity type, converts it and writes the result to StateChangeLabel.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityLogPropertiesItem : ContentView, INotifyPropertyChanged
    {
        /// <summary>
        /// Forwards subscriptions to the inherited PropertyChanged event, so handlers attached
        /// through the INotifyPropertyChanged interface and handlers attached through the base
        /// class receive the same notifications.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add => base.PropertyChanged += value;
            remove => base.PropertyChanged -= value;
        }

        public ActivityLogPropertiesItem()
        {
            // Loads the compiled XAML, which must happen before the change callback below touches
            // StateChangeLabel.
            InitializeComponent();
        }

        public static readonly BindableProperty ActionNameProperty = BindableProperty.Create(
                                                         propertyName: nameof(ActionName),
                                                         returnType: typeof(string),
                                                         declaringType: typeof(ActivityLogPropertiesItem),
                                                         defaultValue: string.Empty,
                                                         defaultBindingMode: BindingMode.TwoWay);

        public string ActionName
        {
            get => (string)GetValue(ActionNameProperty);
            set
            {
                // The ordinal comparison skips SetValue and the extra notification when the text
                // is unchanged. Bindings write through SetValue directly, so they do not pass
                // through this check.
                if (string.Equals(ActionName, value, System.StringComparison.Ordinal))
                    return;
                SetValue(ActionNameProperty, value);
                OnPropertyChanged(nameof(ActionName));
            }
        }

        public static readonly BindableProperty UsernameProperty = BindableProperty.Create(
                                                         propertyName: nameof(Username),
                                                         returnType: typeof(string),
                                                         declaringType: typeof(ActivityLogPropertiesItem),
                                                         defaultValue: string.Empty,
                                                         defaultBindingMode: BindingMode.TwoWay);

        public string Username
        {
            get => (string)GetValue(UsernameProperty);
            set
            {
                if (string.Equals(Username, value, System.StringComparison.Ordinal))
                    return;
                SetValue(UsernameProperty, value);
                OnPropertyChanged(nameof(Username));
            }
        }

        /// <summary>
        /// Setting this list runs HandleBindingPropertyChangedDelegate. Both the setter check and
        /// the change detection compare by reference, so adding items to the same list instance
        /// does not rerun the callback.
        /// </summary>
        public static readonly BindableProperty PropertiesProperty = BindableProperty.Create(
                                                        propertyName: nameof(Properties),
                                                        returnType: typeof(System.Collections.Generic.List<Field.Models.ActivityLogProperty>),
                                                        declaringType: typeof(ActivityLogPropertiesItem),
                                                        defaultValue: new System.Collections.Generic.List<Field.Models.ActivityLogProperty>(),
                                                        defaultBindingMode: BindingMode.TwoWay,
                                                        propertyChanged: HandleBindingPropertyChangedDelegate);

        public System.Collections.Generic.List<Field.Models.ActivityLogProperty> Properties 
        { 
            get => (System.Collections.Generic.List<Field.Models.ActivityLogProperty>)GetValue(PropertiesProperty);
            set
            {
                if (Equals(Properties, value))
                    return;
                SetValue(PropertiesProperty, value);
                OnPropertyChanged(nameof(Properties));
            }
        }

        /// <summary>
        /// Zero counts as unset here: the callback ignores the list while EntityType is still 0.
        /// </summary>
        public static readonly BindableProperty EntityTypeProperty = BindableProperty.Create(
                                                        propertyName: nameof(EntityType),
                                                        returnType: typeof(int),
                                                        declaringType: typeof(ActivityLogPropertiesItem),
                                                        defaultValue: 0,
                                                        defaultBindingMode: BindingMode.TwoWay,
                                                        propertyChanged: HandleBindingPropertyChangedDelegate);

        public int EntityType
        {
            get => (int)GetValue(EntityTypeProperty);
            set
            {
                if (EntityType == value)
                    return;
                SetValue(EntityTypeProperty, value);
                OnPropertyChanged(nameof(EntityType));
            }
        }

        public static readonly BindableProperty StateChangeProperty = BindableProperty.Create(
                                                         propertyName: nameof(StateChange),
                                                         returnType: typeof(string),
                                                         declaringType: typeof(ActivityLogPropertiesItem),
                                                         defaultValue: string.Empty,
                                                         defaultBindingMode: BindingMode.TwoWay);

        public string StateChange
        {
            get => (string)GetValue(StateChangeProperty);
            set
            {
                if (string.Equals(StateChange, value, System.StringComparison.Ordinal))
                    return;
                SetValue(StateChangeProperty, value);
                OnPropertyChanged(nameof(StateChange));
            }
        }

        /// <summary>
        /// Serves as the change callback for both Properties and EntityType, so it reads both
        /// current values from the control instead of relying on oldValue or newValue alone.
        /// </summary>
        static void HandleBindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ActivityLogPropertiesItem control)
            {
                // Both inputs must be present, so whichever of the two arrives second does the
                // work. For example, if the list is set while EntityType is 0, nothing happens;
                // when EntityType is later set to the RFI value, the label is filled.
                if (newValue != null && control.Properties.Any() && control.EntityType != default)
                {
                    control.Properties.ForEach(x => {
                        var stringStateConverter = new Converters.StringNumberToStringStateConverter();
                        // Only entries named exactly "State" (case-sensitive) affect the label. If
                        // several entries match, the text from the last one remains.
                        if (x.Name.Equals("State"))
                        {
                            var stateString = string.Empty;
                            // Entity types other than these three leave stateString empty, yet the
                            // label is still overwritten below with the converted empty string.
                            switch (control.EntityType)
                            {
                                case (int)DTOs.Enums.WorkItemEntityType.Rfi:
                                    // Enum.TryParse accepts either a member name or a numeric
                                    // string. A number with no matching member still parses and
                                    // prints as its digits, while unparsable text yields an empty
                                    // string.
                                    stateString = Enum.TryParse(x.Value, out Field.Models.WorkflowState rfiState) ? rfiState.ToString() : string.Empty;
                                    break;
                                case (int)DTOs.Enums.WorkItemEntityType.Submittal:
                                    stateString = Enum.TryParse(x.Value, out Field.Models.SubmittalState submittalState) ? submittalState.ToString() : string.Empty;
                                    break;
                                case (int)DTOs.Enums.WorkItemEntityType.Issue:
                                    stateString = Enum.TryParse(x.Value, out Field.Models.Enums.IssueState issueState) ? issueState.ToString() : string.Empty;
                                    break;
                            }
                            // The converter receives the enum name with the "Full" parameter. Its
                            // result is written straight to the label rather than through the
                            // StateChange property.
                            control.StateChangeLabel.Text = (string)stringStateConverter.Convert(stateString, default, "Full", default);
                        }
                    });
                }
            }
        }
    }
}
