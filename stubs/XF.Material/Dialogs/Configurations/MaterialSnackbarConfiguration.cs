// Stands in for the XF.Material package: the settings a snackbar takes. The page's own alert that
// shows a snackbar here has the platform's look, so only the durations are kept.
namespace XF.Material.Forms.UI.Dialogs.Configurations
{
    public class MaterialSnackbarConfiguration
    {
        public const int DurationShort = 1500;

        public const int DurationLong = 2750;
    }
}
