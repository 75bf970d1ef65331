using System;

namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// What's new menu items
    /// </summary>
    public enum NewFeature
    {
        /// <summary>
        /// Auto search on quick nav listing. 
        /// Before WinterRelease.2020 succeeding 22.1 of Field app, 
        /// we are not prompting users about this anymore
        /// </summary>
        [Obsolete("No longer prompting")]
        QuickNav = 1        
    }
}
