/*
 * Fetches enterprise-specific custom label strings for submittals from a repository, wraps them in
 * label objects for the "state", "action" and "field" resource types, and turns a submittal state
 * into display text, preferring a custom value over the built-in localized text. Each async method
 * links the caller's token with the inherited Token, so cancellation from either side stops the
 * work. Cancellation is swallowed and produces empty results instead of an exception. The three
 * typed getters all go through GetCustomResourcesByResourceTypeAsync, which fixes the module key
 * to "submittals".
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.SubmittalModule.Models;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Unity;

namespace Field.Mobile.SubmittalModule.Services
{
    public class SubmittalCustomResourceService : BaseService, ISubmittalCustomResourceService
    {
        #region Dependencies

        [Dependency]
        public ICustomResourceStringRepository CustomResourceRepository { get; set; }

        #endregion

        #region Public Methods
        /// <summary>
        /// Reads the custom strings for the "submittals" module and the given resource type. If the
        /// read is cancelled, the empty list created below is returned instead. Exceptions other
        /// than OperationCanceledException still reach the caller.
        /// </summary>
        public async Task<List<CustomResourceString>> GetCustomResourcesByResourceTypeAsync(int enterpriseId, string resourceTypes, CancellationToken ct) {
            List<CustomResourceString> resources = new List<CustomResourceString>();

            CancellationToken token = ct;
            using (CancellationTokenSource linkedCts =
                CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Checking before the repository call means an already-cancelled token returns
                    // the empty list without touching the repository.
                    linkedCts.Token.ThrowIfCancellationRequested();
                    resources = await CustomResourceRepository.ReadCustomResourcesByKey(enterpriseId, "submittals", resourceTypes, linkedCts.Token)
                        .ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
                return resources;
            }
        }

        /// <summary>
        /// The inner call links the tokens again and catches its own cancellation, returning an
        /// empty list. So this catch mostly fires from the check at the top. Either way the caller
        /// gets labels built from an empty list.
        /// </summary>
        public async Task<SubmittalCustomStateLabels> GetSubmittalCustomStateLabelsAsync(int enterpriseId, CancellationToken ct)
        {
            CancellationToken token = ct;
            using (CancellationTokenSource linkedCts =
                CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    List<CustomResourceString> resources = await GetCustomResourcesByResourceTypeAsync(enterpriseId, "state", linkedCts.Token);
                    return new SubmittalCustomStateLabels(resources);

                }
                catch (OperationCanceledException)
                {
                    return new SubmittalCustomStateLabels(new List<CustomResourceString>());
                }
            }
        }

        /// <summary>
        /// Same flow as the state labels, but for the "action" resource type.
        /// </summary>
        public async Task<SubmittalCustomActionLabels> GetSubmittalCustomActionLabels(int enterpriseId, CancellationToken ct)
        {
            CancellationToken token = ct;
            using (CancellationTokenSource linkedCts =
                CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    List<CustomResourceString> resources = await GetCustomResourcesByResourceTypeAsync(enterpriseId, "action", linkedCts.Token);
                    return new SubmittalCustomActionLabels(resources);

                }
                catch (OperationCanceledException)
                {
                    return new SubmittalCustomActionLabels(new List<CustomResourceString>());
                }
            }
        }

        /// <summary>
        /// Same flow as the state labels, but for the "field" resource type.
        /// </summary>
        public async Task<SubmittalCustomFieldLabels> GetSubmittalCustomFieldLabels(int enterpriseId, CancellationToken ct)
        {
            CancellationToken token = ct;
            using (CancellationTokenSource linkedCts =
                CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    List<CustomResourceString> resources = await GetCustomResourcesByResourceTypeAsync(enterpriseId, "field", linkedCts.Token);
                    return new SubmittalCustomFieldLabels(resources);

                }
                catch (OperationCanceledException)
                {
                    return new SubmittalCustomFieldLabels(new List<CustomResourceString>());
                }
            }
        }

        public string GetStateDisplayString(SubmittalState state, List<CustomResourceString> resources)
        {
            // A null resources list is allowed and simply falls through to the defaults. Matching
            // compares PropertyName with the enum member name, so Approved matches "Approved".
            // When names are duplicated, the first match wins.
            CustomResourceString resource = resources?.FirstOrDefault(x => x.PropertyName == state.ToString());
            if (resource != null)
                return resource.CustomValue;

            // Draft takes its text from FieldLocalization, while every other known state uses
            // SubmittalLocalization. Any state not listed here displays as an empty string.
            return state switch
            {
                SubmittalState.Approved => SubmittalLocalization.Approved,
                SubmittalState.Closed => SubmittalLocalization.Closed,
                SubmittalState.Draft => FieldLocalization.Draft,
                SubmittalState.InReview => SubmittalLocalization.InReview,
                SubmittalState.Issued => SubmittalLocalization.Issued,
                SubmittalState.Reissued => SubmittalLocalization.Reissued,
                SubmittalState.Rejected => SubmittalLocalization.Rejected,
                SubmittalState.Submitted => SubmittalLocalization.Submitted,
                _ => string.Empty
                

            };
        }

        #endregion
    }
}
