/*
 * Fields for creating a change order item. Related status, unit of measure and schedule-of-values
 * entries are sent as Guids, and most fields are nullable so a request may omit them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    public class PcoItemCreateDto
    {
        public DateTime? ApprovalDate { get; set; }
        public Guid? PotentialChangeOrderItemId { get; set; }
        /// <summary>
        /// A 61-character description fails MaxLength(60) validation. Number is likewise capped at
        /// 10 characters.
        /// </summary>
        [MaxLength(60)]
        public string Description { get; set; }
        public decimal? FixedTotal { get; set; }
        [MaxLength(int.MaxValue)]
        public string Notes { get; set; }
        [MaxLength(int.MaxValue)]
        public string NotesHtml { get; set; }
        [MaxLength(10)]
        public string Number { get; set; }
        public decimal? Quantity { get; set; }
        public int? ScheduleImpact { get; set; }
        public Guid? ScheduleOfValuesId { get; set; }
        public Guid? StatusId { get; set; }
        public Guid? UnitOfMeasureId { get; set; }
        public decimal? UnitPrice { get; set; }
    }
}
