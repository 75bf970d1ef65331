/*
 * Orders Syncfusion group results by the SortOrder of their GroupKey. It turns the difference into
 * -1, 0 or 1 and flips the sign when SortDirection is descending.
 */
using Field.Models;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Syncfusion.DataSource;
using Syncfusion.DataSource.Extensions;

namespace Field.Mobile.DrawingModule.Comparers
{
	public class DrawingDisciplineGroupComparer : IComparer<GroupResult>, ISortDirection
	{
		public ListSortDirection SortDirection { get; set; } = ListSortDirection.Ascending;

		public int Compare(GroupResult x, GroupResult y)
		{
			// A pair where either side lacks a GroupKey compares as equal.
			if (x == null || y == null || (x.Key == null) || (y.Key == null) ||
				!(x.Key is GroupKey) || !(y.Key is GroupKey))
				return 0;

			Debug.WriteLine($"DrawingDisciplineGroupCompare x:{x.Key}, y:{y.Key}");

			GroupKey thisKey = (GroupKey)x.Key;
			GroupKey inKey = (GroupKey)y.Key;
			int result = thisKey.SortOrder - inKey.SortOrder;

			Debug.Write($" Result:{result}");

			// Only the sign of the difference is used. For example, SortOrder 5 against 2 gives 3,
			// which returns 1 ascending or -1 descending.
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
	}
}
