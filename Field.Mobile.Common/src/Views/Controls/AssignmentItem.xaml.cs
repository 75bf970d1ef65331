/*
 * Displays one assignment row as a reusable Xamarin.Forms control. Outer code or XAML sets its
 * bindable properties, and the constructor forwards each of them to child elements through
 * bindings whose source is the control itself. Type feeds TypeLabel. The name, organization,
 * project, navigation service, assignment and org-visibility values feed the
 * AssignmentLabelComponent child, and IsResponsibleParty toggles BallInCourtIdicator's visibility.
 * The CLR wrappers read through GetValue and, when assigned a different value from code, write
 * with SetValue and raise a change notification. The bindings are created once, after
 * InitializeComponent builds the named children, so later value changes reach the children without
 * further calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.ViewModels;

namespace Field.Mobile.Common.Views.Controls
{
    ///<summary>
    /// Assignment Item in MTP
    ///</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssignmentItem
    {
        #region Properties

        /// <summary>
        /// Bindable property for the TeamNavigationService.
        /// </summary>
        public static readonly BindableProperty TeamNavigationServiceProperty =
            BindableProperty.Create("TeamNavigationService",
                typeof(ITeamNavigationService),
                typeof(AssignmentItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Bindable property for the type of assignment to display.
        /// </summary>
        public static BindableProperty TypeProperty =
            BindableProperty.Create("Type",
                typeof(string),
                typeof(AssignmentItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Bindable property for the name of the organization.
        /// </summary>
        public static BindableProperty OrgNameProperty =
            BindableProperty.Create("OrgName",
                typeof(string),
                typeof(AssignmentItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Bindable property for the name of the item.
        /// </summary>
        public static BindableProperty AssignmentNameProperty =
            BindableProperty.Create("AssignmentName",
                typeof(string),
                typeof(AssignmentItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Bindable property for IsVisible for BallInCourtIndicator.
        /// </summary>
        public static BindableProperty IsResponsiblePartyProperty =
            BindableProperty.Create("IsResponsibleParty",
                typeof(bool),
                typeof(AssignmentItem),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Bindable property for the assignment.
        /// </summary>
        public static BindableProperty ItemAssignmentProperty =
            BindableProperty.Create("ItemAssignment",
                typeof(Assignment),
                typeof(AssignmentItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Bindable property for the project the assignment belongs to.
        /// </summary>
        public static BindableProperty ProjectIdProperty =
            BindableProperty.Create(nameof(ProjectId),
                typeof(ProjectIdentifier),
                typeof(AssignmentItem),
                ProjectIdentifier.Empty);

        /// <summary>
        /// Bindable property for OrgIsVisible.
        /// </summary>
        public static BindableProperty OrgIsVisibleProperty =
            BindableProperty.Create("OrgIsVisible",
                typeof(bool),
                typeof(AssignmentItem),
                defaultValue: true,
                defaultBindingMode: BindingMode.Default);

        /// <summary>
        /// For Toggle on/off org label visibility.
        /// </summary>
		public bool OrgIsVisible
        {
            get
            {
                // The cast relies on the property being registered with typeof(bool) and a default
                // of true, so the organization label starts visible until something sets this to
                // false.
                return (bool)GetValue( OrgIsVisibleProperty );
            }
            set
            {
                // Comparing first skips SetValue and the notification when the value is unchanged,
                // so assigning true twice in a row raises the notification only once.
                if (OrgIsVisible != value)
                {
                    SetValue( OrgIsVisibleProperty, value );
                    // With no argument, OnPropertyChanged takes the caller's member name, here
                    // OrgIsVisible. A XAML binding targeting OrgIsVisibleProperty writes through
                    // SetValue directly and never passes through this setter.
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Property for the TeamNavigationService for navigating to an item.
        /// </summary>
		public ITeamNavigationService TeamNavigationService
        {
            get
            {
                // The default is null, so a row without a bound service hands null on to
                // AssignmentLabelComponent.
                return (ITeamNavigationService)GetValue(TeamNavigationServiceProperty);
            }
            set
            {
                // The static object Equals accepts null on either side, so assigning null over
                // null, or the same service instance again, changes nothing.
                if (!Equals(TeamNavigationService, value))
                {
                    SetValue(TeamNavigationServiceProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Property for the type of assignment to display.
        /// </summary>
        public string Type
        {
            get
            {
                return (string)GetValue(TypeProperty);
            }
            set
            {
                // Ordinal comparison is case-sensitive, so changing "abc" to "ABC" still writes.
                // Two nulls compare equal and skip the write.
                if (!String.Equals(Type, value, StringComparison.Ordinal))
                {
                    SetValue(TypeProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Property for the name of the organization.
        /// </summary>
        public string OrgName
        {
            get
            {
                return (string)GetValue(OrgNameProperty);
            }
            set
            {
                // The same ordinal rule applies here as for Type: only an exact
                // character-for-character match counts as unchanged.
                if (!String.Equals(OrgName, value, StringComparison.Ordinal))
                {
                    SetValue(OrgNameProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Property for the name of the item.
        /// </summary>
		public string AssignmentName
        {
            get
            {
                return (string)GetValue(AssignmentNameProperty);
            }
            set
            {
                if (!String.Equals(AssignmentName, value, StringComparison.Ordinal))
                {
                    SetValue(AssignmentNameProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Property for IsVisible for BallInCourtIndicator.
        /// </summary>
		public bool IsResponsibleParty
        {
            get
            {
                // The registered default is false, so BallInCourtIdicator stays hidden until this
                // becomes true.
                return (bool)GetValue(IsResponsiblePartyProperty);
            }
            set
            {
                if (IsResponsibleParty != value)
                {
                    SetValue(IsResponsiblePartyProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Property for the item.
        /// </summary>
        public Assignment ItemAssignment
        {
            get => (Assignment)GetValue(ItemAssignmentProperty);
            set
            {
                // Whether an Assignment counts as unchanged depends on how Assignment defines
                // Equals. Without an override, only the very same instance is treated as equal.
                if (!Equals(ItemAssignment, value))
                {
                    SetValue(ItemAssignmentProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The <see cref="ProjectIdentifier"/> for this item.
        /// </summary>
        public ProjectIdentifier ProjectId
        {
            // The registered default is ProjectIdentifier.Empty rather than null, and no binding
            // mode is given, so the property's default mode applies.
            get => (ProjectIdentifier)GetValue(ProjectIdProperty);
            set
            {
                // EqualityComparer.Default uses ProjectIdentifier's IEquatable implementation if
                // it has one, otherwise its Equals override, and handles null without throwing.
                if (!EqualityComparer<ProjectIdentifier>.Default.Equals(ProjectId, value))
                {
                    SetValue(ProjectIdProperty, value);
                    OnPropertyChanged();
                }
            }
        }

        #endregion Properties

        #region Constructors

        public AssignmentItem()
        {
            // This call must come before the bindings below. It creates TypeLabel,
            // AssignmentLabelComponent and BallInCourtIdicator from the XAML, and calling
            // SetBinding on them any earlier would throw a NullReferenceException.
            InitializeComponent();
            // source: this makes each binding read this control's own properties instead of its
            // BindingContext, so whatever context a list row inherits cannot redirect them. Each
            // path string must match the name registered on the corresponding bindable property,
            // or the binding yields nothing without throwing.
            TypeLabel.SetBinding(Label.TextProperty, new Binding("Type", BindingMode.Default, source: this));
            // BindingMode.Default lets each target property on AssignmentLabel decide its own
            // mode. The outer properties here are all registered OneWay or Default, so values flow
            // downward into the child.
            AssignmentLabelComponent.SetBinding(AssignmentLabel.AssignmentNameLabelProperty, new Binding("AssignmentName", BindingMode.Default, source: this));
            AssignmentLabelComponent.SetBinding(AssignmentLabel.OrgNameLabelProperty, new Binding("OrgName", BindingMode.Default, source: this));
            // The project identifier is passed under the child's BindingProjectIdentifierProperty
            // name, so renaming ProjectId requires changing this path string too.
            AssignmentLabelComponent.SetBinding(AssignmentLabel.BindingProjectIdentifierProperty, new Binding("ProjectId", BindingMode.Default, source: this));
            AssignmentLabelComponent.SetBinding(AssignmentLabel.TeamNavigationServiceProperty, new Binding("TeamNavigationService", BindingMode.Default, source: this));
            // The Assignment object is handed to the child as TappableAssignment alongside the
            // navigation service bound just above, so the child has both the item and the service
            // to navigate with.
            AssignmentLabelComponent.SetBinding(AssignmentLabel.TappableAssignmentProperty, new Binding("ItemAssignment", BindingMode.Default, source: this));
            AssignmentLabelComponent.SetBinding(AssignmentLabel.OrgIsVisibleProperty, new Binding("OrgIsVisible", BindingMode.Default, source: this));
            // This binds visibility, not content: true shows the indicator and false hides it, and
            // false is the registered default.
            BallInCourtIdicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsResponsibleParty", BindingMode.Default, source: this));
        }

        #endregion Constructors

    }
}
