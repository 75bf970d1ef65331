/*
 * Carries one project's record: codes, dates, status, notes, addresses, phone numbers, type,
 * favourite and access flags, a header image, and its RFI and issue settings. Equality and hashing
 * use Id alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ProjectDto
    {
        public Guid? ClientId { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// ActionAuthorization is a single int, while ActionAuthorizationArray holds a list of
        /// ints; the two are independent properties.
        /// </summary>
        public int ActionAuthorization { get; set; }
        public List<int> ActionAuthorizationArray { get; set; }
        [MaxLength(60)]
        public string ProjectCode { get; set; }
        [MaxLength(60)]
        public string ProjectDescription { get; set; }
        public int? CompanyId { get; set; }
        public long BusinessUnitId { get; set; }
        public int EnterpriseId { get; set; }
        public Guid CreatedByContactId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedByContactId { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
        public bool ReviewDaysEnabled { get; set; }
        public DateTimeOffset? StartDate { get; set; }
        public DateTimeOffset? EndDate { get; set; }
        public int? StatusId { get; set; }
        [MaxLength(int.MaxValue)]
        public string Note { get; set; }
        public List<ProjectAddressDto> Addresses { get; set; }
        public List<ProjectPhoneNumberDto> PhoneNumbers { get; set; }
        public ProjectTypeDto ProjectType { get; set; }
        /// <summary>
        /// IsProjectFavorite is a nullable bool, so it can be unset as well as true or false.
        /// </summary>
        public int? ProjectFavoriteId { get; set; }
        public bool? IsProjectFavorite { get; set; }
        public bool HasAccess { get; set; }
        public long? HeaderImageId { get; set; }
        [MaxLength(int.MaxValue)]
        public string HeaderImageUrl { get; set; }
        public long? CurrentUserProjectRoleId { get; set; }
        public bool IsArchived { get; set; }
        public ExpandedRfiProjectSettingsDto RfiSettings { get; set; }
        public IssueProjectSettingsDto IssueSettings { get; set; }

        public override bool Equals(object obj)
        {
            var objAsProjectDto = obj as ProjectDto;
            // The as cast gives false for null or for any object that is not a ProjectDto; an
            // instance of a subclass still compares.
            return objAsProjectDto != null && this.Equals(objAsProjectDto);
        }

        public bool Equals(ProjectDto other)
        {
            // Only Id is compared: two ProjectDto objects with Id 12 but different ProjectCode
            // values are equal and GetHashCode returns the same hash, so a Dictionary treats them
            // as one key.
            return Id.Equals(other.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
