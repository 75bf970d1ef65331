using System.Text;

namespace Field.Mobile.Common.Services.Navigation
{
    /// <summary>
    /// One instance reuses a single buffer, so it must not be used by two threads at once.
    /// </summary>
    public class NavigationUriBuilder
    {
        const char PathSeperator = '/';

        /// <summary>
        /// Type: StringBuilder
        /// Contains the uri string that's built up as the navigation path is built.
        /// </summary>
        private StringBuilder _uriBuilder;

        public NavigationUriBuilder()
        {
            _uriBuilder = new StringBuilder();
        }

        /// <summary>
        /// Builds a navigation path that has the prefix resets the stack before processing it.
        /// </summary>
        public string BuildWithResetPrefix(params string[] parts)
        {
            return Build(true, parts);
        }

        public string Build(params string[] parts)
        {
            return Build(false, parts);
        }

        private string Build(bool addResetStackPrefix, params string[] parts)
        {
            if(addResetStackPrefix) {
                _uriBuilder.Append("vp-field").Append(":///");
            }
            foreach (var part in parts) {
                _uriBuilder.Append(part).Append(PathSeperator);
            }
            // Trimming removes the trailing separator. It also removes leading or trailing slashes
            // on the first and last parts, so "/A" becomes "A" in a relative path.
            var finalPath = _uriBuilder.ToString().Trim(PathSeperator);
            // Clearing the buffer lets the next Build start empty, so paths never accumulate
            // across calls.
            _uriBuilder.Clear();
            return finalPath;
        }
    }
}
