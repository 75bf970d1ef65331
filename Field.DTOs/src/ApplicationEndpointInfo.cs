/*
 * Describes an application endpoint by numeric id, application and display names, a type id and a
 * base URL, with every string capped at 255 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ApplicationEndpointInfo
    {
        public int ApplicationEndpointId { get; set; }
        [MaxLength(255)]
        public string ApplicationName { get; set; }
        public int ApplicationTypeIds { get; set; }
        [MaxLength(255)]
        public string DisplayName { get; set; }
        [MaxLength(255)]
        public string BaseUrl { get; set; }
    }
}
