using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	/// <summary>
	/// Allows the DeepLinkService to trigger a confirmation dialog prior to completing a navigation
	/// within the app context.
	/// </summary>
	public interface IConfirmDeepLinkNavigationAsync
	{
		/// <summary>
		/// Returning false stops the pending deep-link navigation.
		/// </summary>
		Task<bool> CanDeepLinkNavigateAsync();
	}
}
