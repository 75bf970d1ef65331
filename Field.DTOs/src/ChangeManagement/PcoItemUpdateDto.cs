/*
 * Partial update for an item. Each field is a wrapper, so a null wrapper is distinct from a
 * wrapper holding null. It covers the PcoItemCreateDto fields except Number and
 * PotentialChangeOrderItemId.
 */
namespace Field.DTOs.ChangeManagement
{
    public class PcoItemUpdateDto
    {
        public DateValue ApprovalDate { get; set; }
        public StringValue Description { get; set; }
        public DecimalValue FixedTotal { get; set; } 
        public StringValue Notes { get; set; }
        public StringValue NotesHtml { get; set; }
        public DecimalValue Quantity { get; set; }
        public IntValue ScheduleImpact { get; set; }
        public GuidValue ScheduleOfValuesId { get; set; }
        public GuidValue StatusId { get; set; }
        public GuidValue UnitOfMeasureId { get; set; }
        public DecimalValue UnitPrice { get; set; }
    }
}
