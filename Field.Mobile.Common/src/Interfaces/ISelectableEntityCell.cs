/*
 * Gives a cell a read-write flag marking whether it is selected.
 */
namespace Field.Mobile.Common.Interfaces
{
    public interface ISelectableEntityCell
    {
        bool IsSelected { get; set; }
    }
}
