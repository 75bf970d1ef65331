/*
 * Turns an OIDC login result, a refresh token result or a plain error message into one object
 * holding a success flag, an error and an authentication token. The error-message constructor
 * leaves LoginId as Guid.Empty and UserName and AuthenticationToken as null.
 */
using System;
using Field.Mobile.Common.Helpers;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Results;

namespace Field.Mobile.Common.Models
{
  public class AuthResult
  {
    public Guid LoginId { get; }

    public string UserName { get; }

    public bool Success { get; }

    public string Error { get; }

    public AuthenticationToken AuthenticationToken { get; }

    public AuthResult(string errorMsg)
    {
      Success = false;
      Error = errorMsg;
    }

    public AuthResult(LoginResult loginResult)
    {
      // Falls back to Guid.Empty when the result or its user is null, or when the sub claim does
      // not parse as a GUID.
      LoginId = loginResult?.User != null
                && Guid.TryParse(loginResult.User.FindFirst("sub").Value, out var userId)
                  ? userId
                  : Guid.Empty;

      UserName = loginResult?.User?.FindFirst("email")?.Value;
      Success = !loginResult.IsError;
      Error = loginResult.Error;
      AuthenticationToken = new AuthenticationToken
      {
        BearerToken = loginResult.AccessToken,
        RefreshToken = loginResult.RefreshToken,
        AccessTokenExpiration = loginResult.AccessTokenExpiration
      };
    }

    public AuthResult(RefreshTokenResult refreshResult)
    {
      // The expiry is computed from the local clock, so an ExpiresIn of 3600 gives a time one hour
      // after TimeProvider.Current.Now.
      var exp = TimeProvider.Current.Now.AddSeconds(refreshResult.ExpiresIn);

      Success = !refreshResult.IsError;
      Error = refreshResult.Error;
      AuthenticationToken = new AuthenticationToken
      {
        RefreshToken = refreshResult.RefreshToken,
        BearerToken = refreshResult.AccessToken,
        AccessTokenExpiration = exp
      };
    }
  }
}
