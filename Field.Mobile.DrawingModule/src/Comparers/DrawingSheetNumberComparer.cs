/*
 * Sorts drawing list cells by their drawing's sheet number. The static CompareSheetNumbers strips
 * every character other than letters, digits, dots and whitespace, then compares ordinally. The
 * instance Compare maps the sign of that result to the chosen SortDirection. The static method is
 * shared with DrawingSheetNumberComparer_String.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Field.Models.Drawings;
using Field.Mobile.DrawingModule.ViewModels;
using Syncfusion.DataSource;
using Syncfusion.XForms.ListView;

namespace Field.Mobile.DrawingModule.Comparers
{
    public class DrawingSheetNumberComparer : IComparer<object>, ISortDirection
    {
        public ListSortDirection SortDirection { get; set; } = ListSortDirection.Ascending;

        public int Compare(Object objX, Object objY)
        {
            var x = objX as DrawingCellViewModel;
            DrawingCellViewModel y;
            // Any object that is not a DrawingCellViewModel, on either side, compares equal to
            // everything.
            if (x == null || (y = objY as DrawingCellViewModel) == null)
                return 0;

            var xPriority = x.Drawing?.SheetNumber;
            var yPriority = y.Drawing?.SheetNumber;
            var result = CompareSheetNumbers(xPriority, yPriority);

            if (result > 0)
            {
                return SortDirection == ListSortDirection.Ascending ? 1 : -1;
            }
            else if (result < 0)
            {
                return SortDirection == ListSortDirection.Ascending ? -1 : 1;
            }
            else
                return 0;
        }

        public static int CompareSheetNumbers(string sheetNumber1, string sheetNumber2)
        {
            // A null, empty or whitespace-only sheet number on either side makes the pair equal.
            if (string.IsNullOrWhiteSpace(sheetNumber1) || string.IsNullOrWhiteSpace(sheetNumber2))
                return 0;

            // Just remove any special characters
            var normalizedSheetNumber1 = Regex.Replace(sheetNumber1, @"[^a-zA-Z0-9\.\s]", string.Empty);
            var normalizedSheetNumber2 = Regex.Replace(sheetNumber2, @"[^a-zA-Z0-9\.\s]", string.Empty);

            // Ordinal comparison goes character by character and is case-sensitive. For example,
            // "A-10" normalizes to "A10" and sorts before "A2" because '1' precedes '2', and
            // uppercase letters sort before lowercase.
            return string.Compare(normalizedSheetNumber1, normalizedSheetNumber2, StringComparison.Ordinal);
        }
    }
}
