/*
 * Declares login through an IBrowser and token refresh, each against a chosen DataCenter and
 * returning AuthResult.
 */
using Field.Mobile.Common.Models;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IOidcService
	{
		Task<AuthResult> LoginAsync(DataCenter dataCenter, IBrowser loginWebView);
		Task<AuthResult> RefreshToken(DataCenter dataCenter, AuthenticationToken authenticationToken);

	}
}
