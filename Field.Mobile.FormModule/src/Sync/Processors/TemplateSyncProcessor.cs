/*
 * Pulls a project's form templates from the server and merges them into the local template
 * repository. Pull ignores a null identifier and otherwise treats it as a ProjectIdentifier, used
 * for both the endpoint and the merge. Fetched DTOs are mapped to FormTemplate records stamped
 * with project, enterprise and an assignable-roles filter, then merged against the project's local
 * templates. A FormTemplates sync event announces the merge, and the raw DTOs are then passed to
 * the template service to merge their elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs.Forms;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Mobile.FormModule.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Unity;

namespace Field.Mobile.FormModule.Sync.Processors
{
	public class TemplateSyncProcessor : BaseSyncProcessor<IFormTemplateRepository, FormTemplate>, ITemplateSyncProcessor
    {
        [Dependency]
        public IFormTemplateService FormTemplateService { get; set; }

        protected override string GetRequestUri(object identifier)
        {
            // Callers must pass a ProjectIdentifier; any other type makes this cast throw.
            return RequestUriBuilder.BuildEndpoint((ProjectIdentifier) identifier, "Forms/templates");
        }

        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            if (identifier == null)
            {
                return;
            }

            await PullForms((ProjectIdentifier) identifier, userRequested, token).ConfigureAwait(false);
        }

        private async Task PullForms(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            string requestUri = GetRequestUri(projectIdentifier);
            var result = await TryFetchRemoteEntities<List<TemplateDto>>(requestUri,
                "Templates", AppSettingService.SyncDelay.FormTemplateSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);
            // Local templates are read before the result is checked because the error branch
            // deletes them.
            var localTemplates =
                await Repository.ReadAllTemplatesForProject(projectIdentifier.ProjectId, token).ConfigureAwait(false);

            // Any key other than the FailedSyncKey default counts as a failed fetch. Only
            // ErrorOccured also clears the project's local templates; other failures keep them and
            // just log.
            if (result.Key != default(FailedSyncKey))
            {
                if (result.Key == FailedSyncKey.ErrorOccured)
                {
                    foreach (var template in localTemplates)
                    {
                        await Repository.Delete(template, token).ConfigureAwait(false);
                    }
                }
                
                Logger.Log($"Unsuccessful fetch for project {projectIdentifier.ProjectId} Templates");
                return;
            }

            List<TemplateDto> results = result.Result;
            // A successful key with a null list leaves local data untouched.
            if (results == null)
            {
                Logger.Log("Not merging results from Project Template fetch since exception was thrown");
                return;
			}

			var remoteTemplates = results.Select(x => 
			{
				var newFormTemplate = TeamMapper.Instance.Map<FormTemplate>(x);
				newFormTemplate.AssignableRoles = TemplatePermissionsToAssignRoleFilter(x.Permissions);
				// Project and enterprise ids come from the requested identifier, so every merged
				// template is tied to that project.
				newFormTemplate.ProjectId = projectIdentifier.ProjectId;
				newFormTemplate.EnterpriseId = projectIdentifier.EnterpriseId;
				return newFormTemplate;
			}).ToList();

			var formMergeMsg = await
			    Repository.SimpleMergePerformant(localTemplates, remoteTemplates, token).ConfigureAwait(false);
            Logger.Log(formMergeMsg);

            // The event is published after the template merge but before element merging, so
            // subscribers may see templates whose elements are not yet merged.
            EventAggregator.GetEvent<SyncSuccessfulEvent<SyncKey>>().Publish(SyncKey.FormTemplates);

            await FormTemplateService.MergeFormTemplateElements(results, projectIdentifier, token);
        }

        /// <summary>
        /// We will only allow users to assign roles from permissions they can view and edit
        /// </summary>
        /// <returns>The permissions to assign role filter.</returns>
        /// <param name="permissions">Permissions.</param>
        private string TemplatePermissionsToAssignRoleFilter(TemplatePermissionsDto permissions)
        {
            string odataRolesFilter = string.Empty;
            if (permissions != null)
            {
                var viewRoles = permissions.ViewInstancesRoles;
                var editRoles = permissions.EditInstancesRoles;
                // Intersect compares role names case-sensitively, while the parse below ignores
                // case.
                var viewAndEditRolesIntersect = viewRoles.Intersect(editRoles);
                if (viewAndEditRolesIntersect.Any())
                {
                    // Names that do not parse to ContactRoles are dropped and the rest become
                    // their integer values, so roles with values 2 and 5 give "2, 5". Null
                    // permissions or no shared roles give an empty string.
                    List<int> contactRoles = viewAndEditRolesIntersect.Where(x => Enum.TryParse<ContactRoles>(x, true, out _)).Select(x =>
                                                                              (int)Enum.Parse(typeof(ContactRoles), x, true)).ToList();
                    odataRolesFilter = string.Join(", ", contactRoles.ToArray());
                }
            }

            return odataRolesFilter;
        }
    }
}
