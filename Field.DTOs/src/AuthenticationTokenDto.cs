using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    /// <summary>
    /// Represents the current authentication session of a 'user'.
    /// In the backend, we call them 'Sessions'
    /// </summary>
    public class AuthenticationTokenDto
    {
        /// <summary>
        /// Token strings are left unbounded because their length depends on the issuer.
        /// </summary>
        [MaxLength(int.MaxValue)]
        public string RefreshToken { get; set; }
        [MaxLength(int.MaxValue)]
        public string AccessToken { get; set; }
        /// <summary>
        /// DateTime has no offset, so its Kind decides how expiry is compared; the value does not
        /// carry a time zone.
        /// </summary>
        public DateTime AccessTokenExpiration { get; set; }
    }
}
