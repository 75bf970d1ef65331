/*
 * Shows a contact's name and organization name as two labels and, when tapped, opens that
 * contact's detail page through a team navigation service. The constructor binds the inner labels'
 * text to this control's ContactNameLabel and OrgNameLabel properties, so parents set those
 * strings rather than the labels themselves. The tap handler reads TappableContact,
 * TeamNavigationService and BindingProjectIdentifier, so these need values before the user taps
 * for navigation to happen.
 */
using Field.Models;

using System;
using System.Collections.Generic;

using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactLabel : ContentView
    {
        public static readonly BindableProperty TeamNavigationServiceProperty = BindableProperty.Create("TeamNavigationService", typeof(ITeamNavigationService), typeof(ContactLabel), default(ITeamNavigationService), BindingMode.TwoWay);
        public static readonly BindableProperty TappableContactProperty = BindableProperty.Create("TappableContact", typeof(Contact), typeof(ContactLabel), new Contact(), BindingMode.TwoWay);
        public static readonly BindableProperty ContactNameLabelProperty = BindableProperty.Create("ContactNameLabel", typeof(string), typeof(ContactLabel), default(string), BindingMode.OneWay);
        public static readonly BindableProperty OrgNameLabelProperty = BindableProperty.Create("OrgNameLabel", typeof(string), typeof(ContactLabel), default(string), BindingMode.OneWay);
        /// <summary>
        /// Defaults to ProjectIdentifier.Empty, and that value is passed on to navigation unchanged
        /// when no identifier has been bound.
        /// </summary>
        public static readonly BindableProperty BindingProjectIdentifierProperty = BindableProperty.Create("BindingProjectIdentifier", typeof(ProjectIdentifier), typeof(ContactLabel), ProjectIdentifier.Empty, BindingMode.TwoWay);

        public Contact TappableContact
        {
            get { return (Contact)GetValue(TappableContactProperty); }
            set
            {
                // Assigning the same contact again sets nothing and raises no change notification;
                // sameness is decided by Contact's own Equals.
                if (Equals(TappableContact, value)) return;
                SetValue(TappableContactProperty, value);
                OnPropertyChanged("TappableContact");
            }
        }
        public ITeamNavigationService TeamNavigationService
        {
            get { return (ITeamNavigationService)GetValue(TeamNavigationServiceProperty); }
            set
            {
                if (Equals(TeamNavigationService, value)) return;
                SetValue(TeamNavigationServiceProperty, value);
                OnPropertyChanged("TeamNavigationService");
            }
        }

        public string ContactNameLabel
        {
            get { return (string)GetValue(ContactNameLabelProperty); }
            set
            {
                // The comparison is ordinal and case-sensitive, so changing "acme" to "Acme" still
                // updates the label.
                if (string.Equals(ContactNameLabel, value, StringComparison.Ordinal)) return;
                SetValue(ContactNameLabelProperty, value);
                OnPropertyChanged("ContactNameLabel");
            }
        }

        public string OrgNameLabel
        {
            get { return (string)GetValue(OrgNameLabelProperty); }
            set
            {
                if (string.Equals(OrgNameLabel, value, StringComparison.Ordinal)) return;
                SetValue(OrgNameLabelProperty, value);
                OnPropertyChanged("OrgNameLabel");
            }
        }

        public ProjectIdentifier BindingProjectIdentifier
        {
            get { return (ProjectIdentifier)GetValue(BindingProjectIdentifierProperty); }
            set
            {
                // ProjectIdentifier's default equality comparer is used, which picks up
                // IEquatable<ProjectIdentifier> if the type implements it.
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(BindingProjectIdentifier, value)) return;
                SetValue(BindingProjectIdentifierProperty, value);
                OnPropertyChanged(nameof(BindingProjectIdentifier));
            }
        }

        public ContactLabel()
        {
            // This must run first so the ContactName and OrgName elements exist before bindings
            // are set on them.
            InitializeComponent();

            // Using this control as the binding source makes the label text follow
            // ContactNameLabel whatever binding context the label inherits.
            ContactName.SetBinding(Label.TextProperty, new Binding("ContactNameLabel", source: this));
            OrgName.SetBinding(Label.TextProperty, new Binding("OrgNameLabel", source: this));
        }

        async void NavigateToContactDetail_TapEvent(object sender, EventArgs e)
        {
            // Without a service or a contact the tap is ignored and no page is pushed.
            if (TeamNavigationService == null || TappableContact == null) return;
            // The detail page receives the contact's GlobalUserId together with the bound project
            // identifier.
            await TeamNavigationService.PushContactDetailPage(TappableContact.GlobalUserId, BindingProjectIdentifier);
        }
    }
}
