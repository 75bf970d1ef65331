/*
 * Wraps the custom annotation repository and the RFI, submittal and issue repositories behind one
 * service, so drawing code can read, delete and upsert the annotations of a drawing version and
 * load the item an annotation links to. Unity injects the repositories as properties, and they
 * must be set before any method runs. Each method checks its token, then awaits a single
 * repository call. It swallows cancellation silently and logs any other exception, so callers get
 * an empty list, zero or null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Models;
using Field.Models.Drawings;
using Unity;

namespace Field.Mobile.DrawingModule.Services
{
    /// <summary>
    /// Uses Logger and Token from BaseService; Logger is null-checked on every use, so logging is
    /// skipped when none is set.
    /// </summary>
    public class CustomAnnotationService : BaseService, ICustomAnnotationService
    {
        [Dependency]
        public ICustomAnnotationRepository CustomAnnotationRepository { get; set; }
        [Dependency]
        public IRfiRepository RfiRepository { get; set; }
        [Dependency]
        public ISubmittalRepository SubmittalRepository { get; set; }
        [Dependency]
        public IIssueRepository IssueRepository { get; set; }

        /// <summary>
        /// On cancellation or failure the caller receives a new empty list, so an empty result does
        /// not tell "no annotations" apart from an error.
        /// </summary>
        public async Task<List<CustomAnnotation>> GetCustomAnnotationsForVersion(long versionId, CancellationToken token = default(CancellationToken))
        {
            try
            {
                // Checked before the repository call, so an already-cancelled request skips the
                // read and falls through to the empty-list return.
                token.ThrowIfCancellationRequested();
                return await CustomAnnotationRepository.GetCustomAnnotationsByVersionId(versionId, token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger?.Log($"[CustomAnnotationService][GetCustomAnnotationsForVersion] - Exception - {ex.Message}");
            }

            return new List<CustomAnnotation>();
        }

        /// <summary>
        /// Passes both the version id and the list to the repository and returns its count
        /// unchanged; 0 comes back on cancellation or failure, so 0 can mean nothing was deleted or
        /// that the call did not complete.
        /// </summary>
        public async Task<int> DeleteCustomAnnotationsByVersion(long versionId, List<CustomAnnotation> customAnnotations, CancellationToken token = default(CancellationToken))
        {
            try
            {
                token.ThrowIfCancellationRequested();
                return await CustomAnnotationRepository.DeleteCustomAnnotationsByVersionId(versionId, customAnnotations, token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger?.Log($"[CustomAnnotationService][DeleteCustomAnnotationsByVersion] - Exception - {ex.Message}");
            }

            return 0;
        }

        public async Task<int> InsertOrUpdateCustomAnnotations(List<CustomAnnotation> newCustomAnnotations, CancellationToken token)
        {
            // Links the caller's token with the service-wide Token so the upsert stops if either
            // is cancelled; the using block disposes the linked source only after the awaited call
            // finishes.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Only the caller's token is checked here; cancellation of the service-wide
                    // Token reaches the repository only through the linked token.
                    token.ThrowIfCancellationRequested();
                    await CustomAnnotationRepository.UpsertAll(newCustomAnnotations, linkedCts.Token);
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                    Logger?.Log($"[CustomAnnotationService][InsertOrUpdateCustomAnnotations] - Exception - {ex.Message}");
                }

                return 0;
            }
        }

        /// <summary>
        /// Reads the annotations that the repository reports as deleted for the version; failure
        /// and cancellation yield an empty list, as in GetCustomAnnotationsForVersion.
        /// </summary>
        public async Task<List<CustomAnnotation>> GetDeletedCustomAnnotations(long versionId, CancellationToken token = default(CancellationToken))
        {
            try
            {
                token.ThrowIfCancellationRequested();
                return await CustomAnnotationRepository.GetDeletedCustomAnnotationsByVersionId(versionId, token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger?.Log($"[CustomAnnotationService][GetDeletedCustomAnnotations] - Exception - {ex.Message}");
            }

            return new List<CustomAnnotation>();
        }

        public async Task<Rfi> GetRelatedRfiByClientId(ProjectItemIdentifier itemIdentifier, CancellationToken token = default(CancellationToken))
        {
            // Starts as null so a cancelled or failed read returns null; callers must null-check
            // the RFI, and the submittal and issue lookups below follow the same rule.
            Rfi rfi = null;

            try
            {
                token.ThrowIfCancellationRequested();
                rfi = await RfiRepository.ReadExpandedRfi(itemIdentifier, token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger?.Log($"[CustomAnnotationService][GetRelatedRfiByClientId] - Exception - {ex.Message}");
            }

            return rfi;
        }

        /// <summary>
        /// Same pattern as the RFI lookup, using the submittal repository.
        /// </summary>
        public async Task<Submittal> GetRelatedSubmittal(ProjectItemIdentifier itemIdentifier, CancellationToken token = default(CancellationToken))
        {
            Submittal submittal = null;

            try
            {
                token.ThrowIfCancellationRequested();
                submittal = await SubmittalRepository.ReadExpandedSubmittal(itemIdentifier, token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger?.Log($"[CustomAnnotationService][GetRelatedSubmittal] - Exception - {ex.Message}");
            }

            return submittal;
        }

        /// <summary>
        /// Same pattern again, using the issue repository.
        /// </summary>
        public async Task<Issue> GetRelatedIssue(ProjectItemIdentifier itemIdentifier, CancellationToken token = default(CancellationToken))
        {
            Issue issue = null;

            try
            {
                token.ThrowIfCancellationRequested();
                issue = await IssueRepository.ReadExpandedIssue(itemIdentifier, token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger?.Log($"[CustomAnnotationService][GetRelatedIssue] - Exception - {ex.Message}");
            }

            return issue;
        }
    }
}
