/*
 * Outcome state returned alongside remote drawing list results in IDrawingService.
 */
namespace Field.Mobile.DrawingModule.Enums
{
    public enum DrawingResponseState
    {
        None,
        Failed,
        Success,
        Offline,
        Unauthorised,
        NotFound
    }
}
