/*
 * Models sending a submitted item for review as an action-bar entry. The chosen approver is stored
 * in the upstream assignment fields. Unlike the other actions shown, it keeps the role service and
 * the submittal so it can check the additional-reviewer flag on every read. When that flag passes,
 * the recipient, additional approver and CC fields are hidden, the recipient is no longer
 * required, and CanSave accepts the action with no upstream recipient. The due date field is
 * always shown, titled with the custom due-from-approver label.
 */
using System;
using System.Threading.Tasks;

using Field.Models;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Sync;
using Field.Mobile.SubmittalModule.Enums;
using Field.Mobile.SubmittalModule.Extensions;
using Field.Mobile.SubmittalModule.Models;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.Views;
using Prism.Commands;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
    public class SendForReviewAction : SubmittalActionBarAction
    {
        private readonly SubmittalCustomFieldLabels _submittalCustomFieldLabels;
        /// <summary>
        /// Kept beyond construction because _IsAdditionalReviewer calls the role service on each
        /// property read.
        /// </summary>
        private readonly ISubmittalRoleService _submittalRoleService;
        /// <summary>
        /// The stored reference lets _IsAdditionalReviewer read the submittal's current
        /// ActionAuthorization rather than a value taken at construction.
        /// </summary>
        private readonly Submittal _submittal;

        public SendForReviewAction(ISubmittalRoleService submittalRoleService, Submittal submittal, ISubmittalNavigationService submittalNavigationService, int state, SubmittalCustomActionLabels submittalCustomActionLabels, SubmittalCustomFieldLabels submittalCustomFieldLabels)
        {
            _submittalRoleService = submittalRoleService;
            _submittal = submittal;

            Image = SVGResourcePaths.RateReview;
            ImageTint = Colors.BritetecGray;
            ActionText = submittalCustomActionLabels.SendForReview;
            ActionType = (int)SubmittalWorkflowActionType.readyforreview;
            ProjectItemIdentifier = new ProjectItemIdentifier(submittal);
            CurrentState = state;

            Command = new DelegateCommand(async () => await submittalNavigationService.PushSubmittalActionPage(new ProjectIdentifier(submittal), this));

            // Treats a null submittal as flags 0 when checking CanSendForReview.
            IsEnabled = _submittalRoleService.CheckActionAuthForUser(submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.CanSendForReview);

            _submittalCustomFieldLabels = submittalCustomFieldLabels;
        }

        /// <summary>
        /// Evaluated on every access rather than cached; a null submittal is checked as flags 0.
        /// </summary>
        private bool _IsAdditionalReviewer => _submittalRoleService.CheckActionAuthForUser(_submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.IsAdditionalReviewer);
        public override bool IsDueDateFieldVisible => true;
        public override string DueDateTitle => _submittalCustomFieldLabels.DueFromApprover;
        public override bool IsToAssignmentVisible => !_IsAdditionalReviewer;
        /// <summary>
        /// Tied to visibility, so a hidden recipient field can never block the form as required.
        /// </summary>
        public override bool IsToAssignmentRequired => IsToAssignmentVisible;
        public override string ToAssignmentTitle => _submittalCustomFieldLabels.Approver;
        public override bool AreAdditionalApproversVisible => !_IsAdditionalReviewer;
        public override bool AreCCsVisible => !_IsAdditionalReviewer;
        public override DateTime? GetDueDateTimeFromAction(SubmittalWorkflowAction submittalWorkflowAction)
        {
            // Unwraps the stored approver due date to a DateTime, or returns null when the action
            // or the date is absent.
            return submittalWorkflowAction?.ApproverDueDate?.DateTime;
        }

        public override async Task<Assignment> GetToAssignment(SubmittalWorkflowAction submittalWorkflowAction, IAssignmentService assignmentService)
        {
            // Reads the upstream fields, matching where BuildWorkflowActionUpdate writes the
            // approver; with no upstream id it returns null without a service call.
            return submittalWorkflowAction?.UpstreamAssignmentId.HasValue ?? false ? await assignmentService.GetAssignment(submittalWorkflowAction.UpstreamAssignmentId, submittalWorkflowAction.UpstreamAssignmentType) : null;
        }

        public override SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime)
        {
            var submittalWorkflowAction = base.BuildWorkflowActionUpdate(toAssignment, additionalAssignment, dateTime);
            // The approver goes to the upstream fields, not the downstream ones used by release
            // and respond.
            submittalWorkflowAction.UpstreamAssignmentId = toAssignment?.AssignmentId;
            submittalWorkflowAction.UpstreamAssignmentType = toAssignment?.AssignmentType ?? 0;
            return submittalWorkflowAction;
        }
        public override bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false)
        {
            // An additional reviewer can always save, even with a null action; anyone else needs
            // an upstream recipient. For example, with the flag false and UpstreamAssignmentId
            // null, the result is false.
            return _IsAdditionalReviewer || (submittalWorkflowAction?.UpstreamAssignmentId.HasValue ?? false);
        }
        /// <summary>
        /// True gives the in-progress telemetry name and false the completed one.
        /// </summary>
        public override string GetTelemetryAction(bool isInitialAction = true) => isInitialAction ? SubmittalConstants.ReviewingSubmittal : SubmittalConstants.ReviewedSubmittal;
    }
}
