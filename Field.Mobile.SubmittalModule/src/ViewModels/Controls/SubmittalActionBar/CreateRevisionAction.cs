/*
 * Defines the create-revision entry of the submittal action bar. Unlike the assignee-based
 * actions, its command opens no form. It builds a SubmittalWorkflowAction for the submittal with
 * the revise type and passes it straight to the workflow action service. Only the telemetry names
 * are overridden.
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
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
    public class CreateRevisionAction : SubmittalActionBarAction
    {
        public CreateRevisionAction(ISubmittalRoleService submittalRoleService, Field.Models.Submittal submittal, ISubmittalWorkflowActionService submittalWorkflowActionService, int state, SubmittalCustomActionLabels submittalCustomActionLabels)
        {
            Image = SVGResourcePaths.Edit;
            ImageTint = Colors.BritetecGray;
            ActionText = submittalCustomActionLabels.CreateARevision;
            ActionType = (int)SubmittalWorkflowActionType.revise;
            ProjectItemIdentifier = new ProjectItemIdentifier(submittal);
            CurrentState = state;
            // ActionType is read when the command runs, after the constructor has set it to
            // revise, so the created action carries that type.
            Command = new DelegateCommand(async () => await submittalWorkflowActionService.CreateSubmittalWorkflowAction(new SubmittalWorkflowAction(submittal){WorkflowActionType = ActionType}));
            // Enabled only when the submittal's authorization grants CanCreateRevision; a null
            // submittal passes 0.
            IsEnabled = submittalRoleService.CheckActionAuthForUser(submittal?.ActionAuthorization ?? 0, SubmittalActionAuthorization.CanCreateRevision);
        }

        public override string GetTelemetryAction(bool isInitialAction = true)
        {
            return isInitialAction
                ? SubmittalConstants.RevisingSubmittal
                : SubmittalConstants.RevisedSubmittal;
        }
    }
}
