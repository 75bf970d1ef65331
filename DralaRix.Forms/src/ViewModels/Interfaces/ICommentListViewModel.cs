/*
 * Describes the view model for a question's comment list: FormComment items in an
 * ObservableCollection, display flags for comments and the add action, the comment being typed,
 * and add, delete and remove commands.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace DralaRix.Forms.ViewModels.Interfaces
{
    public interface ICommentListViewModel
    {
        bool ShowComments { get; set; }
        bool CanAdd { get; set; }
        bool IsAddActionVisible { get; set; }
        ObservableCollection<FormComment> Comments { get; set; }
        string AddIcon { get; set; }
        string AddText { get; set; }
        bool IsActionRequired { get; set; }
        ICommand AddCommand { get; }
        ICommand DeleteCommand { get; }
        ICommand RemoveCommand { get; }
        string CurrentComment { get; set; }
    }
}
