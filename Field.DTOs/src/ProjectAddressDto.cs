/*
 * Links a project to an address by AddressId and AddressTypeId, and also nests the AddressDto
 * itself, whose fields carry their own length caps.
 */
namespace Field.DTOs
{
    public class ProjectAddressDto
    {
        public long Id { get; set; }
        public int ProjectId { get; set; }
        public int? GlobalProjectId { get; set; }
        /// <summary>
        /// AddressId and the nested Address.Id are separate values, and this class does not keep
        /// them equal.
        /// </summary>
        public long AddressId { get; set; }
        public int AddressTypeId { get; set; }
        public int EnterpriseId { get; set; }
        public AddressDto Address { get; set; }
    }

    public class AddressDto
    {
        public long Id { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(100)]
        public string AddressLine1 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(100)]
        public string AddressLine2 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(100)]
        public string AddressLine3 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(30)]
        public string City { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(60)]
        public string StateCode { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(20)]
        public string PostalCode { get; set; }
        /// <summary>
        /// CountryCode is capped at two characters, while StateCode allows up to 60.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(2)]
        public string CountryCode { get; set; }
    }
}
