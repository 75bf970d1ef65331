/*
 * Meets the IDeepLinkService contract for this module without handling any link. CanHandleUrl
 * always reports false, and both NavigateToTeamUrl overloads return a task that is already faulted
 * with NotSupportedException rather than throwing.
 */
using System;
using System.Threading.Tasks;

using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;

using Prism.Navigation;

namespace Field.Mobile.ChangeMgmtModule.Services
{
    /// <summary>
    /// Contains helper methods for deep linking into the ChangeMgmtModule
    /// </summary>
    public class PCODeepLinkService : BaseService, IDeepLinkService
    {
        /// <inheritdoc/>
        public bool CanHandleUrl(string url)
        {
            // Returning false means this service accepts no URL.
            return false;
        }

        /// <inheritdoc/>
        public Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated = false)
        {
            return Task.FromException(new NotSupportedException());
        }

        /// <inheritdoc/>
        public Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
        {
            return Task.FromException(new NotSupportedException());
        }
    }
}
