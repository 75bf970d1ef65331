/*
 * Copies the display fields of an Issue model into a bindable object that a related-items list can
 * show without touching the model. The constructor reads the issue once, so later changes to the
 * issue do not appear here. Cost impact and schedule impact each become one combined display
 * string.
 */
using System;
using PropertyChanged;
using Field.Models.Enums;
using System.ComponentModel;
using Field.Models;

namespace Field.Mobile.DrawingModule.ViewModels.RelatedItemVms
{
    public class RelatedIssueVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Number { get; set; }

        public string ResponsibleContactName { get; set; }

        public DateTimeOffset UpdatedDateTime { get; set; }

        public short Priority { get; set; }

        public DateTimeOffset? DueByDate { get; set; }

        public IssueState State { get; set; }

        public string ScheduleImpactDisplay { get; set; }

        public string CostImpactDisplay { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string StatusCodeDescription { get; set; }

        public string DocumentTypeDescription { get; set; }

        public RelatedIssueVM(Issue issue )
        {
            // A null issue leaves every property at its default: strings are null, Priority is 0
            // and UpdatedDateTime is DateTimeOffset.MinValue.
            if (issue == null) return;

            Number = issue.Number;
            ResponsibleContactName = issue.ResponsibleContactName;
            Priority = issue.Priority;
            DueByDate = issue.DueByDate;
            State = issue.State;

            var costImpact = issue.CostImpactNumeric != null ? issue.CostImpactNumeric.ToString() : string.Empty;
            var scheduleImpact = issue.ScheduleImpactNumeric != null ? issue.ScheduleImpactNumeric.ToString() : string.Empty ;

            // Each display string is the numeric part, a space, then the text part. For example, 3
            // and "days" give "3 days", a null number gives " days", and a null text gives "3 ".
            ScheduleImpactDisplay = scheduleImpact + " " +  issue.ScheduleImpact;
            CostImpactDisplay = costImpact + " " + issue.CostImpact;

            Title = issue.Title;
            Description = issue.Description;
            StatusCodeDescription = issue.StatusCodeDescription;
            DocumentTypeDescription = issue.DocumentTypeDescription;
            UpdatedDateTime = issue.UpdatedDateTime;
        }
    }
}
