namespace Field.Mobile.DocControlModule.Views.Controls
{
    /// <summary>
    /// Keys the toolbar shares with its buttons.
    /// </summary>
    public static class Const
    {
        public static class PrismParameters
        {
            public const string ActiveActinToolButton = nameof(ActiveActinToolButton);
        }
    }
}
