/*
 * Copies an Rfi model's fields into a bindable object for a related-items list, reading each field
 * once in the constructor with no conversion.
 */
using System;
using Field.Models;
using System.ComponentModel;
using PropertyChanged;

namespace Field.Mobile.DrawingModule.ViewModels.RelatedItemVms
{
    public class RelatedRfiVM : INotifyPropertyChanged
    {
        /// <summary>
        /// Declared for INotifyPropertyChanged; nothing in this class raises it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public string Number { get; set; }

        public string Subject { get; set; }

        public string Question { get; set; }

        public DateTimeOffset? DateDue { get; set; }

        public DateTimeOffset UpdatedDateTime { get; set; }

        public WorkflowState WorkflowState { get; set; }

        public short Priority { get; set; }

        public string SentFromFullName { get; set; }

        public string DocumentTypeDescription { get; set; }

        public RelatedRfiVM(Rfi rfi)
        {
            // With a null rfi every property keeps its default, so Number and Subject stay null
            // and UpdatedDateTime is DateTimeOffset.MinValue.
            if (rfi == null) return;

            Number = rfi.Number;
            Subject = rfi.Subject;
            Question = rfi.Question;
            DateDue = rfi.DateDue;
            UpdatedDateTime = rfi.UpdatedDateTime;
            WorkflowState = rfi.WorkflowState;
            Priority = rfi.Priority;
            SentFromFullName = rfi.SentFromFullName;
            DocumentTypeDescription = rfi.DocumentTypeDescription;
        }
    }
}
