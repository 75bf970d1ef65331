/*
 * Holds one project for a selectable list cell, with its selection flags and the command run when
 * its favorite is tapped.
 */
using System.Windows.Input;
using Field.Mobile.Common.Interfaces;
using Field.Models;
using PropertyChanged;

namespace Field.Mobile.Common.ViewModels.Controls {
    /// <summary>
    /// The PropertyChanged weaver adds change notification to each auto-property, so bindings see
    /// later changes to the flags.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class ProjectFavoriteCellViewModel : ISelectableEntityCell {
        public Project Project { get; set; }
        public bool IsSelected { get; set; }
        public bool IsCurrentProjectCell { get; set; }            
        public ICommand FavoriteTappedCommand { get; set; }        

        /// <summary>
        /// IsSelected and IsCurrentProjectCell start false until set.
        /// </summary>
        public ProjectFavoriteCellViewModel(Project project, ICommand favoriteTappedCommand) {
            Project = project;
            FavoriteTappedCommand = favoriteTappedCommand;
        }
    }
}
