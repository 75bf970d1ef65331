/*
 * Applies the same normalizing ordinal sheet-number comparison to plain strings.
 */
using System.Collections.Generic;

namespace Field.Mobile.DrawingModule.Comparers
{
	public class DrawingSheetNumberComparer_String : IComparer<string>
	{
		public int Compare(string x, string y)
		{
			return DrawingSheetNumberComparer.CompareSheetNumbers(x, y);
		}
	}
}
