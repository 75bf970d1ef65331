using Field.DTOs.Enums;

namespace Field.Mobile.Common.Sync
{
    /// <summary>
    /// Struct used to identify a Project Entity List (ex Rfis)
    /// </summary>
    public struct ProjectEntityListIdentifier
    {
        /// <summary>
        /// Identifies the Project that the list belongs to
        /// </summary>
        /// <value>
        /// The project identifier.
        /// </value>
        public ProjectIdentifier ProjectIdentifier { get; set; }

        /// <summary>
        /// Gets the enterprise identifier.
        /// </summary>
        /// <value>
        /// The enterprise identifier.
        /// </value>
        public int EnterpriseId => ProjectIdentifier.EnterpriseId;
        /// <summary>
        /// Gets the business unit identifier.
        /// </summary>
        /// <value>
        /// The business unit identifier.
        /// </value>
        public long BusinessUnitId => ProjectIdentifier.BusinessUnitId;
        /// <summary>
        /// Gets the project identifier.
        /// </summary>
        /// <value>
        /// The project identifier.
        /// </value>
        public int ProjectId => ProjectIdentifier.ProjectId;
        /// <summary>
        /// Gets or sets the type of the entity.
        /// </summary>
        /// <value>
        /// The type of the entity.
        /// </value>
        public WorkItemEntityType WorkItemEntityType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectEntityListIdentifier"/> struct.
        /// </summary>
        /// <param name="projectIdentifier">The project identifier.</param>
        /// <param name="entityType">Type of the entity.</param>
        public ProjectEntityListIdentifier(ProjectIdentifier projectIdentifier, WorkItemEntityType entityType)
        {
            // The project part is stored whole, so the EnterpriseId, BusinessUnitId and ProjectId
            // properties always mirror it and cannot drift apart.
            ProjectIdentifier = projectIdentifier;
            WorkItemEntityType = entityType;
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool Equals(ProjectEntityListIdentifier other)
        {
            // Two lists are equal only when they share all three project ids and the same entity
            // type, so the same project can hold one list per entity type.
            return ProjectIdentifier.Equals(other.ProjectIdentifier) && WorkItemEntityType == other.WorkItemEntityType;
        }

        /// <summary>
        /// Equalses the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // A boxed struct is never null, so this branch only catches a null argument before the
            // type test.
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            // Any other type, including a ProjectIdentifier alone, compares unequal even when its
            // ids match.
            return obj is ProjectEntityListIdentifier && Equals((ProjectEntityListIdentifier)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Multiplying by 397 may overflow; unchecked lets it wrap instead of throwing if the
            // build enables overflow checks.
            unchecked
            {
                int result = ProjectIdentifier.GetHashCode();
                // The enum value is mixed in last, so lists of different types in one project
                // usually land in different hash buckets.
                return (result * 397) ^ (int)WorkItemEntityType;
            }
        }
    }


}
