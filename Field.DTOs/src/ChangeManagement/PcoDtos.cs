/*
 * Shapes for a change order, its items, and each item's cost, markup and add-on lines, plus order
 * totals, summary view rows and filter choices. A PcoDto_POC holds items and a PcoTotalsDto. Each
 * item holds the three line lists, each with a matching total. Every total is a plain settable
 * decimal, so nothing here keeps it equal to the sum of its lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    /// <summary>
    /// One add-on line. Basis, CostType and Phase are text capped at 255 characters, not lookup
    /// objects.
    /// </summary>
    public class PcoAddOnDto_POC
    {
        public decimal AddOnAmount { get; set; }
        public decimal AddOnPercent { get; set; }
        [MaxLength(255)]
        public string Basis { get; set; }
        [MaxLength(255)]
        public string CostType { get; set; }
        [MaxLength(int.MaxValue)]
        public string Name { get; set; }
        public decimal NetAmount { get; set; }
        [MaxLength(255)]
        public string Phase { get; set; }
        public decimal Total { get; set; }
    }

    /// <summary>
    /// One cost line with per-hour, per-unit, hours and quantity figures beside a stored Total that
    /// is not computed from them.
    /// </summary>
    public class PcoCostDto_POC
    {
        public decimal CostPerHour { get; set; }
        public decimal CostPerUnit { get; set; }
        [MaxLength(255)]
        public string CostType { get; set; }
        public decimal Hours { get; set; }
        public decimal HoursPerUnit { get; set; }
        [MaxLength(255)]
        public string Phase { get; set; }
        public decimal Quantity { get; set; }
        public decimal Total { get; set; }
        [MaxLength(255)]
        public string UnitOfMeasure { get; set; }
    }

    /// <summary>
    /// A change order holding items and a PcoTotalsDto. Id is text capped at 36 characters, the
    /// length of a hyphenated Guid.
    /// </summary>
    public class PcoDto_POC
    {
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        [MaxLength(36)]
        public string Id { get; set; }
        public List<PcoItemDto_POC> Items { get; set; }
        public string Number { get; set; }
        [MaxLength(255)]
        public string Priority { get; set; }
        public decimal Rom { get; set; }
        [MaxLength(int.MaxValue)]
        public string Title { get; set; }
        [MaxLength(int.MaxValue)]
        public string Status { get; set; }
        public PcoTotalsDto Totals { get; set; }
        [MaxLength(int.MaxValue)]
        public string Type { get; set; }
    }

    /// <summary>
    /// Compared with PcoItemDto, this item carries status, unit and billing item as strings,
    /// amounts as decimal rather than double, Id as text and ApprovedDate as a non-nullable
    /// DateTime.
    /// </summary>
    public class PcoItemDto_POC
    {
        public List<PcoAddOnDto_POC> AddOnItems { get; set; }
        public decimal AddOnTotal { get; set; }
        public DateTime ApprovedDate { get; set; }
        public decimal CalculatedTotal { get; set; }
        [MaxLength(255)]
        public string ContractBillingItem { get; set; }
        public List<PcoCostDto_POC> CostItems { get; set; }
        public decimal CostTotal { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        /// <summary>
        /// Nullable, unlike CalculatedTotal, so an item can carry no fixed total while always
        /// carrying a calculated one.
        /// </summary>
        public decimal? FixedTotal { get; set; }
        public List<PcoMarkupDto_POC> MarkupItems { get; set; }
        public decimal MarkupTotal { get; set; }
        [MaxLength(int.MaxValue)]
        public string Notes { get; set; }
        public decimal ScheduleImpact { get; set; }
        [MaxLength(int.MaxValue)]
        public string Status { get; set; }
        public decimal Quantity { get; set; }
        [MaxLength(255)]
        public string UnitOfMeasure { get; set; }
        public decimal UnitPrice { get; set; }
        [MaxLength(36)]
        public string Id { get; set; }
    }

    /// <summary>
    /// One markup line: a percent, a net amount and a total for one cost type.
    /// </summary>
    public class PcoMarkupDto_POC
    {
        [MaxLength(255)]
        public string CostType { get; set; }
        public decimal MarkupPercent { get; set; }
        public decimal NetAmount { get; set; }
        public decimal Total { get; set; }
    }

    /// <summary>
    /// Order-level totals. Unlike PcoTotalDto, it has CalculatedSubtotal, has no Adjustment or
    /// Total, and its FeePercent is not nullable.
    /// </summary>
    public class PcoTotalsDto
    {
        public decimal AddOnTotal { get; set; }
        public decimal CalculatedSubtotal { get; set; }
        public decimal ContractChangeTotal { get; set; }
        public decimal CostTotal { get; set; }
        public decimal FeePercent { get; set; }
        public decimal FeeTotal { get; set; }
        public decimal MarkupTotal { get; set; }
        public decimal Subtotal { get; set; }
    }

    /// <summary>
    /// One row of a change order list, scoped to an enterprise and project. Id is capped text here,
    /// whereas PcoSummaryEntryDto uses a Guid.
    /// </summary>
    public class PcoViewDto_POC
    {
        public decimal ContractChangeAmount { get; set; }
        [MaxLength(255)]
        public string Customer { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        public int EnterpriseId { get; set; }
        [MaxLength(36)]
        public string Id { get; set; }
        [MaxLength(255)]
        public string Number { get; set; }
        public DateTime OriginationDate { get; set; }
        public long ProjectId { get; set; }
        public decimal Rom { get; set; }
        [MaxLength(int.MaxValue)]
        public string Status { get; set; }
        [MaxLength(255)]
        public string Subject { get; set; }
        [MaxLength(int.MaxValue)]
        public string Type { get; set; }
    }

    /// <summary>
    /// Filter choices for the view rows as plain strings, whereas PcoSummaryFilterDataDto uses
    /// lookup objects.
    /// </summary>
    public class PcoViewFilterDataDto_POC
    {
        public List<string> Customers { get; set; }
        public List<string> StatusCodes { get; set; }
        public List<string> Types { get; set; }
    }
}
