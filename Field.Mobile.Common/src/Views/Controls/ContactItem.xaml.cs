/*
 * Shows one contact row: callers feed text, flags, a project identifier, a navigation service and
 * the contact object through bindable properties, and the constructor binds each of them onto
 * named child elements built from the XAML. The type text goes to a label, while the name,
 * organization, project identifier, service and contact go to a nested ContactLabel. The
 * visibility of an indicator follows IsResponsibleParty. The view holds no other state and makes
 * no further decisions, so every shown value comes from these properties.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System;
using System.Collections.Generic;

using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Mobile.Common.Views.Controls {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactItem : ContentView {

        //Binding
        #region TeamNavigationServiceProperty 
        public static readonly BindableProperty TeamNavigationServiceProperty =
            BindableProperty.Create(
                propertyName: "TeamNavigationService",
                returnType: typeof(ITeamNavigationService),
                declaringType: typeof(ContactItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// The CLR wrapper reads and writes the bindable store, but a binding that targets
        /// TeamNavigationServiceProperty calls SetValue directly and skips this setter, so the
        /// equality guard and the extra notification only run when code assigns the property.
        /// </summary>
        public ITeamNavigationService TeamNavigationService {
            get => (ITeamNavigationService)GetValue(TeamNavigationServiceProperty);
            set {
                // object.Equals treats two nulls as equal and returns early; otherwise it defers
                // to the service's own Equals.
                if (Equals(TeamNavigationService, value)) return;
                SetValue(TeamNavigationServiceProperty, value);
                OnPropertyChanged(nameof(TeamNavigationService));
            }
        }
        #endregion
        #region ContactTypeProperty 
        /// <summary>
        /// With a null default, the type label's text stays null until a value is bound or
        /// assigned.
        /// </summary>
        public static BindableProperty ContactTypeProperty =
            BindableProperty.Create(
                propertyName: "ContactType",
                returnType: typeof(string),
                declaringType: typeof(ContactItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);
        public string ContactType {
            get => (string)GetValue(ContactTypeProperty);
            set {
                // Ordinal comparison is case sensitive, so "Owner" replacing "owner" still writes
                // and notifies, while null replacing null returns early.
                if (string.Equals(ContactType, value, StringComparison.Ordinal)) return;
                SetValue(ContactTypeProperty, value);
                OnPropertyChanged(nameof(ContactType));
            }
        }
        #endregion
        #region OrgNameProperty 
        public static BindableProperty OrgNameProperty =
            BindableProperty.Create(
                propertyName: "OrgName",
                returnType: typeof(string),
                declaringType: typeof(ContactItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);
        public string OrgName {
            get => (string)GetValue(OrgNameProperty);
            set {
                // Same ordinal guard as ContactType; the value is forwarded to the child's
                // organization label property.
                if (string.Equals(OrgName, value, StringComparison.Ordinal)) return;
                SetValue(OrgNameProperty, value);
                OnPropertyChanged(nameof(OrgName));
            }
        }
        #endregion
        #region ContactNameProperty 
        public static BindableProperty ContactNameProperty =
            BindableProperty.Create(
                propertyName: "ContactName",
                returnType: typeof(string),
                declaringType: typeof(ContactItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);
        public string ContactName {
            get => (string)GetValue(ContactNameProperty);
            set {
                // Same ordinal guard; the name is forwarded to the child's contact name label
                // property.
                if (string.Equals(ContactName, value, StringComparison.Ordinal)) return;
                SetValue(ContactNameProperty, value);
                OnPropertyChanged(nameof(ContactName));
            }
        }
        #endregion
        #region IsResponsiblePartyProperty 
        public static BindableProperty IsResponsiblePartyProperty =
            BindableProperty.Create(
                propertyName: "IsResponsibleParty",
                returnType: typeof(bool),
                declaringType: typeof(ContactItem),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay);
        public bool IsResponsibleParty {
            get => (bool)GetValue(IsResponsiblePartyProperty);
            set {
                // The default false keeps the indicator hidden until true is set or bound.
                if (IsResponsibleParty == value) return;

                SetValue(IsResponsiblePartyProperty, value);
                OnPropertyChanged(nameof(IsResponsibleParty));
            }
        }
        #endregion
        #region ItemContactProperty 
        public static BindableProperty ItemContactProperty =
            BindableProperty.Create(
                propertyName: "ItemContact",
                returnType: typeof(Field.Models.Contact),
                declaringType: typeof(ContactItem),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The contact object is handed unchanged to the child's TappableContact property by the
        /// constructor.
        /// </summary>
        public Field.Models.Contact ItemContact {
            get => (Field.Models.Contact)GetValue(ItemContactProperty);
            set {
                if (Equals(ItemContact, value)) return;
                SetValue(ItemContactProperty, value);
                OnPropertyChanged(nameof(ItemContact));
            }
        }
        #endregion
        #region ProjectIdProperty 
        /// <summary>
        /// The default is ProjectIdentifier.Empty rather than null, so the child already receives
        /// that value before any project is supplied.
        /// </summary>
        public static BindableProperty ProjectIdProperty =
            BindableProperty.Create(
                propertyName: "ProjectId",
                returnType: typeof(ProjectIdentifier),
                declaringType: typeof(ContactItem),
                defaultValue: ProjectIdentifier.Empty,
                defaultBindingMode: BindingMode.OneWay);

        public ProjectIdentifier ProjectId {
            get => (ProjectIdentifier)GetValue(ProjectIdProperty);
            set {
                // The default comparer uses ProjectIdentifier's own equality, so an identifier
                // that compares equal to the current one skips the write.
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(ProjectId, value)) return;
                SetValue(ProjectIdProperty, value);
                OnPropertyChanged(nameof(ProjectId));
            }
        }
        #endregion
        public ContactItem() : base() {
            // Must run before the bindings below, because it builds the XAML tree and assigns the
            // named fields such as ContactTypeLabel, which are null until then.
            InitializeComponent();

            // Intialization
            ContactTypeLabel.SetBinding(Label.TextProperty, new Binding(nameof(ContactType), source: this));
            // Each binding uses this control as source and the property name as path, so a later
            // change to ContactName here raises PropertyChanged and reaches the child property.
            ContactLabelComponent.SetBinding(ContactLabel.ContactNameLabelProperty, new Binding(nameof(ContactName), source: this));
            ContactLabelComponent.SetBinding(ContactLabel.OrgNameLabelProperty, new Binding(nameof(OrgName), source: this));
            ContactLabelComponent.SetBinding(ContactLabel.BindingProjectIdentifierProperty, new Binding(nameof(ProjectId), source: this));
            // ContactItem does not call the service itself; it only passes it down to the child.
            ContactLabelComponent.SetBinding(ContactLabel.TeamNavigationServiceProperty, new Binding(nameof(TeamNavigationService), source: this));
            ContactLabelComponent.SetBinding(ContactLabel.TappableContactProperty, new Binding(nameof(ItemContact), source: this));

            // Set BallInCourt visibility.
            BallInCourtIdicator.SetBinding(IsVisibleProperty, new Binding(nameof(IsResponsibleParty), source: this));
        }
    }
}
