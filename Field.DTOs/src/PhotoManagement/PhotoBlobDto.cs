/*
 * Places a photo's stored file within an enterprise, business unit and project, with its name, SAS
 * string and size.
 */
using Field.DTOs.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.PhotoManagement
{
    public class PhotoBlobDto : IProjectItem
    {
		public long Id { get; set; }

		public int EnterpriseId { get; set; }

		public long BusinessUnitId { get; set; }

		public int ProjectId { get; set; }

		[MaxLength(255)]
		public string Name { get; set; }

		[MaxLength(int.MaxValue)]
		public string SAS { get; set; }

		public long Size { get; set; }
	}
}
