/*
 * Reads enterprises, their features and organizations from three property-injected repositories.
 * Each method links the caller's token with BaseService's Token, so either one cancels the read.
 * Cancellation becomes null for single lookups or an empty list for collections. Exceptions other
 * than OperationCanceledException, including repository errors, reach the caller unchanged.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Services
{
    public class EnterpriseService : BaseService, IEnterpriseService
    {
        [Dependency]
        public IEnterpriseRepository EnterpriseRepository { get; set; }

        [Dependency]
        public IEnterpriseFeatureRepository EnterpriseFeatureRepository { get; set; }
        
        [Dependency]
        public IOrganizationRepository OrganizationRepository { get; set; }

        public async Task<Enterprise> GetEnterpriseById(int enterpriseId, CancellationToken token = default)
        {
            // The linked source is disposed when the using block ends, after the awaited read has
            // finished, so its token stays valid for the whole call.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var enterprise = await EnterpriseRepository
                        .Read(enterpriseId, linkedCts.Token)
                        .ConfigureAwait(false);

                    return enterprise;
                }
                catch (System.OperationCanceledException)
                {
                    return null;
                }
            }
        }

        public async Task<List<Enterprise>> GetAllEnterprises(CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Only GetEnterpriseById uses ConfigureAwait(false); the other reads resume on
                    // the captured context.
                    var enterprises = await EnterpriseRepository.ReadAll(linkedCts.Token);

                    return enterprises;
                }
                catch (System.OperationCanceledException)
                {
                    return new List<Enterprise>();
                }
            }
        }

        /// <summary>
        /// Runs the same query as FeatureService.GetAvailableFeature, with the same empty-list
        /// result on cancellation.
        /// </summary>
        public async Task<List<EnterpriseFeature>> AvailableFeatures(int enterpriseId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var featureList = await EnterpriseFeatureRepository.ReadAllByEnterpriseId(enterpriseId, linkedCts.Token);

                    return featureList;
                }
                catch (System.OperationCanceledException)
                {
                    return new List<EnterpriseFeature>();
                }
            }
        }

        public async Task<List<Organization>> GetAllOrganizations(CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await OrganizationRepository.ReadAll(linkedCts.Token);
                }
                catch (System.OperationCanceledException)
                {
                    return new List<Organization>();
                }
            }
        }

        public async Task<Organization> GetOrganizationById(int id, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // A null result can mean either a cancelled read or whatever the repository
                    // returns for an unknown id.
                    return await OrganizationRepository.Read(id, linkedCts.Token);
                }
                catch (System.OperationCanceledException)
                {
                    return null;
                }
            }
        }
    }
}
