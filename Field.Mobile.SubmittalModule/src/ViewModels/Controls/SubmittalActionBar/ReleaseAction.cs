/*
 * Defines the release step of the submittal workflow as one action-bar entry. The constructor sets
 * its icon, label, workflow action type and current state. It enables the entry only when the
 * submittal's authorization flags pass the CanRelease check. Tapping it pushes the shared
 * submittal action page with this object, which can then load the recipient through
 * GetToAssignment, gate saving with CanSave and produce the update with BuildWorkflowActionUpdate.
 * All three use the downstream assignment id and type, so a recipient that is saved can be read
 * back the same way.
 */
using Field.Models;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Events;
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
using Prism.Events;
using Prism.Navigation;
using System;
using System.Threading.Tasks;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
    public class ReleaseAction : SubmittalActionBarAction
    {
          private readonly SubmittalCustomFieldLabels _submittalCustomFieldLabels;

        public ReleaseAction(ISubmittalRoleService submittalRoleService, Submittal submittal, ISubmittalNavigationService submittalNavigationService, int state, SubmittalCustomActionLabels submittalCustomActionLabels, SubmittalCustomFieldLabels submittalCustomFieldLabels)
        {
            Image = SVGResourcePaths.FileUpload;
            ImageTint = Colors.BritetecGray;
            ActionText = submittalCustomActionLabels.Release;
            ActionType = (int)SubmittalWorkflowActionType.release;
            ProjectItemIdentifier = new ProjectItemIdentifier(submittal);
            CurrentState = state;

            // The lambda captures the submittal, and the ProjectIdentifier is built each time the
            // command runs rather than once here; passing this instance gives the page access to
            // the overrides below.
            Command = new DelegateCommand(async () => await submittalNavigationService.PushSubmittalActionPage(new ProjectIdentifier(submittal), this));

            // A null submittal is checked as authorization flags 0, so the constructor still
            // completes and the role service decides the enabled state.
            IsEnabled = submittalRoleService.CheckActionAuthForUser(submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.CanRelease);

            _submittalCustomFieldLabels = submittalCustomFieldLabels;

        }

        /// <summary>
        /// Always shows the status code field for a release.
        /// </summary>
        public override bool IsStatusCodeVisible => true;
        public override string ToAssignmentTitle => _submittalCustomFieldLabels.Submitter;

        public override async Task<Assignment> GetToAssignment(SubmittalWorkflowAction submittalWorkflowAction, IAssignmentService assignmentService)
        {            
            // The lookup runs only when a downstream id is present; a null action or a missing id
            // returns null without calling the assignment service.
            return submittalWorkflowAction?.DownstreamAssignmentId.HasValue ?? false ? await assignmentService.GetAssignment(submittalWorkflowAction.DownstreamAssignmentId, submittalWorkflowAction.DownstreamAssignmentType) : null;
        }


        public override SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime)
        {
            var submittalWorkflowAction = base.BuildWorkflowActionUpdate(toAssignment, additionalAssignment, dateTime);
            // Assigned after the base call, so the chosen recipient replaces any downstream id
            // already on the returned action.
            submittalWorkflowAction.DownstreamAssignmentId = toAssignment?.AssignmentId;
            // With no recipient the type falls back to 0, so the id and the type stay
            // consistent when both are empty.
            submittalWorkflowAction.DownstreamAssignmentType = toAssignment?.AssignmentType ?? 0;

            return submittalWorkflowAction;
        }

        public override bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false)
        {
            // A release is savable only once a downstream recipient is set; a null action counts
            // as not savable.
            return submittalWorkflowAction?.DownstreamAssignmentId.HasValue ?? false;
        }
         /// <summary>
         /// True gives the in-progress telemetry name and false the completed one.
         /// </summary>
         public override string GetTelemetryAction(bool isInitialAction = true) => isInitialAction ? SubmittalConstants.ReleasingSubmittal : SubmittalConstants.ReleasedSubmittal;
    }
}
