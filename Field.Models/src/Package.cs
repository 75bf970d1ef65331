using SQLite;

namespace Field.Models
{
	/// <summary>
	/// A submittal package of a project. A package made on the device waits in the table until it
	/// is pushed; submittals point to it by PackageId, or by PackageClientId before it has one.
	/// </summary>
	[Table(TableName)]
	public class Package : OfflineModelBase
	{
		public const string TableName = "Package";

		public int Id { get; set; }
		public string PackageNumber { get; set; }
		public string PackageDescription { get; set; }
		public int EnterpriseId { get; set; }
		public int? GlobalEnterpriseId { get; set; }
		public long BusinessUnitId { get; set; }
		public int? CompanyId { get; set; }
		public int? ProjectId { get; set; }
		public int? GlobalProjectId { get; set; }

		/// <summary>
		/// "Number - Description"; a blank part is left out with the dash.
		/// </summary>
		[Ignore]
		public string NumberAndDescription =>
			string.IsNullOrWhiteSpace(PackageNumber) ? PackageDescription
			: string.IsNullOrWhiteSpace(PackageDescription) ? PackageNumber
			: $"{PackageNumber} - {PackageDescription}";
	}
}
