/*
 * Keeps a runtime registry of hosted module items and finds the one that handles a given work item
 * entity type.
 */
using Field.DTOs.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Field.Mobile.Common.Services.Interfaces;
using Prism.Services;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace Field.Mobile.Common.Services
{
    public class HostedModuleService : IHostedModuleService
    {
        private List<IHostedModuleItem> _items = new List<IHostedModuleItem>();

        /// <summary>
        /// Items are appended without any duplicate check.
        /// </summary>
        public void AddModuleItem(IHostedModuleItem item)
        {
            _items.Add(item);
        }

        public IEnumerable<IHostedModuleItem> GetModuleItems()
        {
            return _items;
        }

        public IHostedModuleItem GetModuleItemForType(WorkItemEntityType entityType)
        {
            // If several items list the type, the earliest added wins; null comes back when none
            // does.
            return _items.FirstOrDefault(x => x.WorkItemTypes.Contains(entityType));
        }
    }
}
