/*
 * Internal contract for a form instance view model: a description question, a pass-fail status
 * question, grouped questions, and a PropertyChanged event for tracking their changes.
 */
using DralaRix.Forms.ViewModels.Questions;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DralaRix.Forms.ViewModels.Interfaces
{
    internal interface IFormInstanceViewModel
    {
        MultilineTextQuestion FormDescriptionQuestion { get; set; }
        PassFailQuestion FormStatusQuestion { get; set; }
        ObservableCollection<FormQuestionGroup> FormQuestionGroups { get; set; }
        event PropertyChangedEventHandler PropertyChanged;
    }
}
