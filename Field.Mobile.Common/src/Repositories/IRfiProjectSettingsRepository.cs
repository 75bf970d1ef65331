/*
 * Declares storage for RFI project settings, read one project at a time and merged from a list of
 * expanded settings DTOs.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface IRfiProjectSettingsRepository : IRepository<RfiProjectSettings>
    {
        Task<RfiProjectSettings> ReadProjectSettingsByProjectId(int projectId, CancellationToken token);

        /// <summary>
        /// Takes the whole DTO list in one call.
        /// </summary>
        Task MergeExpandedRfiProjectSettingsDtos(List<ExpandedRfiProjectSettingsDto> projectSettings, CancellationToken token);
    }
}
