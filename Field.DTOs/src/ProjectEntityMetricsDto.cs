/*
 * Reports per-project counts for one work item type, split into in-court and project-wide totals
 * with overdue and coming-due figures, and broken down by state, organization and impact.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Field.DTOs.Enums;

namespace Field.DTOs
{
    public class ProjectEntityMetricsDto
    {
        public WorkItemEntityType EntityTypeId { get; set; }
        public int ProjectId { get; set; }
        [MaxLength(255)]
        public string ProjectDescription { get; set; }
        [MaxLength(255)]
        public string ProjectCode { get; set; }
        public int NumInCourtTotal { get; set; }
        public int NumInCourtOverdue { get; set; }
        public int NumInCourtComingDue { get; set; }
        public int NumProjectWideTotal { get; set; }
        public int NumProjectWideOverdue { get; set; }
        public int NumProjectWideComingDue { get; set; }
        /// <summary>
        /// Each breakdown row repeats the six counts under a free-text Label.
        /// </summary>
        public List<ProjectEntitySubMetricDto> NumByState { get; set; }
        public List<ProjectEntitySubMetricDto> NumByOrganization { get; set; }
        public List<ProjectEntitySubMetricDto> NumByImpact { get; set; }
    }
    public class ProjectEntitySubMetricDto
    {
        [MaxLength(int.MaxValue)]
        public string Label { get; set; }
        public int NumInCourtTotal { get; set; }
        public int NumInCourtOverdue { get; set; }
        public int NumInCourtComingDue { get; set; }
        public int NumProjectWideTotal { get; set; }
        public int NumProjectWideOverdue { get; set; }
        public int NumProjectWideComingDue { get; set; }
        /// <summary>
        /// NumInImpactTotal exists only on sub-metric rows, not on the project-level metrics above.
        /// </summary>
        public int NumInImpactTotal { get; set; }
    }
}
