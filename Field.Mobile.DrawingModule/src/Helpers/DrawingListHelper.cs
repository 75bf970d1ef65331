/*
 * Search filter for the drawing list. It accepts either a DrawingCellViewModel or a DrawingItem
 * and matches the search text case-insensitively against sheet name, sheet number, discipline
 * label or area label.
 */
using Field.Models.Drawings;
using Syncfusion.XForms.ListView;
using Field.Mobile.DrawingModule.ViewModels;
using DataSource = Syncfusion.DataSource.DataSource;


namespace Field.Mobile.DrawingModule.Helpers
{
    public class DrawingListHelper
    {
        public static bool MatchesSearch(object item, string searchText)
        {
            // Blank or whitespace-only search text matches every item, so an empty filter keeps
            // the whole list.
            if (string.IsNullOrWhiteSpace(searchText))
            {
                return true;
            }

            DrawingItem drawingItem = null;
            if (item is DrawingCellViewModel drawingCell)
            {
                drawingItem = drawingCell?.Drawing;
            }
            else if (item is DrawingItem drawing)
            {
                drawingItem = drawing;
            }

            // Objects of any other type, and cells whose Drawing is null, never match.
            if (drawingItem is object)
            {
                var drawingArea = drawingItem?.DrawingAreaKey;
                var drawingDiscipline = drawingItem?.DrawingDisciplineKey;

                // Each test is a substring match on lowercased copies. For example, "a1" matches
                // sheet number "A101". A missing discipline or area makes its test null, which
                // fails the == true check, so only the other fields decide.
                if (drawingItem.SheetName.ToLower().Contains(searchText.ToLower())
                    || drawingItem.SheetNumber.ToLower().Contains(searchText.ToLower())
                    || drawingDiscipline?.Label.ToLower().Contains(searchText.ToLower()) == true
                    || drawingArea?.Label.ToLower().Contains(searchText.ToLower()) == true)
                {
                    return true;
                }
                else
                {

                    return false;
                }
            }
            return false;
        }
    }
}
