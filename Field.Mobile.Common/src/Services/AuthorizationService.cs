using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// Grants access only when the project appears in the user's project list.
    /// </summary>
    public class AuthorizationService : IAuthorizationService
    {
        [Dependency]
        public IProjectService ProjectService { get; set; }

        /// <summary>
        /// Checks to see if the authenticated user has view access to the given
        /// ProjectIdentifier within the system.
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier to check</param>
        /// <param name="token">Cancellation Token</param>
        /// <returns>False if the user doesn't have access, together with the reason code</returns>
        public async Task<(bool HasAccess, AuthorizationResult ReasonCode)> HasProjectAccess(ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            // An empty identifier is rejected before any lookup, with its own reason code.
            if (projectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                return (false, AuthorizationResult.InvalidProjectIdentifier);
            }

            // A null list counts as empty, so the result is Unauthorized, not an exception.
            var projectList = await ProjectService.GetAllProjectNamesAsync(token) ?? new System.Collections.Generic.List<Field.Models.Project>();

            // Only ProjectId is compared. The other parts of the identifier are not checked.
            var hasAccess = projectList.Any()
                && projectList.Any(x => x.Id == projectIdentifier.ProjectId);

            return hasAccess
                ? (true, AuthorizationResult.Authorized)
                : (false, AuthorizationResult.Unauthorized);
        }
    }
}
