using Field.DTOs.ChangeManagement.ProjectSettings;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// The change-order settings of one project. The dto carries only the numbering type; the
    /// sync sets the project and enterprise ids after mapping.
    /// </summary>
    [Table(TableName)]
    public class PCOProjectSettings : ModelBase
    {
        public const string TableName = "PCOProjectSettings";

        public int ProjectId { get; set; }

        public int EnterpriseId { get; set; }

        public PcoAutoNumberingType AutoNumberingType { get; set; }
    }
}
