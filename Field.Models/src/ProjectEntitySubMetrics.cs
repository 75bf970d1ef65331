/*
 * Stores one labelled breakdown row of work item counts for a project in SQLite. It carries the
 * same in-court and project-wide total, overdue and coming-due figures as ProjectEntityMetrics,
 * plus an in-impact total. MapFromDto reads only the label and counts from the DTO, and takes the
 * project id, metric type and entity type from its caller. Setters send a ModelBase change
 * notification only when a value actually changes.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Models.Enums;
using SQLite;

namespace Field.Models
{
  [Table(TableName)]
  public class ProjectEntitySubMetrics : ModelBase
  {
    public const string TableName = "ProjectEntitySubMetrics";

    private int projectId;
    private WorkItemEntityType entityType;
    /// <summary>
    /// MapFromDto never reads MetricType or EntityType from the DTO; it copies them from its
    /// arguments, so the caller decides which group a row belongs to.
    /// </summary>
    private ProjectMetricType metricType;
    private string label;
    private int numInCourtTotal;
    private int numInCourtOverdue;
    private int numInCourtComingDue;
    private int numProjectWideTotal;
    private int numProjectWideOverdue;
    private int numProjectWideComingDue;
    private int numInImpactTotal;

    public int ProjectId { get => this.projectId; set { if (this.projectId == value) return; this.projectId = value; this.SendPropertyChanged(nameof(ProjectId)); } }

    public WorkItemEntityType EntityType { get => this.entityType; set { if (this.entityType == value) return; this.entityType = value; this.SendPropertyChanged(nameof(EntityType)); } }

    public ProjectMetricType MetricType { get => this.metricType; set { if (this.metricType == value) return; this.metricType = value; this.SendPropertyChanged(nameof(MetricType)); } }

    /// <summary>
    /// Label is compared ordinally, so a change in letter case alone still notifies.
    /// </summary>
    public string Label { get => this.label; set { if (string.Equals(this.label, value, System.StringComparison.Ordinal)) return; this.label = value; this.SendPropertyChanged(nameof(Label)); } }

    public int NumberInCourtTotal { get => this.numInCourtTotal; set { if (this.numInCourtTotal == value) return; this.numInCourtTotal = value; this.SendPropertyChanged(nameof(NumberInCourtTotal)); } }

    public int NumberInCourtOverdue { get => this.numInCourtOverdue; set { if (this.numInCourtOverdue == value) return; this.numInCourtOverdue = value; this.SendPropertyChanged(nameof(NumberInCourtOverdue)); } }

    public int NumberInCourtComingDue { get => this.numInCourtComingDue; set { if (this.numInCourtComingDue == value) return; this.numInCourtComingDue = value; this.SendPropertyChanged(nameof(NumberInCourtComingDue)); } }

    public int NumberProjectWideTotal { get => this.numProjectWideTotal; set { if (this.numProjectWideTotal == value) return; this.numProjectWideTotal = value; this.SendPropertyChanged(nameof(NumberProjectWideTotal)); } }

    public int NumberProjectWideOverdue { get => this.numProjectWideOverdue; set { if (this.numProjectWideOverdue == value) return; this.numProjectWideOverdue = value; this.SendPropertyChanged(nameof(NumberProjectWideOverdue)); } }

    public int NumberProjectWideComingDue { get => this.numProjectWideComingDue; set { if (this.numProjectWideComingDue == value) return; this.numProjectWideComingDue = value; this.SendPropertyChanged(nameof(NumberProjectWideComingDue)); } }

    /// <summary>
    /// NumberInImpactTotal has no counterpart in ProjectEntityMetrics, and it is the only count
    /// here without overdue and coming-due companions.
    /// </summary>
    public int NumberInImpactTotal { get => this.numInImpactTotal; set { if (this.numInImpactTotal == value) return; this.numInImpactTotal = value; this.SendPropertyChanged(nameof(NumberInImpactTotal)); } }

    /// <summary>
    /// Example: mapping three DTOs with projectId 12 and the same metric and entity type gives
    /// three rows that share those three values and differ only in Label and counts. A null dto
    /// throws NullReferenceException on the first field read.
    /// </summary>
    public static ProjectEntitySubMetrics MapFromDto(ProjectEntitySubMetricDto dto, int projectId, ProjectMetricType metricType, WorkItemEntityType entityType)
    {
      return new ProjectEntitySubMetrics
      {
        Label = dto.Label,
        NumberInCourtTotal = dto.NumInCourtTotal,
        NumberInCourtOverdue = dto.NumInCourtOverdue,
        NumberInCourtComingDue = dto.NumInCourtComingDue,
        NumberProjectWideTotal = dto.NumProjectWideTotal,
        NumberProjectWideOverdue = dto.NumProjectWideOverdue,
        NumberProjectWideComingDue = dto.NumProjectWideComingDue,
        NumberInImpactTotal = dto.NumInImpactTotal,
        ProjectId = projectId,
        MetricType = metricType,
        EntityType = entityType
      };
    }
  }
}
