using System;

namespace Field.DTOs
{
    /// <summary>
    /// An extra approver on an entity; Decision stays null until the approver has decided, then
    /// true or false.
    /// </summary>
    public class AdditionalApproverDto
    {
        public long Id { get; set; }
        public long EntityId { get; set; }
        /// <summary>
        /// This should no longer be sent or set. Use Assignment
        /// </summary>
        [Obsolete("GlobaluserId is deprecated, use Assignment instead")]
        public Guid GlobalUserId { get; set; }
        /// <summary>
        /// AssignmentId and AssignmentType identify the approver in place of GlobalUserId.
        /// </summary>
        public Guid AssignmentId { get; set; }
        public short AssignmentType { get; set; }
        public AssignmentDto Assignment { get; set; }
        public bool? Decision { get; set; }
        /// <summary>
        /// EnterpriseId and GlobalEnterpriseId are separate ids with different types, so neither
        /// can stand in for the other.
        /// </summary>
        public int EnterpriseId { get; set; } // Exchange
        public int? GlobalEnterpriseId { get; set; } // Location
        public ContactDto GlobalUser { get; set; }
    }
}
