/*
 * Reports one error, with a message, the member it concerns, a client id and an untyped entity
 * client id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
	public class TeamErrorDto
	{
		public Guid ClientId { get; set; }

		public object EntityClientId { get; set; }

		[MaxLength(int.MaxValue)]
		public string Message { get; set; }

		[MaxLength(int.MaxValue)]
		public string MemberName { get; set; }
	}
}
