namespace Field.Mobile.Common.Helpers
{
    /// <summary>
    /// The app's clock: TimeProvider.Current is the one clock of DralaRix.Forms, so the forms and
    /// the app read the same time, and a test that swaps it swaps both.
    /// </summary>
    public abstract class TimeProvider : DralaRix.Forms.Helpers.TimeProvider
    {
    }
}
