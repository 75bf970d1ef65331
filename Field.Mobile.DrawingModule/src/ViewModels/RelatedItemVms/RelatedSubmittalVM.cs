/*
 * Copies a Submittal model's fields into a bindable object for a related-items list. The
 * constructor copies each field once as-is, so the object is a snapshot of the submittal at
 * construction time.
 */
using System;
using Field.Models.Enums;
using PropertyChanged;
using System.ComponentModel;
using Field.Models;

namespace Field.Mobile.DrawingModule.ViewModels.RelatedItemVms
{
    public class RelatedSubmittalVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Number { get; set; }

        public DateTimeOffset UpdatedDateTime { get; set; }

        public string DocumentTypeDescription { get; set; }

        public string SpecSectionDescription { get; set; }

        public string Reference { get; set; }

        /// <summary>
        /// Copied as-is, so it stays null whenever the source value is null rather than becoming
        /// zero.
        /// </summary>
        public int? PackageId { get; set; }

        public int Priority { get; set; }

        public DateTimeOffset? AssigneeDueDate { get; set; }

        public SubmittalState State { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public RelatedSubmittalVM(Submittal submittal)
        {
            // A null submittal leaves every property at its default, including State at the enum's
            // zero value and Priority at 0.
            if (submittal == null) return;

            Number = submittal.Number;
            UpdatedDateTime = submittal.UpdatedDateTime;
            DocumentTypeDescription = submittal.DocumentTypeDescription;
            SpecSectionDescription = submittal.SpecSectionDescription;
            Reference = submittal.Reference;
            PackageId = submittal.PackageId;
            Priority = submittal.Priority;
            AssigneeDueDate = submittal.AssigneeDueDate;
            State = submittal.State;
            Title = submittal.Title;
            Description = submittal.Description;
        }
    }
}
