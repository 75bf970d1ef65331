using Field.Strings;
using Newtonsoft.Json;
using SQLite;
using System;
using BRITETEC.DrawingMgmt.Parsing.Models;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using DralaRix.Forms;
using Field.DTOs;

#if !NETSTANDARD1_1
using Xamarin.Essentials;
using System.Net.Http;
#endif

namespace Field.Models
{
    [Table(TableName)]
    public class Profile : OfflineModelBase, IEquatable<Profile>
    {
        public const string TableName = nameof(Profile);

        string emailAddress;
        public string EmailAddress
        {
            get => emailAddress;
            set
            {
                if (!String.Equals(emailAddress, value, StringComparison.Ordinal))
                {
                    emailAddress = value;
                    OnPropertyChanged(nameof(EmailAddress));
                }
            }
        }

        string firstName;
        public string FirstName
        {
            get => firstName;
            set
            {
                if (!String.Equals(firstName, value, StringComparison.Ordinal))
                {
                    firstName = value;
                    OnPropertyChanged(nameof(FirstName));
                }
            }
        }

        string lastName;
        public string LastName
        {
            get => lastName;
            set
            {
                if (!String.Equals(lastName, value, StringComparison.Ordinal))
                {
                    lastName = value;
                    OnPropertyChanged(nameof(LastName));
                }
            }
        }

        int? organizationId;
        public int? OrganizationId
        {
            get => organizationId;
            set
            {
                if (OrganizationId != value)
                {
                    organizationId = value;
                    OnPropertyChanged(nameof(OrganizationId));
                }
            }
        }

        string organizationName;
        public string OrganizationName
        {
            get => organizationName;
            set
            {
                if (!String.Equals(organizationName, value, StringComparison.Ordinal))
                {
                    organizationName = value;
                    OnPropertyChanged(nameof(OrganizationName));
                }
            }
        }

        string phoneNumber;
        public string PhoneNumber
        {
            get => phoneNumber;
            set
            {
                if (!String.Equals(phoneNumber, value, StringComparison.Ordinal))
                {
                    phoneNumber = value;
                    OnPropertyChanged(nameof(PhoneNumber));
                }
            }
        }

        Guid globalUserId;
        public Guid GlobalUserId
        {
            get => globalUserId;
            set
            {
                if (globalUserId != value)
                {
                    globalUserId = value;
                    OnPropertyChanged(nameof(GlobalUserId));
                }
            }
        }

        public static Profile MapFromDto(UserProfileDto dto)
        {
            return new Profile
            {
                EmailAddress = dto.EmailAddress,
                FirstName = dto.FirstName,
                LastName = dto.LastName,
                OrganizationId = dto.OrganizationId,
                OrganizationName = dto.OrganizationName,
                PhoneNumber = dto.PhoneNumber,
                GlobalUserId = dto.GlobalUserId
            };
        }

        public static UserProfileDto MapToDto(Profile profile)
        {
            return new UserProfileDto
            {
                EmailAddress = profile.EmailAddress,
                FirstName = profile.FirstName,
                LastName = profile.LastName,
                OrganizationId = profile.OrganizationId,
                OrganizationName = profile.OrganizationName,
                PhoneNumber = profile.PhoneNumber,
                GlobalUserId = profile.GlobalUserId
            };
        }

        public void Copy(Profile other)
        {
            EmailAddress = other.EmailAddress;
            FirstName = other.FirstName;
            LastName = other.LastName;
            OrganizationId = other.OrganizationId;
            OrganizationName = other.OrganizationName;
            PhoneNumber = other.PhoneNumber;
            GlobalUserId = other.GlobalUserId;
        }

        public bool Equals(Profile other)
            => EmailAddress == other.EmailAddress
                && OrganizationId == other.OrganizationId;
    }
}
