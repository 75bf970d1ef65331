/*
 * One filter condition: a field name, an operator and the values to match against.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement.Filters
{
    public class ChangeFilterDto
    {
        public string Field { get; set; }
        /// <summary>
        /// StringEnumConverter writes the operator as its ChangeFilterType member name, so renaming
        /// a member changes the JSON that clients send and receive.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ChangeFilterType Operator { get; set; }
        public List<string> Values { get; set; }
    }
}
