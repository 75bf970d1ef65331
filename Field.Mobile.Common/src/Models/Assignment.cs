using System;
using System.ComponentModel;
using Field.DTOs;
using Field.Models;
using Field.Models.Enums;

namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// Someone a work item is assigned to: a contact or a distribution group, told apart by
    /// AssignmentType (the id is a contact's GlobalUserId or a group's DistributionGroupId).
    /// </summary>
    public class Assignment : INotifyPropertyChanged
    {
        public Guid AssignmentId { get; set; }
        public AssignmentType AssignmentType { get; set; }
        public string Name { get; set; }
        public string Trade { get; set; }
        public string OrgName { get; set; }
        public string MemberPreview { get; set; }
        public Contact Contact { get; set; }
        public DistributionGroup DistributionGroup { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The same contact or group read twice is one assignment, as the callers' Contains and
        /// Equals (the selection list's ticks, the submittal's already-assigned checks) take it.
        /// </summary>
        public override bool Equals(object obj) => obj is Assignment other && other.AssignmentId == AssignmentId && other.AssignmentType == AssignmentType;

        public override int GetHashCode() => AssignmentId.GetHashCode();

        public static AssignmentDto MapToDto(Assignment assignment)
        {
            return new AssignmentDto { Id = assignment.AssignmentId, Type = (short)assignment.AssignmentType };
        }
    }
}
