/*
 * Pairs whether more entities can be loaded with the PullSource that the answer refers to.
 */
namespace Field.Mobile.Common.ViewModels
{
	public class CanLoadMoreEntitiesResponse
	{
		public bool CanLoadMore { get; set; }

		public PullSource PullSource { get; set; }

		public CanLoadMoreEntitiesResponse (bool canLoadMore, PullSource pullSource)
		{
			CanLoadMore = canLoadMore;
			PullSource = pullSource;
		}
	}
}
