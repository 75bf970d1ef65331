/*
 * Defines what a submittal action-bar action adds to IActionBarAction: flags and titles deciding
 * which due-date, status-code, assignment, CC, reviewer and approver inputs appear, plus members
 * that read values from a SubmittalWorkflowAction, build an updated one, and check whether it can
 * be saved.
 */
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Threading.Tasks;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
    public interface ISubmittalActionBarAction : IActionBarAction
    {
        bool IsDueDateFieldVisible { get; }

        string DueDateTitle { get; }

        bool IsStatusCodeVisible { get; }

        string ToAssignmentTitle { get; }

        bool IsToAssignmentRequired { get; }

        bool IsToAssignmentVisible { get; }

        string AdditionalAssignmentTitle { get; }

        bool IsAdditionalAssignmentRequired { get; }

        bool IsAdditionalAssignmentVisible { get; }

        bool AreCCsVisible { get; }

        bool AreAdditionalReviewersVisible { get; }

        bool AreAdditionalApproversVisible { get; }

        DateTime? GetDueDateTimeFromAction(SubmittalWorkflowAction submittalWorkflowAction);
        /// <summary>
        /// Both assignment getters are asynchronous and take the assignment service from the caller
        /// rather than holding one.
        /// </summary>
        Task<Assignment> GetToAssignment(SubmittalWorkflowAction submittalWorkflowAction, IAssignmentService assignmentService);
        Task<Assignment> GetAdditionalAssignment(SubmittalWorkflowAction submittalWorkflowAction, IAssignmentService assignmentService);
        /// <summary>
        /// The date is nullable, so an update can be built with no due date.
        /// </summary>
        SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime);
        /// <summary>
        /// Callers that omit isInitialCheck get false.
        /// </summary>
        bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false);

        /// <summary>
        /// Callers that omit isInitialAction get true.
        /// </summary>
        string GetTelemetryAction(bool isInitialAction = true);
    }
}
