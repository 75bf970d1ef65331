/*
 * Reads a project's drawing data for the mobile client and fetches the remote drawing list over
 * REST. Most local reads link the caller's token with the service's own `Token`, swallow
 * cancellation and return an empty list or null. Drawing lists are reordered by sort-order keys,
 * and within each group by sheet number using `DrawingSheetNumberComparer_String`.
 * `GetDrawingForProjectArea` filters the sorted output of `GetDrawingListAsync`.
 * `IsAreasAvailable` reads the project settings. `ReviseDrawing` writes annotations into the
 * current version, marks it for sending and records a telemetry event.
 */
using Field.DTOs;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Comparers;
using Field.Mobile.DrawingModule.Enums;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Models;
using Field.Models.Drawings;
using Field.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using BRITETEC.DrawingMgmt.Parsing.Drawings;
using BRITETEC.DrawingMgmt.Parsing.Models;
using DralaRix.Storage;
using DralaRix.Telemetry;

namespace Field.Mobile.DrawingModule.Services
{
	/// <inheritdoc cref="IDrawingService"/>
	public class DrawingService : BaseService, IDrawingService
	{
		/// <summary>
		/// Unity fills these `[Dependency]` properties by property injection after construction, so
		/// they stay null on an instance not resolved through the container.
		/// </summary>
		[Dependency]
		public IConnectionService ConnectionService { get; set; }

		[Dependency]
		public IRestService RestService { get; set; }

		[Dependency]
		public IDrawingManagementRepository DrawingRepository { get; set; }

		[Dependency]
		public IDrawingVersionRepository DrawingVersionRepository { get; set; }

		[Dependency]
		public IDrawingDisciplineRepository DrawingDisciplineRepository { get; set; }

		[Dependency]
		public ICustomAnnotationRepository CustomAnnotationRepository { get; set; }

		[Dependency]
		public IDrawingSetRepository DrawingSetRepository { get; set; }

		[Dependency]
		public IDrawingProjectSettingsRepository DrawingProjectSettingsRepository { get; set; }

		[Dependency]
		public IDrawingRevisionRepository DrawingRevisionRepository { get; set; }

		/// <inheritdoc cref="IDrawingService.GetDrawingSetsAsync(long, CancellationToken)"/>
		public async Task<List<DrawingSet>> GetDrawingSetsAsync(long projectId, CancellationToken token = default)
		{
			// Starts as an empty list, so a cancelled call returns an empty list rather than null.
			var result = new List<DrawingSet>();
			// The linked source cancels when either the caller's token or the service's `Token` is
			// cancelled, and the `using` block disposes it.
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{
				try
				{
					// Throwing here sends an already-cancelled request to the swallowing catch
					// before the repository is queried.
					linkedCts?.Token.ThrowIfCancellationRequested();
					result = await DrawingSetRepository.GetDrawingSets(projectId, linkedCts.Token);
				}
				catch (OperationCanceledException) { }
			}
			return result;
		}

		/// <inheritdoc cref="IDrawingService.GetDrawingAsync(long, CancellationToken)"/>
		public async Task<DrawingItem> GetDrawingAsync(long drawingId, CancellationToken token = default)
		{
			// Stays null when cancelled.
			DrawingItem drawing = null;
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{
				try
				{
					linkedCts?.Token.ThrowIfCancellationRequested();
					drawing = await DrawingRepository.GetDrawingByIdAsync(drawingId, linkedCts.Token).ConfigureAwait(false);
				}
				catch (OperationCanceledException) { }
			}
			return drawing;
		}

		/// <inheritdoc cref="IDrawingService.GetDrawingDisciplinesAsync(long, CancellationToken)"/>
		public async Task<List<DrawingDiscipline>> GetDrawingDisciplinesAsync(long projectId, CancellationToken token = default)
		{
			var result = new List<DrawingDiscipline>();
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{
				try
				{
					linkedCts?.Token.ThrowIfCancellationRequested();
					result = await DrawingDisciplineRepository.GetDrawingDisciplines(projectId, linkedCts.Token);
				}
				catch (OperationCanceledException) { }
			}
			return result;
		}

		/// <inheritdoc cref="IDrawingService.GetDrawingDisciplineAsync(long, CancellationToken)"/>
		public async Task<DrawingDiscipline> GetDrawingDisciplineAsync(long disciplineId, CancellationToken token = default)
		{
			// Stays null when cancelled.
			DrawingDiscipline drawingDiscipline = null;
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{
				try
				{
					linkedCts?.Token.ThrowIfCancellationRequested();
					drawingDiscipline = await DrawingDisciplineRepository.GetDrawingDiscipline(disciplineId, linkedCts.Token);
				}
				catch (OperationCanceledException) { }
			}
			return drawingDiscipline;
		}

		/// <inheritdoc cref="IDrawingService.GetDrawingListAsync(long, CancellationToken)"/>
		public virtual async Task<List<DrawingItem>> GetDrawingListAsync(long projectId, CancellationToken token = default)
		{
			var drawings = new List<DrawingItem>();
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{

				try
				{
					linkedCts?
						.Token
						.ThrowIfCancellationRequested();

					// The comparer orders sheet-number strings inside each discipline group.
					var drawingsComparer = new DrawingSheetNumberComparer_String();

					drawings = await DrawingRepository.GetDrawings(projectId, linkedCts.Token).ConfigureAwait(false);
					// `GroupBy` keeps groups in order of first appearance, so the preceding
					// `OrderBy` fixes the discipline order. For example, sort orders 2, 1, 1 give
					// the group for 1 first, then the group for 2, each sorted by sheet number.
					drawings = drawings.OrderBy(x => x.DrawingDisciplineKey.SortOrder)
						.GroupBy(x => x.DrawingDisciplineKey.SortOrder)
						.SelectMany(y => y.OrderBy(z => z.SheetNumber, drawingsComparer).ToList())
						.ToList();

				}
				catch (OperationCanceledException) { }
			}

			return drawings;
		}

		/// <inheritdoc cref="IDrawingService.GetDrawingListAsync(long, CancellationToken)"/>
		public virtual async Task<List<DrawingItem>> GetDrawingByAreasListAsync(long projectId, CancellationToken token = default)
		{
			var drawings = new List<DrawingItem>();
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{

				// Any exception is swallowed here, not only cancellation. The caller gets whatever
				// `drawings` held when it was thrown: empty, or the unsorted repository list.
				try
				{
					linkedCts?
						.Token
						.ThrowIfCancellationRequested();

					drawings = await DrawingRepository.GetDrawingsByAreas(projectId, linkedCts.Token).ConfigureAwait(false);
					var drawingsComparer = new DrawingSheetNumberComparer_String();

					// Area groups are not sorted first, so they appear in the order the repository
					// returns them. Inside a group, the sort by discipline is stable, so the
					// earlier sheet-number order survives as the tie-break within each discipline.
					drawings = drawings.GroupBy(x => x.DrawingAreaKey.SortOrder)
						.Select(y => {
							var orderedByName = y.OrderBy(z => z.SheetNumber, drawingsComparer).ToList();
							var orderedDiscipline =  orderedByName.OrderBy(z => z.DrawingDisciplineKey.SortOrder);
							return orderedDiscipline;
						})
						.SelectMany(x => x).ToList();

				}
				catch (Exception) { }
			}

			return drawings;
		}

		/// <summary>
		/// Returns drawings for one area and discipline, grouped by area sort order in order of
		/// first appearance and sorted by sheet number within each group. Any failure returns the
		/// list as it stood.
		/// </summary>
		public async Task<List<DrawingItem>> GetDrawingByDisciplineListAsync(long projectId, long drawingAreaId, long drawingDisciplineId, CancellationToken token = default)
		{
			var drawings = new List<DrawingItem>();
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{

				try
				{
					linkedCts?
						.Token
						.ThrowIfCancellationRequested();

					drawings = await DrawingRepository
						.GetDrawingsByDiscipline(projectId, drawingAreaId, drawingDisciplineId, linkedCts.Token)
						.ConfigureAwait(false);
					var drawingsComparer = new DrawingSheetNumberComparer_String();

					drawings = drawings.GroupBy(x => x.DrawingAreaKey.SortOrder)
						.Select(y => y.OrderBy(z => z.SheetNumber, drawingsComparer))
						.SelectMany(x => x).ToList();

				}
				catch (Exception) { }
			}

			return drawings;
		}

		/// <inheritdoc cref="IDrawingService.GetDrawingItemBySheetNumberAsync(string, ProjectIdentifier, CancellationToken)"/>
		public async Task<List<DrawingItem>> GetDrawingItemBySheetNumberAsync(string sheetNumber, ProjectIdentifier projectIdentifier, CancellationToken token = default)
		{
			// Stays null when the sheet number or project identifier is empty, on cancellation, or
			// on any logged error.
			List<DrawingItem> drawing = null;
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{
				try
				{
					linkedCts?.Token.ThrowIfCancellationRequested();

					// Both inputs must be usable before the repository is queried: a non-empty
					// sheet number and a project identifier other than `ProjectIdentifier.Empty`.
					if ((false == String.IsNullOrEmpty(sheetNumber))
						&& (!ProjectIdentifier.Empty.Equals(projectIdentifier)))
					{
						drawing = await DrawingRepository.GetDrawingsBySheetNumber(sheetNumber, projectIdentifier, linkedCts.Token).ConfigureAwait(false);
					}
				}
				catch (OperationCanceledException) { }
				catch (Exception ex)
				{
					Logger?.Log($"[ERROR] [{nameof(GetDrawingItemBySheetNumberAsync)}] - Type: {ex.GetType()} - Message: {ex.Message}");
				}
			}

			return drawing;
		}

		/// <summary>
		/// Returns null for null or whitespace input and an empty string when parsing does not
		/// succeed. On success it returns the parsed "SheetNumber" value with trailing dashes and
		/// spaces trimmed, e.g. "A-101 -" becomes "A-101".
		/// </summary>
		private string ExtractSheetNumber(string filename)
		{
			if (null == filename || String.IsNullOrWhiteSpace(filename))
				return null;

			DrawingParserFactory factory = new DrawingParserFactory();
			IDrawingParser parser = factory.GetParser(DrawingParserType.Default);
			var result = parser.ParseFromFileName(filename);

			string sheetNumber = String.Empty;
			// Any status other than Success or Error is logged as an unknown error.
			if (result.Status == DrawingParserStatus.Success)
			{
				sheetNumber = result.Values["SheetNumber"]?.ToString();
				sheetNumber = sheetNumber.TrimEnd(new char[] { '-', ' ' });
			}
			else if (result.Status == DrawingParserStatus.Error)
			{
				Logger?.Log($"[ERROR] [{nameof(ExtractSheetNumber)}] - {result.Error.Reason} - {result.Error.Message}");
			}
			else
			{
				Logger?.Log($"[ERROR] [{nameof(ExtractSheetNumber)}] - Unknown error");
			}
			return sheetNumber;
		}


		/// <summary>
		/// Uses only the caller's token, not the linked one. Returns null on cancellation.
		/// </summary>
		public async Task<DrawingProjectSettings> GetDrawingProjectSettings(long projectId, CancellationToken token = default)
		{
			try
			{
				token.ThrowIfCancellationRequested();
				var projectSettings = await DrawingProjectSettingsRepository.ReadProjectSettingsByProjectId(projectId, token).ConfigureAwait(false);

				return projectSettings;
			}
			catch (OperationCanceledException) { }

			return null;
		}

		/// <summary>
		/// Exceptions are logged but not rethrown, and the method returns nothing, so a caller
		/// cannot tell whether the version was saved.
		/// </summary>
		public async Task ReviseDrawing(DrawingItem drawing, string annotations, CancellationToken token = default)
		{
			try
			{
				token.ThrowIfCancellationRequested();
				// A drawing without a current version is looked up with id 0.
				var versionId = drawing.CurrentVersionId ?? 0;
				var version = await DrawingVersionRepository.GetDrawingVersionById(versionId, token);
				version.MarkForSending();
				version.Annotations = annotations;
				// The version's send state and annotations are persisted before telemetry, so the
				// event is only tracked after the upsert completes.
				await DrawingVersionRepository.Upsert(version, token);
				var sendLog = new Dictionary<string, string>()
				{
					{ "ItemClientId", drawing.ClientId.ToString() },
				};
				Telemetry.TrackEvent("Common",
											"DrawingService",
											"ReviseDrawing",
											sendLog);
			}
			catch (OperationCanceledException) { }
			catch (Exception ex)
			{
				Logger?.Log($"[EXCEPTION] - [DrawingService.ReviseDrawing] - " + ex.Message);
			}

		}

		/// <summary>
		/// Returns the current version's `HasSendError` flag. The result is false when there is no
		/// version id, no stored version, or the call is cancelled.
		/// </summary>
		public async Task<bool> HasNewVersion(DrawingItem drawing, CancellationToken token = default)
		{
			var hasNewVersion = false;

			try
			{
				token.ThrowIfCancellationRequested();
				var versionId = drawing.CurrentVersionId ?? 0;
				if (versionId == 0) return false;
				var version = await DrawingVersionRepository.GetDrawingVersionById(versionId, token);
				if (null != version)
					hasNewVersion = version.HasSendError;
			}
			catch (OperationCanceledException) { }

			return hasNewVersion;
		}

		public async Task<(DrawingResponseState State, IEnumerable<DrawingItem> Drawings)> GetRemoteDrawingListAsync(ProjectIdentifier projectIdentifier, CancellationToken token = default)
		{
			// Defaults to Failed, which stays the result for unhandled status codes, such as a
			// server error, and for caught exceptions.
			var response = (DrawingResponseState.Failed, (IEnumerable<DrawingItem>)null);

			// Being offline is checked before the identifier, so an offline call with an empty
			// identifier reports Offline.
			if (false == ConnectionService.IsOnline())
				return (DrawingResponseState.Offline, null);

			if (projectIdentifier.Equals(ProjectIdentifier.Empty))
				return (DrawingResponseState.Failed, null);

			try
			{
				token.ThrowIfCancellationRequested();

				// The endpoint is the project's drawings route, built with the versioned-endpoint
				// form.
				var uri = new TeamUriBuilder()
						  .ProjectEndpoint(projectIdentifier)
						  .Drawings()
						  .BuildVersionedEndpoint();
				var remoteResponse = await RestService.GetMobileResponse<List<ExpandedDrawingDto>>(uri, token);
				if (remoteResponse.HttpStatusCode == System.Net.HttpStatusCode.Unauthorized)
				{
					response = (DrawingResponseState.Unauthorised, null);
				}
				else if (remoteResponse.HttpStatusCode == System.Net.HttpStatusCode.NotFound)
				{
					response = (DrawingResponseState.NotFound, null);
				}
				else if (remoteResponse.HttpStatusCode.IsSuccessfulStatusCode())
				{
					// A successful status with a null body counts as Failed. Otherwise each DTO is
					// mapped through `DrawingItem.MapFromDto`. Because `Select` is lazy, the
					// mapping runs when the caller enumerates the result, outside this try block.
					if (null == remoteResponse.Result)
						response = (DrawingResponseState.Failed, null);
					else
						response = (DrawingResponseState.Success, remoteResponse.Result.Select(x => DrawingItem.MapFromDto(x)));
				}

			}
			catch (OperationCanceledException)
			{
				Logger?.Log($"[REQUEST CANCELLED] - {nameof(GetRemoteDrawingListAsync)} - Project: {projectIdentifier}");
			}
			catch (Exception ex)
			{
				Logger?.Log($"[EXCEPTION] - {nameof(GetRemoteDrawingListAsync)} - {ex.GetType()} - {ex.Message}");
			}

			return response;
		}

		/// <summary>
		/// True only when settings exist and their `Features` contain the string "Areas". A
		/// cancelled settings read yields false.
		/// </summary>
		public async Task<bool> IsAreasAvailable(long projectId, CancellationToken token)
		{
			var _settings = await GetDrawingProjectSettings(projectId, token);
			if (null == _settings)
				return false;

			if (false == _settings.Features.Contains("Areas"))
				return false;

			return true;
		}

		/// <summary>
		/// Only the caller's token is checked up front, though the linked token is passed on. `??`
		/// keeps the empty list when the repository returns null.
		/// </summary>
		public async Task<List<DrawingRevision>> GetRevisionsByDrawingId(long id, CancellationToken token = default)
		{
			var revisions = new List<DrawingRevision>();

			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{
				try
				{
					token.ThrowIfCancellationRequested();
					revisions = await DrawingRevisionRepository.GetDrawingRevisions(id, linkedCts.Token) ?? revisions;
				}
				catch (OperationCanceledException) { }
			}

			return revisions;
		}

		/// <summary>
		/// Builds on `GetDrawingListAsync`, including any override of that virtual method, so the
		/// result keeps its discipline and sheet-number ordering.
		/// </summary>
		public async Task<List<DrawingItem>> GetDrawingForProjectArea(long projectId, long? drawingAreaId, CancellationToken token = default)
		{
			var areaDrawings = new List<DrawingItem>();
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{
				try
				{
					token.ThrowIfCancellationRequested();

					var allDrawings = await GetDrawingListAsync(projectId, linkedCts.Token);

					// This is a nullable comparison, so a null `drawingAreaId` selects drawings
					// whose `DrawingAreaId` is also null.
					areaDrawings = allDrawings
										.Where(x => x.DrawingAreaId == drawingAreaId)
										.ToList();
				}
				catch (OperationCanceledException) { }
			}

			return areaDrawings;
		}
	}
}
