/*
 * Stores one phone number of a contact, with its number, extension and a PhoneNumberType, in the
 * ContactPhoneNumber table, linked to the contact through ContactId. Setters notify only on real
 * changes, MapFromDto converts from the DTO, and equality and hashing use Id alone.
 */
using System;
using System.Diagnostics;
using Field.DTOs;
using Field.Models.Enums;
using SQLite;
using Xamarin.Forms;

namespace Field.Models
{
    [Table(TableName)]
    public class ContactPhoneNumber : ModelBase, IEquatable<ContactPhoneNumber>
    {
        public const string TableName = "ContactPhoneNumber";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _id;
        public long Id
        {
            get => _id;
            set
            {
                // Equal values return early, so OnPropertyChanged fires only for an actual change.
                if (_id == value)
                    return;
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _contactId;
        public long ContactId
        {
            get => _contactId;
            set
            {
                if (_contactId == value)
                    return;
                _contactId = value;
                OnPropertyChanged(nameof(ContactId));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private PhoneNumberType _phoneNumberType;
        public PhoneNumberType PhoneNumberTypeId
        {
            get => _phoneNumberType;
            set
            {
                if (_phoneNumberType == value)
                    return;
                _phoneNumberType = value;
                OnPropertyChanged(nameof(PhoneNumberTypeId));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _number;
        public string Number
        {
            get => _number;
            set
            {
                // Ordinal comparison keeps the number text exactly as given, so "555-0100" and
                // "5550100" count as different values.
                if (string.Equals(_number, value, StringComparison.Ordinal))
                    return;
                _number = value;
                OnPropertyChanged(nameof(Number));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _extension;
        public string Extension
        {
            get => _extension;
            set
            {
                if (string.Equals(_extension, value, StringComparison.Ordinal))
                    return;
                _extension = value;
                OnPropertyChanged(nameof(Extension));
            }
        }


        /// <summary>
        /// Copies the fields across and casts the numeric type to PhoneNumberType. Such a cast does
        /// no range check, so a number with no named member is kept as it is rather than rejected.
        /// </summary>
        public static ContactPhoneNumber MapFromDto(ContactPhoneNumberDto contactPhoneDto)
        {
            return new ContactPhoneNumber
            {
                Id = contactPhoneDto.Id,
                ContactId = contactPhoneDto.ContactId,
                Extension = contactPhoneDto.Extension,
                Number = contactPhoneDto.Number,
                PhoneNumberTypeId = (PhoneNumberType) contactPhoneDto.PhoneNumberTypeId
            };
        }

        /// <summary>
        /// Compares Id only; other must be non-null.
        /// </summary>
        public bool Equals(ContactPhoneNumber other)
        {
            return Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            return obj is ContactPhoneNumber phone && Equals(phone);
        }

        /// <summary>
        /// Hashes the same Id that Equals uses.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
