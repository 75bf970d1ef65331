using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Drawings;

namespace Field.Mobile.DrawingModule.Services.Interfaces
{
    /// <summary>
    /// Local access to custom annotations and to the RFIs, submittals and issues linked to them.
    /// </summary>
    public interface ICustomAnnotationService
    {
        /// <summary>
        /// Returns the customannotations for the provided version id async.
        /// </summary>
        /// <param name="versionId">Version identifier.</param>
        /// <param name="token">Token.</param>
        Task<List<CustomAnnotation>> GetCustomAnnotationsForVersion(
            long versionId,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Deletes the custom annotations by version.
        /// </summary>
        /// <returns>The custom annotations by version.</returns>
        /// <param name="versionId">Version identifier.</param>
        /// <param name="customAnnotations">Custom annotations.</param>
        /// <param name="token">Token.</param>
        Task<int> DeleteCustomAnnotationsByVersion(
            long versionId,
            List<CustomAnnotation> customAnnotations,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets the deleted custom annotations for a version.
        /// </summary>
        /// <returns>The deleted custom annotations.</returns>
        /// <param name="versionId">Version identifier.</param>
        /// <param name="token">Token.</param>
        Task<List<CustomAnnotation>> GetDeletedCustomAnnotations(
            long versionId,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Inserts the or update custom annotations.
        /// </summary>
        /// <returns>The or update custom annotations.</returns>
        /// <param name="customAnnotations">Custom annotations.</param>
        /// <param name="token">Token.</param>
        Task<int> InsertOrUpdateCustomAnnotations(
            List<CustomAnnotation> customAnnotations,
            CancellationToken token = default(CancellationToken));

        /// <summary>
		/// Gets the related rfi async.
		/// </summary>
		/// <returns>The related rfi async.</returns>
		/// <param name="itemIdentifier">Item identifier.</param>
		/// <param name="token">Token.</param>
		Task<Rfi> GetRelatedRfiByClientId(
            ProjectItemIdentifier itemIdentifier,
            CancellationToken token = default(CancellationToken));

        /// <summary>
		/// Gets the related submittal async.
		/// </summary>
		/// <returns>The related submittal async.</returns>
		/// <param name="itemIdentifier">Item identifier.</param>
		/// <param name="token">Token.</param>
		Task<Submittal> GetRelatedSubmittal(
            ProjectItemIdentifier itemIdentifier,
            CancellationToken token = default(CancellationToken));

        /// <summary>
		/// Gets the related issue async.
		/// </summary>
		/// <returns>The related issue async.</returns>
		/// <param name="itemIdentifier">Item identifier.</param>
		/// <param name="token">Token.</param>
		Task<Issue> GetRelatedIssue(
            ProjectItemIdentifier itemIdentifier,
            CancellationToken token = default(CancellationToken));
    }
}
