/*
 * Describes one project row in search results: project and company identity, enterprise and
 * business unit, an authorization value and optional favorite details.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ProjectSearchDto
    {
        public int ActionAuthorization { get; set; }

        public long BusinessUnitId { get; set; }

        [MaxLength(255)]
        public string CompanyDescription { get; set; }

        public int? CompanyId { get; set; }

        public int EnterpriseId { get; set; }

        /// <summary>
        /// Nullable, so "not known" stays distinct from false; it is set independently of
        /// ProjectFavoriteId, and nothing here keeps the two consistent.
        /// </summary>
        public bool? IsProjectFavorite { get; set; }

        [MaxLength(60)]
        public string ProjectCode { get; set; }

        [MaxLength(60)]
        public string ProjectDescription { get; set; }

        public int? ProjectFavoriteId { get; set; }

        public int ProjectId { get; set; }
    }
}
