using System;
using Field.DTOs;
using Field.Models;

namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// A validation error the server returned for a record that failed to send, kept in the
    /// local TeamError table under the record's client id (ItemClientId) until a send succeeds.
    /// </summary>
    public class TeamError : ModelBase
    {
        public Guid ItemClientId { get; set; }

        public string Message { get; set; }

        public string MemberName { get; set; }

        public static TeamError MapFromDto(TeamErrorDto dto)
        {
            return new TeamError
            {
                ClientId = Guid.NewGuid(),
                ItemClientId = dto.ClientId,
                Message = dto.Message,
                MemberName = dto.MemberName
            };
        }
    }
}
