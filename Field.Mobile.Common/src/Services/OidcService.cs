using IdentityModel.OidcClient;
using System;
using System.Threading.Tasks;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Mobile.Common.Services
{
    public class OidcService : IOidcService
    {
        /// <summary>
        /// Refreshes the token with the same client options as login, except that no browser is
        /// set, since a refresh does not need one.
        /// </summary>
        public async Task<AuthResult> RefreshToken(DataCenter dataCenter, AuthenticationToken authenticationToken)
        {
            var clientOptions = new OidcClientOptions()
            {
                Authority = dataCenter.IdentityBaseUri,
                ClientId = dataCenter.AuthClientId,
                ClientSecret = dataCenter.AuthClientSecret,
                Scope = dataCenter.ScopeValue,
                RedirectUri = dataCenter.RedirectUriValue,

                ResponseMode = OidcClientOptions.AuthorizeResponseMode.FormPost,
                Flow = OidcClientOptions.AuthenticationFlow.AuthorizationCode
            };

            // This is a bit of a hack so that the library doesn't indicate it proved both access and identity token
            // When it doesn't.   For now, we just want access token; we don't want the iod token
            clientOptions.Policy.RequireAccessTokenHash = false;

            // A new client is built on each call, so the discovery document is fetched again each
            // time.
            var oidcClient = new OidcClient(clientOptions);

            // A failed refresh is returned inside AuthResult rather than thrown, matching what the
            // library reports.
            var refreshResult = await oidcClient.RefreshTokenAsync(authenticationToken.RefreshToken);
            var result = new AuthResult(refreshResult);

            return result;
        }

        public async Task<AuthResult> LoginAsync(DataCenter dataCenter, IdentityModel.OidcClient.Browser.IBrowser loginWebView)
        {
            var clientOptions = new OidcClientOptions()
            {
                Authority = dataCenter.IdentityBaseUri,
                ClientId = dataCenter.AuthClientId,
                ClientSecret = dataCenter.AuthClientSecret,
                Scope = dataCenter.ScopeValue,
                RedirectUri = dataCenter.RedirectUriValue,

                ResponseMode = OidcClientOptions.AuthorizeResponseMode.FormPost,
                Browser = loginWebView,
                Flow = OidcClientOptions.AuthenticationFlow.AuthorizationCode
            };

            // This is a bit of a hack so that the library doesn't indicate it proved both access and identity token
            // When it doesn't.   For now, we just want access token; we don't want the iod token
            clientOptions.Policy.RequireAccessTokenHash = false;

            var oidcClient = new OidcClient(clientOptions);

            // The library handles the authorization code flow with the form_post response mode
            // through the supplied browser. Errors come back in the result.
            var loginResult = await oidcClient.LoginAsync(new LoginRequest());
            var result = new AuthResult(loginResult);

            return result;
        }
    }
}
