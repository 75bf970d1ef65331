using System.ComponentModel;
using System.Runtime.CompilerServices;
using Field.Mobile.Common.Models;

namespace Field.Mobile.Common.ViewModels
{
	/// <summary>
	/// Represents a Field Service Project Assignment
	/// </summary>
	public class ProjectAssignmentCell : INotifyPropertyChanged
	{
		private bool _isPendingSync;
		private ProjectAssignment _assignment;

		/// <summary>
		/// Gets a reference to the <see cref="Models.ProjectAssignment"/> that this View Model represents.
		/// </summary>
		public ProjectAssignment Assignment
		{
			get => _assignment;
            set
            {
                // The static Equals accepts null on either side, so assigning null over null
                // neither throws nor notifies.
                if (Equals(_assignment, value))
                    return;
                
                _assignment = value;
                OnPropertyChanged();
            }
		}

        /// <summary>
        /// Gets the Pending Sync boolean value
        /// </summary>
        /// <value>true if pending sync otherwise false</value>
        public bool IsPendingSync
        {
            get => _isPendingSync;
            private set
            {
                // Skipping unchanged values keeps bound views from redrawing needlessly.
                if (_isPendingSync == value)
                    return;

                _isPendingSync = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Field.Mobile.Common.ViewModels.ProjectAssignmentCell"/> class.
        /// </summary>
        /// <param name="assignment">The <see cref="ProjectAssignment"/> to use to populate the view model.</param>
        public ProjectAssignmentCell(ProjectAssignment assignment) => Assignment = assignment;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters pass no argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The ?. reads the handler once, so an unsubscribe on another thread cannot cause a
            // null call, and nothing runs before anyone subscribes.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
	}
}
