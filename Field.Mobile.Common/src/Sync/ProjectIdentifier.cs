using Field.DTOs.Enums;
using Field.Models;
using Field.Models.Interfaces;
using System;

namespace Field.Mobile.Common.Sync
{
    /// <summary>
    /// Struct used to identify a Project. The ProjectId is also the Id of the Root FileFolder for the project.
    /// </summary>
    public struct ProjectIdentifier : IProjectItemModel
    {
        /// <summary>
        /// Gets the empty ProjectIdentifer
        /// </summary>
        /// <value>
        /// The empty.
        /// </value>
        public static readonly ProjectIdentifier Empty = default(ProjectIdentifier);

        /// <summary>
        /// Gets the enterprise identifier.
        /// </summary>
        /// <value>
        /// The enterprise identifier.
        /// </value>
        public int EnterpriseId { get; set; }
        /// <summary>
        /// Gets the business unit identifier.
        /// </summary>
        /// <value>
        /// The business unit identifier.
        /// </value>
        public long BusinessUnitId { get; set; }
        /// <summary>
        /// Gets the project identifier.
        /// </summary>
        /// <value>
        /// The project identifier.
        /// </value>
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets whether or not this instance is empty
        /// </summary>
        /// <value>
        /// The is empty.
        /// </value>
        public bool IsEmpty => EnterpriseId == 0 && BusinessUnitId == 0 && ProjectId == 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectIdentifier"/> struct.
        /// </summary>
        /// <param name="projectItem">The project item.</param>
        public ProjectIdentifier(IProjectItemModel projectItem)
        {
            if(projectItem == null)
            {
                // Fails early so that a missing item cannot yield an identifier that looks like
                // the empty project.
                throw new ArgumentNullException("projectItem cannot be null when constructing ProjectIdentifier");
            }
            EnterpriseId = projectItem.EnterpriseId;
            BusinessUnitId = projectItem.BusinessUnitId;
            ProjectId = projectItem.ProjectId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectIdentifier"/> struct.
        /// </summary>
        /// <param name="project">The project.</param>
        public ProjectIdentifier(Project project)
        {
            if(project == null)
            {
                throw new ArgumentNullException("Project cannot be null when constructing ProjectIdentifier");
            }
            EnterpriseId = project.EnterpriseId;
            BusinessUnitId = project.BusinessUnitId;
            // A Project's own Id is the project id, which the type summary also names as the root
            // file folder id.
            ProjectId = project.Id;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectIdentifier"/> struct.
        /// </summary>
        /// <param name="enterpriseId">The enterprise identifier.</param>
        /// <param name="businessUintId">The business u int identifier.</param>
        /// <param name="projectId">The project identifier.</param>
        public ProjectIdentifier(int enterpriseId, long businessUintId, int projectId)
        {
            // No checks are made here, so zero values give an identifier that IsEmpty reports as
            // empty.
            EnterpriseId = enterpriseId;
            BusinessUnitId = businessUintId;
            ProjectId = projectId;
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="obj">The other.</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // All three ids must match, so two projects with the same ProjectId in different
            // business units stay distinct.
            return obj is ProjectIdentifier && ((ProjectIdentifier) obj).EnterpriseId == EnterpriseId 
                && ((ProjectIdentifier) obj).BusinessUnitId == BusinessUnitId && ((ProjectIdentifier) obj).ProjectId == ProjectId;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Overflow from the 397 multiplier must wrap rather than throw, since hashing must
            // never fail.
            unchecked
            {
                int result = EnterpriseId;
                // BusinessUnitId is a long, so its own hash folds both halves into the int result.
                result = (result * 397) ^ BusinessUnitId.GetHashCode();
                result = (result * 397) ^ ProjectId;
                return result;
            }
        }

        #region CustomToString

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return
                $"{nameof(EnterpriseId)}:{EnterpriseId}, {nameof(BusinessUnitId)}:{BusinessUnitId}, {nameof(ProjectId)}:{ProjectId}";
        }

        #endregion
    }
}
