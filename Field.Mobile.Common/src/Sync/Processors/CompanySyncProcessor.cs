/*
 * Pulls companies for every locally stored enterprise, one request per enterprise through
 * FetchEntitiesForEnterprises, converting each DTO with Company.MapFromDto. All returned companies
 * go into a single SimpleMerge call, and success is announced with a SyncSuccessfulEvent keyed by
 * SyncKey.Companies.
 */
using Common.Events;
using Field.DTOs;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Models;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Field.Mobile.Common.Extensions;

namespace Field.Mobile.Common.Sync.Processors
{
    public class CompanySyncProcessor : BaseSyncProcessor<ICompanyRepository, Company>, ICompanySyncProcessor
    {
        [Dependency]
        public IEnterpriseRepository EnterpriseRepository { get; set; }

        public override async Task Pull(bool userRequested, object parameter, CancellationToken token)
        {
            var enterprises = await EnterpriseRepository
                .ReadAll(token)
                .ConfigureAwait(false);

            // Enterprises whose fetch failed or was refused add no companies, so their companies
            // are absent from the list handed to SimpleMerge. The parameter is not used.
            var companies = await FetchEntitiesForEnterprises<Company, CompanyDto>("companies", enterprises, "Companies", Company.MapFromDto, token, userRequested);
            if(companies == null)
            {
                Logger.Log("Not merging results from Companies fetch since none were returned");
                return;
            }

            var mergeResultMsg = await Repository
                .SimpleMerge(companies, token)
                .ConfigureAwait(false);
            Logger.Log(mergeResultMsg);

            EventAggregator.GetEvent<SyncSuccessfulEvent<Company>>().Publish(SyncKey.Companies);
        }

        protected override string GetRequestUri(object identifier)
        {
            // Only an int identifier, taken as an enterprise id, yields a URI built the same way
            // as the per-enterprise fetch; anything else gives null.
            if (identifier is int enterpriseId)
            {
                return RequestUriBuilder.BuildEndpoint(enterpriseId, "companies");
            }
            return null;
        }
    }
}
