/*
 * Declares how PCOView lists are read for a project, optionally through a PCOListFilter, and how
 * one view is fetched by Guid. The project id here is a long.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.ChangeMgmtModule.Services.Interfaces
{
    public interface IPCOViewService
    {
        Task<List<PCOView>> GetPCOViewsByProjectId(long projectId, CancellationToken token = default(CancellationToken));

        Task<List<PCOView>> GetPCOViewsByProjectIdWithFilter(long projectId, PCOListFilter filter, CancellationToken token = default(CancellationToken));

        Task<PCOView> GetPCOViewById(Guid id, CancellationToken token = default(CancellationToken));
    }
}
