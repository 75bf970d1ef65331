/*
 * Defines the approve action in the submittal action bar. The constructor sets its icon, tint,
 * label, workflow type and current state. It enables the action from the submittal's authorization
 * flags, and its command opens the submittal action page with this action. Whether the user is an
 * additional approver decides what the action page asks for. An additional approver sees no status
 * code, reviewer, additional reviewers or CCs, and can always save. Anyone else must pick a
 * reviewer, who becomes the item owner in the built workflow update.
 */
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Style;
using Field.Mobile.SubmittalModule.Enums;
using Field.Mobile.SubmittalModule.Models;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Prism.Commands;
using System;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
    public class ApproveAction : SubmittalActionBarAction
    {
        private readonly SubmittalCustomFieldLabels _submittalCustomFieldLabels;
        private readonly ISubmittalRoleService _submittalRoleService;
        private readonly Submittal _submittal;

        /// <summary>
        /// Evaluated on every read, so it follows the submittal's current flags; a null submittal
        /// is checked with 0 flags.
        /// </summary>
        private bool _isAdditionalApprover => _submittalRoleService.CheckActionAuthForUser(_submittal?.ActionAuthorization ?? 0,
            SubmittalActionAuthorization.IsAdditionalApprover);

        public ApproveAction(ISubmittalRoleService submittalRoleService, Submittal submittal, ISubmittalNavigationService submittalNavigationService, int state, SubmittalCustomActionLabels submittalCustomActionLabels, SubmittalCustomFieldLabels submittalCustomFieldLabels)
        {
            _submittalRoleService = submittalRoleService;
            _submittal = submittal;

            Image = SVGResourcePaths.Check;
            ImageTint = Colors.BritetecGreen300;
            ActionText = submittalCustomActionLabels.Approve;
            ActionType = (int)SubmittalWorkflowActionType.approve;
            ProjectItemIdentifier = new Common.Sync.ProjectItemIdentifier(submittal);
            CurrentState = state;
            Command = new DelegateCommand(async () => await submittalNavigationService.PushSubmittalActionPage(
                    new Common.Sync.ProjectIdentifier(submittal), this));

            // Uses the CanApprove flag, unlike the additional-approver check above; with a null
            // submittal the flags passed are 0.
            IsEnabled = submittalRoleService.CheckActionAuthForUser(submittal?.ActionAuthorization ?? 0,
                SubmittalActionAuthorization.CanApprove);
            _submittalCustomFieldLabels = submittalCustomFieldLabels;
        }

        public override bool IsStatusCodeVisible => !_isAdditionalApprover;

        public override bool IsToAssignmentVisible => !_isAdditionalApprover;

        /// <summary>
        /// Required exactly when shown, so additional approvers, who never see the reviewer field,
        /// are not blocked by it.
        /// </summary>
        public override bool IsToAssignmentRequired => IsToAssignmentVisible;

        public override string ToAssignmentTitle => _submittalCustomFieldLabels.Reviewer;

        public override bool AreAdditionalReviewersVisible => !_isAdditionalApprover;

        public override bool AreCCsVisible => !_isAdditionalApprover;

        public override SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime)
        {
            var workflowAction = base.BuildWorkflowActionUpdate(toAssignment, additionalAssignment, dateTime);

            // The chosen reviewer becomes the item owner. Without one, the id stays null and the
            // type becomes 0.
            workflowAction.ItemOwnerAssignmentId = toAssignment?.AssignmentId;
            workflowAction.ItemOwnerAssignmentType = toAssignment?.AssignmentType ?? 0;

            return workflowAction;
        }

        public override bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false)
        {
            // Pairs with BuildWorkflowActionUpdate: for a regular approver, the update saves only
            // once a reviewer has been chosen and copied into ItemOwnerAssignmentId.
            return _isAdditionalApprover || submittalWorkflowAction?.ItemOwnerAssignmentId != null;
        }

        /// <summary>
        /// Picks the approving name when the action starts and the approved name otherwise.
        /// </summary>
        public override string GetTelemetryAction(bool isInitialAction = true)
            => isInitialAction ? Common.Constants.SubmittalConstants.ApprovingSubmittal : Common.Constants.SubmittalConstants.ApprovedSubmittal;
    }
}
