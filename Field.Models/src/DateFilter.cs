/*
 * Holds a date-range filter made of a comparison type, a start date and an optional end date, and
 * raises PropertyChanged whenever one of them changes. The second constructor turns a due-date
 * state into a ready-made filter based on the current time.
 */
using Field.Models.Enums;
using System;
using System.ComponentModel;

namespace Field.Models
{
   public class DateFilter : INotifyPropertyChanged
   {
      private DateFilterType _filterType;
      private DateTimeOffset _fromDate;
      private DateTimeOffset? _toDate;

      public DateFilterType FilterType
      {
         get => _filterType;
         set
         {
            if (_filterType == value) { return; }

            _filterType = value;
            OnPropertyChanged(nameof(FilterType));
         }
      }

      public DateTimeOffset FromDate
      {
         get => _fromDate;
         set
         {
            if (FromDate == value) { return; }

            _fromDate = value;
            OnPropertyChanged(nameof(FromDate));
         }
      }

      public DateTimeOffset? ToDate
      {
         get => _toDate;
         set
         {
            if (ToDate == value) { return; }

            _toDate = value;
            OnPropertyChanged(nameof(ToDate));
         }
      }

      public DateFilter()
      {
      }

      /// <summary>
      /// Sets only FilterType and FromDate, so ToDate stays null. Overdue becomes Before now; None
      /// becomes None, with FromDate still set to now; OnTrack becomes After now plus two days; any
      /// other state becomes After now.
      /// </summary>
      public DateFilter(DueDateState dueDateState)
      {
         FilterType = dueDateState switch
         {
            DueDateState.Overdue => DateFilterType.Before,
            DueDateState.None => DateFilterType.None,
            _ => DateFilterType.After
         };

         // DateTimeOffset.Now is read here, separately from any other read, so the start date is
         // the local time at the moment of construction.
         FromDate = dueDateState switch
         {
            DueDateState.OnTrack => DateTimeOffset.Now.AddDays(2),
            _ => DateTimeOffset.Now
         };
      }

      public event PropertyChangedEventHandler PropertyChanged;

      protected void OnPropertyChanged(string propertyName)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }
   }
}
