/*
 * Carries the fields for creating a potential change order: optional ids, text fields, an
 * origination date, a Rom amount, a required TypeId and a SignalRMessageId.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    public class PcoCreateDto
    {
        public Guid? PotentialChangeOrderId { get; set; }
        public Guid? ContractId { get; set; }
        [MaxLength(int.MaxValue)] public string Description { get; set; }
        [MaxLength(int.MaxValue)] public string Number { get; set; }
        public DateTime? OriginationDate { get; set; }
        [MaxLength(int.MaxValue)] public string Priority { get; set; }
        public decimal? Rom { get; set; }
        public Guid? StatusId { get; set; }
        [MaxLength(int.MaxValue)] public string Title { get; set; }
        /// <summary>
        /// TypeId and SignalRMessageId are non-nullable Guids, so if a request omits them they stay
        /// Guid.Empty rather than null.
        /// </summary>
        public Guid TypeId { get; set; }
        public Guid SignalRMessageId { get; set; }
    }
}
