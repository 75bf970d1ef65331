/*
 * Holds bearer and refresh tokens with the access token's expiry, and can build one from a DTO,
 * where the DTO's AccessToken becomes BearerToken.
 */
using System;
using Field.DTOs;

namespace Field.Mobile.Common.Models
{
  public class AuthenticationToken
  {
    public string RefreshToken { get; set; }

    public string BearerToken { get; set; }

    public DateTime AccessTokenExpiration { get; set; }

    public static AuthenticationToken MapFromDto(AuthenticationTokenDto dto)
    {
      var token = new AuthenticationToken
      {
        BearerToken = dto.AccessToken,
        RefreshToken = dto.RefreshToken,
        AccessTokenExpiration = dto.AccessTokenExpiration
      };
      return token;
    }
  }
}
