/*
 * Holds filter selection keys for states, types, date type, organization and status. Each value
 * equals its member name through nameof.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    public struct FilterNavParams
    {
        public const string SelectedStates = nameof(SelectedStates);

        public const string SelectedTypes = nameof(SelectedTypes);

        public const string SelectedDateType = nameof(SelectedDateType);

        public const string SelectedOrganization = nameof(SelectedOrganization);

        public const string SelectedStatus = nameof(SelectedStatus);
    }
}
