/*
 * Supplies the set of workflow actions offered for a submittal in a given state. The constructor
 * stores the submittal, the services and the custom label sets. GetActionBarActions then maps a
 * state number to a fixed, ordered array of action objects, passing those stored values into each
 * constructor. It builds new instances on every call. Because the actions shown read the
 * submittal's authorization flags in their constructors, each call reflects the flags at that
 * moment.
 */
using Field.Models;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.SubmittalModule.Models;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using System;
using System.Collections.Generic;


namespace Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar
{
    public class SubmittalActionBar : IActionBar
    {
        private SubmittalCustomActionLabels SubmittalCustomActionLabels { get; set; }

        private readonly ISubmittalRoleService _submittalRoleService;

        private readonly ISubmittalNavigationService _submittalNavigationService;

        private readonly ISubmittalWorkflowActionService _submittalWorkflowActionService;

        private readonly Submittal _submittal;

        private readonly SubmittalCustomActionLabels _submittalCustomActionLabels;

        private readonly SubmittalCustomFieldLabels _submittalCustomFieldLabels;

        /// <summary>
        /// Holds the services and labels only to pass them to the actions, so each one must be set
        /// before GetActionBarActions is called.
        /// </summary>
        public SubmittalActionBar(Submittal submittal, ISubmittalNavigationService submittalNavigationService, ISubmittalRoleService submittalRoleService, ISubmittalWorkflowActionService submittalWorkflowActionService, SubmittalCustomActionLabels submittalCustomActionLabels, SubmittalCustomFieldLabels submittalCustomFieldLabels)
        {
            _submittal = submittal;
            _submittalRoleService = submittalRoleService;
            _submittalNavigationService = submittalNavigationService;
            _submittalWorkflowActionService = submittalWorkflowActionService;
            _submittalCustomActionLabels = submittalCustomActionLabels;
            _submittalCustomFieldLabels = submittalCustomFieldLabels;
        }

        /// <summary>
        /// The returned array is fixed in size, so callers can read and replace items but Add or
        /// Remove on the IList throws NotSupportedException.
        /// </summary>
        public IList<IActionBarAction> GetActionBarActions(int state)
        {
            // Any int casts to the enum, so values outside the named cases reach default rather
            // than failing here.
            switch ((SubmittalState)state)
            {
                // A draft offers Issue, then PDF generation; PDF generation is last in every state
                // that has actions.
                case SubmittalState.Draft:
                    return new ISubmittalActionBarAction[]{
                        new IssueAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomActionLabels, _submittalCustomFieldLabels),
                        new GeneratePdfAction(_submittalRoleService, _submittal, _submittalNavigationService, state)
                    };
                // Issued and Reissued share one list, in which Submit precedes Forward.
                case SubmittalState.Issued:
                case SubmittalState.Reissued:
                    return new ISubmittalActionBarAction[]{
                        new SubmitAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomActionLabels, _submittalCustomFieldLabels),
                        new ForwardAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomFieldLabels),
                        new GeneratePdfAction(_submittalRoleService, _submittal, _submittalNavigationService, state)
                    };
                // Submitted is the widest state, with five actions, including both sending for
                // review and responding.
                case SubmittalState.Submitted:
                    return new ISubmittalActionBarAction[]{
                        new SendForReviewAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomActionLabels, _submittalCustomFieldLabels),
                        new RespondAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomFieldLabels),
                        new RejectCreateRevisionAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomActionLabels, _submittalCustomFieldLabels),
                        new ForwardAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomFieldLabels),
                        new GeneratePdfAction(_submittalRoleService, _submittal, _submittalNavigationService, state)
                    };

                // In review offers approve and reject paths, plus Forward and PDF.
                case SubmittalState.InReview:
                    return new ISubmittalActionBarAction[]{
                        new ApproveAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomActionLabels, _submittalCustomFieldLabels),
                        new RejectAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomActionLabels, _submittalCustomFieldLabels),
                        new RejectCreateRevisionAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomActionLabels, _submittalCustomFieldLabels),
                        new ForwardAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomFieldLabels),
                        new GeneratePdfAction(_submittalRoleService, _submittal, _submittalNavigationService, state)
                    };

                // Release is offered only from Approved.
                case SubmittalState.Approved:
                    return new ISubmittalActionBarAction[]{
                        new ReleaseAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomActionLabels, _submittalCustomFieldLabels),
                        new ForwardAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomFieldLabels),
                        new GeneratePdfAction(_submittalRoleService, _submittal, _submittalNavigationService, state)
                    };

                // CreateRevisionAction is the only action here built with the workflow action
                // service instead of the navigation service.
                case SubmittalState.Rejected:
                    return new ISubmittalActionBarAction[]{
                        new CloseAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomActionLabels, _submittalCustomFieldLabels),                        
                        new CreateRevisionAction(_submittalRoleService, _submittal, _submittalWorkflowActionService, state, _submittalCustomActionLabels),
                        new ForwardAction(_submittalRoleService, _submittal, _submittalNavigationService, state, _submittalCustomFieldLabels),
                        new GeneratePdfAction(_submittalRoleService, _submittal, _submittalNavigationService, state)
                    };
                // A closed item keeps only PDF generation.
                case SubmittalState.Closed:
                    return new ISubmittalActionBarAction[]{
                        new GeneratePdfAction(_submittalRoleService, _submittal, _submittalNavigationService, state)
                    };
                case SubmittalState.None:
                    // None offers no actions at all, not even PDF, so the caller receives an empty
                    // list rather than null.
                    return new ISubmittalActionBarAction[] {};
                // Any state value that is not one of the listed members throws
                // InvalidOperationException with no message.
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
