using System.Text.RegularExpressions;
using Field.Mobile.Common.Enums;

namespace Field.Mobile.Common.Helpers
{
    public static class ContactRoleExtensions
    {
        /// <summary>
        /// The role as shown to the user: ProjectEditor reads "Project Editor".
        /// </summary>
        public static string ContactRoleToString(this ContactRoles role)
        {
            return Regex.Replace(role.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
        }
    }
}
