/*
 * Holds per-project, per-entity-type work item counts as a SQLite row, split into an in-court set
 * and a project-wide set, each with total, overdue and coming-due figures. MapFromDto builds an
 * instance from a DTO, and each setter sends a ModelBase change notification only when its value
 * differs. The class does not override Equals, so instances compare by reference.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using SQLite;

namespace Field.Models
{
  [Table(TableName)]
  public class ProjectEntityMetrics : ModelBase
  {
    public const string TableName = "ProjectEntityMetrics";

    private int projectId;
    private WorkItemEntityType entityType;
    private string projectDescription;
    private int numInCourtTotal;
    private int numInCourtOverdue;
    private int numInCourtComingDue;
    private int numProjectWideTotal;
    private int numProjectWideOverdue;
    private int numProjectWideComingDue;
    /// <summary>
    /// MapFromDto does not read ShowInCourtOnly from the DTO, so a freshly mapped instance holds
    /// false until the property is assigned.
    /// </summary>
    private bool showInCourtOnly;

    public int ProjectId { get => this.projectId; set { if (this.projectId == value) return; this.projectId = value; this.SendPropertyChanged(nameof(ProjectId)); } }

    public WorkItemEntityType EntityType { get => this.entityType; set { if (this.entityType == value) return; this.entityType = value; this.SendPropertyChanged(nameof(EntityType)); } }

    /// <summary>
    /// The ordinal comparison means a description that differs only in letter case still triggers a
    /// notification.
    /// </summary>
    public string ProjectDescription { get => this.projectDescription; set { if (string.Equals(this.projectDescription, value, System.StringComparison.Ordinal)) return; this.projectDescription = value; this.SendPropertyChanged(nameof(ProjectDescription)); } }

    /// <summary>
    /// Counts are stored exactly as received, and nothing here checks that the overdue or
    /// coming-due figures stay within the total.
    /// </summary>
    public int NumberInCourtTotal { get => this.numInCourtTotal; set { if (this.numInCourtTotal == value) return; this.numInCourtTotal = value; this.SendPropertyChanged(nameof(NumberInCourtTotal)); } }

    public int NumberInCourtOverdue { get => this.numInCourtOverdue; set { if (this.numInCourtOverdue == value) return; this.numInCourtOverdue = value; this.SendPropertyChanged(nameof(NumberInCourtOverdue)); } }

    public int NumberInCourtComingDue { get => this.numInCourtComingDue; set { if (this.numInCourtComingDue == value) return; this.numInCourtComingDue = value; this.SendPropertyChanged(nameof(NumberInCourtComingDue)); } }

    public int NumberProjectWideTotal { get => this.numProjectWideTotal; set { if (this.numProjectWideTotal == value) return; this.numProjectWideTotal = value; this.SendPropertyChanged(nameof(NumberProjectWideTotal)); } }

    public int NumberProjectWideOverdue { get => this.numProjectWideOverdue; set { if (this.numProjectWideOverdue == value) return; this.numProjectWideOverdue = value; this.SendPropertyChanged(nameof(NumberProjectWideOverdue)); } }

    public int NumberProjectWideComingDue { get => this.numProjectWideComingDue; set { if (this.numProjectWideComingDue == value) return; this.numProjectWideComingDue = value; this.SendPropertyChanged(nameof(NumberProjectWideComingDue)); } }

    public bool ShowInCourtOnly { get => this.showInCourtOnly; set { if (this.showInCourtOnly == value) return; this.showInCourtOnly = value; this.SendPropertyChanged(nameof(ShowInCourtOnly)); } }

    /// <summary>
    /// Copies DTO fields one-to-one. EntityType is assigned from EntityTypeId without a cast, so
    /// the DTO property already has a type assignable to WorkItemEntityType. A null dto throws
    /// NullReferenceException.
    /// </summary>
    public static ProjectEntityMetrics MapFromDto(ProjectEntityMetricsDto dto)
    {
      return new ProjectEntityMetrics
      {
        ProjectId = dto.ProjectId,
        EntityType = dto.EntityTypeId,
        ProjectDescription = dto.ProjectDescription,
        NumberInCourtTotal = dto.NumInCourtTotal,
        NumberInCourtOverdue = dto.NumInCourtOverdue,
        NumberInCourtComingDue = dto.NumInCourtComingDue,
        NumberProjectWideTotal = dto.NumProjectWideTotal,
        NumberProjectWideOverdue = dto.NumProjectWideOverdue,
        NumberProjectWideComingDue = dto.NumProjectWideComingDue
      };
    }

  }
}
