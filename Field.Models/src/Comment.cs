/*
 * Holds a comment attached to another entity, identified by EntityId and EntityType, with plain
 * and HTML text, author id, time and description, stored in the Comment table. It derives from
 * OfflineModelBase and carries a ClientId alongside the server Id, and both DTO mappings pass that
 * ClientId through. Setters skip unchanged values and call OnPropertyChanged otherwise. MapFromDto
 * and MapToDto translate to and from CommentDto, Copy overwrites an existing instance field by
 * field, and equality rests on Id only.
 */
using System;
using System.Diagnostics;
using Field.DTOs;
using Field.Strings;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;
using Xamarin.Forms;

namespace Field.Models
{
    /// <summary>
    /// The sqlite-net Table attribute maps the class to the table named by TableName.
    /// </summary>
    [Table(TableName)]
    public class Comment : OfflineModelBase, IEquatable<Comment>
    {
        public const string TableName = "Comment";
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _id;
        public long Id
        {
            get => _id;
            set
            {
                // Writes of the same value return before OnPropertyChanged, so bindings are
                // notified only of real changes.
                if (_id == value)
                    return;
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _entityId;
        public long EntityId
        {
            get => _entityId;
            set
            {
                if (_entityId == value)
                    return;
                _entityId = value;
                OnPropertyChanged(nameof(EntityId));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _enterpriseId;
        public int EnterpriseId
        {
            get => _enterpriseId;
            set
            {
                if (_enterpriseId == value)
                    return;
                _enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _commentText;
        public string CommentText
        {
            get => _commentText;
            set
            {
                // Ordinal comparison makes a case-only edit of the text count as a change, while
                // null compared with null does not.
                if (string.Equals(_commentText, value, StringComparison.Ordinal))
                    return;
                _commentText = value;
                OnPropertyChanged(nameof(CommentText));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _commentHtml;
        public string CommentHtml
        {
            get => _commentHtml;
            set
            {
                if (string.Equals(_commentHtml, value, StringComparison.Ordinal))
                    return;
                _commentHtml = value;
                OnPropertyChanged(nameof(CommentHtml));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid _globalUserId;
        public Guid GlobalUserId
        {
            get => _globalUserId;
            set
            {
                if (_globalUserId == value)
                    return;
                _globalUserId = value;
                OnPropertyChanged(nameof(GlobalUserId));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private DateTimeOffset _commentTime;
        public DateTimeOffset CommentTime
        {
            get => _commentTime;
            set
            {
                // DateTimeOffset equality compares instants, so assigning 10:00 +00:00 over 12:00
                // +02:00 returns early and keeps the old offset.
                if (_commentTime == value)
                    return;
                _commentTime = value;
                OnPropertyChanged(nameof(CommentTime));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private CommentEntityType _entityType;
        public CommentEntityType EntityType
        {
            get => _entityType;
            set
            {
                if (_entityType == value)
                    return;
                _entityType = value;
                OnPropertyChanged(nameof(EntityType));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _description;
        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                    return;
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _commenterName;
        /// <summary>
        /// The sqlite-net Ignore attribute keeps this property out of the table, so it is neither
        /// stored nor restored there; it is filled only by direct assignment or Copy.
        /// </summary>
        [Ignore]
        public string CommenterName
        {
            get => _commenterName;
            set
            {
                if (string.Equals(_commenterName, value, StringComparison.Ordinal))
                    return;
                _commenterName = value;
                OnPropertyChanged(nameof(CommenterName));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _commenterCompanyName;
        /// <summary>
        /// This property is also excluded from the table, and like CommenterName it is neither set
        /// nor read by either DTO mapping.
        /// </summary>
        [Ignore]
        public string CommenterCompanyName
        {
            get => _commenterCompanyName;
            set
            {
                if (string.Equals(_commenterCompanyName, value, StringComparison.Ordinal))
                    return;
                _commenterCompanyName = value;
                OnPropertyChanged(nameof(CommenterCompanyName));
            }
        }

        /// <summary>
        /// Builds a new instance from the server DTO: dto.Comment becomes CommentText and
        /// dto.CommentHTML becomes CommentHtml, and ClientId comes from GetOrCreateClientId given
        /// the DTO's ClientId. The two commenter properties are left unset.
        /// </summary>
        public static Comment MapFromDto(CommentDto dto)
        {
            return new Comment
            {
                ClientId = GetOrCreateClientId(dto.ClientId),
                Id = dto.Id,
                EntityId = dto.EntityId,
                EnterpriseId = dto.EnterpriseId,
                CommentText = dto.Comment,
                GlobalUserId = dto.GlobalUserId,
                CommentTime = dto.CommentTime,
                EntityType = dto.EntityType,
                Description = dto.Description,
                CommentHtml = dto.CommentHTML
            };
        }
        
        /// <summary>
        /// Builds the outgoing DTO with the reverse name mapping; Description, CommenterName and
        /// CommenterCompanyName are not written into it.
        /// </summary>
        public static CommentDto MapToDto(Comment comment)
        {
            return new CommentDto
            {
                ClientId = comment.ClientId,
                Id = comment.Id,
                EntityId = comment.EntityId,
                EnterpriseId = comment.EnterpriseId,
                Comment = comment.CommentText,
                GlobalUserId = comment.GlobalUserId,
                CommentTime = comment.CommentTime,
                EntityType = comment.EntityType,
                CommentHTML = comment.CommentHtml
            };
        }

        /// <summary>
        /// Overwrites all twelve values, including ClientId and the two commenter properties that
        /// are not persisted, so a copy keeps values that MapFromDto never sets.
        /// </summary>
        public void Copy(Comment source)
        {
            ClientId = source.ClientId;
            Id = source.Id;
            EntityId = source.EntityId;
            EnterpriseId = source.EnterpriseId;
            GlobalUserId = source.GlobalUserId;
            CommentText = source.CommentText;
            CommentHtml = source.CommentHtml;
            Description = source.Description;
            CommentTime = source.CommentTime;
            CommenterName = source.CommenterName;
            CommenterCompanyName = source.CommenterCompanyName;
            EntityType = source.EntityType;
        }

        public override bool Equals(object obj)
        {
            return obj is Comment comment && Equals(comment);
        }

        /// <summary>
        /// Compares Id only, ignoring ClientId and text, so two comments that both hold the default
        /// Id 0 count as equal; the argument must be non-null.
        /// </summary>
        public bool Equals(Comment other)
        {
            return Id == other.Id;
        }

        /// <summary>
        /// Uses the same Id that Equals compares, so equal comments hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
