/*
 * Describes a potential change order as it is read back. It carries attachments, items, a
 * contract, status and type lookups, totals, ERP key mapping text and the last update time.
 */
using Field.DTOs.ChangeManagement.Attachments;
using Field.DTOs.ChangeManagement.JsonConverters;
using Field.DTOs.ChangeManagement.Lookups;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    public class PcoDto
    {
        public List<PcoAttachmentDto> Attachments { get; set; }
        public PcoLookupContractDto Contract { get; set; }
        [MaxLength(int.MaxValue)] public string Description { get; set; }
        /// <summary>
        /// ErpKeyMapping has no MaxLength attribute, unlike the other strings here.
        /// </summary>
        public string ErpKeyMapping { get; set; }
        public Guid Id { get; set; }
        public bool IsCommitted { get; set; }
        public List<PcoItemDto> Items { get; set; }
        /// <summary>
        /// 2147483647 equals int.MaxValue, so Number has the same limit as the other strings, which
        /// in practice is none.
        /// </summary>
        [MaxLength(2147483647)] public string Number { get; set; }
        /// <summary>
        /// The Newtonsoft JsonConverter attribute sends this property's JSON reading and writing
        /// through CustomDateTimeConverter instead of the default date handling.
        /// </summary>
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime? OriginationDate { get; set; }
        [MaxLength(int.MaxValue)] public string Priority { get; set; }
        public decimal? Rom { get; set; }
        [MaxLength(int.MaxValue)] public string Source { get; set; }
        public PcoLookupStatusDto Status { get; set; }
        [MaxLength(int.MaxValue)] public string Title { get; set; }
        public PcoTotalDto Totals { get; set; }
        public PcoLookupTypeDto Type { get; set; }
        public DateTime UpdatedDate { get; set; }
    }
}
