/*
 * Partial update for a change order header. Each field is a wrapper, so leaving it null is
 * distinct from sending a wrapper whose Value is null.
 */
namespace Field.DTOs.ChangeManagement
{
    public class PcoUpdateDto
    {
        public GuidValue ContractId { get; set; }
        public StringValue Description { get; set; }
        public DateValue OriginationDate { get; set; }
        public StringValue Priority { get; set; }
        public DecimalValue Rom { get; set; }
        public GuidValue StatusId { get; set; }
        public StringValue Title { get; set; }
    }
}
