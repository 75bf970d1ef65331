/*
 * Defines the issue entry of the action bar, which assigns a submitter and a due date from the
 * submitter. The submitter is written to the downstream slot and read back from it by
 * GetToAssignment. The date goes to SubmitterDueDate and is read back by GetDueDateTimeFromAction,
 * so a stored action round-trips into the same form fields. CanSave requires only the submitter.
 */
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
	public class IssueAction : SubmittalActionBarAction
	{
		readonly SubmittalCustomFieldLabels _submittalCustomFieldLabels;

		/// <summary>
		/// IsEnabled is fixed from the CanIssue flag; a null submittal passes 0 to the role
		/// service.
		/// </summary>
		public IssueAction(ISubmittalRoleService submittalRoleService, Field.Models.Submittal submittal, ISubmittalNavigationService submittalNavigationService, int state, SubmittalCustomActionLabels submittalCustomActionLabels, SubmittalCustomFieldLabels submittalCustomFieldLabels)
		{
			Image = SVGResourcePaths.SolidUser;
			ImageTint = Colors.BritetecGray;
			ActionText = submittalCustomActionLabels.Issue;
			ActionType = (int)SubmittalWorkflowActionType.issue;
			ProjectItemIdentifier = new ProjectItemIdentifier(submittal);
			CurrentState = state;
			Command = new DelegateCommand(async () => await submittalNavigationService.PushSubmittalActionPage(new Common.Sync.ProjectIdentifier(submittal), this));
			IsEnabled = submittalRoleService.CheckActionAuthForUser(submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.CanIssue);

			_submittalCustomFieldLabels = submittalCustomFieldLabels;
		}

		/// <summary>
		/// The due date field is always shown for this action, under the custom due-from-submitter
		/// label.
		/// </summary>
		public override bool IsDueDateFieldVisible => true;
		public override string DueDateTitle => _submittalCustomFieldLabels.DueFromSubmitter;

		public override string ToAssignmentTitle => _submittalCustomFieldLabels.Submitter;

		/// <summary>
		/// Returns the DateTime part of the stored SubmitterDueDate, or null when the action or its
		/// date is null.
		/// </summary>
		public override DateTime? GetDueDateTimeFromAction(SubmittalWorkflowAction submittalWorkflowAction)
		{
			return submittalWorkflowAction?.SubmitterDueDate?.DateTime;
		}

		/// <summary>
		/// Looks up the submitter only when a downstream id is stored; otherwise it returns null
		/// without calling the service.
		/// </summary>
		public override async Task<Assignment> GetToAssignment(SubmittalWorkflowAction submittalWorkflowAction, IAssignmentService assignmentService)
		{
			return submittalWorkflowAction?.DownstreamAssignmentId != null ? await assignmentService.GetAssignment(submittalWorkflowAction.DownstreamAssignmentId, submittalWorkflowAction.DownstreamAssignmentType) : null;
		}

		/// <summary>
		/// The submitter fills the downstream slot, and a null choice gives a null id and type 0.
		/// The date is stored as given, so a null date leaves SubmitterDueDate null.
		/// </summary>
		public override SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime)
		{
			SubmittalWorkflowAction workflowAction = base.BuildWorkflowActionUpdate(toAssignment, additionalAssignment, dateTime);

			workflowAction.DownstreamAssignmentId = toAssignment?.AssignmentId;
			workflowAction.DownstreamAssignmentType = toAssignment?.AssignmentType ?? 0;

			workflowAction.SubmitterDueDate = dateTime;


			return workflowAction;
		}

		/// <summary>
		/// The due date is optional; only a downstream id decides, and isInitialCheck is ignored.
		/// </summary>
		public override bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false)
		{
			return submittalWorkflowAction?.DownstreamAssignmentId != null;
		}

		public override string GetTelemetryAction(bool isInitialAction = true)
		{
			return isInitialAction
				? SubmittalConstants.IssuingSubmittal
				: SubmittalConstants.IssuedSubmittal;
		}
	}
}
