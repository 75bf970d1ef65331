/*
 * Adds detail objects for a user and for a distribution group to the Type and Id inherited from
 * BaseAssignmentDto.
 */
namespace Field.DTOs
{
    public class AssignmentDto : BaseAssignmentDto
    {
        public AssignmentUserDto AssignmentUser { get; set; }
        public AssignmentDistributionGroupDto AssignmentDistributionGroup { get; set; }
    }
}
