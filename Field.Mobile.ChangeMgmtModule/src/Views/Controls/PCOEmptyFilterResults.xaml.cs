/*
 * Shows the values of the current filter when a filtered list comes back empty, and hides itself
 * when no filter is set. Each change to CurrentFilter, whether from a binding or the setter,
 * reaches OnCurrentFilterChanged, which calls SetUiState. SetUiState rebuilds every label and
 * value list on the inner EmptyFilterControl from the filter.
 */
using Field.Mobile.Common.Converters;
using Field.Strings;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{   
    [XamlCompilation(XamlCompilationOptions.Compile)] 
    public partial class PCOEmptyFilterResults
    {
        public static BindableProperty CurrentFilterProperty = BindableProperty.Create(nameof(CurrentFilter), typeof(Field.Models.PCOListFilter), typeof(PCOEmptyFilterResults), null, BindingMode.OneWay, propertyChanged: OnCurrentFilterChanged);
        public Field.Models.PCOListFilter CurrentFilter
        {
            get { return (Field.Models.PCOListFilter)GetValue(CurrentFilterProperty); }
            set
            {
                // Returning early on an equal value skips SetValue and the change notification.
                if (object.Equals(CurrentFilter, value))
                    return;

                SetValue(CurrentFilterProperty, value);
                OnPropertyChanged();
            }
        }

        public PCOEmptyFilterResults()
        {
            // Must run before SetUiState, because EmptyFilterControl is created by the XAML.
            InitializeComponent();
            // CurrentFilter is still at its default of null here, so this hides the control until
            // a filter is bound.
            SetUiState();
        }

        private void SetUiState()
        {
            if (CurrentFilter == null)
            {
                IsVisible = false;
                return;
            }

            IsVisible = true;

            // The date becomes a one-item list of its current-culture display text; a null date
            // sets DateFilters to null rather than an empty list.
            if (CurrentFilter.OriginationDate != null)
            {
                var dateConverter = new DateFilterToDisplayConverter();
                EmptyFilterControl.DateFilters = new List<string> { (string)dateConverter.Convert(CurrentFilter.OriginationDate, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture) };
            }
            else
            {
                EmptyFilterControl.DateFilters = null;
            }

            // Filters
            EmptyFilterControl.TypeFilters = CurrentFilter?.Types ?? new List<string>();
            EmptyFilterControl.CustomFilterText = ChangeMgmtLocalization.Status;
            EmptyFilterControl.CustomFilter = CurrentFilter?.Status ?? new List<string>();

            EmptyFilterControl.CustomFilterTwoText = ChangeMgmtLocalization.Description;
            // A null or empty text gives an empty list rather than a list holding one blank entry;
            // Number and Subject follow the same rule.
            EmptyFilterControl.CustomFilterTwo = string.IsNullOrEmpty(CurrentFilter?.Description) ? new List<string>() : new List<string>() { CurrentFilter.Description };

            EmptyFilterControl.CustomFilterThreeText = ChangeMgmtLocalization.Number;
            EmptyFilterControl.CustomFilterThree = string.IsNullOrEmpty(CurrentFilter?.Number) ? new List<string>() : new List<string>() { CurrentFilter.Number };

            EmptyFilterControl.CustomFilterFourText = ChangeMgmtLocalization.Subject;
            EmptyFilterControl.CustomFilterFour = string.IsNullOrEmpty(CurrentFilter?.Subject) ? new List<string>() : new List<string>() { CurrentFilter.Subject };
        }

        /// <summary>
        /// Casts the sender, so SetUiState runs only for instances of this control.
        /// </summary>
        private static void OnCurrentFilterChanged(BindableObject bindable, object newValue, object oldValue)
        {
            (bindable as PCOEmptyFilterResults)?.SetUiState();
        }
    }
}
