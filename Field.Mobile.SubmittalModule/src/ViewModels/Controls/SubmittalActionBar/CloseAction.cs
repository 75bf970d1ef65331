/*
 * Defines the close-and-notify entry of the submittal action bar. The constructor fixes its icon,
 * label, workflow type and enabled flag. Its command pushes the shared action page with this
 * instance. The overrides tie two assignee slots to the form: the submitter choice is written to
 * the downstream slot and the approver choice to the upstream slot, and GetAdditionalAssignment
 * and CanSave read those same slots back. The approver slot is shown, required and checked only
 * when the state captured at construction is Closed.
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
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
	public class CloseAction : SubmittalActionBarAction
	{
		readonly SubmittalCustomFieldLabels _submittalCustomFieldLabels;

		/// <summary>
		/// IsEnabled is evaluated once here from the submittal's ActionAuthorization and the
		/// CanClose flag, and a null submittal passes 0 to the role service. The command passes
		/// this instance to PushSubmittalActionPage, so the pushed page receives this action's
		/// overrides and current state.
		/// </summary>
		public CloseAction(ISubmittalRoleService submittalRoleService, Field.Models.Submittal submittal, ISubmittalNavigationService submittalNavigationService, int state, SubmittalCustomActionLabels submittalCustomActionLabels, SubmittalCustomFieldLabels submittalCustomFieldLabels)
		{
			Image = SVGResourcePaths.Notifications;
			ImageTint = Colors.BritetecGray;
			ActionText = submittalCustomActionLabels.CloseAndNotify;
			ActionType = (int)SubmittalWorkflowActionType.close;
			ProjectItemIdentifier = new ProjectItemIdentifier(submittal);
			CurrentState = state;
			Command = new DelegateCommand(async () => await submittalNavigationService.PushSubmittalActionPage(new Common.Sync.ProjectIdentifier(submittal), this));
			IsEnabled = submittalRoleService.CheckActionAuthForUser(submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.CanClose);

			_submittalCustomFieldLabels = submittalCustomFieldLabels;
		}

		/// <summary>
		/// The approver field appears only when the state captured at construction is Closed.
		/// IsAdditionalAssignmentRequired follows it, so a visible approver field is always
		/// mandatory and a hidden one never is.
		/// </summary>
		public override bool IsAdditionalAssignmentVisible => CurrentState == (int)SubmittalState.Closed;
		public override bool IsAdditionalAssignmentRequired => IsAdditionalAssignmentVisible;

		public override string ToAssignmentTitle => _submittalCustomFieldLabels.Submitter;

		public override string AdditionalAssignmentTitle => _submittalCustomFieldLabels.Approver;

		public override bool AreAdditionalApproversVisible => CurrentState == (int)SubmittalState.Closed;

		public override bool IsStatusCodeVisible => true;

		/// <summary>
		/// The submitter (to) choice goes to the downstream slot and the approver (additional)
		/// choice to the upstream slot. A null choice leaves that slot's id null and its type 0.
		/// </summary>
		public override SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime)
		{
			SubmittalWorkflowAction workflowAction = base.BuildWorkflowActionUpdate(toAssignment, additionalAssignment, dateTime);

			workflowAction.DownstreamAssignmentId = toAssignment?.AssignmentId;
			workflowAction.DownstreamAssignmentType = toAssignment?.AssignmentType ?? 0;

			workflowAction.UpstreamAssignmentId = additionalAssignment?.AssignmentId;
			workflowAction.UpstreamAssignmentType = additionalAssignment?.AssignmentType ?? 0;

			return workflowAction;
		}

		/// <summary>
		/// Reads the approver back from the upstream slot. When no upstream id is stored, or the
		/// action itself is null, the service is not called and null is returned.
		/// </summary>
		public override async Task<Assignment> GetAdditionalAssignment(SubmittalWorkflowAction submittalWorkflowAction, IAssignmentService assignmentService)
		{
			return submittalWorkflowAction?.UpstreamAssignmentId != null ? await assignmentService.GetAssignment(submittalWorkflowAction.UpstreamAssignmentId, submittalWorkflowAction.UpstreamAssignmentType) : null;
		}

		/// <summary>
		/// A submitter is always needed and the approver only in Closed; isInitialCheck is ignored.
		/// Example: in Closed with downstream set but upstream null this returns false, while in
		/// any other state a downstream id alone gives true.
		/// </summary>
		public override bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false)
		{
			return (CurrentState != (int)SubmittalState.Closed || submittalWorkflowAction?.UpstreamAssignmentId != null) && submittalWorkflowAction?.DownstreamAssignmentId != null;
		}

		public override string GetTelemetryAction(bool isInitialAction = true)
		{
			return isInitialAction
				? SubmittalConstants.ClosingSubmittal
				: SubmittalConstants.ClosedSubmittal;
		}
	}
}
