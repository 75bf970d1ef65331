/*
 * Fetches the enterprise list from the remote "enterprises" endpoint and stores it locally.
 * SyncEnterprises reuses GetBareBonesEnterprises, maps each DTO to a model, and upserts the
 * enterprises before the features nested in those same DTOs.
 */
using System.Collections.Generic;
using System.Linq;
using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Unity;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Rest
{
    public class EnterpriseRestService : BaseEntityRestService, IEnterpriseRestService
    {
        /// <summary>
        /// Both repositories are filled by Unity property injection and must be set before
        /// SyncEnterprises runs.
        /// </summary>
        [Dependency]
        public IEnterpriseRepository EnterpriseRepository { get; set; }

        [Dependency]
        public IEnterpriseFeatureRepository EnterpriseFeatureRepository { get; set; }

        public async Task<List<EnterpriseDto>> GetBareBonesEnterprises(CancellationToken token)
        {
            var endpoint = RequestUriBuilder.BuildEndpoint("enterprises", null);
            var results = await TryFetchRemoteEntities<List<EnterpriseDto>>(endpoint, token).ConfigureAwait(false);
            return results.Result;
        }

        public async Task SyncEnterprises(CancellationToken token)
        {
            List<EnterpriseDto> enterpriseDtos = await GetBareBonesEnterprises(token);
            List<Enterprise> enterprises = enterpriseDtos.Select(Enterprise.MapFromDto).ToList();
            await EnterpriseRepository.UpsertAll(enterprises, token);

            // An enterprise whose Features is null adds nothing; for example, enterprises with two
            // features and with null features yield two feature rows.
            List<EnterpriseFeatureDto> featureListDtos = enterpriseDtos.SelectMany(r => r.Features ?? new List<EnterpriseFeatureDto>()).ToList();
            List<EnterpriseFeature> featureList = featureListDtos.Select(EnterpriseFeature.MapFromDto).ToList();
            await EnterpriseFeatureRepository.UpsertAll(featureList, token).ConfigureAwait(false);

        }
    }
}
