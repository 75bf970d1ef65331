/*
 * Models the submit step as an action-bar entry. The chosen reviewer is written into the item
 * owner assignment fields. The command goes through PushActionPage, which records an item-detail
 * telemetry event with the in-progress name before pushing the shared action page with this
 * object. CanSave then requires an item owner on the action being saved. Additional reviewers are
 * always shown for this action.
 */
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
using System;
using System.Threading.Tasks;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
    /// <summary>
    /// Action offered in the Issued state; the chosen reviewer becomes the item owner.
    /// </summary>
    public class SubmitAction : SubmittalActionBarAction
    {
        private readonly SubmittalCustomFieldLabels _submittalCustomFieldLabels;
        /// <summary>
        /// Kept so PushActionPage can navigate after construction.
        /// </summary>
        private ISubmittalNavigationService _submittalNavigationService;
        /// <summary>
        /// Kept so PushActionPage can log telemetry against the submittal and build its
        /// ProjectIdentifier.
        /// </summary>
        private Submittal _submittal;

        public SubmitAction(ISubmittalRoleService submittalRoleService, Submittal submittal, ISubmittalNavigationService submittalNavigationService, int state, SubmittalCustomActionLabels submittalCustomActionLabels, SubmittalCustomFieldLabels submittalCustomFieldLabels)
        {
            Image = SVGResourcePaths.SolidUser;
            ImageTint = Colors.BritetecGray;
            ActionText = submittalCustomActionLabels.Submit;
            ActionType = (int)SubmittalWorkflowActionType.submit;
            ProjectItemIdentifier = new ProjectItemIdentifier(submittal);
            CurrentState = state;
            _submittalNavigationService = submittalNavigationService;
            _submittal = submittal;
            // Routing through PushActionPage rather than calling navigation directly means every
            // tap logs telemetry before the page opens.
            Command = new DelegateCommand(async () => await PushActionPage());

            // A null submittal is checked as flags 0 against CanSubmit.
            IsEnabled = submittalRoleService.CheckActionAuthForUser(submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.CanSubmit);

            _submittalCustomFieldLabels = submittalCustomFieldLabels;
        }

        public override string ToAssignmentTitle => _submittalCustomFieldLabels.Reviewer;
        public override bool AreAdditionalReviewersVisible => true;

        /// <summary>
        /// Telemetry comes first, then navigation; with a null submittal the ?. skips the event but
        /// the page is still pushed.
        /// </summary>
        public async Task PushActionPage()
        {
            _submittal?.AddTelemetryEvent("ItemDetail", GetTelemetryAction());
            await _submittalNavigationService.PushSubmittalActionPage(new ProjectIdentifier(_submittal), this);
        }

        public override SubmittalWorkflowAction BuildWorkflowActionUpdate(Assignment toAssignment, Assignment additionalAssignment, DateTime? dateTime)
        {
            var submittalWorkflowAction = base.BuildWorkflowActionUpdate(toAssignment, additionalAssignment, dateTime);
            // The reviewer becomes the item owner, so a null reviewer leaves ItemOwnerAssignmentId
            // null and the type 0.
            submittalWorkflowAction.ItemOwnerAssignmentId = toAssignment?.AssignmentId;
            submittalWorkflowAction.ItemOwnerAssignmentType = toAssignment?.AssignmentType ?? 0;
            return submittalWorkflowAction;
        }
        public override bool CanSave(SubmittalWorkflowAction submittalWorkflowAction, bool isInitialCheck = false)
        {
            // Savable only with an item owner set; a null action is not savable.
            return submittalWorkflowAction?.ItemOwnerAssignmentId.HasValue ?? false;
        }

        /// <summary>
        /// Chooses the in-progress or the completed telemetry name.
        /// </summary>
        public override string GetTelemetryAction(bool isInitialAction = true) => isInitialAction ? SubmittalConstants.SubmitingSubmittal : SubmittalConstants.SubmitedSubmittal;
    }
}
