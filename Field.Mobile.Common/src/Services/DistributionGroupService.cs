/*
 * Reads distribution groups from the repository, tying each call's cancellation to both the
 * caller's token and the service-wide Token from BaseService. Every failure, not only
 * cancellation, is swallowed: the name lookup yields null and the project lookup yields an empty
 * list.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Services
{
    public class DistributionGroupService : BaseService, IDistributionGroupService, IServiceBase
    {
        [Dependency]
        public IDistributionGroupRepository DistributionGroupRepository { get; set; }

        public async Task<string> GetDistributionGroupName(Guid distributionGroupId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var distributionGroup = await DistributionGroupRepository.GetDistributionGroup(distributionGroupId, linkedCts.Token).ConfigureAwait(false);
                    // Null both when no group is found and, through the catch below, when reading
                    // fails, so callers cannot tell the two apart.
                    return distributionGroup?.Description;
                }
                catch
                {
                    return null;
                }
            }
        }

        public async Task<List<Field.Models.DistributionGroup>> GetDistributionGroupsByProjectId(int projectId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // There is no ConfigureAwait(false) here, unlike the lookup above, so the
                    // continuation returns to the captured context.
                    return await DistributionGroupRepository.GetDistributionGroupsByProjectId(projectId, linkedCts.Token);
                }
                catch
                {
                    return new List<Field.Models.DistributionGroup>();
                }
            }
        }

    }
}
