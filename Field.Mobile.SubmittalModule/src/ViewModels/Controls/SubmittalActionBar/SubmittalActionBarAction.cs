/*
 * Default action-bar action for submittals: it holds display and command state and supplies base
 * workflow behavior that specific actions override. The virtual properties hide the due date,
 * status code, additional assignment, reviewers and approvers, and show a required To assignment
 * and the CCs. The virtual methods resolve the To assignment from the workflow action's item owner
 * and give no additional assignment or due date. They pass workflow actions through unchanged,
 * always allow saving, and build an update carrying only the item id and action type.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.SubmittalModule.Sync.Processors;
using Field.Models;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
    public class SubmittalActionBarAction : ISubmittalActionBarAction
    {
        public string Image { get; set; }
        public Color ImageTint { get; set; }
        public ICommand Command { get; set; }
        public string ActionText { get; set; }
        public bool IsEnabled {get; set; }
        public int ActionType { get; set; }
        public int CurrentState { get; set; }
        public ProjectItemIdentifier ProjectItemIdentifier {get; set;}

        public virtual bool IsDueDateFieldVisible => false;
        public virtual string DueDateTitle => string.Empty;
        public virtual bool IsStatusCodeVisible => false;
        public virtual string ToAssignmentTitle => string.Empty;
        public virtual bool IsToAssignmentRequired => true;
        public virtual bool IsToAssignmentVisible => true;
        public virtual string AdditionalAssignmentTitle => string.Empty;
        public virtual bool IsAdditionalAssignmentRequired => false;
        public virtual bool IsAdditionalAssignmentVisible => false;
        public virtual bool AreCCsVisible => true;
        public virtual bool AreAdditionalReviewersVisible => false;
        public virtual bool AreAdditionalApproversVisible => false;

        /// <summary>
        /// Returns null when there is no workflow action or its ItemOwnerAssignmentId has no value.
        /// Otherwise it asks the assignment service for that id together with
        /// ItemOwnerAssignmentType.
        /// </summary>
        public virtual async Task<Assignment> GetToAssignment(SubmittalWorkflowAction submittalWorkflowAction, IAssignmentService assignmentService)
        {
            if (submittalWorkflowAction != null && submittalWorkflowAction.ItemOwnerAssignmentId.HasValue)
            {
                var assignment = await assignmentService.GetAssignment(submittalWorkflowAction.ItemOwnerAssignmentId, submittalWorkflowAction.ItemOwnerAssignmentType);
                return assignment;
            }

            return null;
        }

        /// <summary>
        /// The base action has no additional assignment, in line with IsAdditionalAssignmentVisible
        /// being false.
        /// </summary>
        public virtual async Task<Assignment> GetAdditionalAssignment(SubmittalWorkflowAction submittalWorkflowAction, IAssignmentService assignmentService)
        {
            return null;
        }

        /// <summary>
        /// The base version ignores the assignments and due date and returns the same
        /// workflowAction instance.
        /// </summary>
        public virtual SubmittalWorkflowAction PopulateSubmittalWorkflowActionProperties(SubmittalWorkflowAction workflowAction,
                                                                                         Assignment toAssignment,
                                                                                         AdditionalAssignment additionalAssignment,
                                                                                         DateTime DueDate)
        {
            return workflowAction;
        }

        public virtual DateTime? GetDueDateTimeFromAction(SubmittalWorkflowAction submittalWorkflowAction)
        {
            return null;
        }

        /// <summary>
        /// Ignores its arguments and sets only EntityId, from ProjectItemIdentifier.ItemId, and
        /// WorkflowActionType, from ActionType, so ProjectItemIdentifier should be set before
        /// calling.
        /// </summary>
        public virtual SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime)
        {
            return new SubmittalWorkflowAction
            {
                EntityId = this.ProjectItemIdentifier.ItemId,
                WorkflowActionType = this.ActionType
            };
        }

        /// <summary>
        /// The base rule accepts any workflow action, whatever the value of isInitialCheck.
        /// </summary>
        public virtual bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false)
        {
            return true;
        }

        /// <summary>
        /// An empty string means the base action supplies no telemetry action name.
        /// </summary>
        public virtual string GetTelemetryAction(bool isInitialAction = true)
        {
            return string.Empty;
        }
    }
}
