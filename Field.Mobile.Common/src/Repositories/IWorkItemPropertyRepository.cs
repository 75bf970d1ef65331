/*
 * Declares storage for work item properties, listed for a given WorkItem.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface IWorkItemPropertyRepository:IRepository<WorkItemProperty>
    {
        Task<List<WorkItemProperty>> GetPropertiesForWorkItem(WorkItem item, CancellationToken token);
    }
}
