/*
 * Defines a status code record that sqlite-net stores in its own table and that can also be built
 * from a StatusCodeDto. Each stored property has a private backing field, and its setter calls
 * OnPropertyChanged only when the value actually changes. MapFromDto fills a new instance through
 * those setters. Equality and hashing use Id alone, so two objects with the same Id count as the
 * same status code whatever their other fields hold.
 */
using System;
using Field.DTOs;
using Newtonsoft.Json;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// sqlite-net maps this class to the table named by the TableName constant.
    /// </summary>
    [Table( TableName )]
    public class StatusCode : ModelBase, IEquatable<StatusCode>
    {
        public const string TableName = "StatusCode";

        #region Constructors

        public StatusCode()
        {
        }

        #endregion Constructors

        #region Private Fields

        private long m_id;
        /// <summary>
        /// This is the only nullable field in the class, so null is a separate state from 0.
        /// </summary>
        private long? m_documentCategoryId;
        private long m_enterpriseId;
        private string m_codeType;
        private bool m_isActive;
        private string m_statusCodeDescription;
        private string m_statusCodeName;
        private string m_categoryCode;

        #endregion Private Fields

        #region Public Properties

        public long Id
        {
            get => m_id;
            set
            {
                if ( m_id == value )
                    return;

                m_id = value;
                OnPropertyChanged( ModelProperty.Id );
            }
        }

        public long? DocumentCategoryId
        {
            get => m_documentCategoryId;
            set
            {
                // The lifted comparison treats null and null as equal, so no notification is sent.
                // Going from null to 5, or from 5 to null, counts as a change and notifies.
                if ( m_documentCategoryId == value )
                    return;

                m_documentCategoryId = value;
                OnPropertyChanged( ModelProperty.DocumentCategoryId );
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

        public string CodeType
        {
            get => m_codeType;
            set
            {
                // Ordinal comparison is case-sensitive: "Open" to "OPEN" notifies, null to null
                // does not, and null to an empty string does.
                if ( string.Equals( m_codeType, value, StringComparison.Ordinal ) )
                    return;

                m_codeType = value;
                OnPropertyChanged( ModelProperty.CodeType );
            }
        }

        public bool IsActive
        {
            get => m_isActive;
            set
            {
                if ( m_isActive == value )
                    return;

                m_isActive = value;
                OnPropertyChanged( ModelProperty.IsActive );
            }
        }

        public string StatusCodeDescription
        {
            get => m_statusCodeDescription;
            set
            {
                if ( string.Equals( m_statusCodeDescription, value, StringComparison.Ordinal ) )
                    return;

                m_statusCodeDescription = value;
                OnPropertyChanged( ModelProperty.StatusCodeDescription );
            }
        }

        public string StatusCodeName
        {
            get => m_statusCodeName;
            set
            {
                if ( string.Equals( m_statusCodeName, value, StringComparison.Ordinal ) )
                    return;

                m_statusCodeName = value;
                OnPropertyChanged( ModelProperty.StatusCodeName );
            }
        }

        public string CategoryCode
        {
            get => m_categoryCode;
            set
            {
                if ( string.Equals( m_categoryCode, value, StringComparison.Ordinal ) )
                    return;

                m_categoryCode = value;
                OnPropertyChanged( ModelProperty.CategoryCode );
            }
        }

        /// <summary>
        /// Each assignment goes through its setter. A null DocumentCategoryId, a false IsActive or
        /// a zero Id already match the field defaults and raise no notification. Every other
        /// differing value calls OnPropertyChanged. A null dto throws at dto.ClientId.
        /// </summary>
        public static StatusCode MapFromDto( StatusCodeDto dto ) =>
            new StatusCode()
            {
                ClientId             = GetOrCreateClientId( dto.ClientId ),
                Id                   = dto.Id,
                DocumentCategoryId   = dto.DocumentCategoryId,
                EnterpriseId         = dto.EnterpriseId,
                CodeType             = dto.CodeType,
                IsActive             = dto.IsActive,
                StatusCodeDescription       = dto.StatusCodeDescription,
                StatusCodeName      = dto.StatusCodeName,
                CategoryCode = dto.CategoryCode
            };

        #endregion Public Properties

        #region Overrides

        public override bool Equals( object obj )
        {
            // The type pattern fails for null and for any object that is not a StatusCode, so both
            // return false.
            if ( !( obj is StatusCode other ) )
                return false;

            return Equals( other );
        }

        /// <summary>
        /// Only Id is compared. A null argument gives false, and GetHashCode below hashes the same
        /// Id, so hashed collections agree with this.
        /// </summary>
        public bool Equals( StatusCode other ) => other != null && other.Id == Id;

        public override int GetHashCode() => Id.GetHashCode();

        /// <summary>
        /// Uses the description rather than the name, giving text such as "5: Approved"; a null
        /// description gives "5: ".
        /// </summary>
        public override string ToString() => $"{Id}: {StatusCodeDescription}";

        #endregion Overrides
    }
}
