/*
 * Displays an assignment's name and, depending on a flag, either its organization name or an
 * alternative element named DG. Tapping it opens a contact page or a distribution group page. Each
 * value lives in a bindable property, and the constructor binds the XAML children to those
 * properties with the control itself as the source. The tap handler reads the navigation service,
 * the assignment and the project identifier when it runs, so they can be set in any order before
 * the user taps.
 */
using Field.Models.Enums;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssignmentLabel : ContentView
    {
        /// <summary>
        /// Defaults to null, and while it stays null every tap returns at once without navigating.
        /// </summary>
        public static readonly BindableProperty TeamNavigationServiceProperty = BindableProperty.Create(
            nameof(TeamNavigationService),
            typeof(ITeamNavigationService),
            typeof(AssignmentLabel),
            defaultValue: null);

        public ITeamNavigationService TeamNavigationService
        {
            get => (ITeamNavigationService)GetValue(TeamNavigationServiceProperty);
            set
            {
                if (Equals(TeamNavigationService, value)) return;
                SetValue(TeamNavigationServiceProperty, value);
                OnPropertyChanged(nameof(TeamNavigationService));
            }
        }

        /// <summary>
        /// The default is an Assignment created once at property registration. The tap handler
        /// switches on this object's AssignmentType and passes its AssignmentId to the navigation
        /// service.
        /// </summary>
        public static readonly BindableProperty TappableAssignmentProperty = BindableProperty.Create(
            nameof(TappableAssignment),
            typeof(Assignment),
            typeof(AssignmentLabel),
            defaultValue: new Assignment());

        public Assignment TappableAssignment
        {
            get => (Assignment)GetValue(TappableAssignmentProperty);
            set
            {
                if (Equals(TappableAssignment, value)) return;
                SetValue(TappableAssignmentProperty, value);
                OnPropertyChanged(nameof(TappableAssignment));
            }
        }

        public static readonly BindableProperty AssignmentNameLabelProperty = BindableProperty.Create(
            nameof(AssignmentNameLabel),
            typeof(string),
            typeof(AssignmentLabel));

        public string AssignmentNameLabel
        {
            get => (string)GetValue(AssignmentNameLabelProperty);
            set
            {
                if (string.Equals(AssignmentNameLabel, value, StringComparison.Ordinal)) return;
                SetValue(AssignmentNameLabelProperty, value);
                OnPropertyChanged(nameof(AssignmentNameLabel));
            }
        }

        public static readonly BindableProperty OrgNameLabelProperty = BindableProperty.Create(
            nameof(OrgNameLabel),
            typeof(string),
            typeof(ContactLabel));

        public string OrgNameLabel
        {
            get => (string)GetValue(OrgNameLabelProperty);
            set
            {
                if (string.Equals(OrgNameLabel, value, StringComparison.Ordinal)) return;
                SetValue(OrgNameLabelProperty, value);
                OnPropertyChanged(nameof(OrgNameLabel));
            }
        }

        /// <summary>
        /// Passed unchanged to both detail pages. It defaults to ProjectIdentifier.Empty when
        /// nothing is bound.
        /// </summary>
        public static readonly BindableProperty BindingProjectIdentifierProperty = BindableProperty.Create(
            nameof(BindingProjectIdentifier),
            typeof(ProjectIdentifier),
            typeof(AssignmentLabel),
            defaultValue: ProjectIdentifier.Empty);

        public ProjectIdentifier BindingProjectIdentifier
        {
            get => (ProjectIdentifier)GetValue(BindingProjectIdentifierProperty);
            set
            {
                // The default equality comparer is used because ProjectIdentifier is compared as a
                // value here, not by the == operator.
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(BindingProjectIdentifier, value)) return;
                SetValue(BindingProjectIdentifierProperty, value);
                OnPropertyChanged(nameof(BindingProjectIdentifier));
            }
        }

        /// <summary>
        /// Defaults to true, so a fresh control shows OrgName and hides DG until this is set to
        /// false.
        /// </summary>
        public static readonly BindableProperty OrgIsVisibleProperty = BindableProperty.Create(
            nameof(OrgIsVisible),
            typeof(bool),
            typeof(ContactLabel),
            defaultValue: true);

        public bool OrgIsVisible
        {
            get => (bool)GetValue(OrgIsVisibleProperty);
            set
            {
                if (OrgIsVisible == value) return;
                SetValue(OrgIsVisibleProperty, value);
                OnPropertyChanged(nameof(OrgIsVisible));
            }
        }

        public AssignmentLabel()
        {
            InitializeComponent();
            // Using the control as the binding source makes these labels follow the control's own
            // properties whatever BindingContext it inherits from its parent.
            AssignmentName.SetBinding(Label.TextProperty,
                new Binding(nameof(AssignmentNameLabel), BindingMode.OneWay, source: this));

            OrgName.SetBinding(Label.TextProperty,
                new Binding(nameof(OrgNameLabel), BindingMode.OneWay, source: this));
            OrgName.SetBinding(IsVisibleProperty,
                new Binding(nameof(OrgIsVisible), BindingMode.OneWay, source: this));

            // The negated converter makes DG the inverse of OrgName. With OrgIsVisible true,
            // OrgName is shown and DG hidden; with false, the reverse.
            DG.SetBinding(IsVisibleProperty, new Binding(nameof(OrgIsVisible), BindingMode.OneWay, new BooleanNegatedConverter(), source: this));
        }

        /// <summary>
        /// Being an async event handler, it returns void. The awaited navigation finishes after the
        /// tap event has already returned.
        /// </summary>
        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // A missing service or assignment makes the tap do nothing instead of throwing.
            if (TeamNavigationService == null || TappableAssignment == null) return;

            // Only User and DistributionGroup navigate. Any other assignment type makes the tap
            // a no-op.
            switch (TappableAssignment.AssignmentType)
            {
                case AssignmentType.User:
                    // For a User assignment, the assignment id is used as the contact id.
                    await TeamNavigationService.PushContactDetailPage(TappableAssignment.AssignmentId, BindingProjectIdentifier);
                    break;
                case AssignmentType.DistributionGroup:
                    // The distribution group page takes a list of ids, so the single assignment id
                    // is wrapped in a one-element list.
                    await TeamNavigationService.PushDistributionGroupDetailPage(new List<Guid>() { TappableAssignment.AssignmentId }, BindingProjectIdentifier);
                    break;
            }
        }
    }
}
