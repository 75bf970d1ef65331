/*
 * Names a user by a Username capped at 254 characters, plus an unbounded ClientId string.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ImpersonateUserDto
    {
        [MaxLength(254)]
        public string Username { get; set; }
        public string ClientId { get; set; }
    }
}
