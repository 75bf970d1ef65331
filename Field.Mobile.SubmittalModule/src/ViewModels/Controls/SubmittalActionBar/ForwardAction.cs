/*
 * Defines the forward entry of the action bar, whose single assignee lands in a different workflow
 * slot depending on the submittal state captured at construction. ToAssignmentTitle,
 * BuildWorkflowActionUpdate and CanSave each switch on that same state, so changing the mapping in
 * one of them means changing all three. The command pushes the shared action page with this
 * instance. GetToAssignment never reads a stored assignee back, and the additional approver and
 * reviewer lists are offered only in some states.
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
	public class ForwardAction : SubmittalActionBarAction
	{
		readonly SubmittalCustomFieldLabels _submittalCustomFieldLabels;

		/// <summary>
		/// The label is a fixed localized string rather than a custom action label. IsEnabled is
		/// fixed here from the CanForward flag, and a null submittal passes 0 to the role service.
		/// </summary>
		public ForwardAction(ISubmittalRoleService submittalRoleService, Field.Models.Submittal submittal, ISubmittalNavigationService submittalNavigationService, int state, SubmittalCustomFieldLabels submittalCustomFieldLabels)
		{
			Image = SVGResourcePaths.Next;
			ImageTint = Colors.BritetecGray;
			ActionText = SubmittalLocalization.Forward;
			ActionType = (int)SubmittalWorkflowActionType.forward;
			ProjectItemIdentifier = new ProjectItemIdentifier(submittal);
			CurrentState = state;
			Command = new DelegateCommand(async () => await submittalNavigationService.PushSubmittalActionPage(new Common.Sync.ProjectIdentifier(submittal), this));
			IsEnabled = submittalRoleService.CheckActionAuthForUser(submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.CanForward);
			_submittalCustomFieldLabels = submittalCustomFieldLabels;
		}

		public override string ToAssignmentTitle
		{
			get
			{
				// The title follows the slot that is filled: Draft goes to the submitter,
				// InReview goes to the approver, and every other state goes to the reviewer as
				// item owner.
				switch ((SubmittalState)CurrentState)
				{
					case SubmittalState.Draft:
						return _submittalCustomFieldLabels.Submitter;
					case SubmittalState.InReview:
						return _submittalCustomFieldLabels.Approver;
					default:
						return _submittalCustomFieldLabels.Reviewer;
				}
			}
		}

		/// <summary>
		/// Additional approvers are offered only when forwarding from InReview, and additional
		/// reviewers only from Issued, InReview or Approved.
		/// </summary>
		public override bool AreAdditionalApproversVisible => CurrentState == (int)SubmittalState.InReview;

		/// <summary>
		/// Draft and every state not listed fall to false, so forwarding from Draft never offers
		/// additional reviewers.
		/// </summary>
		public override bool AreAdditionalReviewersVisible
		{
			get
			{
				switch ((SubmittalState)CurrentState)
				{
					case SubmittalState.Issued:
						return true;
					case SubmittalState.InReview:
						return true;
					case SubmittalState.Approved:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Always completes with null and never calls the assignment service, so no previously
		/// stored assignee is looked up for this action, whatever the state.
		/// </summary>
		public override Task<Assignment> GetToAssignment(SubmittalWorkflowAction submittalWorkflowAction, IAssignmentService assignmentService)
		{
			return Task.FromResult((Assignment)null);
		}

		/// <summary>
		/// A null toAssignment leaves the id null and the type 0 in whichever slot the state
		/// selects. The other two slots are left as the base method returns them.
		/// </summary>
		public override SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime)
		{
			SubmittalWorkflowAction workflowAction = base.BuildWorkflowActionUpdate(toAssignment, additionalAssignment, dateTime);

			// These cases have to stay in step with ToAssignmentTitle and CanSave, because each
			// state reads and writes one slot: Draft uses downstream, InReview uses upstream, and
			// the rest use item owner.
			switch ((SubmittalState)CurrentState)
			{
				case SubmittalState.Draft:
					workflowAction.DownstreamAssignmentId = toAssignment?.AssignmentId;
					workflowAction.DownstreamAssignmentType = toAssignment?.AssignmentType ?? 0;
					break;
				case SubmittalState.InReview:
					workflowAction.UpstreamAssignmentId = toAssignment?.AssignmentId;
					workflowAction.UpstreamAssignmentType = toAssignment?.AssignmentType ?? 0;
					break;
				default:
					workflowAction.ItemOwnerAssignmentId = toAssignment?.AssignmentId;
					workflowAction.ItemOwnerAssignmentType = toAssignment?.AssignmentType ?? 0;
					break;
			}

			return workflowAction;
		}

		/// <summary>
		/// The initial check always returns false, so saving stays blocked until a later check runs
		/// with isInitialCheck false. Example: in InReview, an action with UpstreamAssignmentId set
		/// gives true, but one with only ItemOwnerAssignmentId set gives false.
		/// </summary>
		public override bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false)
		{
			if (isInitialCheck)
				return false;

			switch ((SubmittalState)CurrentState)
			{
				case SubmittalState.Draft:
					return submittalWorkflowAction?.DownstreamAssignmentId != null;
				case SubmittalState.InReview:
					return submittalWorkflowAction?.UpstreamAssignmentId != null;
				default:
					return submittalWorkflowAction?.ItemOwnerAssignmentId != null;
			}
		}

		/// <summary>
		/// Returns the in-progress telemetry name when isInitialAction is true and the completed
		/// name otherwise.
		/// </summary>
		public override string GetTelemetryAction(bool isInitialAction = true)
		{
			return isInitialAction
				? SubmittalConstants.ForwardingSubmittal
				: SubmittalConstants.ForwardedSubmittal;
		}
	}
}
