/*
 * Fixed view keys for the RFI screens, grouped in one place.
 */
namespace Field.Mobile.RfiModule.Services
{
    /// <summary>
    /// A struct that holds only constants, so it carries no instance state. Each value is made with
    /// nameof and equals its own member name, so renaming a member also changes the key string.
    /// </summary>
    public struct RfiViews
    {
        public const string RfiLog = nameof(RfiLog);
        public const string RfiDetail = nameof(RfiDetail);
        public const string RfiSplitView = nameof(RfiSplitView);
        public const string CreateEdit = nameof(CreateEdit);
        public const string SelectionList = nameof(SelectionList);
        public const string UnsentItems = nameof(UnsentItems);
        public const string AddResponse = nameof(AddResponse);
        public const string ForwardRfi = nameof(ForwardRfi);
        public const string RfiFilters = nameof(RfiFilters);
        public const string RfiStateSelection = nameof(RfiStateSelection);
        public const string RfiCarouselPage = nameof(RfiCarouselPage);
    }
}
