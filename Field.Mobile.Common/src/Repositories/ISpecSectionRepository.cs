/*
 * Declares storage for spec sections, listed per project or read by id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface ISpecSectionRepository : IRepository<SpecSection>
    {
        Task<List<SpecSection>> GetSpecSectionsByProjectId(int projectId, CancellationToken token);
        /// <summary>
        /// The id parameter is nullable long.
        /// </summary>
        Task<SpecSection> GetSpecSectionById(long? specSectionId, CancellationToken token);
    }
}
