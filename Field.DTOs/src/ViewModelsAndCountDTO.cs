/*
 * A page of T items with a Count that is set apart from Items, so the two need not match, and an
 * untyped next page link.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
	public class ViewModelsAndCountDTO<T> 
	{
		public int Count { get; set; }

		public List<T> Items { get; set; }

		public object NextPageLink { get; set; }
	}
}
