using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using Field.Models.Enums;

namespace Field.Models
{
    /// <summary>
    /// Rows are matched by Id alone, both in Equals and GetHashCode, so two instances with the same
    /// Id count as one project in sets and lookups.
    /// </summary>
    [Table(Project.TableName)]
    public class Project : OfflineModelBase, IEquatable<Project>
    {
        /// <summary>
        /// Name of the table in the SQLite offline database
        /// </summary>
        public const string TableName = "Project";

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Gets or sets the ProjectDescription
        /// </summary>
        public string ProjectDescription { get; set; }
        /// <summary>
        /// Gets or sets the CompanyId
        /// </summary>
        public int? CompanyId { get; set; }
        /// <summary>
        /// Gets or sets the BusinessUnitId
        /// </summary>
        public long BusinessUnitId { get; set; }
        /// <summary>
        /// Gets or sets the EnterpriseId
        /// </summary>
        public int EnterpriseId { get; set; }
        /// <summary>
        /// Gets or sets the ProjectCode
        /// </summary>
        public string ProjectCode { get; set; }
        /// <summary>
        /// Gets or sets the ActionAuthorization
        /// </summary>
        public int ActionAuthorization { get; set; }
        /// <summary>
        /// Gets or sets the ActionAuthorizationArray.
        /// It's pulled from ActionAuthorizationBitString but lists can't be stored in a SQLite db
        /// </summary>
        [Ignore]
        public List<bool> ActionAuthorizationArray => GetActionAuthorizationArray(ActionAuthorizationBitString);
        /// <summary>
        /// A string that stores the authorizations of the current user
        /// </summary>
        public string ActionAuthorizationBitString { get; set; }
        /// <summary>
        /// Gets or sets the CreatedByContactId
        /// </summary>
        public System.Guid CreatedByContactId { get; set; }
        /// <summary>
        /// Gets or sets the CreatedDateTime
        /// </summary>
        public System.DateTimeOffset CreatedDateTime { get; set; }
        /// <summary>
        /// Gets or sets the UpdatedByContactId
        /// </summary>
        public System.Guid UpdatedByContactId { get; set; }
        /// <summary>
        /// Gets or sets the UpdatedDateTime
        /// </summary>
        public System.DateTimeOffset UpdatedDateTime { get; set; }
        /// <summary>
        /// Gets or sets the ReviewDaysEnabled
        /// </summary>
        public bool ReviewDaysEnabled { get; set; }
        /// <summary>
        /// Gets or sets the StartDate
        /// </summary>
        public System.DateTimeOffset? StartDate { get; set; }
        /// <summary>
        /// Gets or sets the EndDate
        /// </summary>
        public System.DateTimeOffset? EndDate { get; set; }
        /// <summary>
        /// Gets or sets the StatusId
        /// </summary>
        public int? StatusId { get; set; }
        /// <summary>
        /// Gets or sets the Note
        /// </summary>
        public string Note { get; set; }
        /// <summary>
        /// A basic description of what kind of workflows the project belongs to
        /// </summary>
        public string ProjectTypeDescription { get; set; }
        /// <summary>
        /// Gets or sets the ProjectFavoriteId
        /// </summary>
        public int? ProjectFavoriteId { get; set; }
        /// <summary>
        /// Gets or sets the IsProjectFavorite
        /// </summary>
        public bool? IsProjectFavorite { get; set; }
        /// <summary>
        /// Used for the project select page.
        /// </summary>
        public bool CurrentUserHasAccess { get; set; }
        /// <summary>
        /// Gets or sets the HeaderImageId
        /// </summary>
        public long? HeaderImageId { get; set; }
        /// <summary>
        /// Gets or sets the HeaderImageURl
        /// </summary>
        public string HeaderImageURl { get; set; }
        /// <summary>
        /// Gets or sets the CurrentUserProjectRoleId
        /// </summary>
        public long? CurrentUserProjectRoleId { get; set; }
        /// <summary>
        /// Gets or sets the IsArchived
        /// </summary>
        public bool IsArchived { get; set; }
        /// <summary>
        /// Value used for recent project tracking. It is a number rather than a bool so that it can be properly sorted for the recent project page.
        /// </summary>
        public short IsRecentProject { get; set; }
        /// <summary>
        /// Legal Entity name for this project. This is different from it's dto counterpart because these values come from different endpoints and thus cannot be mapped in the constructor.
        /// </summary>
        [Ignore]
        public string CompanyName { get; set; }

        /// <summary>
        /// Permission flags arrive as a list and are stored as comma-joined text, because SQLite
        /// cannot hold a list. A null list stays null. CompanyName and IsRecentProject are not set
        /// here and keep their defaults.
        /// </summary>
        public static Project MapFromDto(DTOs.ProjectDto projectDto)
        {
            return new Project
            {
                ClientId = GetOrCreateClientId(projectDto.ClientId),
                Id = projectDto.Id,
                CompanyId = projectDto.CompanyId,
                BusinessUnitId = projectDto.BusinessUnitId,
                ProjectDescription = projectDto.ProjectDescription,
                EnterpriseId = projectDto.EnterpriseId,
                ProjectCode = projectDto.ProjectCode,
                ActionAuthorization = projectDto.ActionAuthorization,
                ActionAuthorizationBitString = projectDto.ActionAuthorizationArray == null ? null : String.Join(",", projectDto.ActionAuthorizationArray),
                CreatedByContactId = projectDto.CreatedByContactId,
                CreatedDateTime = projectDto.CreatedDateTime,
                UpdatedByContactId = projectDto.UpdatedByContactId,
                UpdatedDateTime = projectDto.UpdatedDateTime,
                ReviewDaysEnabled = projectDto.ReviewDaysEnabled,
                StartDate = projectDto.StartDate,
                EndDate = projectDto.EndDate,
                StatusId = projectDto.StatusId,
                Note = projectDto.Note,
                ProjectTypeDescription = projectDto.ProjectType?.Description,
                ProjectFavoriteId = projectDto.ProjectFavoriteId,
                IsProjectFavorite = projectDto.IsProjectFavorite,
                CurrentUserHasAccess = projectDto.HasAccess,
                HeaderImageId = projectDto.HeaderImageId,
                HeaderImageURl = projectDto.HeaderImageUrl,
                CurrentUserProjectRoleId = projectDto.CurrentUserProjectRoleId,
                IsArchived = projectDto.IsArchived
            };
        }

        /// <summary>
        /// ActionAuthorizationArray is rebuilt from the stored text, so the DTO always gets one 1
        /// or 0 per enum slot. A null bit string is sent as all zeros, not as null.
        /// ProjectTypeDescription, CurrentUserHasAccess and CurrentUserProjectRoleId are not sent.
        /// </summary>
        public static DTOs.ProjectDto MapToDto(Project project)
        {
            return new DTOs.ProjectDto
            {
                ClientId = project.ClientId,
                Id = project.Id,
                ProjectDescription = project.ProjectDescription,
                EnterpriseId = project.EnterpriseId,
                CompanyId = project.CompanyId,
                ProjectCode = project.ProjectCode,
                BusinessUnitId = project.BusinessUnitId,
                CreatedByContactId = project.CreatedByContactId,
                CreatedDateTime = project.CreatedDateTime,
                UpdatedByContactId = project.UpdatedByContactId,
                UpdatedDateTime = project.UpdatedDateTime,
                ReviewDaysEnabled = project.ReviewDaysEnabled,
                StartDate = project.StartDate,
                EndDate = project.EndDate,
                StatusId = project.StatusId,
                Note = project.Note,
                ProjectFavoriteId = project.ProjectFavoriteId,
                IsProjectFavorite = project.IsProjectFavorite,
                HeaderImageId = project.HeaderImageId,
                HeaderImageUrl = project.HeaderImageURl,
                ActionAuthorization = project.ActionAuthorization,
                ActionAuthorizationArray = project.ActionAuthorizationArray.Select(x=>Convert.ToInt32(x)).ToList(),
                IsArchived = project.IsArchived
            };
        }

        /// <summary>
        /// Only Id is compared. Unsaved projects that still have the default Id 0 all equal each
        /// other.
        /// </summary>
        public bool Equals(Project other)
        {
            return other != null && Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            return obj is Project o && Equals(o);
        }

        /// <summary>
        /// Copy property to this object from another Project object
        /// </summary>
        /// <param name="other">Project object to copy from</param>
        public void Overwrite(Project other)
        {
            // ClientId and Id are copied too, so this instance takes on the other project's
            // identity. A null argument throws NullReferenceException. Unlike MapFromDto, this
            // also carries CompanyName and IsRecentProject.
            ClientId = other.ClientId;
            Id = other.Id;
            ProjectDescription = other.ProjectDescription;
            EnterpriseId = other.EnterpriseId;
            CompanyId = other.CompanyId;
            ProjectCode = other.ProjectCode;
            BusinessUnitId = other.BusinessUnitId;
            CreatedByContactId = other.CreatedByContactId;
            CreatedDateTime = other.CreatedDateTime;
            UpdatedByContactId = other.UpdatedByContactId;
            UpdatedDateTime = other.UpdatedDateTime;
            ReviewDaysEnabled = other.ReviewDaysEnabled;
            StartDate = other.StartDate;
            EndDate = other.EndDate;
            StatusId = other.StatusId;
            Note = other.Note;
            ProjectFavoriteId = other.ProjectFavoriteId;
            IsProjectFavorite = other.IsProjectFavorite;
            CurrentUserHasAccess = other.CurrentUserHasAccess;
            HeaderImageId = other.HeaderImageId;
            HeaderImageURl = other.HeaderImageURl;
            ProjectTypeDescription = other.ProjectTypeDescription;
            CurrentUserProjectRoleId = other.CurrentUserProjectRoleId;
            ActionAuthorization = other.ActionAuthorization;
            ActionAuthorizationBitString = other.ActionAuthorizationBitString;
            CompanyName = other.CompanyName;
            IsRecentProject = other.IsRecentProject;
            IsArchived = other.IsArchived;
        }

        public static List<bool> GetActionAuthorizationArray(string bitString)
        {
            // The size is the largest enum value plus one, so every enum value can index its own
            // flag. For example, a largest value of 5 gives 6 entries. The cast to int[] needs the
            // enum's underlying type to be int, and Max throws if the enum has no members.
            var arraySize = ((int[])Enum.GetValues(typeof(ProjectAuthorizationType))).Max() + 1;
            var returnArray = new bool[arraySize];
            if (!String.IsNullOrWhiteSpace(bitString))
            {
                // Entries that are not numbers become false, and any nonzero number becomes true.
                // For example, "1,0,x,2" gives true, false, false, true.
                var authList = bitString
                    .Split(',')
                    .Select(bit => int.TryParse(bit, out var bval) ? Convert.ToBoolean(bval) : false)
                    .ToList();
                if (authList.Any())
                {
                    // Entries past the enum size are dropped. A shorter string leaves the
                    // remaining flags false.
                    var length = Math.Min(arraySize, authList.Count);
                    authList.CopyTo(0, returnArray, 0, length);
                }
            }
            // A new list is built on every call, and the ActionAuthorizationArray property calls
            // this each time it is read. Changes made to a returned list are never stored.
            return returnArray.ToList();
        }

        /// <summary>
        /// This must stay on Id only, to agree with Equals.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
    }
}
