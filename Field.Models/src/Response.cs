/*
 * Response holds one reply to an RFI as a SQLite-mapped model, and each property setter calls
 * OnPropertyChanged only when the stored value actually changes. Fields under the "store locally"
 * divider are table columns, while FromName and FromOrganization carry Ignore and stay in memory
 * only. MapFromDto and MapToDto convert between this model and ResponseDto, renaming some fields
 * on the way. Copy overwrites this instance in place through the setters, including send-state
 * members inherited from OfflineModelBase. Equality and hashing depend on Id alone.
 */
using System;
using System.Diagnostics;
using Field.DTOs;
using Field.Models.Enums;
using Newtonsoft.Json;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// sqlite-net maps the class to the table named by the TableName constant, so the constant and
    /// the attribute cannot drift apart.
    /// </summary>
    [Table(TableName)]
    
    public class Response
        : OfflineModelBase, IEquatable<Response>
    {
        public const string TableName = "Response";

        /// <summary>
        /// Every backing field in this class is hidden from the debugger's variable view, so the
        /// debugger lists only the properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _id;

        /// <summary>
        /// Gets or sets the unique ID of the model.
        /// </summary>
        public new long Id
        {
            get => _id;
            // Because Id is declared with new, it hides the base member: code that holds the
            // object as OfflineModelBase reads the base Id, not this field.
            set
            {
                // The early return means assigning the current value calls no OnPropertyChanged;
                // the same guard appears in every setter below.
                if (_id == value) { return; }

                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }
        
        //---------------------------------------------------------------------
        // ITEMS TO STORE LOCALLY
        //---------------------------------------------------------------------

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _rfiId;

        /// <summary>
        /// Gets or sets the ID of the RFI this response belongs to.
        /// </summary>
        public long RfiId
        {
            get => _rfiId;
            set
            {
                if (_rfiId == value) { return; }

                _rfiId = value;
                OnPropertyChanged(nameof(RfiId));
            }
        }
        
        //-----------------------------------------------------

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _enterpriseId;

        /// <summary>
        /// Gets or sets the enterprise-lock ID of the model.
        /// </summary>
        public int EnterpriseId
        {
            get => _enterpriseId;
            set
            {
                if (_enterpriseId == value) { return; }

                _enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }

        //-----------------------------------------------------

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _responseText;

        /// <summary>
        /// Gets or sets the plain text of the response.
        /// </summary>
        public string ResponseText
        {
            get => _responseText;
            set
            {
                // The static string.Equals handles null on either side and compares ordinally, so
                // null to null is a no-op, but null to an empty string counts as a change.
                if (string.Equals(_responseText, value)) { return; }

                _responseText = value;
                OnPropertyChanged(nameof(ResponseText));
            }
        }
        
        //-----------------------------------------------------

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _responseHtmlText;

        /// <summary>
        /// Gets or sets the HTML text of the response.
        /// </summary>
        public string ResponseHtmlText
        {
            get => _responseHtmlText;
            set
            {
                if (string.Equals(_responseHtmlText, value)) { return; }

                _responseHtmlText = value;
                OnPropertyChanged(nameof(ResponseHtmlText));
            }
        }

        //-----------------------------------------------------

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _responseType;

        /// <summary>
        /// Gets or sets the type of the response.
        /// </summary>
        public string ResponseType
        {
            get => _responseType;
            set
            {
                if (string.Equals(_responseType, value)) { return; }

                _responseType = value;
                OnPropertyChanged(nameof(ResponseType));
            }
        }
        
        //-----------------------------------------------------

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private DateTimeOffset _responseTime;

        /// <summary>
        /// UTC.
        /// </summary>
        public DateTimeOffset ResponseTime
        {
            get => _responseTime;
            set
            {
                // DateTimeOffset.Equals compares instants, not offsets: with 10:00 +00:00 stored,
                // assigning 12:00 +02:00 is equal, so the setter returns and the old offset is
                // kept.
                if (DateTimeOffset.Equals(_responseTime, value)) { return; }

                _responseTime = value;
                OnPropertyChanged(nameof(ResponseTime));
            }
        }

        //-----------------------------------------------------

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid _fromGlobalUserId;

        /// <summary>
        /// Gets or sets the global-user-id of the model.
        /// </summary>
        public Guid FromGlobalUserId
        {
            get => _fromGlobalUserId;
            set
            {
                if (_fromGlobalUserId == value) { return; }

                _fromGlobalUserId = value;
                OnPropertyChanged(nameof(FromGlobalUserId));
            }
        }

        //-----------------------------------------------------

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid? _toAssignmentId;

        /// <summary>
        /// Gets or sets the global-assignment-id of the model.
        /// </summary>
        public Guid? ToAssignmentId
        {
            get => _toAssignmentId;
            set
            {
                // The check reads the ToAssignmentId property instead of the field, which returns
                // the same value. Both sides are boxed, so two nulls compare equal, and null
                // against any Guid counts as a change.
                if (Guid.Equals(ToAssignmentId, value)) { return; }

                _toAssignmentId = value;
                OnPropertyChanged(nameof(ToAssignmentId));
            }
        }

        //-----------------------------------------------------

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private AssignmentType _toAssignmentType;

        public AssignmentType ToAssignmentType
        {
            get => _toAssignmentType;
            set
            {
                // Enum values compare by their underlying number, so two names sharing one value
                // would count as no change.
                if (_toAssignmentType == value) { return; }

                _toAssignmentType = value;
                OnPropertyChanged(nameof(ToAssignmentType));
            }
        }
        
        
        //---------------------------------------------------------------------
        // ITEMS TO NOT STORE LOCALLY
        //---------------------------------------------------------------------

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _fromName;

        /// <summary>
        /// Ignore keeps this off the table, so a stored-then-loaded Response has it null. Neither
        /// mapper carries it, so it is set only by direct assignment or Copy.
        /// </summary>
        [Ignore]
        public string FromName
        {
            get => _fromName;
            set
            {
                if (string.Equals(_fromName, value)) { return; }

                _fromName = value;
                OnPropertyChanged(nameof(FromName));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _fromOrganization;

        [Ignore]
        public string FromOrganization
        {
            get => _fromOrganization;
            set
            {
                if (string.Equals(_fromOrganization, value)) { return; }

                _fromOrganization = value;
                OnPropertyChanged(nameof(FromOrganization));
            }
        }
        
        //-----------------------------------------------------
        
        public static Response MapFromDto(ResponseDto dto)
            => new Response
            {
                ClientId = GetOrCreateClientId(dto.ClientId),
                Id = dto.Id,
                RfiId = dto.EntityId,
                EnterpriseId = dto.EnterpriseId,
                FromGlobalUserId = dto.FromGlobalUserId,
                ToAssignmentId = dto.ToAssignmentId,
                ToAssignmentType = (AssignmentType)dto.ToAssignmentType,
                ResponseText = dto.Response,
                ResponseHtmlText = dto.ResponseHTML,
                ResponseTime = dto.ResponseTime,
                ResponseType = dto.ResponseType,
            };

        /// <summary>
        /// MapToDto reverses MapFromDto field by field: RfiId goes to EntityId, ResponseText to
        /// Response, ResponseHtmlText to ResponseHTML. ClientId passes through unchanged here,
        /// while MapFromDto routes it through GetOrCreateClientId. FromName, FromOrganization and
        /// the send-state members are not sent.
        /// </summary>
        public static ResponseDto MapToDto(Response response)
        {
            // ToAssignmentType is narrowed to short. MapFromDto casts it back without a check, so
            // a short with no named AssignmentType member still becomes an enum value.
            var dto = new ResponseDto
            {
                ClientId = response.ClientId,
                Id = response.Id,
                EntityId = response.RfiId,
                EnterpriseId = response.EnterpriseId,
                FromGlobalUserId = response.FromGlobalUserId,
                ToAssignmentType = (short)response.ToAssignmentType,
                ToAssignmentId = response.ToAssignmentId,
                Response = response.ResponseText,
                ResponseHTML = response.ResponseHtmlText,
                ResponseTime = response.ResponseTime,
                ResponseType = response.ResponseType,
            };

            return dto;
        }

        /// <summary>
        /// Each line goes through the property setter, so only fields that differ from the source
        /// trigger OnPropertyChanged. ClientId, IsPendingSend, HasSendError and SendErrorText are
        /// inherited members, and they are copied as well. The Ignore-marked names are copied too,
        /// which keeps them when an updated record replaces this one.
        /// </summary>
        public void Copy(Response source)
        {
            ClientId = source.ClientId;
            Id = source.Id;
            RfiId = source.RfiId;
            EnterpriseId = source.EnterpriseId;
            FromGlobalUserId = source.FromGlobalUserId;
            ToAssignmentId = source.ToAssignmentId;
            ToAssignmentType = source.ToAssignmentType;
            ResponseText = source.ResponseText;
            ResponseHtmlText = source.ResponseHtmlText;
            ResponseTime = source.ResponseTime;
            ResponseType = source.ResponseType;
            IsPendingSend = source.IsPendingSend;
            HasSendError = source.HasSendError;
            FromName = source.FromName;
            FromOrganization = source.FromOrganization;
            SendErrorText = source.SendErrorText;
        }

        

        /// <summary>
        /// Two responses are equal when their Ids match, whatever their text. For example, two
        /// responses that both still have Id 0 count as equal, and a HashSet keeps only one of
        /// them.
        /// </summary>
        public bool Equals(Response other) => Id == other.Id;

        /// <summary>
        /// The pattern test returns false for null or for any other type before it reaches the
        /// typed Equals.
        /// </summary>
        public override bool Equals(object obj) => obj is Response other && Equals(other);

        /// <summary>
        /// The hash uses Id, the same key as Equals. Changing Id while the object sits in a hashed
        /// collection leaves it in the wrong bucket.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
        
    }
}
