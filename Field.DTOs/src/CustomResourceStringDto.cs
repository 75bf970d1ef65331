/*
 * Holds an enterprise's custom value for a resource string: a resource key, a locale, the property
 * it applies to, a resource type, and the replacement text.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class CustomResourceStringDto
    {
        public int ParentResourceId { get; set; }
        [MaxLength(255)]
        public string ResourceKey { get; set; }
        /// <summary>
        /// Five characters is enough for a locale such as en-US.
        /// </summary>
        [MaxLength(5)]
        public string Locale { get; set; }
        public int EnterpriseId { get; set; }
        public int? GlobalEnterpriseId { get; set; }

        [MaxLength(int.MaxValue)]
        public string PropertyName { get; set; }
        [MaxLength(int.MaxValue)]
        public string CustomValue { get; set; }
        [MaxLength(int.MaxValue)]
        public string CustomResourceType { get; set; }
    }
}
