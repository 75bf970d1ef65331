/*
 * Defines the reject entry of the action bar, whose form depends on two inputs: the state captured
 * at construction and whether the current user holds the IsAdditionalApprover flag. An additional
 * approver sees no status code, assignee, additional reviewers or CCs, and can save from InReview
 * without choosing anyone. For other users, only InReview shows and requires a reviewer, whom
 * BuildWorkflowActionUpdate stores as item owner and CanSave checks.
 */
using Field.DTOs.Interfaces;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Sync;
using Field.Mobile.SubmittalModule.Enums;
using Field.Mobile.SubmittalModule.Models;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using System;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
    public class RejectAction : SubmittalActionBarAction
    {
        readonly SubmittalCustomFieldLabels _submittalCustomFieldLabels;
        /// <summary>
        /// Held for _isAdditionalApprover, which asks the role service again on every read rather
        /// than caching the result.
        /// </summary>
        readonly ISubmittalRoleService _submittalRoleService;
        readonly Field.Models.Submittal _submittal;
        /// <summary>
        /// A null submittal passes 0 as the authorization value.
        /// </summary>
        bool _isAdditionalApprover => _submittalRoleService.CheckActionAuthForUser(_submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.IsAdditionalApprover);

        /// <summary>
        /// IsEnabled depends on the CanReject flag and is fixed at construction, unlike the
        /// additional-approver check, which is recomputed.
        /// </summary>
        public RejectAction(ISubmittalRoleService submittalRoleService, Field.Models.Submittal submittal, ISubmittalNavigationService submittalNavigationService, int state, SubmittalCustomActionLabels submittalCustomActionLabels, SubmittalCustomFieldLabels submittalCustomFieldLabels)
        {
            _submittalRoleService = submittalRoleService;
            _submittal = submittal;
            Image = SVGResourcePaths.Cancel;
            ImageTint = Colors.BritetecGray;
            ActionText = submittalCustomActionLabels.Reject;
            ActionType = (int)SubmittalWorkflowActionType.reject;
            ProjectItemIdentifier = new ProjectItemIdentifier(submittal);
            CurrentState = state;
            Command = new DelegateCommand(async () => await submittalNavigationService.PushSubmittalActionPage(new Common.Sync.ProjectIdentifier(submittal), this));
            IsEnabled = submittalRoleService.CheckActionAuthForUser(submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.CanReject);
            _submittalCustomFieldLabels = submittalCustomFieldLabels;
        }
        /// <summary>
        /// Hidden for an additional approver and shown for every other user in every state.
        /// </summary>
        public override bool IsStatusCodeVisible => !_isAdditionalApprover;
        /// <summary>
        /// A reviewer is required only when rejecting from InReview and the user is not an
        /// additional approver.
        /// </summary>
        public override bool IsToAssignmentRequired => CurrentState == (int)SubmittalState.InReview && !_isAdditionalApprover;

        public override string ToAssignmentTitle => _submittalCustomFieldLabels.Reviewer;

        /// <summary>
        /// From Issued the assignee field is hidden, which matches BuildWorkflowActionUpdate
        /// leaving every assignment unset outside InReview.
        /// </summary>
        public override bool IsToAssignmentVisible => CurrentState != (int)SubmittalState.Issued && !_isAdditionalApprover;

        /// <summary>
        /// For a user who is not an additional approver, additional reviewers appear exactly when
        /// the reviewer is required, because both use the same InReview test.
        /// </summary>
        public override bool AreAdditionalReviewersVisible => CurrentState == (int)SubmittalState.InReview && !_isAdditionalApprover;

        public override bool AreCCsVisible => !_isAdditionalApprover;

		public override SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime)
		{
			SubmittalWorkflowAction workflowAction = base.BuildWorkflowActionUpdate(toAssignment, additionalAssignment, dateTime);

			// Only the InReview state records the picked reviewer as item owner; in other states
			// any selection is dropped.
			if (CurrentState == (int)SubmittalState.InReview)
			{
				workflowAction.ItemOwnerAssignmentId = toAssignment?.AssignmentId;
				workflowAction.ItemOwnerAssignmentType = toAssignment?.AssignmentType ?? 0;
			}

			return workflowAction;
		}

		/// <summary>
		/// Example: in InReview, a user who is not an additional approver and has
		/// ItemOwnerAssignmentId null gets false, while an additional approver gets true. In
		/// Issued, any input, including null, gives true. isInitialCheck is ignored.
		/// </summary>
		public override bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false)
		{
			switch ((SubmittalState)CurrentState)
			{
				case SubmittalState.InReview:
					// An additional approver can save from InReview without an item owner; every
					// other state can always save.
					return _isAdditionalApprover || submittalWorkflowAction?.ItemOwnerAssignmentId != null;
				default:
					return true;
			}
		}

		/// <summary>
		/// Returns the in-progress telemetry name when isInitialAction is true and the completed
		/// name otherwise.
		/// </summary>
		public override string GetTelemetryAction(bool isInitialAction = true)
		{
			return isInitialAction
				? SubmittalConstants.RejectingSubmittal
				: SubmittalConstants.RejectedSubmittal;
		}
	}
}
