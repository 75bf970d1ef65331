/*
 * Pulls enterprise data from the "detailedEnterprises" endpoint, stores it in local repositories,
 * and then runs further per-enterprise fetches. Pull first merges enterprises, their features,
 * companies, projects, project settings, addresses and phone numbers. Only when that returns at
 * least one enterprise does it go on to custom resource strings, contacts, document types, status
 * codes, organizations and banner messages, one after another. Each per-enterprise step logs and
 * returns without merging when its fetch result is null. After its writes, each step publishes an
 * EnterpriseSyncSuccessfulEvent or ProjectSyncSuccessfulEvent key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync.Interfaces;
using Unity;

namespace Field.Mobile.Common.Sync.Processors
{
    public class EnterpriseSyncProcessor : BaseSyncProcessor<IEnterpriseRepository, Enterprise>, IEnterpriseSyncProcessor
    {
        /// <summary>
        /// These collaborators are set by Unity property injection once the object is built, so
        /// none of them can be used from a constructor.
        /// </summary>
        [Dependency]
        public IEnterpriseFeatureRepository EnterpriseFeatureRepository { get; set; }
        [Dependency]
        public IDocumentTypeRepository DocumentTypeRepository { get; set; }
        [Dependency]
        public IContactRepository ContactRepository { get; set; }
        [Dependency]
        public ICompanyRepository CompanyRepository { get; set; }
        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }
        [Dependency]
        public IStatusCodeSyncProcessor StatusCodeSyncProcessor { get; set; }
        [Dependency]
        public IOrganizationRepository OrganizationRepository { get; set; }
        [Dependency]
        public IProjectAddressRepository ProjectAddressRepository { get; set; }
        [Dependency]
        public IProjectPhoneNumberRepository ProjectPhoneNumberRepository { get; set; }
        [Dependency]
        public IProjectContactRepository ProjectContactRepository { get; set; }
        [Dependency]
        public ICustomResourceStringRepository CustomResourceStringRepository { get; set; }
        [Dependency]
        public IRfiProjectSettingsRepository RfiProjectSettingsRepository { get; set; }
        [Dependency]
        public IIssueProjectSettingsRepository IssueProjectSettingsRepository { get; set; }
        [Dependency]
        public ICustomResourceStringService CustomResourceStringService { get; set; }
        [Dependency]
        public IBannerMessageSyncProcessor BannerMessageSyncProcessor { get; set; }

        /// <summary>
        /// The identifier is ignored, so every call resolves to the same endpoint.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            return RequestUriBuilder.BuildEndpoint("detailedEnterprises");
        }

        /// <summary>
        /// A null or empty enterprise list skips every later step, so a failed enterprise fetch
        /// leaves contacts, document types, statuses, organizations and banners as they were. The
        /// parameter is passed only to the banner pull, while the status pull always receives null.
        /// </summary>
        public override async Task Pull(bool userRequested, object parameter, CancellationToken token)
        {
            var enterprises = await PullDetailedEnterprises(token, userRequested).ConfigureAwait(false);
            if (enterprises != null && enterprises.Any())
            {
                await PullEnterpriseCustomResourceStrings(enterprises, token, userRequested).ConfigureAwait(false);
                await PullEnterpriseContacts(enterprises, token, userRequested).ConfigureAwait(false);
                //Must be pulled before Statuses since the statuses pull uses doc types
                await PullEnterpriseDocTypes(enterprises, token, userRequested).ConfigureAwait(false);
                // Runs even when the document type fetch returned null, because
                // PullEnterpriseDocTypes only logs and returns in that case; statuses then work
                // against whatever document types are already stored.
                await StatusCodeSyncProcessor.Pull(userRequested, null, token).ConfigureAwait(false);
                await PullEnterpriseOrganizations(enterprises, token, userRequested).ConfigureAwait(false);
                await BannerMessageSyncProcessor.Pull(userRequested, parameter, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Returns null when the fetch produced no result. Otherwise it returns the mapped
        /// enterprises, after they and their related project data have been written.
        /// </summary>
        private async Task<List<Enterprise>> PullDetailedEnterprises(CancellationToken ct, bool userRequested)
        {
            var requestUri = GetRequestUri(null);
            var response =
                await TryFetchRemoteEntities<ExpandedEnterpriseDto>(requestUri, "enterprises", AppSettingService.SyncDelay.EnterpriseSyncDelaySeconds, ct, userRequested).ConfigureAwait(false);
            
            var result = response.Result;
            // A null Result is treated as a failed fetch, and nothing from it is merged.
            if (result == null)
            {
                Logger.Log("Not merging results from Enterprise fetch since exception was thrown");
                return null;
            }
            var enterprises = result.EnterpriseDtos.Select(Enterprise.MapFromDto).ToList();
            
            //Merge UI model
            var mergeResultMsg = await Repository.SimpleMerge(enterprises, ct).ConfigureAwait(false);
            Logger.Log(mergeResultMsg);
            // Enterprises with a null Features list add nothing instead of throwing; for example,
            // enterprises holding 3 features and null give a list of 3.
            var featureList = result.EnterpriseDtos.SelectMany(r => r.Features ?? new List<EnterpriseFeatureDto>()).ToList();
            await EnterpriseFeatureRepository.MergeFeaturesDto(featureList, ct).ConfigureAwait(false);

            await CompanyRepository.UpsertCompanyDtos(result.ExpandedProjectDtos.SelectMany(r => r.CompanyDtos).ToList(), ct).ConfigureAwait(false);
            await ProjectRepository.MergeProjectDtos(result.ExpandedProjectDtos.SelectMany(r => r.ProjectDtos).ToList(), ct).ConfigureAwait(false);
            // Project settings come from the same flattened project list that was just merged. The
            // Settings event they publish therefore fires before the Ids and None events below.
            await MergeProjectSettings(result.ExpandedProjectDtos.SelectMany(r => r.ProjectDtos).ToList(), ct).ConfigureAwait(false);
            // Projects with null Addresses or PhoneNumbers are filtered out before flattening, so
            // one project without addresses does not stop the others from being stored.
            await ProjectAddressRepository.UpsertProjectAddressDtos(result.ExpandedProjectDtos.SelectMany(r => r.ProjectDtos.Where(a => a.Addresses != null).SelectMany(a => a.Addresses)).ToList(), ct).ConfigureAwait(false);
            await ProjectPhoneNumberRepository.UpsertProjectPhoneNumberDtos(result.ExpandedProjectDtos.SelectMany(r => r.ProjectDtos.Where(a => a.PhoneNumbers != null).SelectMany(a => a.PhoneNumbers)).ToList(), ct).ConfigureAwait(false);

            // These events are published only after every merge above has finished; a merge that
            // throws skips them.
            EventAggregator.GetEvent<EnterpriseSyncSuccessfulEvent>().Publish(EnterpriseSyncKey.Ids);
            EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.None);
            return enterprises;
        }

        /// <summary>
        /// Projects without issue or RFI settings are skipped. Document types from both kinds of
        /// settings go into one UpsertAll before the settings themselves are merged. For example,
        /// one project with issue settings holding 2 types and another with RFI settings holding 1
        /// give 3 upserted types.
        /// </summary>
        private async Task MergeProjectSettings(List<ProjectDto> projectDtos, CancellationToken ct)
        {
            var issueSettingDtos = projectDtos.Where(x => x.IssueSettings != null).Select(x => x.IssueSettings).ToList();
            var rfiSettingDtos = projectDtos.Where(x => x.RfiSettings != null).Select(x => x.RfiSettings).ToList();
            
            //Merge DocTypes
            var docTypes = issueSettingDtos.SelectMany(x => x.DocumentTypeDtos.Select(DocumentType.MapFromDto)).ToList();
            docTypes.AddRange(rfiSettingDtos.SelectMany(x => x.DocumentTypeDtos.Select(DocumentType.MapFromDto)));
            await DocumentTypeRepository.UpsertAll(docTypes, ct).ConfigureAwait(false);

            //Merge UI model
            await IssueProjectSettingsRepository.MergeIssueProjectSettingsDtos(issueSettingDtos, ct).ConfigureAwait(false);
            await RfiProjectSettingsRepository.MergeExpandedRfiProjectSettingsDtos(rfiSettingDtos, ct).ConfigureAwait(false);

            EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.Settings);
        }

        private async Task PullEnterpriseContacts(List<Enterprise> enterprises, CancellationToken ct, bool userRequested)
        {
            // A cancelled token throws OperationCanceledException out of Pull, so none of the
            // later steps run.
            ct.ThrowIfCancellationRequested();
            const string entityName = "Enterprise Contacts";
            var results =
                await FetchEntitiesForEnterprises<Contact, ContactDto>("contacts", enterprises, entityName, Contact.MapFromDto, ct, userRequested).ConfigureAwait(false);
            if (results == null)
            {
                Logger.Log($"Not merging results from {entityName} fetch since exception was thrown");
                return;
            }

            await ContactRepository.Upsert(results.ToList(), ct).ConfigureAwait(false);

            // Published only after the upsert has finished, so listeners reading contacts on this
            // event see the merged data.
            EventAggregator.GetEvent<EnterpriseSyncSuccessfulEvent>().Publish(EnterpriseSyncKey.Contacts);
        }

        private async Task PullEnterpriseDocTypes(List<Enterprise> enterprises, CancellationToken ct, bool userRequested)
        {
            // Checked before the fetch, so a cancelled sync never starts this request.
            ct.ThrowIfCancellationRequested();
            const string entityName = "Document Types";

            var docTypes =
                await FetchEntitiesForEnterprises<DocumentType, DocumentTypeDto>("documentTypes", enterprises, entityName, DocumentType.MapFromDto, ct, userRequested).ConfigureAwait(false);
            if (docTypes == null)
            {
                Logger.Log($"Not merging results from {entityName} fetch since exception was thrown");
                return;
            }
            // This writes the same repository that MergeProjectSettings upserted into earlier in
            // the same Pull. The per-enterprise list is merged after the settings-derived types.
            var mergeResultMsg = await DocumentTypeRepository.SimpleMerge(docTypes, ct).ConfigureAwait(false);
            Logger.Log(mergeResultMsg);

            EventAggregator.GetEvent<EnterpriseSyncSuccessfulEvent>().Publish(EnterpriseSyncKey.DocTypes);
        }

        private async Task PullEnterpriseOrganizations(List<Enterprise> enterprises, CancellationToken ct, bool userRequested)
        {
            // Runs after the status code pull, so a failure there, which throws, stops
            // organizations from being fetched.
            ct.ThrowIfCancellationRequested();
            const string entityName = "Organizations";

            var results =
                await FetchEntitiesForEnterprises<Organization, OrganizationDto>("organizations", enterprises, entityName, Organization.MapFromDto, ct, userRequested);
            if (results == null)
            {
                Logger.Log($"Not merging results from {entityName} fetch since exception was thrown");
                return;
            }

            // UpsertAll writes the fetched organizations, and the event below is raised only once
            // that write completes.
            await OrganizationRepository.UpsertAll(results, ct).ConfigureAwait(false);
            EventAggregator.GetEvent<EnterpriseSyncSuccessfulEvent>().Publish(EnterpriseSyncKey.Organizations);
        }

        /// <summary>
        /// Called first among the per-enterprise steps, so the custom strings are stored before
        /// contacts, types and statuses are fetched.
        /// </summary>
        private async Task PullEnterpriseCustomResourceStrings(List<Enterprise> enterprises, CancellationToken ct, bool userRequested)
        {
            ct.ThrowIfCancellationRequested();
            const string entityName = "Custom Resource Strings";

            var results =
                await FetchEntitiesForEnterprises<CustomResourceString, CustomResourceStringDto>("customresourcestrings", enterprises, entityName, CustomResourceString.MapFromDto, ct, userRequested);
            if (results == null)
            {
                Logger.Log($"Not merging results from {entityName} fetch since exception was thrown");
                return;
            }

            var mergeResultMsg = await CustomResourceStringRepository.SimpleMerge(results, ct).ConfigureAwait(false);
            Logger.Log(mergeResultMsg);

            // Runs after the merge, so module name setup reads the freshly stored strings; it is
            // skipped whenever the fetch returned null.
            await CustomResourceStringService.SetupModuleNames();

            // Listeners are told only after both the merge and the module name setup have
            // completed.
            EventAggregator.GetEvent<EnterpriseSyncSuccessfulEvent>().Publish(EnterpriseSyncKey.CustomResourceStrings);
        }
    }
}
