/*
 * A user's profile: an email of up to 254 characters, first and last names of up to 50 each, an
 * optional organization id and name, a phone number and a global user id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
	public class UserProfileDto
	{
		[MaxLength(254)]
		public string EmailAddress { get; set; }

		[MaxLength(50)]
		public string FirstName { get; set; }

		[MaxLength(50)]
		public string LastName { get; set; }

		public int? OrganizationId { get; set; }

		[MaxLength(255)]
		public string OrganizationName { get; set; }

		[MaxLength(50)]
		public string PhoneNumber { get; set; }

		public Guid GlobalUserId { get; set; }
	}
}
