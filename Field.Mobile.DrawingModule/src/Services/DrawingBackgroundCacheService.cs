/*
 * Keeps a local copy of the current version file for every drawing in the projects chosen in
 * settings. EnqueueDrawings gathers the current versions of those drawings and keeps the ones
 * whose blob record is absent, or whose file is neither on disk nor downloading. It asks the
 * server for their blob URLs project by project, hands those URLs to the background download
 * service and then saves a blob record for each one. GetLocalFilePath resolves a version to its
 * downloaded file through that record. RemoveObsoleteFiles drops each record and file that no
 * current version points to.
 */
using AutoMapper.Internal;
using Field.DTOs;
using Field.DTOs.Drawings;
using BlobDto = Field.DTOs.Drawings.BlobDto;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.BackgroundDownload;
using static Field.Mobile.Common.Services.FileCacheService;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Models.Drawings;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Field.Mobile.DrawingModule.Services
{
	public class DrawingBackgroundCacheService : IDrawingBackgroundCacheService
	{
		private readonly ISettingsService _settingsService;
		private readonly IDrawingManagementRepository _drawingRepository;
		private readonly IDrawingVersionRepository _versionRepository;
		private readonly IRestService _restService;
		private readonly IUrlDownloadService _urlDownloadService;
		private readonly IDrawingBlobRepository _drawingBlobRepository;

		public DrawingBackgroundCacheService(ISettingsService settingsService,
											 IDrawingManagementRepository drawingRepository,
											 IDrawingVersionRepository versionRepository,
											 IRestService restService,
											 IUrlDownloadService urlDownloadService,
											 IDrawingBlobRepository drawingBlobRepository)
		{
			_settingsService = settingsService;
			_drawingRepository = drawingRepository;
			_versionRepository = versionRepository;
			_restService = restService;
			_urlDownloadService = urlDownloadService;
			_drawingBlobRepository = drawingBlobRepository;
		}

		/// <summary>
		/// Does nothing when every required version is already satisfied, or when the download
		/// service reports that a setup is already under way. Versions left out are found again on
		/// the next call, because no blob record was written for them.
		/// </summary>
		public async Task EnqueueDrawings(CancellationToken cancellationToken)
		{
			var versionsToEnqueue = await GetVersionsToEnqueue(cancellationToken);

			if (versionsToEnqueue.Any() && !_urlDownloadService.IsSettingUpDownload())
			{
				// Begin creating the downalod session in the event it does not already exist.
				_urlDownloadService.SetupBackgroundDownload(new DownloadOptions());

				// The count is the number of versions, known before any blob URL has been fetched.
				await _urlDownloadService.SetInitialDownloadCount(versionsToEnqueue?.Count() ?? 0).ConfigureAwait(false);
			
				// Materialised once, so the URL list and the saved records below come from the
				// same set of DTOs.
				var blobList = (await FetchBlobDtos(versionsToEnqueue, cancellationToken)).ToList();
				

				// Prepare url list
				var blobUrls = blobList.Select(blob => blob.SAS).ToList();

				// Download blobs
				await _urlDownloadService.DownloadFiles(blobUrls, _settingsService.GetIsDrawingCacheWifiOnly());

				// save blob DTO/drawing objects in blob sass table
				await _drawingBlobRepository.CreateAll(blobList.Select(BlobFromDto).ToList(), cancellationToken);
			}
		}

		/// <summary>
		/// Returns the required versions minus those already backed by a blob record whose file is
		/// on disk or still downloading.
		/// </summary>
		private async Task<List<DrawingVersion>> GetVersionsToEnqueue(CancellationToken cancellationToken)
		{
			var requiredVersions = await GetRequiredDrawingVersions(cancellationToken);
			var unsatisfiedVersions = await GetUnsatisfiedVersions(requiredVersions, cancellationToken);
			return unsatisfiedVersions;
		}

		/// <summary>
		/// Versions with no blob record come first in the result, followed by versions whose record
		/// exists but whose file is gone.
		/// </summary>
		private async Task<List<DrawingVersion>> GetUnsatisfiedVersions(IEnumerable<DrawingVersion> requiredVersions, CancellationToken cancellationToken)
		{
			var existingBlobs = await _drawingBlobRepository.ReadAll(cancellationToken);
			var versionsWithBlob = MatchVersionsToBlobs(requiredVersions, existingBlobs, out var versionsWithoutExistingBlob);

			var unsatisfiedVersions = new List<DrawingVersion>(versionsWithoutExistingBlob);

			// Only versions that already have a record need a file check; the rest are queued
			// regardless.
			var versionsWitheMissingFile = await BlobsWhereFileIsMissing(versionsWithBlob);

			foreach (var (version, blob) in versionsWitheMissingFile)
			{
				// Add this version to the download queue
				unsatisfiedVersions.Add(version);

				// Remove record from local database so that it no longer considered to satisfy a blob record
				await _drawingBlobRepository.Delete(blob, cancellationToken);
			}

			return unsatisfiedVersions;
		}

		/// <summary>
		/// Reads the current version of each drawing in parallel with Task.WhenAll. Drawings
		/// without a CurrentVersionId are skipped, so they are never required or cached.
		/// </summary>
		private async Task<IEnumerable<DrawingVersion>> GetRequiredDrawingVersions(CancellationToken cancellationToken)
		{
			var drawingsToEnqueue = await GetDrawingsToEnqueue(cancellationToken);
			var currentVersions = await Task.WhenAll(drawingsToEnqueue
				.Where(d => d.CurrentVersionId.HasValue)
				.Select(d => _versionRepository.Read(d.CurrentVersionId.Value, cancellationToken)));
			return currentVersions;
		}

		/// <summary>
		/// Partitions the versions by matching version.BlobId to a record Id, with a linear search
		/// for each version. Example: versions with BlobId 5 and 7, checked against records 5 and
		/// 9, give the pair (version 5, record 5) as the result and put version 7 in
		/// versionsWithoutExistingBlob; record 9 is ignored here.
		/// </summary>
		private List<(DrawingVersion Version, DrawingBlob blob)> MatchVersionsToBlobs(IEnumerable<DrawingVersion> currentVersions, List<DrawingBlob> existingBlobs, out List<DrawingVersion> versionsWithoutExistingBlob)
		{
			versionsWithoutExistingBlob = new List<DrawingVersion>();
			var versionsWithBlob = new List<(DrawingVersion Version, DrawingBlob blob)>();
			foreach (var version in currentVersions)
			{
				// Look for the blob associated with the blobId of the version
				var blob = existingBlobs.FirstOrDefault(b => b.Id == version.BlobId);

				// If there is no associated blob, this version needs to be enqueued
				if (blob == null)
				{
					versionsWithoutExistingBlob.Add(version);
				}
				else
				{
					versionsWithBlob.Add((version, blob));
				}
			}

			return versionsWithBlob;
		}

		/// <summary>
		/// Keeps a pair only when the download service has no path for its SAS URL and the URL is
		/// not downloading, so an in-flight download is not queued twice. Each pair costs two
		/// awaited calls, made one pair after another.
		/// </summary>
		private async Task<IEnumerable<(DrawingVersion, DrawingBlob)>> BlobsWhereFileIsMissing(IEnumerable<(DrawingVersion Version, DrawingBlob blob)> versionsWithBlob)
		{
			var result = new List<(DrawingVersion, DrawingBlob)>();
			foreach (var (version, blob) in versionsWithBlob)
			{
				// Check if the file exists and is not currently downloading
				var blobSas = blob.SAS;
				var blobMissingOrInProgress = await _urlDownloadService.GetFilePathByUrl(blobSas) == null;
				var blobInProgress = await _urlDownloadService.CheckIfUrlIsDownloading(blobSas);

				if (blobMissingOrInProgress && !blobInProgress)
				{
					result.Add((version, blob));
				}
			}

			return result;
		}

		/// <summary>
		/// Loads drawings one project at a time and concatenates them; an empty project list yields
		/// no drawings.
		/// </summary>
		private async Task<IEnumerable<DrawingItem>> GetDrawingsToEnqueue(CancellationToken cancellationToken)
		{
			var projectIds = _settingsService.GetDrawingCacheProjectIds();

			var drawings = Enumerable.Empty<DrawingItem>();
			foreach (var projectId in projectIds)
			{
				var projectDrawings = await _drawingRepository.GetDrawings(projectId, cancellationToken);
				drawings = drawings.Concat(projectDrawings);
			}

			return drawings;
		}

		/// <summary>
		/// Sends one request for each project, because the endpoint is built from a project
		/// identifier. A group whose response has an error is skipped, so its versions get neither
		/// a download nor a record in this pass.
		/// </summary>
		private async Task<IEnumerable<BlobDto>> FetchBlobDtos(List<DrawingVersion> versionsToEnqueue, CancellationToken cancellationToken)
		{
			var blobs = Enumerable.Empty<BlobDto>();
			var groupedVersions = versionsToEnqueue.GroupBy(GetProjectId);
			foreach (var versionGroup in groupedVersions)
			{
				var blobsResponse = await GetBlobsForVersionIds(versionGroup.Key, versionGroup.Select(v => v.Id), cancellationToken);
				if (!blobsResponse.HasError)
				{
					blobs = blobs.Concat(blobsResponse.Result);
				}
			}

			return blobs;
		}

		/// <summary>
		/// Grouping key for FetchBlobDtos; a null version maps to ProjectIdentifier.Empty instead
		/// of throwing.
		/// </summary>
		private static ProjectIdentifier GetProjectId(DrawingVersion version)
		{
			if (version == null)
			{
				return ProjectIdentifier.Empty;
			}

			return new ProjectIdentifier
			{
				EnterpriseId = (int)version.EnterpriseId,
				BusinessUnitId = version.BusinessUnitId,
				ProjectId = (int)version.ProjectId
			};
		}

		/// <summary>
		/// Stamps the record with the UTC time at which it was queued.
		/// </summary>
		private static DrawingBlob BlobFromDto(BlobDto dto)
		{
			var b = DrawingBlob.MapFromDto(dto);
			b.QueuedDateTime = TimeProvider.Current.UtcNow;
			return b;
		}

		/// <summary>
		/// Posts the version ids to the project's blobsForVersions endpoint; FetchBlobDtos checks
		/// the error flag on the wrapped response.
		/// </summary>
		private async Task<MobileResponse<List<BlobDto>>> GetBlobsForVersionIds(ProjectIdentifier projectId, IEnumerable<long> versionIds, CancellationToken cancellationToken)
		{
			var requestUrl = RequestUriBuilder.BuildEndpoint(projectId, "drawingManagement/blobsForVersions");
			var mobileRequest = versionIds.ToList();

			return await _restService.Post<List<long>, MobileResponse<List<BlobDto>>>(requestUrl, mobileRequest, cancellationToken);
		}

		/// <summary>
		/// A missing record and a null or empty path from the download service both give the same
		/// "File not found" error, which the decorator treats as a cache miss.
		/// </summary>
		public async Task<PathResult> GetLocalFilePath(DrawingVersion version)
		{
			// Read the blob from the database
			var localBlob = await _drawingBlobRepository.Read(version.BlobId);

			// Check if we have a local blob record
			if (localBlob != null)
			{
				// Test that the file exists
				var maybeLocalPath = await _urlDownloadService.GetFilePathByUrl(localBlob.SAS);
				if (!string.IsNullOrEmpty(maybeLocalPath))
				{
					return new PathResult(maybeLocalPath, null);
				}
			}

			return new PathResult(null, "File not found");
		}

		/// <summary>
		/// Deletes a record, and then its downloaded file, when no current version in the
		/// configured projects has that BlobId. With no configured projects, every record and file
		/// is removed.
		/// </summary>
		public async Task RemoveObsoleteFiles(CancellationToken cancellationToken)
		{
			var existingBlobs = await _drawingBlobRepository.ReadAll(cancellationToken);
			var currentVersions = (await GetRequiredDrawingVersions(cancellationToken)).ToList();

			foreach (var blob in existingBlobs)
			{
				if (currentVersions.All(v => v.BlobId != blob.Id))
				{
					await _drawingBlobRepository.Delete(blob, cancellationToken);
					await _urlDownloadService.DeleteDownloadedFile(blob.SAS);
				}
			}
		}
	}
}
