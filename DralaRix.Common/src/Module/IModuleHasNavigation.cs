using System;

namespace DralaRix.Common.Module
{
    /// <summary>
    /// A module that has a screen of its own to open on.
    /// </summary>
    public interface IModuleHasNavigation
    {
        /// <summary>
        /// The route, relative to the current page, of the screen the module opens on.
        /// </summary>
        Uri InitialUri();
    }
}
