/*
 * Supports impersonation in four cancellable calls: a permission check, a list of enterprises, the
 * contacts for an enterprise id, and impersonating a chosen Contact, which reports success as a
 * bool.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IUserImpersonationService
    {
        Task<bool> GetCanImpersonateUser(CancellationToken ct);

        //Impersonation
        Task<List<Enterprise>> GetAllEnterprises(CancellationToken ct);
        Task<List<Contact>> GetContactsForEnterprise(int enterpriseId, CancellationToken ct);
        Task<bool> ImpersonateUser(Contact user, CancellationToken ct);
    }
}
