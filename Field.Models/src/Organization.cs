/*
 * Stores an organization row, maps it from its dto while keeping a non-empty client id, and
 * compares and hashes organizations by Id alone.
 */
using System;
using Field.DTOs;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// An organization (company) that contacts belong to. Identity is the server Id.
	/// </summary>
	[Table(TableName)]
	public class Organization : ModelBase, IEquatable<Organization>
	{
		public const string TableName = "Organization";

		public int Id { get; set; }
		public string OrganizationName { get; set; }

		public static Organization MapFromDto(OrganizationDto dto)
		{
			return new Organization
			{
				ClientId = GetOrCreateClientId(dto.ClientId),
				Id = dto.Id,
				OrganizationName = dto.OrganizationName
			};
		}

		public override bool Equals(object obj) => obj is Organization organization && Equals(organization);

		/// <summary>
		/// Two instances with the same Id but different ClientId or name are equal, and all
		/// organizations with the default Id 0 equal each other. GetHashCode also uses Id, so hash
		/// sets and Distinct keep one organization per Id.
		/// </summary>
		public bool Equals(Organization other) => other != null && Id == other.Id;

		public override int GetHashCode() => Id.GetHashCode();
	}
}
