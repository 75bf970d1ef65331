/*
 * String constants naming what an assignment targets: a user or distribution group.
 */
namespace Field.DTOs.Constants
{
    public static class AssignmentType
    {
        public const string User = "User";
        public const string DistributionGroup = "DistributionGroup";


    }
}
