using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Enums;
using Field.Models.Drawings;
using Field.Models.RelationshipManagement;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DrawingModule.Services.Interfaces
{
    /// <summary>
    /// Drawing metadata, versions and relationships, read from local storage or from the server.
    /// </summary>
    public interface IDrawingDataService
    {
        /// <summary>
        /// Determines if there is a newer version available for the specified drawingId
        /// </summary>
        /// <param name="drawingId">Drawing identifier.</param>
        /// <param name="token">Token.</param>
        Task<bool> HasVersionToSync(long drawingId, CancellationToken token = default(CancellationToken));

		/// <summary>
		/// Gets local version custom annotations
		/// </summary>
		/// <param name="projectItemIdentifier">Project item identifier.</param>
		/// <param name="versionId">Version identifier.</param>
		/// <param name="token">Token.</param>
		Task<List<CustomAnnotation>> GetLocalVersionCustomAnnotationsAsync(
            ProjectItemIdentifier projectItemIdentifier,
            long versionId,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Creates a new drawing version async.
        /// </summary>
        /// <returns>The new drawing version async.</returns>
        /// <param name="currentVersion">Current version.</param>
        /// <param name="token">Token.</param>
        Task<(bool wasSaved, DrawingVersion drawingVersion)> CreateNewDrawingVersionAsync(
            DrawingVersion currentVersion,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets remote drawing meta data async.
        /// </summary>
        /// <returns>The remote drawing meta data async.</returns>
        /// <param name="drawingIn">Drawing in.</param>
        /// <param name="waitTimeSeconds">Wait time seconds.</param>
        /// <param name="token">Token.</param>
        Task<(bool success, DrawingContainer drawingContainer)> GetRemoteDrawingMetaDataAsync(
            ProjectItemIdentifier drawingIn,
            uint waitTimeSeconds = 10,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets local drawing meta data async.
        /// </summary>
        /// <returns>The local drawing meta data async.</returns>
        /// <param name="drawingId">Drawing identifier.</param>
        /// <param name="token">Token.</param>
        Task<(bool success, DrawingContainer drawingContainer)> GetLocalDrawingMetaDataAsync(
            long drawingId, 
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Updates the local database async.
        /// </summary>
        /// <returns>The local database async.</returns>
        /// <param name="drawingContainer">Drawing container.</param>
        /// <param name="token">Token.</param>
        Task<bool> UpdateLocalDatabaseAsync(
            DrawingContainer drawingContainer,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Get local relationships
        /// </summary>
        /// <returns>The local relationship.</returns>
        /// <param name="projectIdentifier">Project identifier.</param>
        /// <param name="markupIds">Markup identifiers.</param>
        /// <param name="token">Token.</param>
        Task<List<Relationship>> GetLocalRelationships(
            ProjectIdentifier projectIdentifier,
            List<long> markupIds,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Get remote relationship
        /// </summary>
        /// <returns>The remote relationship.</returns>
        /// <param name="projectItemIdentifier">Project item identifier.</param>
        /// <param name="markupIds">Markup identifiers.</param>
        /// <param name="token">Token.</param>
        Task GetRemoteRelationships(
            ProjectItemIdentifier projectItemIdentifier,
            List<long> markupIds,
			CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets remote relationship
        /// </summary>
        /// <returns>The remote relationship.</returns>
        /// <param name="projectIdentifier">Project identifier.</param>
        /// <param name="markupId">Markup identifier.</param>
        /// <param name="token">Token.</param>
        Task<(bool success, Relationship relationship)> GetRemoteRelationship(
            ProjectIdentifier projectIdentifier,
            long markupId,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Returns names grouped by string key in a concurrent dictionary.
        /// </summary>
        ConcurrentDictionary<string, List<string>> ExtractCustomAnnotationNames(
            IEnumerable<CustomAnnotation> customAnnotations);

        /// <summary>
        /// Fetches all revisions of a drawing from the server.
        /// </summary>
        Task<IEnumerable<DrawingRevision>> GetRemoteDrawingRevisionsAsync(
            DrawingItem drawingItem,
            CancellationToken token = default(CancellationToken));
    }
}
