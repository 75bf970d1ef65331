/*
 * Ways a change filter compares values; the ranged comparisons include their bounds.
 */
namespace Field.DTOs.ChangeManagement.Filters
{
	public enum ChangeFilterType
	{
		Any,
		Exact,
		Contains,
		RangeInclusive,
		LessThanInclusive,
		GreaterThanInclusive
	}
}
