/*
 * Carries an error message, string properties, an untyped error list and a numeric code.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Field.DTOs
{
    public class MicroServiceErrorDto
    {
        [MaxLength(int.MaxValue)]
        public string Message { get; set; }
        public Dictionary<string, string> Properties { get; set; }
        public List<object> Errors { get; set; }
        /// <summary>
        /// Newtonsoft.Json reads and writes this property under the key Code, not ErrorCode.
        /// </summary>
        [JsonProperty("Code")]
        public int ErrorCode { get; set; }
    }
}
