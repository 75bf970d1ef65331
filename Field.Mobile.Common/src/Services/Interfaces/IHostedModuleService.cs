/*
 * Declares a registry of IHostedModuleItem entries: adding one, enumerating all, and fetching the
 * item for a WorkItemEntityType.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using System.Collections.Generic;
using Unity;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IHostedModuleService
    {
        void AddModuleItem(IHostedModuleItem item);

        IEnumerable<IHostedModuleItem> GetModuleItems();

        IHostedModuleItem GetModuleItemForType(WorkItemEntityType entityType);
    }
}
