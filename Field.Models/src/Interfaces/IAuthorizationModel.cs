using System;

namespace Field.Models.Interfaces
{
    /// <summary>
    /// A generic interface implemented by models that can authorizate against the
    /// flag-based action authorization system in Field API.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IAuthorizationModel<T> where T : Enum
    {
        /// <summary>
        /// ActionAuthorization holds the flag bits of T as an int, so uint-based enums must be
        /// converted when compared.
        /// </summary>
        int ActionAuthorization { get; set; }

        /// <summary>
        /// Returns whether the stored bits grant requiredPermission.
        /// </summary>
        bool HasEffectivePermission(T requiredPermission);
    }
}
