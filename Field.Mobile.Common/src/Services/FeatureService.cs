/*
 * Reads and flips per-enterprise feature flags held in the enterprise feature repository.
 * IsFeatureEnabled and ToggleFeatureFlag both start from GetAvailableFeature. That method returns
 * an empty list on cancellation, so a cancelled read makes every key look absent.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Services
{
    public class FeatureService : BaseService, IFeatureService
    {

        [Dependency]
        public IEnterpriseFeatureRepository EnterpriseFeatureRepository { get; set; }

        public async Task<List<EnterpriseFeature>> GetAvailableFeature(int enterpriseId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var features = await EnterpriseFeatureRepository.ReadAllByEnterpriseId(enterpriseId, linkedCts.Token);
                    return features;
                }
                catch (System.OperationCanceledException)
                {
                    return new List<EnterpriseFeature>();
                }
            }
        }

        public async Task<bool> IsFeatureEnabled(int enterpriseId, string featureKey, CancellationToken token = default)
        {
            var features = await GetAvailableFeature(enterpriseId, token);

            // If several features share the key, the first one decides; a missing key counts as
            // disabled.
            var feature = features.FirstOrDefault(f => f.Key == featureKey);

            return feature != null && feature.Enabled;
        }

        public async Task<bool> ToggleFeatureFlag(int enterpriseId, string featureKey, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Starts as true because a key with no stored feature is created enabled.
                    bool newValue = true;

                    var features = await GetAvailableFeature(enterpriseId, token);

                    // SingleOrDefault throws InvalidOperationException when two features share the
                    // key, and that exception is not caught here.
                    var feature = features.SingleOrDefault(f => f.Key == featureKey);
                    
                    if (feature != null)
                    {
                        // Example: a stored feature with Enabled false becomes true, is saved, and
                        // true is returned.
                        newValue = !feature.Enabled;
                        feature.Enabled = newValue;
                    }
                    else
                    {
                        feature = new EnterpriseFeature
                        {
                            EnterpriseId = enterpriseId,
                            Key = featureKey,
                            Enabled = newValue
                        };
                    }

                    await EnterpriseFeatureRepository.Upsert(feature, linkedCts.Token);
                    return newValue;
                }
                catch (System.OperationCanceledException)
                {
                    // False is returned on cancellation whatever the flag's state, so the result
                    // alone does not show whether the upsert happened.
                    return false;
                }
            }
        }
    }
}
