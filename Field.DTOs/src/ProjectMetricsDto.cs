/*
 * Carries one project's identity, its enterprise and business unit, display descriptions, an
 * authorization value and a list of per-entity metrics, as a plain settable data shape with no
 * behavior of its own.
 */
using Field.DTOs.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ProjectMetricsDto
    {
        public int ProjectId { get; set; }

        [MaxLength(255)]
        public string ProjectDescription { get; set; }

        public int EnterpriseId { get; set; }

        public long BusinessUnitId { get; set; }

        [MaxLength(255)]
        public string CompanyDescription { get; set; }

        public int ActionAuthorization { get; set; }

        public bool ShowInCourtOnly { get; set; }

        /// <summary>
        /// Nothing here creates the list, so it is null until a caller or deserializer assigns it.
        /// </summary>
        public List<ProjectEntityMetricsDto> Metrics { get; set; }
    }
}
