/*
 * One summary row for a change order, scoped to an enterprise and project. It has nullable amounts
 * and origination date and text fields for customer, status, type and source.
 */
using Field.DTOs.ChangeManagement.JsonConverters;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    public class PcoSummaryEntryDto
    {
        public decimal? ContractChangeAmount { get; set; }
        [MaxLength(int.MaxValue)]
        public string Customer { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        public int EnterpriseId { get; set; }
        public Guid Id { get; set; }
        [MaxLength(int.MaxValue)]
        public string Number { get; set; }
        /// <summary>
        /// CustomDateTimeConverter writes this value as year-month-day only, so any time of day is
        /// dropped on output. A JSON null reads back as null.
        /// </summary>
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime? OriginationDate { get; set; }
        public long ProjectId { get; set; }
        public decimal? Rom { get; set; }
        [MaxLength(int.MaxValue)]
        public string Source { get; set; }
        [MaxLength(int.MaxValue)]
        public string Status { get; set; }
        [MaxLength(int.MaxValue)]
        public string Subject { get; set; }
        [MaxLength(int.MaxValue)]
        public string Type { get; set; }
    }
}
