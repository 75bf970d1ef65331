/*
 * Answers whether the current user may perform an action on a form template or a form instance. It
 * reads a stored authorization value and tests it as a set of flags. The create and view-analysis
 * checks read the template's value through the template repository. Every other check reads the
 * instance's value through the form repository. All checks share one of two private helpers, which
 * link the caller's token with the service's own and treat cancellation as a denial.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Models.Enums;
using Unity;

namespace Field.Mobile.FormModule.Services
{
    public class FormRoleService : BaseService, IFormRoleService
    {
        
        /// <summary>
        /// Both repositories are set by Unity property injection, so they stay null on an instance
        /// built without the container.
        /// </summary>
        [Dependency]
        public IFormRepository FormRepository { get; set; }
        
        [Dependency]
        public IFormTemplateRepository FormTemplateRepository { get; set; }
        
        /// <summary>
        /// Template-level check: the id passed here is a template id, not an instance id.
        /// </summary>
        public async Task<bool> CheckIfUserCanCreateInstance(Guid templateId, CancellationToken token = default)
        {
            return await CheckForTemplateActionAuth(templateId, TemplateActionAuthorization.CanCreateInstance, token).ConfigureAwait(false);
        }
        
        public async Task<bool> CheckIfUserCanViewAnalysis(Guid templateId, CancellationToken token = default)
        {
            return await CheckForTemplateActionAuth(templateId, TemplateActionAuthorization.CanViewAnalysis, token).ConfigureAwait(false);
        }

        /// <summary>
        /// From here on the id is an instance id, and the flag is read from that instance's stored
        /// authorization.
        /// </summary>
        public async Task<bool> CheckIfUserCanDeleteInstance(Guid instanceId, CancellationToken token = default)
        {
            return await CheckForInstanceActionAuth(instanceId, TemplateActionAuthorization.CanDeleteInstance, token).ConfigureAwait(false);
        }
        
        public async Task<bool> CheckIfUserCanDeleteOtherUsersAttachment(Guid instanceId, CancellationToken token = default)
        {
            return await CheckForInstanceActionAuth(instanceId, TemplateActionAuthorization.CanDeleteOtherUsersAttachment, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanDeleteOtherUsersComment(Guid instanceId, CancellationToken token = default)
        {
            return await CheckForInstanceActionAuth(instanceId, TemplateActionAuthorization.CanDeleteOtherUsersComment, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanDeleteOwnAttachment(Guid instanceId, CancellationToken token = default)
        {
            return await CheckForInstanceActionAuth(instanceId, TemplateActionAuthorization.CanDeleteOwnAttachment, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanDeleteOwnComment(Guid instanceId, CancellationToken token = default)
        {
            return await CheckForInstanceActionAuth(instanceId, TemplateActionAuthorization.CanDeleteOwnComment, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanEditInstance(Guid instanceId, CancellationToken token = default)
        {
            return await CheckForInstanceActionAuth(instanceId, TemplateActionAuthorization.CanEditInstance, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanPrintInstance(Guid instanceId, CancellationToken token = default)
        {
            return await CheckForInstanceActionAuth(instanceId, TemplateActionAuthorization.CanPrintInstance, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanViewInstance(Guid instanceId, CancellationToken token = default)
        {
            return await CheckForInstanceActionAuth(instanceId, TemplateActionAuthorization.CanViewInstance, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the instance's stored authorization and converts it to TemplateActionAuthorization
        /// through int. It returns true only if every bit of actionAuth is set; for example, a
        /// stored value combining CanViewInstance and CanEditInstance passes a CanEditInstance
        /// check but fails CanDeleteInstance.
        /// </summary>
        private async Task<bool> CheckForInstanceActionAuth(Guid instanceId,  TemplateActionAuthorization actionAuth, CancellationToken token = default)
        {
            // The linked source cancels when either the caller's token or the service's Token
            // cancels, and it is disposed when the check ends.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var actionauthorizationKey = await FormRepository.ReadActionAuthorization(instanceId, linkedCts.Token).ConfigureAwait(false);
                    var roleKey = (TemplateActionAuthorization)(int)actionauthorizationKey;
                    return roleKey.HasFlag(actionAuth);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation from either token yields false, so a cancelled check denies the
                    // action; other exceptions from the repository still reach the caller.
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Same flag test as CheckForInstanceActionAuth, but the value is read for a template id
        /// from the template repository.
        /// </summary>
        private async Task<bool> CheckForTemplateActionAuth(Guid templateId,  TemplateActionAuthorization actionAuth, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var actionauthorizationKey = await FormTemplateRepository.ReadActionAuthorization(templateId, linkedCts.Token).ConfigureAwait(false);
                    var roleKey = (TemplateActionAuthorization)(int)actionauthorizationKey;
                    return roleKey.HasFlag(actionAuth);
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }
    }
}
