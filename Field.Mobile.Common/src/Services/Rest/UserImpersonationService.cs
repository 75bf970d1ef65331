using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Unity;

namespace Field.Mobile.Common.Services.Rest
{
    /// <summary>
    /// Impersonation over the mobile API: GET v4.1/canimpersonate tells whether the signed-in user
    /// may; POST v4.1/impersonate with the contact's user name and this data center's client id
    /// answers with the contact's session, which the app then switches to; the pickers read GET
    /// v4.1/allenterprises and an enterprise's contacts. A server that does not
    /// answer (no route, an error) counts as not allowed, and as a failed switch.
    /// </summary>
    public class UserImpersonationService : BaseEntityRestService, IUserImpersonationService
    {
        [Dependency]
        public IConnectionService ConnectionService { get; set; }

        [Dependency]
        public IHandleAppLifecycle HandleAppLifecycle { get; set; }

        public async Task<bool> GetCanImpersonateUser(CancellationToken ct)
        {
            var response = await RestService.GetMobileResponse<bool>(RequestUriBuilder.BuildEndpoint(Constants.MobileBackend.CanImpersonate), ct).ConfigureAwait(false);
            return response != null && !response.HasError && response.Result;
        }

        public async Task<List<Enterprise>> GetAllEnterprises(CancellationToken ct)
        {
            var response = await TryFetchRemoteEntities<List<EnterpriseDto>>(RequestUriBuilder.BuildEndpoint(Constants.MobileBackend.AllEnterprises), ct).ConfigureAwait(false);
            return response.Result?.Select(Enterprise.MapFromDto).ToList() ?? new List<Enterprise>();
        }

        public async Task<List<Contact>> GetContactsForEnterprise(int enterpriseId, CancellationToken ct)
        {
            var response = await TryFetchRemoteEntities<List<ContactDto>>(RequestUriBuilder.BuildEndpoint(enterpriseId, Constants.MobileBackend.Contacts), ct).ConfigureAwait(false);
            return response.Result?.Select(Contact.MapFromDto).ToList() ?? new List<Contact>();
        }

        public async Task<bool> ImpersonateUser(Contact user, CancellationToken ct)
        {
            var request = new ImpersonateUserDto { Username = user.UserName, ClientId = ConnectionService.CurrentDataCenter?.AuthClientId };
            var response = await RestService.Post<ImpersonateUserDto, MobileResponse<AuthenticationTokenDto>>(RequestUriBuilder.BuildEndpoint(Constants.MobileBackend.Impersonate), request, ct).ConfigureAwait(false);
            if (response == null || response.HasError || response.Result == null)
            {
                Logger?.Log($"[{nameof(UserImpersonationService)}.{nameof(ImpersonateUser)}] No session for {user.UserName}: {response?.ErrorMessage}");
                return false;
            }
            return await HandleAppLifecycle.OnImpersonateUser(user.GlobalUserId, user.UserName, AuthenticationToken.MapFromDto(response.Result)).ConfigureAwait(false);
        }
    }
}
