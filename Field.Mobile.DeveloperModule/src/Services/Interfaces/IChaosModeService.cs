namespace Field.Mobile.DeveloperModule.Services.Interfaces
{
    /// <summary>
    /// Service for toggling Chaos Mode on/off by swapping IRestService registrations.
    /// </summary>
    public interface IChaosModeService
    {
        /// <summary>
        /// Whether Chaos Mode is currently active.
        /// </summary>
        bool IsChaosActive { get; }

        /// <summary>
        /// Enter Chaos Mode by replacing IRestService with a chaos implementation.
        /// </summary>
        void EnterChaosMode();

        /// <summary>
        /// Exit Chaos Mode by restoring the original IRestService.
        /// </summary>
        void ExitChaosMode();
    }
}
