namespace Field.Mobile.Common.Views.Controls
{
    public partial class TeamNavigationBar
    {
        /// <summary>
        /// Shows the right button again as its current text and image say, for a page that
        /// appears again after they were set.
        /// </summary>
        public void ForceUpdateRightBarItems()
        {
            OnRightButtonTextChanged(this, null, RightButtonText);
            if (RightButtonImageSource != null)
                OnRightButtonImageChanged(this, null, RightButtonImageSource);
        }
    }
}
