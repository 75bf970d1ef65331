/*
 * Marks a project as a favourite of one user, with enterprise and project ids; equality and
 * hashing use the record's own Id.
 */
using System;

namespace Field.DTOs
{
    public class ProjectFavoriteDto
    {
        public int Id { get; set; }
        public int EnterpriseId { get; set; }
        public int? GlobalEnterpriseId { get; set; }
        public Guid UserId { get; set; }
        public int ProjectId { get; set; }
        public int? GlobalProjectId { get; set; }

        public override bool Equals(object obj)
        {
            var objAsProjectDto = obj as ProjectFavoriteDto;
            return objAsProjectDto != null && this.Equals(objAsProjectDto);
        }

        public bool Equals(ProjectFavoriteDto other)
        {
            // Two favourites for the same UserId and ProjectId but with Ids 3 and 4 are unequal,
            // while two with Id 3 are equal whatever else differs.
            return Id.Equals(other.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
