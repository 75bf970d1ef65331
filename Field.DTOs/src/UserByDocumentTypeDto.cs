/*
 * Links an assignment to a document type under a project setting of a given WorkItemEntityType,
 * with the contact ids and times of its creation and last update.
 */
using Field.DTOs.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
	public class UserByDocumentTypeDto
	{
		public long Id { get; set; }
		/// <summary>
		/// RfiProjectSettingId and GlobalUserId are obsolete; the class never copies them into
		/// ProjectSettingId or AssignmentId, so whoever fills it must set each pair.
		/// </summary>
		[Obsolete("Use ProjectSettingId instead")]
		public long RfiProjectSettingId { get; set; }
		public long ProjectSettingId { get; set; }
		public WorkItemEntityType ProjectSettingType { get; set; }
		public long DocumentTypeId { get; set; }
		public int EnterpriseId { get; set; }
		[Obsolete("Use AssignmentId instead")]
		public Guid GlobalUserId { get; set; } //decided to keep this for backwards compat
		public Guid AssignmentId { get; set; }
		public short AssignmentType { get; set; }
		public Guid CreatedByContactId { get; set; }
		public DateTimeOffset CreatedDateTime { get; set; }
		public Guid UpdatedByContactId { get; set; }
		public DateTimeOffset UpdatedDateTime { get; set; }
	}
}
