/*
 * Wraps one submittal for display in a selectable list cell. The constructor resolves the state's
 * display text once. Callers must invoke SetPendingSync separately to fill IsPendingSync. Change
 * notifications for the settable properties come from the property-changed attribute.
 */
using System;
using System.Threading.Tasks;
using Field.Models;
using PropertyChanged;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using System.Collections.Generic;
using Field.Models.Enums;
using Field.Mobile.Common.Interfaces;
using System.ComponentModel;

namespace Field.Mobile.SubmittalModule.ViewModels.Controls
{
    [AddINotifyPropertyChangedInterface]
    public class SubmittalCellViewModel : ISelectableEntityCell
    {
        public bool IsPendingSync { get; set; }
        public Submittal Submittal { get; set; }

        /// <summary>
        /// Recomputed on every read by asking the service for the ball-in-court assignment twice.
        /// It is true only for a user assignment whose id equals the guid given at construction.
        /// </summary>
        public bool IsAssignedToMe => _submittalService.GetBallInCourtAssignment(Submittal).AssignmentType == AssignmentType.User && _submittalService.GetBallInCourtAssignment(Submittal).AssignmentId == _currentUserGuid;

        public bool IsSelected { get; set; }

        public string State { get; set; }

        private readonly ISubmittalService _submittalService;
        private readonly ISubmittalCustomResourceService _submittalCustomResourceService;

        private readonly Guid _currentUserGuid;

        public SubmittalCellViewModel(Submittal submittal, ISubmittalService submittalService, ISubmittalCustomResourceService submittalCustomResourceService, Guid currentUserGuid, List<CustomResourceString> customStates)
        {
            _submittalService = submittalService;
            _submittalCustomResourceService = submittalCustomResourceService;
            _currentUserGuid = currentUserGuid;

            Submittal = submittal;
            // Computed once here, so assigning a different Submittal later leaves State unchanged.
            State = _submittalCustomResourceService.GetStateDisplayString(Submittal.State, customStates);
        }

        public async Task SetPendingSync()
        {
            // Because of ConfigureAwait(false), this setter and its change notification may run on
            // a thread-pool thread.
            IsPendingSync = await _submittalService.SubmittalPendingSync(Submittal.Id).ConfigureAwait(false);
        }
    }
}
