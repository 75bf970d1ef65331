/*
 * Declares access to a project's drawing settings, read as a single DrawingProjectSettings object
 * by long project id.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Threading;
using System.Threading.Tasks;
using Field.Models.Drawings;

namespace Field.Mobile.Common.Repositories
{
	public interface IDrawingProjectSettingsRepository : IRepository<DrawingProjectSettings>
	{
		Task<DrawingProjectSettings> ReadProjectSettingsByProjectId(long projectId, CancellationToken token);
	}
}
