using System;
using Field.DTOs.ChangeManagement.Comments;

namespace Field.Models
{
    /// <summary>
    /// Represents a PCO comment.
    /// </summary>
    public class PCOComment: OfflineModelBase, IEquatable<PCOComment>
    {
        #region "Constants"

        public const string TableName = "PCOComment";

        #endregion

        #region Fields

        private Guid _pcoId;
        private string _comment;
        private string _commentHtml;
        private int _enterpriseId;
        private Guid _id;
        private bool _isEdited;
        private long _projectId;
        private DateTime _timestamp;
        private string _userFullName;
        private Guid _userId;
        private string _userOrganization;

        #endregion

        #region Properties

        /// <summary>
        /// The change order object to which the comment belongs.
        /// </summary>
        public Guid PCOId
        {
            get => _pcoId;
            set
            {
                // Each setter reports only real changes, so assigning the value already held never
                // marks the comment as modified.
                if (_pcoId != value) // If a change has been made
                {
                    _pcoId = value;
                    UpdateChangeTrackerProperties(nameof(PCOId));
                }
            }
        }

        /// <summary>
        /// The comment body value.
        /// </summary>
        public string Comment
        {
            get => _comment;
            set
            {
                // The ordinal comparison means a case-only edit counts as a change. Comment and
                // CommentHtml are tracked separately, and setting one doesn't update the other.
                if (!string.Equals(_comment, value, StringComparison.Ordinal)) // If a change has been made
                {
                    _comment = value;
                    UpdateChangeTrackerProperties(nameof(Comment));
                }
            }
        }

        /// <summary>
        /// The comment body in HTML form.
        /// </summary>
        public string CommentHtml
        {
            get => _commentHtml;
            set
            {
                if (!string.Equals(_commentHtml, value, StringComparison.Ordinal)) // If a change has been made
                {
                    _commentHtml = value;
                    UpdateChangeTrackerProperties(nameof(CommentHtml));
                }
            }
        }

        /// <summary>
        /// The Enterprise ID that this Comment belongs to.
        /// </summary>
        public int EnterpriseId
        {
            get => _enterpriseId;
            set
            {
                if (_enterpriseId != value) // If a change has been made
                {
                    _enterpriseId = value;
                    UpdateChangeTrackerProperties(nameof(EnterpriseId));
                }
            }
        }

        /// <summary>
        /// A unique identifier for a pcoComment.
        /// </summary>
        public Guid Id
        {
            get => _id;
            set
            {
                // Changing Id leaves equality and hashing untouched, because both rely on PCOId
                // and ClientId instead.
                if (_id != value) // If a change has been made
                {
                    _id = value;
                    UpdateChangeTrackerProperties(nameof(Id));
                }
            }
        }

        /// <summary>
        /// Flag indicating whether or not the pcoComment has been edited.
        /// </summary>
        public bool IsEdited
        {
            get => _isEdited;
            set
            {
                if (_isEdited != value) // If a change has been made
                {
                    _isEdited = value;
                    UpdateChangeTrackerProperties(nameof(IsEdited));
                }
            }
        }

        /// <summary>
        /// The Project ID that this comment belongs to.
        /// </summary>
        public long ProjectId
        {
            get => _projectId;
            set
            {
                if (_projectId != value) // If a change has been made
                {
                    _projectId = value;
                    UpdateChangeTrackerProperties(nameof(ProjectId));
                }
            }
        }

        /// <summary>
        /// The date and time the pcoComment was last modified.
        /// </summary>
        public DateTime Timestamp
        {
            get => _timestamp;
            set
            {
                // DateTime.Equals compares ticks and ignores Kind. Replacing a UTC value with a
                // Local one that has the same ticks is therefore not recorded as a change.
                if (!DateTime.Equals(_timestamp, value)) // If a change has been made
                {
                    _timestamp = value;
                    UpdateChangeTrackerProperties(nameof(Timestamp));
                }
            }
        }

        /// <summary>
        /// The user's full name.
        /// </summary>
        public string UserFullName
        {
            get => _userFullName;
            set
            {
                if (!string.Equals(_userFullName, value, StringComparison.Ordinal)) // If a change has been made
                {
                    _userFullName = value;
                    UpdateChangeTrackerProperties(nameof(UserFullName));
                }
            }
        }

        /// <summary>
        /// The user ID.
        /// </summary>
        public Guid UserId
        {
            get => _userId;
            set
            {
                if (_userId != value) // If a change has been made
                {
                    _userId = value;
                    UpdateChangeTrackerProperties(nameof(UserId));
                }
            }
        }

        /// <summary>
        /// The user's organization.
        /// </summary>
        public string UserOrganization
        {
            get => _userOrganization;
            set
            {
                if (!string.Equals(_userOrganization, value, StringComparison.Ordinal)) // If a change has been made
                {
                    _userOrganization = value;
                    UpdateChangeTrackerProperties(nameof(UserOrganization));
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Defines what it means for two PCOComment objects to be equal.
        /// </summary>
        /// <param name="other">The other PCOComment object that we are comparing to.</param>
        /// <returns>A flag indicating whether or not the two objects are equal.</returns>
        public bool Equals(PCOComment other)
        {
            // Requires the same change order and the same ClientId, and other must not be null. A
            // comment moved to another PCOId stops equalling its earlier copy.
            if ((PCOId == other.PCOId) && (ClientId == other.ClientId))
                return true;
            return false;
        }

        /// <summary>
        /// Override of Equals () method to define what it means for two PCOComment objects to be equal.
        /// </summary>
        /// <param name="obj">The object that we are comparing to.</param>
        /// <returns>A flag indicating whether or not the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj is PCOComment &&
                Equals((PCOComment)obj))
                return true;
            return false;
        }

        /// <summary>
        /// GetHashCode override. 
        /// </summary>
        /// <returns>The Hash Code for this comment.</returns>
        public override int GetHashCode()
        {
            // ClientId alone is enough, because equal comments always share it. A change to PCOId
            // therefore never moves the hash.
            return ClientId.GetHashCode();
        }

        #endregion

    }
}
