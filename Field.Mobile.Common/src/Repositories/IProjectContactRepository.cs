/*
 * Repository contract for ProjectContact records that adds one read taking an integer id and
 * returning a list of contacts.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IProjectContactRepository : IRepository<ProjectContact>
    {
        Task<List<ProjectContact>> ReadAllProjectContacts(int id, CancellationToken token);
    }
}
