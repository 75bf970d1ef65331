/*
 * Where a pull got its data: NA 0, Local 1, Remote 2.
 */
namespace Field.Mobile.Common.ViewModels
{
    public enum PullSource
    {
        NA = 0,
        Local = 1,
        Remote = 2,
    }
}
