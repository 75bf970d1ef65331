/*
 * Holds one address attached to a project as a flat SQLite row, copying the address lines out of
 * the DTO's nested Address so each row stands alone. Every property writes through a private field
 * and sends a ModelBase change notification only when the stored value actually changes. Equality
 * and the hash code both rest on Id alone, so sets and dictionaries agree with Equals.
 */
using Field.DTOs;
using System;
using Field.Models.Enums;
using SQLite;

namespace Field.Models
{
  /// <summary>
  /// The SQLite attribute takes its table name from the TableName constant, so renaming the table
  /// means changing only that constant.
  /// </summary>
  [Table(TableName)]
  public class ProjectAddress : ModelBase, IEquatable<ProjectAddress>
  {
    public const string TableName = "ProjectAddress";

    private long id;
    private int projectId;
    private int? globalProjectId;
    private long addressId;
    private AddressType addressTypeId;
    private int enterpriseId;
    private string addressLine1;
    private string addressLine2;
    private string addressLine3;
    private string city;
    private string stateCode;
    private string postalCode;
    private string countryCode;

    /// <summary>
    /// Numeric setters return early on an equal value, so assigning the same Id twice notifies at
    /// most once; for the nullable GlobalProjectId, null over null also counts as unchanged.
    /// </summary>
    public long Id { get => this.id; set { if (this.id == value) return; this.id = value; this.SendPropertyChanged(nameof(Id)); } }
    public int ProjectId { get => this.projectId; set { if (this.projectId == value) return; this.projectId = value; this.SendPropertyChanged(nameof(ProjectId)); } }
    public int? GlobalProjectId { get => this.globalProjectId; set { if (this.globalProjectId == value) return; this.globalProjectId = value; this.SendPropertyChanged(nameof(GlobalProjectId)); } }
    public long AddressId { get => this.addressId; set { if (this.addressId == value) return; this.addressId = value; this.SendPropertyChanged(nameof(AddressId)); } }
    public AddressType AddressTypeId { get => this.addressTypeId; set { if (this.addressTypeId == value) return; this.addressTypeId = value; this.SendPropertyChanged(nameof(AddressTypeId)); } }
    public int EnterpriseId { get => this.enterpriseId; set { if (this.enterpriseId == value) return; this.enterpriseId = value; this.SendPropertyChanged(nameof(EnterpriseId)); } }
    /// <summary>
    /// String setters compare ordinally, so the check is case-sensitive: changing "Main St" to
    /// "MAIN ST" notifies, while assigning an equal string, or null over null, does not.
    /// </summary>
    public string AddressLine1 { get => this.addressLine1; set { if (string.Equals(this.addressLine1, value, StringComparison.Ordinal)) return; this.addressLine1 = value; this.SendPropertyChanged(nameof(AddressLine1)); } }
    public string AddressLine2 { get => this.addressLine2; set { if (string.Equals(this.addressLine2, value, StringComparison.Ordinal)) return; this.addressLine2 = value; this.SendPropertyChanged(nameof(AddressLine2)); } }
    public string AddressLine3 { get => this.addressLine3; set { if (string.Equals(this.addressLine3, value, StringComparison.Ordinal)) return; this.addressLine3 = value; this.SendPropertyChanged(nameof(AddressLine3)); } }
    public string City { get => this.city; set { if (string.Equals(this.city, value, StringComparison.Ordinal)) return; this.city = value; this.SendPropertyChanged(nameof(City)); } }
    public string StateCode { get => this.stateCode; set { if (string.Equals(this.stateCode, value, StringComparison.Ordinal)) return; this.stateCode = value; this.SendPropertyChanged(nameof(StateCode)); } }
    public string PostalCode { get => this.postalCode; set { if (string.Equals(this.postalCode, value, StringComparison.Ordinal)) return; this.postalCode = value; this.SendPropertyChanged(nameof(PostalCode)); } }
    public string CountryCode { get => this.countryCode; set { if (string.Equals(this.countryCode, value, StringComparison.Ordinal)) return; this.countryCode = value; this.SendPropertyChanged(nameof(CountryCode)); } }

    /// <summary>
    /// Flattens the DTO and its nested Address into one model; both projectAddress and its Address
    /// must be non-null, or the member access throws NullReferenceException.
    /// </summary>
    public static ProjectAddress MapFromDto(
      ProjectAddressDto projectAddress)
    {
      // The initializer runs each property setter after construction, so every value that differs
      // from its default sends a notification; the integer address type is cast to the enum with
      // no check that it names a defined member.
      return new ProjectAddress
      {
        Id = projectAddress.Id,
        ProjectId = projectAddress.ProjectId,
        AddressId = projectAddress.AddressId,
        AddressTypeId = (AddressType) projectAddress.AddressTypeId,
        EnterpriseId = projectAddress.EnterpriseId,
        GlobalProjectId = projectAddress.GlobalProjectId,
        AddressLine1 = projectAddress.Address.AddressLine1,
        AddressLine2 = projectAddress.Address.AddressLine2,
        AddressLine3 = projectAddress.Address.AddressLine3,
        City = projectAddress.Address.City,
        StateCode = projectAddress.Address.StateCode,
        PostalCode = projectAddress.Address.PostalCode,
        CountryCode = projectAddress.Address.CountryCode
      };
    }

    /// <summary>
    /// Two instances with the same Id are equal even when their address lines differ, and two that
    /// both still hold the default Id 0 are equal as well.
    /// </summary>
    public bool Equals(ProjectAddress other)
    {
      return other != null && this.Id == other.Id;
    }

    public override bool Equals(object obj)
    {
      return obj is ProjectAddress master && this.Equals(master);
    }

    /// <summary>
    /// Hashes only Id to match Equals; changing Id while the object is in a HashSet or used as a
    /// dictionary key leaves it filed under the old hash.
    /// </summary>
    public override int GetHashCode()
    {
      return this.Id.GetHashCode();
    }
  }
}
