/*
 * Turns one DrawingItem into the display values of a list cell, such as the thumbnail, the sheet
 * fields, a combined title, and revision and issue-date labels. All values are read from the
 * drawing once, in the constructor, and no later change to the drawing updates them. Every setter
 * raises PropertyChanged only when the value actually changes, using ordinal comparison for
 * strings. With a null drawing, the constructor sets nothing. The string fields then keep their
 * empty defaults, Thumbnail and Drawing stay null, and both flags stay false.
 */
using System;
using System.ComponentModel;
using Field.Mobile.DrawingModule.Comparers;
using Field.Models.Drawings;
using Field.Strings;

namespace Field.Mobile.DrawingModule.ViewModels
{
    /// <summary>
    /// Bindable cell model created once per drawing, with change notification implemented by hand.
    /// </summary>
    public class DrawingCellViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the delegate to a local keeps a concurrent unsubscribe from nulling it between
        /// the check and the call.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var prop_changed = PropertyChanged;
            if (prop_changed != null)
                prop_changed(this, eventArgs);
        }

        #region Bindable Properties

        /// <summary>
        /// The change check uses object.Equals, so it is reference equality unless DrawingItem
        /// overrides Equals.
        /// </summary>
        public DrawingItem Drawing
        {
            get
            {
                return _Drawing;
            }
            set
            {
                if (object.Equals(_Drawing, value))
                    return;

                _Drawing = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Drawing)));
            }
        }
        private DrawingItem _Drawing;

        /// <summary>
        /// The backing field has no initializer, so it stays null rather than empty when the
        /// constructor gets a null drawing.
        /// </summary>
        public string Thumbnail
        {
            get
            {
                return _Thumbnail;
            }
            set
            {
                if (string.Equals(_Thumbnail, value, System.StringComparison.Ordinal))
                    return;

                _Thumbnail = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Thumbnail)));
            }
        }
        private string _Thumbnail;

        public string SheetNumber
        {
            get
            {
                return _SheetNumber;
            }
            set
            {
                if (string.Equals(_SheetNumber, value, System.StringComparison.Ordinal))
                    return;

                _SheetNumber = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(SheetNumber)));
            }
        }
        /// <summary>
        /// Starts empty so a binding shows nothing instead of null when no drawing is given.
        /// </summary>
        private string _SheetNumber = string.Empty;

        public string SheetName
        {
            get
            {
                return _SheetName;
            }
            set
            {
                if (string.Equals(_SheetName, value, System.StringComparison.Ordinal))
                    return;

                _SheetName = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(SheetName)));
            }
        }
        private string _SheetName = string.Empty;

        /// <summary>
        /// Joins the sheet number and sheet name; the constructor sets it.
        /// </summary>
        public string FormattedSheetTitle
        {
            get
            {
                return _FormattedSheetTitle;
            }
            set
            {
                if (string.Equals(_FormattedSheetTitle, value, System.StringComparison.Ordinal))
                    return;

                _FormattedSheetTitle = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(FormattedSheetTitle)));
            }
        }
        private string _FormattedSheetTitle = string.Empty;

        public string CurrentRevision
        {
            get
            {
                return _CurrentRevision;
            }
            set
            {
                if (string.Equals(_CurrentRevision, value, System.StringComparison.Ordinal))
                    return;

                _CurrentRevision = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(CurrentRevision)));
            }
        }
        private string _CurrentRevision = string.Empty;

        public string LocalIssuedDate
        {
            get
            {
                return _LocalIssuedDate;
            }
            set
            {
                if (string.Equals(_LocalIssuedDate, value, System.StringComparison.Ordinal))
                    return;

                _LocalIssuedDate = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(LocalIssuedDate)));
            }
        }
        private string _LocalIssuedDate = string.Empty;

        /// <summary>
        /// No code here ever sets it, so it stays false unless a caller or binding sets it after
        /// construction.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                if (object.Equals(_IsSelected, value))
                    return;

                _IsSelected = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsSelected)));
            }
        }
        private bool _IsSelected;

        /// <summary>
        /// True only when RelatedItemsCount is above zero; zero or a negative count gives false.
        /// </summary>
        public bool AnyRelatedItems
        {
            get
            {
                return _AnyRelatedItems;
            }
            set
            {
                if (object.Equals(_AnyRelatedItems, value))
                    return;

                _AnyRelatedItems = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(AnyRelatedItems)));
            }
        }
        private bool _AnyRelatedItems;

        /// <summary>
        /// A private property that still raises PropertyChanged when it is assigned, which happens
        /// only in the constructor.
        /// </summary>
        private DrawingDisciplineGroupComparer Comparer
        {
            get
            {
                return _Comparer;
            }
            set
            {
                if (object.Equals(_Comparer, value))
                    return;

                _Comparer = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Comparer)));
            }
        }
        private DrawingDisciplineGroupComparer _Comparer;

        #endregion

        /// <summary>
        /// Every assignment sits inside the null check, so a null drawing leaves each property at
        /// its default.
        /// </summary>
        public DrawingCellViewModel(DrawingItem drawing)
        {
            if (drawing != null)
            {
                Comparer = new DrawingDisciplineGroupComparer();

                Drawing = drawing;

                Thumbnail = drawing.ThumbnailUrl;

                AnyRelatedItems = drawing.RelatedItemsCount > 0;

                SheetNumber = drawing.SheetNumber;

                SheetName = drawing.SheetName;

                // For example, "A-101" and "Floor Plan" give "A-101 - Floor Plan"; a null part
                // concatenates as empty, giving " - Floor Plan".
                FormattedSheetTitle = drawing.SheetNumber + " - " + drawing.SheetName;

                // A null reference still shows the localized label ("Revision:"), followed by a
                // space and nothing else.
                CurrentRevision = $"{DrawingLocalization.RevisionText} {drawing.CurrentRevisionReference}";

                // Converts to the device's local time zone first; a missing issue date stays null
                // through the conditional access.
                var issuedDate = drawing.IssuedDateTime?.ToLocalTime();

                // "D" is the current culture's long date pattern; with no issue date the label
                // ("Issued:") stays and the date part is empty.
                LocalIssuedDate = $"{DrawingLocalization.IssuedText} {issuedDate?.ToString("D", System.Globalization.CultureInfo.CurrentCulture) ?? string.Empty}";
            }
        }
        
    }
}
