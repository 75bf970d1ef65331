using Field.Mobile.Common.Interfaces;
using PropertyChanged;
using System;
using System.Threading.Tasks;
using Field.Models;
using Field.Models.Enums;
using Field.Mobile.IssueModule.Services.Interfaces;

namespace Field.Mobile.IssueModule.ViewModels.Controls
{
    /// <summary>
    /// One row of the issue list (IssueCell.xaml binds it).
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class IssueCellViewModel : ISelectableEntityCell
    {
        private IIssueService _issueService;
        private Guid _currentUserGusId;

        public bool IsPendingSync { get; set; }
        public bool IsSelected { get; set; }
        public Issue Issue { get; set; }

        /// <summary>
        /// Closed issues show no due date.
        /// </summary>
        public DateTimeOffset? DateDue => Issue.State != IssueState.Closed ? Issue.DueByDate : (DateTimeOffset?)null;

        /// <summary>
        /// True when the ball in court for the issue's state is the current user.
        /// </summary>
        public bool IsAssignedToMe
        {
            get
            {
                var ballInCourtGusId = _issueService.GetBallInCourtGusId(Issue);
                return ballInCourtGusId != Guid.Empty && ballInCourtGusId == _currentUserGusId;
            }
        }

        public IssueCellViewModel(Issue issue, IIssueService issueService, Guid currentUserGusId)
        {
            _issueService = issueService;
            _currentUserGusId = currentUserGusId;
            Issue = issue;
            // Started without awaiting so the constructor returns at once; IsPendingSync reads
            // false until the service answers.
            Task.Run(SetPendingSync);
        }

        public async Task SetPendingSync()
        {
            IsPendingSync = await _issueService
                .IsIssuePendingSync(Issue.Id)
                .ConfigureAwait(false);
        }
    }
}
