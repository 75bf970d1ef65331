/*
 * Describes a package: a description of up to 60 characters, an unbounded PackageNumber string,
 * and placement ids, of which only EnterpriseId and BusinessUnitId are non-nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class PackageDto
    {
        public int Id { get; set; }
        public Guid? ClientId { get; set; }
        [MaxLength(60)]
        public string PackageDescription { get; set; }
        public int EnterpriseId { get; set; }
        public int? GlobalEnterpriseId { get; set; }
        public long BusinessUnitId { get; set; }
        public int? CompanyId { get; set; }
        public int? ProjectId { get; set; }
        public int? GlobalProjectId { get; set; }
        [MaxLength(int.MaxValue)]
        public string PackageNumber { get; set; }
    }
}
