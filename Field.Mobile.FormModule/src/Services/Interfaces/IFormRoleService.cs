using System;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.FormModule.Services.Interfaces
{
    /// <summary>
    /// Creating is checked against a template, the other actions against a form instance.
    /// </summary>
    public interface IFormRoleService
    {
        Task<bool> CheckIfUserCanCreateInstance(Guid templateId, CancellationToken token = default);
        Task<bool> CheckIfUserCanEditInstance(Guid instanceId, CancellationToken token = default);
        Task<bool> CheckIfUserCanDeleteOwnComment(Guid instanceId, CancellationToken token = default);
        Task<bool> CheckIfUserCanDeleteOtherUsersComment(Guid instanceId, CancellationToken token = default);
    }
}
