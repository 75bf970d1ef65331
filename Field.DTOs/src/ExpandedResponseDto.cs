/*
 * Pairs one RFI record with one response record for transport.
 */
namespace Field.DTOs
{
    public class ExpandedResponseDto
    {
        public RfiDto RfiDto { get; set; }
        public ResponseDto ResponseDto { get; set; }
    }
}
