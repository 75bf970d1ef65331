/*
 * Defines the reject-and-revise entry of the action bar, which follows the reject rules without
 * any additional-approver case. The state captured at construction shapes the form. InReview shows
 * and requires a reviewer, stores that reviewer as item owner and offers additional reviewers,
 * while Issued hides the reviewer field. BuildWorkflowActionUpdate and CanSave use the same
 * InReview test, so the stored slot and the save check stay in step. The command pushes the shared
 * action page with this instance.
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
    public class RejectCreateRevisionAction : SubmittalActionBarAction
    {
        readonly SubmittalCustomFieldLabels _submittalCustomFieldLabels;

        /// <summary>
        /// IsEnabled is fixed from the CanRejectAndCreateRevision flag; a null submittal passes 0
        /// to the role service.
        /// </summary>
        public RejectCreateRevisionAction(ISubmittalRoleService submittalRoleService, Field.Models.Submittal submittal, ISubmittalNavigationService submittalNavigationService, int state, SubmittalCustomActionLabels submittalCustomActionLabels, SubmittalCustomFieldLabels submittalCustomFieldLabels)
        {
            Image = SVGResourcePaths.Edit;
            ImageTint = Colors.BritetecGray;
            ActionText = submittalCustomActionLabels.RejectAndCreateRevision;
            ActionType = (int)SubmittalWorkflowActionType.rejectAndRevise;
            ProjectItemIdentifier = new ProjectItemIdentifier(submittal);
            CurrentState = state;
            Command = new DelegateCommand(async () => await submittalNavigationService.PushSubmittalActionPage(new Common.Sync.ProjectIdentifier(submittal), this));
            IsEnabled = submittalRoleService.CheckActionAuthForUser(submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.CanRejectAndCreateRevision);

            _submittalCustomFieldLabels = submittalCustomFieldLabels;
        }

        /// <summary>
        /// The status code field is shown in every state and for every user.
        /// </summary>
        public override bool IsStatusCodeVisible => true;
        /// <summary>
        /// The reviewer becomes required only in InReview, and the same condition gates CanSave.
        /// </summary>
        public override bool IsToAssignmentRequired => CurrentState == (int)SubmittalState.InReview;

        /// <summary>
        /// Uses the custom reviewer label in every state, including Issued, where the field is
        /// hidden.
        /// </summary>
        public override string ToAssignmentTitle => _submittalCustomFieldLabels.Reviewer;

        /// <summary>
        /// The field is hidden in Issued; outside InReview, BuildWorkflowActionUpdate ignores
        /// toAssignment anyway.
        /// </summary>
        public override bool IsToAssignmentVisible => CurrentState != (int)SubmittalState.Issued;

        /// <summary>
        /// Additional reviewers follow the same InReview test as the required reviewer, so they
        /// appear only when a reviewer is required.
        /// </summary>
        public override bool AreAdditionalReviewersVisible => CurrentState == (int)SubmittalState.InReview;

        public override SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime)
        {
            SubmittalWorkflowAction workflowAction = base.BuildWorkflowActionUpdate(toAssignment, additionalAssignment, dateTime);

            // The selected reviewer becomes the item owner only from InReview; a null selection
            // leaves the id null and the type 0.
            if (CurrentState == (int)SubmittalState.InReview)
            {
                workflowAction.ItemOwnerAssignmentId = toAssignment?.AssignmentId;
                workflowAction.ItemOwnerAssignmentType = toAssignment?.AssignmentType ?? 0;
            }

            return workflowAction;
        }

        /// <summary>
        /// Example: in InReview, a null ItemOwnerAssignmentId or a null action gives false, and a
        /// stored id gives true. In Issued or any other state the result is true whatever is
        /// passed. isInitialCheck is ignored.
        /// </summary>
        public override bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false)
        {
            // Outside InReview, saving is always allowed because no assignee is used.
            return CurrentState == (int)SubmittalState.InReview ? submittalWorkflowAction?.ItemOwnerAssignmentId != null : true;
        }

        /// <summary>
        /// Returns the in-progress telemetry name when isInitialAction is true and the completed
        /// name otherwise.
        /// </summary>
        public override string GetTelemetryAction(bool isInitialAction = true)
        {
            return isInitialAction
                ? SubmittalConstants.RejectingAndRevisingSubmittal
                : SubmittalConstants.RejectedAndRevisedSubmittal;
        }
    }
}
