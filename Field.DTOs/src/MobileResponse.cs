/*
 * A generic response envelope: an error flag, the HTTP status, a message, team and service error
 * details, a response timestamp and the typed Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net;

namespace Field.DTOs
{
    public class MobileResponse<TDto>
    {
        public bool HasError { get; set; }
        public HttpStatusCode HttpStatusCode { get; set; }
        [MaxLength(int.MaxValue)]
        public string ErrorMessage { get; set; }
        public List<TeamErrorDto> TeamErrors { get; set; }
        public MicroServiceErrorDto MicroServiceTeamError { get; set; }
        public DateTimeOffset? ResponseDate { get; set; }
        public TDto Result { get; set; }
    }
}
