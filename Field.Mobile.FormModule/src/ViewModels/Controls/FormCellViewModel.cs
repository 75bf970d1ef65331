using Field.Mobile.Common.Interfaces;
using Field.Models;
using PropertyChanged;

namespace Field.Mobile.FormModule.ViewModels.Controls
{
    /// <summary>
    /// One row of the form list (FormCell.xaml binds it).
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class FormCellViewModel : ISelectableEntityCell
    {
        public bool IsSelected { get; set; }
        public Form Form { get; set; }
    }
}
