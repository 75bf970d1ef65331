/*
 * Answers the add-contact question by loading the project and reading one flag of its
 * authorization array, indexed by the numeric value of CanManageContacts.
 */
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models.Enums;
using Unity;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// Whether the user may add contacts to a project: the project's action authorization
    /// grants CanManageContacts.
    /// </summary>
    public class ContactRoleService : BaseService, IContactRoleService
    {
        /// <summary>
        /// Unity sets this property by injection, and it must be set before the check runs.
        /// </summary>
        [Dependency]
        public IProjectService ProjectService { get; set; }

        public async Task<bool> CheckIfUserHasAddContactRole(int projectId, CancellationToken token = default)
        {
            var project = await ProjectService.GetProject(projectId, token).ConfigureAwait(false);
            var authorizations = project?.ActionAuthorizationArray;
            // Returns false for a missing project, a null array, or an array too short for the
            // index. For example, an array of length 3 with an index of 3 gives false without
            // reading it.
            return authorizations != null && authorizations.Count > (int)ProjectAuthorizationType.CanManageContacts &&
                authorizations[(int)ProjectAuthorizationType.CanManageContacts];
        }
    }
}
