using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    /// <summary>
    /// A company keyed by Id; two instances are equal only when their Ids match.
    /// </summary>
    public class CompanyDto
    {
        public Guid? ClientId { get; set; }
        /// <summary>
        /// Id to roll up enterprises/organizations <see cref="ContactDto.OrganizationId" />
        /// </summary>
        public int? Id { get; set; }
        /// <summary>
        /// This will be the enterprise name
        /// </summary>
        [MaxLength(60)]
        public string CompanyDescription { get; set; }


        /// <summary>
        /// Throws NullReferenceException when other is null; two companies with null Id compare
        /// equal.
        /// </summary>
        public bool Equals(CompanyDto other)
        {
            return Id.Equals(other.Id);
        }

        public override bool Equals(object obj)
        {
            if (obj is CompanyDto a)
                 return Equals(a);

            return false;
        }

        /// <summary>
        /// Consistent with Equals; a null Id hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
