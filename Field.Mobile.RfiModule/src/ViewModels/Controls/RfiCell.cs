/*
 * Wraps an Rfi for a selectable list cell, deriving display values from it and an RFI service,
 * with change notification woven in by the attribute. Construction starts a background
 * pending-sync lookup.
 */
using Field.Mobile.Common.Interfaces;
using PropertyChanged;
using System;
using System.Threading.Tasks;
using Field.Models;
using Field.Models.Enums;
using Field.Mobile.RfiModule.Services.Interfaces;

namespace Field.Mobile.RfiModule.ViewModels.Controls
{
    [AddINotifyPropertyChangedInterface]
    public class RfiCell : ISelectableEntityCell
    {
        private IRfiService _rfiService;
        private Guid _currentUserGusId;

        public bool IsPendingSync { get; set; }
        public bool IsSelected { get; set; }
        public Rfi Rfi { get; set; }

        public bool IsStateVisible => Rfi.WorkflowState != WorkflowState.Draft;
        /// <summary>
        /// Closed RFIs show no due date.
        /// </summary>
        public DateTimeOffset? DateDue => Rfi.WorkflowState != WorkflowState.Closed ? Rfi.DateDue : (DateTimeOffset?)null;
        public bool IsAssignedToMe
        {
            get
            {
                // Recomputed on each read; true only for a non-None assignment whose id matches
                // the user id given at construction.
                var assignmentBic = _rfiService.GetBallInCourtAssignment(Rfi);
                return assignmentBic != null &&
                       assignmentBic.AssignmentType != AssignmentType.None &&
                       assignmentBic.AssignmentId == _currentUserGusId;
            }
        }


        public RfiCell(Rfi rfi, IRfiService rfiService, Guid currentUserGusId)
        {
            _rfiService = rfiService;
            _currentUserGusId = currentUserGusId;
            Rfi = rfi;
            // Fire-and-forget, so IsPendingSync reads false until the service answers.
            Task.Run(SetPendingSync);
        }

        public async Task SetPendingSync()
        {
            // ConfigureAwait(false) lets this setter run off the calling thread.
            IsPendingSync = await _rfiService
                .RfiPendingSync(Rfi.Id)
                .ConfigureAwait(false);
        }
    }
}
