using System.Collections.ObjectModel;
using System.ComponentModel;
using DralaRix.Forms.Models.Interfaces;
using DralaRix.Forms.ViewModels.Interfaces;
using DralaRix.Forms.ViewModels.Questions;

namespace DralaRix.Forms.ViewModels
{
    /// <summary>
    /// Everything the form screen shows: the form itself, its description and status, its
    /// assignment and its question groups.
    /// </summary>
    public class FormInstanceViewModel : IFormInstanceViewModel, INotifyPropertyChanged
    {
        public IForm Form { get; set; }
        public MultilineTextQuestion FormDescriptionQuestion { get; set; }
        public PassFailQuestion FormStatusQuestion { get; set; }
        public ObservableCollection<FormQuestionGroup> FormQuestionGroups { get; set; } = new ObservableCollection<FormQuestionGroup>();
        public FormAssignment Assignment { get; set; }
        public string AssignmentText => Assignment?.Name;

        /// <summary>
        /// The roles the form may be assigned to, as the template stores them.
        /// </summary>
        public string AssignRoleFilter { get; set; }

        /// <summary>
        /// PropertyChanged.Fody weaves raising this event into the property setters.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
