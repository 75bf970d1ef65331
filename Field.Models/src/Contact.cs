/*
 * Holds a person record keyed by the GUID GlobalUserId. User name, first, last and display names,
 * email, organization id and an active flag persist in the Contact table, while organization name,
 * phone number and trade are marked Ignore and exist only in memory. Setters skip unchanged values
 * before calling OnPropertyChanged. MapFromDto builds a contact from ContactDto, Copy overwrites
 * one in place, and equality, hashing and ToString all use GlobalUserId.
 */
using System;
using System.Diagnostics;
using Field.DTOs;
using Field.Models.Enums;
using Newtonsoft.Json;
using SQLite;
using Xamarin.Forms;

namespace Field.Models
{
    /// <summary>
    /// The sqlite-net Table attribute binds the class to the table named by TableName.
    /// </summary>
    [Table(TableName)]
    public class Contact : ModelBase, IEquatable<Contact>
    {
        public const string TableName = "Contact";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid _globalUserId;
        public Guid GlobalUserId
        {
            get => _globalUserId;
            set
            {
                // Guid equality compares the full value, and an equal value returns before any
                // notification.
                if (_globalUserId == value)
                    return;
                _globalUserId = value;
                OnPropertyChanged(nameof(GlobalUserId));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _organizationId;
        public int OrganizationId
        {
            get => _organizationId;
            set
            {
                if (_organizationId == value)
                    return;
                _organizationId = value;
                OnPropertyChanged(nameof(OrganizationId));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _userName;
        public string UserName
        {
            get => _userName;
            set
            {
                // Ordinal comparison makes case-only edits count as changes, while two nulls count
                // as equal.
                if (string.Equals(_userName, value, StringComparison.Ordinal))
                    return;
                _userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _firstName;
        public string FirstName
        {
            get => _firstName;
            set
            {
                if (string.Equals(_firstName, value, StringComparison.Ordinal))
                    return;
                _firstName = value;
                OnPropertyChanged(nameof(FirstName));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _lastName;
        public string LastName
        {
            get => _lastName;
            set
            {
                if (string.Equals(_lastName, value, StringComparison.Ordinal))
                    return;
                _lastName = value;
                OnPropertyChanged(nameof(LastName));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _name;
        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _emailAddress;
        public string EmailAddress
        {
            get => _emailAddress;
            set
            {
                if (string.Equals(_emailAddress, value, StringComparison.Ordinal))
                    return;
                _emailAddress = value;
                OnPropertyChanged(nameof(EmailAddress));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _isActive;
        public bool IsActive
        {
            get => _isActive;
            set
            {
                if (_isActive == value)
                    return;
                _isActive = value;
                OnPropertyChanged(nameof(IsActive));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _organizationName;
        /// <summary>
        /// The Ignore attribute keeps this property out of the table. This property and the two
        /// that follow are set only by direct assignment or Copy, never by MapFromDto.
        /// </summary>
        [Ignore]
        public string OrganizationName
        {
            get => _organizationName;
            set
            {
                if (string.Equals(_organizationName, value, StringComparison.Ordinal))
                    return;
                _organizationName = value;
                OnPropertyChanged(nameof(OrganizationName));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _phoneNumber;
        [Ignore]
        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                if (string.Equals(_phoneNumber, value, StringComparison.Ordinal))
                    return;
                _phoneNumber = value;
                OnPropertyChanged(nameof(PhoneNumber));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _trade;
        [Ignore]
        public string Trade
        {
            get => _trade;
            set
            {
                if (string.Equals(_trade, value, StringComparison.Ordinal))
                    return;
                _trade = value;
                OnPropertyChanged(nameof(Trade));
            }
        }
        
        /// <summary>
        /// The DTO's GlobalId fills GlobalUserId and is also passed to GetOrCreateClientId for the
        /// ClientId. When dto.Name is null or empty, Name is built from the parts: FirstName "Ann"
        /// and LastName "Lee" give "Ann Lee". If both parts are null the result is a single space,
        /// because concatenation treats null as empty.
        /// </summary>
        public static Contact MapFromDto(ContactDto dto)
        {
            return new Contact
            {
                ClientId = GetOrCreateClientId(dto.GlobalId),
                GlobalUserId = dto.GlobalId,
                UserName = dto.UserName,
                FirstName = dto.FirstName,
                LastName = dto.LastName,
                Name = String.IsNullOrEmpty(dto.Name) ? dto.FirstName + " " + dto.LastName : dto.Name,
                EmailAddress = dto.EmailAddress,
                IsActive = dto.IsActive,
                OrganizationId = dto.OrganizationId
            };
        }

        /// <summary>
        /// Copies persisted and in-memory properties alike, starting with ClientId; each setter
        /// call notifies only if that value differs.
        /// </summary>
        public void Copy(Contact other)
        {
            ClientId = other.ClientId;
            GlobalUserId = other.GlobalUserId;
            OrganizationId = other.OrganizationId;
            UserName = other.UserName;
            FirstName = other.FirstName;
            LastName = other.LastName;
            Name = other.Name;
            EmailAddress = other.EmailAddress;
            IsActive = other.IsActive;
            OrganizationName = other.OrganizationName;
            PhoneNumber = other.PhoneNumber;
            Trade = other.Trade;
        }

        /// <summary>
        /// Identity is GlobalUserId alone, so two contacts with the same GUID but different names
        /// are equal; other must be non-null.
        /// </summary>
        public bool Equals(Contact other)
        {
            return this.GlobalUserId.Equals(other.GlobalUserId);
        }

        public override bool Equals(object obj)
        {
            return obj is Contact contact && Equals(contact);
        }

        /// <summary>
        /// Hashes the same GUID that Equals compares, so contacts behave consistently as dictionary
        /// keys and set members.
        /// </summary>
        public override int GetHashCode()
        {
            return GlobalUserId.GetHashCode();
        }

        /// <summary>
        /// Formats the user name, a colon with a space on each side, then the GUID in its default
        /// hyphenated form; a null UserName leaves the text before the colon empty.
        /// </summary>
        public override string ToString()
        {
            return $"{UserName} : {GlobalUserId}";
        }
    }
}
