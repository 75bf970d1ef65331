/*
 * A change order item as returned, with its cost, markup and add-on lines and their totals.
 * Related status, unit and billing entries come back as lookup objects instead of the Guids that
 * PcoItemCreateDto takes.
 */
using Field.DTOs.ChangeManagement.Lookups;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    public class PcoItemDto
    {
        public List<PcoAddOnDto> AddOnItems { get; set; }
        /// <summary>
        /// Totals and quantities here are double, while line DTOs such as PcoMarkupDto use decimal.
        /// Mapping between them needs explicit casts, and converting decimal to double can lose
        /// precision.
        /// </summary>
        public double AddOnTotal { get; set; }
        public DateTime? ApprovedDate { get; set; }
        public double CalculatedTotal { get; set; }
        public Guid ChangeOrderId { get; set; }
        public PcoLookupScheduleOfValueDto ContractBillingItem { get; set; }
        public List<PcoCostDto> CostItems { get; set; }
        public double CostTotal { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        public double? FixedTotal { get; set; }
        public Guid Id { get; set; }
        public List<PcoMarkupDto> MarkupItems { get; set; }
        public double MarkupTotal { get; set; }
        [MaxLength(int.MaxValue)]
        public string Notes { get; set; }
        [MaxLength(int.MaxValue)]
        public string NotesHtml { get; set; }
        [MaxLength(int.MaxValue)]
        public string Number { get; set; }
        public int? ScheduleImpact { get; set; }
        public PcoLookupStatusDto Status { get; set; }
        public double? Quantity { get; set; }
        public PcoLookupUnitOfMeasureDto UnitOfMeasure { get; set; }
        public double? UnitPrice { get; set; }
    }
}
