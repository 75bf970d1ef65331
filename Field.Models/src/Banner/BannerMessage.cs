using System;
using Field.DTOs.BannerMessages;
using SQLite;

namespace Field.Models.Banner
{
	/// <summary>
	/// A message the server shows above the app (what's new, maintenance, critical update).
	/// IsDismissed is the user's own choice and stays on the device.
	/// </summary>
	[Table(TableName)]
	public class BannerMessage : ModelBase
	{
		public const string TableName = "BannerMessage";

		public int Id { get; set; }
		public BannerMessageType BannerMessageTypeId { get; set; }
		public string Title { get; set; }
		public string Message { get; set; }
		public string Heading { get; set; }
		public DateTimeOffset? DisplayDate { get; set; }
		public string Hyperlink { get; set; }
		public bool Active { get; set; }
		public DateTimeOffset? CreatedDate { get; set; }
		public Guid CreatedBy { get; set; }
		public DateTimeOffset? ModifiedDate { get; set; }
		public Guid ModifiedBy { get; set; }
		public bool IsDismissed { get; set; }
	}
}
