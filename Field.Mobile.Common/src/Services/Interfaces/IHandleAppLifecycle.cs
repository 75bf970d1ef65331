/*
 * Declares lifecycle hooks for launch, start, sleep, resume and logout, impersonation by user id,
 * name and AuthenticationToken returning a bool, and an incoming app link Uri.
 */
using Field.Mobile.Common.Models;
using System;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IHandleAppLifecycle
    {
        Task OnAppLaunch();
        void OnStart();
        Task OnSleep();
        void OnResume();
        Task OnLogout();
        Task<bool> OnImpersonateUser(Guid impersonatedUserId, string impersonatedUserName, AuthenticationToken impersonatedAuthToken);
        Task OnAppLinkRequestReceived(Uri incomingUri);
    }
}
