/*
 * Identifies an organization by Id with an optional ClientId and a name of up to 255 characters;
 * equality and hashing use Id alone.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class OrganizationDto : IEquatable<OrganizationDto>
    {
        public Guid? ClientId { get; set; }
        public int Id { get; set; }
        [MaxLength(255)]
        public string OrganizationName { get; set; }

        public override bool Equals(object obj)
        {
            var objAsProjectDto = obj as OrganizationDto;
            return objAsProjectDto != null && this.Equals(objAsProjectDto);
        }

        public bool Equals(OrganizationDto other)
        {
            // For example, Id 7 named A and Id 7 named B compare equal and hash alike, so a
            // HashSet keeps only the first.
            return Id.Equals(other.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
