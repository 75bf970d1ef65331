/*
 * Declares a bearer-token contract: a browser-driven login returning AuthResult, token retrieval
 * or refresh returning strings, logout, a refresh threshold in seconds and two token-state flags.
 */
using Field.Mobile.Common.Models;
using IdentityModel.OidcClient.Browser;
using System.Net.Http;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IAuthenticationService
	{
		int RefreshWithinSecondsThreshold { get; }
		bool WillTryToRefreshToken { get; }
		bool HasToken { get; }
		void LogoutUser();
		Task<AuthResult> TryLoginAsync(IBrowser loginWebView);
		Task<string> GetOrRefreshBearerToken();
		Task<string> TryRefreshToken();
	}
}
