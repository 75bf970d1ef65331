/*
 * Holds one phone number record tied to a project and an enterprise, with both local ids and
 * optional global ids.
 */
using Field.DTOs.Interfaces;

using Newtonsoft.Json;

using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ProjectPhoneNumberDto
    {
        public long Id { get; set; }
        public int ProjectId { get; set; }
        public int? GlobalProjectId { get; set; }
        public int PhoneNumberTypeId { get; set; }
        /// <summary>
        /// MaxLength only takes effect when a validator or data layer checks it; assigning a longer
        /// string here is not stopped.
        /// </summary>
        [MaxLength(30)]
        public string Number { get; set; }
        [MaxLength(10)]
        public string Extension { get; set; }
        public int EnterpriseId { get; set; }
        public int? GlobalEnterpriseId { get; set; }
    }
}
