/*
 * Defines the PDF export entry of the action bar. It is always enabled and sets no workflow action
 * type or project item identifier. Its command opens the PDF generation options page for the
 * submittal, passing true as the second argument.
 */
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Sync;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Prism.Commands;
using System;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
    public class GeneratePdfAction : SubmittalActionBarAction
    {
        public GeneratePdfAction(ISubmittalRoleService submittalRoleService, Field.Models.Submittal submittal, ISubmittalNavigationService submittalNavigationService, int state)
        {
            Image = SVGResourcePaths.FilePDFType;
            ImageTint = Colors.BritetecRed300;
            ActionText = "Export PDF";
            CurrentState = state;
            // The identifier is built from the submittal each time the command runs and is not
            // stored on the action.
            Command = new DelegateCommand(async () => await submittalNavigationService.PushPdfGenerationOptionsPage(new ProjectItemIdentifier(submittal), true));
            IsEnabled = true;
        }

        public override string GetTelemetryAction(bool isInitialAction = true)
        {
            return isInitialAction
                ? SubmittalConstants.GeneratingPDFSubmittal
                : SubmittalConstants.GeneratedPDFSubmittal;
        }
    }
}
