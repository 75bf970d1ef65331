/*
 * Wraps a Project with a fixed selectable flag and a settable selected flag, both given or changed
 * per instance.
 */
using System.ComponentModel;

namespace Field.Models
{
    public class SelectableProject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Project Project { get; }

        /// <summary>
        /// Set only in the constructor, so it cannot change afterwards; IsSelected is the only flag
        /// that can.
        /// </summary>
        public bool IsSelectable { get; }

        public bool IsSelected { get; set; }

        public SelectableProject(Project project, bool isSelectable)
        {
            Project = project;
            IsSelectable = isSelectable;
        }
    }
}
