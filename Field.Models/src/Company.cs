/*
 * Stores a company's nullable Id and description in the Company table, builds it from CompanyDto
 * with a ClientId from GetOrCreateClientId, and compares companies by Id only.
 */
using System;
using System.Diagnostics;
using Field.DTOs;
using SQLite;
using Xamarin.Forms;

namespace Field.Models
{
    [Table(TableName)]
    public class Company : ModelBase, IEquatable<Company>
    {
        public const string TableName = "Company";
        
        /// <summary>
        /// Id is nullable, and the setter's == treats two nulls as equal, so clearing an already
        /// empty Id raises nothing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int? _id;
        public int? Id
        {
            get => _id;
            set
            {
                if (_id == value)
                    return;
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _companyDescription;
        public string CompanyDescription
        {
            get => _companyDescription;
            set
            {
                if (string.Equals(_companyDescription, value, StringComparison.Ordinal))
                    return;
                _companyDescription = value;
                OnPropertyChanged(nameof(CompanyDescription));
            }
        }
        
        public static Company MapFromDto(CompanyDto dto)
        {
            return new Company
            {
                ClientId = GetOrCreateClientId(dto.ClientId),
                Id = dto.Id,
                CompanyDescription = dto.CompanyDescription,
            };
        }

        public override bool Equals(object obj)
        {
            return obj is Company company && Equals(company);
        }

        public bool Equals(Company other)
        {
            // Lifted int? equality makes two companies with no Id equal, while null never equals a
            // number.
            return this.Id == other.Id;
        }

        public override int GetHashCode()
        {
            // For a null Id, Nullable GetHashCode returns 0, which matches how Equals treats all
            // companies without an Id as equal.
            return Id.GetHashCode();
        }
    }
}
