/*
 * Models the respond step on a submitted item as an action-bar entry. The constructor wires its
 * display fields and a command that pushes the shared action page with this object. It enables the
 * entry only if the submittal's authorization flags pass the CanRespond check. The recipient,
 * titled with the custom Submitter label, travels in the downstream assignment id and type, as in
 * the release action. The date passed to BuildWorkflowActionUpdate is stored as the approver due
 * date.
 */
using System;
using System.Threading.Tasks;

using Field.Models;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Sync;
using Field.Mobile.SubmittalModule.Models;
using Field.Mobile.SubmittalModule.Enums;
using Field.Mobile.SubmittalModule.Extensions;
using Field.Mobile.SubmittalModule.Views;
using Field.Mobile.SubmittalModule.Services.Interfaces;

using Prism.Navigation;
using Prism.Commands;
using Prism.Common;
using Prism.Events;
using Field.Strings;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
    public class RespondAction :  SubmittalActionBarAction
    {
        private readonly SubmittalCustomFieldLabels _submittalCustomFieldLabels;

        public RespondAction(ISubmittalRoleService submittalRoleService, Submittal submittal, ISubmittalNavigationService submittalNavigationService, int state, SubmittalCustomFieldLabels submittalCustomFieldLabels)
        {
            Image = SVGResourcePaths.Reply;
            ImageTint = Colors.BritetecBlue;
            // The label is a fixed localized string rather than a custom action label, which is
            // why this constructor takes no SubmittalCustomActionLabels.
            ActionText = SubmittalLocalization.Respond;
            ActionType = (int)SubmittalWorkflowActionType.respond;
            ProjectItemIdentifier = new ProjectItemIdentifier(submittal);
            CurrentState = state;

            // The ProjectIdentifier is created when the command runs, from the submittal captured
            // by the lambda.
            Command = new DelegateCommand(async () => await submittalNavigationService.PushSubmittalActionPage(new ProjectIdentifier(submittal), this));

            // A null submittal is checked as flags 0 against CanRespond.
            IsEnabled = submittalRoleService.CheckActionAuthForUser(submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.CanRespond);

            _submittalCustomFieldLabels = submittalCustomFieldLabels;
        }

        public override string ToAssignmentTitle => _submittalCustomFieldLabels.Submitter;


        public override async Task<Assignment> GetToAssignment(SubmittalWorkflowAction submittalWorkflowAction, IAssignmentService assignmentService)
        {
            // Returns null without a service call when the action is null or has no downstream id.
            return submittalWorkflowAction?.DownstreamAssignmentId.HasValue ?? false ? await assignmentService.GetAssignment(submittalWorkflowAction.DownstreamAssignmentId, submittalWorkflowAction.DownstreamAssignmentType) : null;
        }

        public override SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime)
        {
            var submittalWorkflowAction = base.BuildWorkflowActionUpdate(toAssignment, additionalAssignment, dateTime);
            // A null recipient leaves the downstream id null and the type 0, and CanSave then
            // rejects the action.
            submittalWorkflowAction.DownstreamAssignmentId = toAssignment?.AssignmentId;
            submittalWorkflowAction.DownstreamAssignmentType = toAssignment?.AssignmentType ?? 0;
            // The date is copied as given, so a null date clears the approver due date on the
            // returned action.
            submittalWorkflowAction.ApproverDueDate = dateTime;
            return submittalWorkflowAction;
        }
        public override bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false)
        {
            // Saving needs a downstream recipient; a null action is never savable.
            return submittalWorkflowAction?.DownstreamAssignmentId.HasValue ?? false;
        }
        /// <summary>
        /// Chooses the in-progress or the completed telemetry name.
        /// </summary>
        public override string GetTelemetryAction(bool isInitialAction = true) => isInitialAction ? SubmittalConstants.RespondingSubmittal : SubmittalConstants.RespondedSubmittal;
    }
}
