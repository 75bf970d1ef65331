/*
 * Holds the questions of one form group for a grouped list, together with a collapse flag. The
 * questions are copied into the collection at construction, and a null sequence throws. The header
 * text and tap command are fixed once set. AreQuestionsVisible raises PropertyChanged through the
 * collection's own notification, but only when its value actually changes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using DralaRix.Forms.ViewModels.Interfaces;

namespace DralaRix.Forms.ViewModels
{
    /// <summary>
    /// The questions of one group of a form, shown under a tappable group header.
    /// </summary>
    public class FormQuestionGroup : ObservableCollection<IFormQuestion>
    {
        public string GroupName { get; }
        /// <summary>
        /// The command is stored as given; the group itself never executes it.
        /// </summary>
        public ICommand GroupHeaderTappedCommand { get; }

        private bool _areQuestionsVisible = true;
        public bool AreQuestionsVisible
        {
            get { return _areQuestionsVisible; }
            set
            {
                if (_areQuestionsVisible == value)
                    return;

                _areQuestionsVisible = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AreQuestionsVisible)));
            }
        }

        public FormQuestionGroup(string groupName, IEnumerable<IFormQuestion> questions, ICommand groupHeaderTappedCommand) : base(questions)
        {
            GroupName = groupName;
            GroupHeaderTappedCommand = groupHeaderTappedCommand;
        }
    }
}
