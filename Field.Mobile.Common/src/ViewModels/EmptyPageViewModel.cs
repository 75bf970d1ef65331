/*
 * Holds no state or behavior, and its constructor does nothing.
 */
namespace Field.Mobile.Common.ViewModels
{
	public class EmptyPageViewModel
	{
		public EmptyPageViewModel()
		{
		}
	}
}
