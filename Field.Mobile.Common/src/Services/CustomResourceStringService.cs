/*
 * Keeps a process-wide cache of custom module names per enterprise and answers name lookups from
 * it, falling back to built-in defaults. The dictionary is static, so all instances share it, and
 * every read and swap goes through one lock. The code shown replaces the cache whole rather than
 * editing it. It is filled either by SetupModuleNames from the repository or, on state restore,
 * from app settings, where SaveModuleNamesForStateRestore stored it earlier.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Services
{
    public class CustomResourceStringService : BaseService, ICustomResourceStringService
    {
        [Dependency]
        public ICustomResourceStringRepository CustomResourceStringRepository { get; set; }

        [Dependency]
        public IAppSettingService AppSettingService { get; set; }

        /// <summary>
        /// Starts empty, so lookups before the first load return the default names.
        /// </summary>
        private static Dictionary<int, EnterpriseModuleNames>
            _enterpriseCustomResources = new Dictionary<int, EnterpriseModuleNames>();

        private static readonly object _enterpriseCustomResourcesLock = new object();

        public async Task SetupModuleNames()
        {
            // Starts as an empty dictionary, so a failed or cancelled read clears the cache
            // instead of keeping the previous entries.
            var enterpriseCustomResources = new Dictionary<int, EnterpriseModuleNames>();

            // A default token never fires, so only the service Token can cancel this read.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(default(CancellationToken), Token))
            {
                try
                {
                    enterpriseCustomResources = await CustomResourceStringRepository.ReadCustomModuleNames(linkedCts.Token).ConfigureAwait(false);

                }
                catch (Exception)
                {
                }
            }

            // The swap happens after the await because a lock block cannot contain an await.
            // Readers see either the whole old dictionary or the whole new one.
            lock (_enterpriseCustomResourcesLock)
            {
                _enterpriseCustomResources = enterpriseCustomResources;
            }
        }

        public EnterpriseModuleNames GetEnterpriseModuleNames(int enterpriseId)
        {
            lock (_enterpriseCustomResourcesLock)
            {
                if (_enterpriseCustomResources.TryGetValue(enterpriseId, out var customResource))
                {
                    return customResource;
                }
            }
            return new EnterpriseModuleNames();
        }

        /// <summary>
        /// The singular flag is passed negated, so the callee's second argument means plural:
        /// singular true gives false. Enterprises missing from the cache get the constant defaults.
        /// </summary>
        public string GetCustomModuleNameForEnterprise(int EnterpriseId, WorkItemEntityType entityType,
            bool singular = true)
        {
            lock (_enterpriseCustomResourcesLock)
            {
                if (_enterpriseCustomResources.TryGetValue(EnterpriseId, out var customResource))
                {
                    return customResource.GetModuleName(entityType, !singular);
                }
            }

            return Constants.CustomResources.Modules.GetModuleName(entityType, !singular);
        }

        public string GetCustomModuleNameForEnterprise(int EnterpriseId, ModuleName module, bool singular = true)
        {
            lock (_enterpriseCustomResourcesLock)
            {
                if (_enterpriseCustomResources.TryGetValue(EnterpriseId, out var customResource))
                {
                    return customResource.GetModuleName(module, !singular);
                }
            }

            return Constants.CustomResources.Modules.GetModuleName(module, !singular);
        }

        /// <summary>
        /// Stores the current dictionary in app settings so that StateRestoreModuleNames can bring
        /// it back without a repository read.
        /// </summary>
        public void SaveModuleNamesForStateRestore()
        {
            lock (_enterpriseCustomResourcesLock)
            {
                AppSettingService.EnterpriseCustomModuleNames = _enterpriseCustomResources;
            }
        }

        /// <summary>
        /// Takes the names from settings when ShouldRestoreState is set, and otherwise reloads them
        /// from the repository.
        /// </summary>
        public void StateRestoreModuleNames()
        {
            if (AppSettingService.ShouldRestoreState)
            {
                lock (_enterpriseCustomResourcesLock)
                {
                    _enterpriseCustomResources = AppSettingService.EnterpriseCustomModuleNames;
                }
            }
            else
            {
                SetupModuleNames();
            }
        }
    }
}
