/*
 * Describes a contract and nests its whole schedule of values. Id is text capped at 36 characters,
 * the length of a hyphenated Guid.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    public class ContractDto
    {
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        [MaxLength(36)]
        public string Id { get; set; }
        public ContractSovViewDto ScheduleOfValues { get; set; }
    }
}
