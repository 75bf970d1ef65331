/*
 * Defines a spec section record that sqlite-net stores in its own table and that can also be built
 * from a SpecSectionDto. Each stored property has a private backing field, and its setter calls
 * OnPropertyChanged only when the new value differs, so assigning an unchanged value does nothing.
 * MapFromDto copies the DTO through those same setters, while equality, hashing and the text form
 * all depend on Id alone.
 */
using System;
using Field.DTOs;
using Newtonsoft.Json;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// sqlite-net maps this class to the table named by TableName; LargeText below is left out of
    /// that table by its Ignore attribute.
    /// </summary>
    [Table( TableName )]
    public class SpecSection : ModelBase, IEquatable<SpecSection>
    {
        public const string TableName = "SpecSection";

        #region Constructors

        public SpecSection()
        {
        }

        #endregion Constructors

        #region Private Fields

        private long m_id;
        private long m_businessUnitId;
        private long m_enterpriseId;
        private long m_projectId;
        private string m_specSectionDescription;
        private string m_specSectionName;

        #endregion Private Fields

        #region Public Properties

        public long Id
        {
            get => m_id;
            set
            {
                // Because equal values return early, setting Id to 7 when it is already 7 neither
                // writes nor notifies; the other numeric setters follow the same pattern.
                if ( m_id == value )
                    return;

                m_id = value;
                OnPropertyChanged( ModelProperty.Id );
            }
        }

        public long BusinessUnitId
        {
            get => m_businessUnitId;
            set
            {
                if ( m_businessUnitId == value )
                    return;

                m_businessUnitId = value;
                OnPropertyChanged( ModelProperty.BusinessUnitId );
            }
        }

        public long EnterpriseId
        {
            get => m_enterpriseId;
            set
            {
                if ( m_enterpriseId == value )
                    return;

                m_enterpriseId = value;
                OnPropertyChanged( ModelProperty.EnterpriseId );
            }
        }

        public long ProjectId
        {
            get => m_projectId;
            set
            {
                if ( m_projectId == value )
                    return;

                m_projectId = value;
                OnPropertyChanged( ModelProperty.ProjectId );
            }
        }

        public string SpecSectionDescription
        {
            get => m_specSectionDescription;
            set
            {
                // Ordinal comparison is case-sensitive: changing "Pipe" to "pipe" notifies, null
                // to null does not, and null to an empty string does.
                if ( string.Equals( m_specSectionDescription, value, StringComparison.Ordinal ) )
                    return;

                m_specSectionDescription = value;
                OnPropertyChanged( ModelProperty.SpecSectionDescription );
            }
        }

        public string SpecSectionName
        {
            get => m_specSectionName;
            set
            {
                if ( string.Equals( m_specSectionName, value, StringComparison.Ordinal ) )
                    return;

                m_specSectionName = value;
                OnPropertyChanged( ModelProperty.SpecSectionName );
            }
        }

        /// <summary>
        /// Whether the section is shown in large text; a display setting, not stored.
        /// </summary>
        [Ignore]
        public bool LargeText { get; set; }

        /// <summary>
        /// The initializer runs each setter in order, so every value that differs from its field
        /// default calls OnPropertyChanged on the new object. A null dto throws at dto.ClientId,
        /// and LargeText stays false.
        /// </summary>
        public static SpecSection MapFromDto( SpecSectionDto dto ) =>
            new SpecSection()
            {
                ClientId             = GetOrCreateClientId( dto.ClientId ),
                Id                   = dto.Id,
                BusinessUnitId       = dto.BusinessUnitId,
                EnterpriseId         = dto.EnterpriseId,
                ProjectId            = dto.ProjectId,
                SpecSectionDescription       = dto.SpecSectionDescription,
                SpecSectionName      = dto.SpecSectionName
            };

        #endregion Public Properties

        #region Overrides

        public override bool Equals( object obj )
        {
            if ( !( obj is SpecSection other ) )
                return false;

            return Equals( other );
        }

        /// <summary>
        /// Two instances with the same Id are equal even when their names or descriptions differ,
        /// and a null argument gives false. GetHashCode below also uses only Id, so hashed
        /// collections agree with this.
        /// </summary>
        public bool Equals( SpecSection other ) => other != null && other.Id == Id;

        public override int GetHashCode() => Id.GetHashCode();

        /// <summary>
        /// Produces text such as "12: Plumbing"; a null name gives "12: ".
        /// </summary>
        public override string ToString() => $"{Id}: {SpecSectionName}";

        #endregion Overrides
    }
}
