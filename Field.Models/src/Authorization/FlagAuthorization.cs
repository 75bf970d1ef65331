using System;

namespace Field.Models.Authorization
{
    /// <summary>
    /// Helpers for the flag enums that ActionAuthorization values are made of.
    /// </summary>
    public static class FlagAuthorization
    {
        /// <summary>
        /// Every flag of the enum together, for an item made on the device that the server has not
        /// yet given its real permissions.
        /// </summary>
        public static int GrantAllPermissions<T>() where T : Enum
        {
            long all = 0;
            foreach (var flag in Enum.GetValues(typeof(T)))
                all |= Convert.ToInt64(flag);
            return (int)all;
        }
    }
}
