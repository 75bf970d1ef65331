using Prism.Navigation;

namespace Field.Mobile.Common.Services.Navigation
{
    /// <summary>
    /// Wrapper for a navigation item which stores the parameters needed to navigate to the particular view.
    /// Parameters are stored as a query string.
    /// </summary>
    public class NavigationStackItem
    {
        public string ViewName { get; set; }

        public string QueryParams { get; set; }

        /// <summary>
        /// Indicates that this view is supposed to serve as a master page and any pushed pages
        /// by this navigation stack item should use -> push-full-modal
        /// </summary>
        public bool IsMasterPage { get; set; }


        /// <summary>
        /// Parameters are captured as a query string at construction. Later changes to the
        /// passed-in parameters are not reflected.
        /// </summary>
        public NavigationStackItem(string viewName, INavigationParameters parameters = null, bool isMasterPage = false)
        {
            ViewName = viewName;
            QueryParams = string.Empty;
            IsMasterPage = isMasterPage;
            UpdateQueryParams(parameters);
        }

        private void UpdateQueryParams(INavigationParameters parameters, bool removeStateRestore = false)
        {
            if (parameters != null)
            {
                var newParams = new NavigationParameters();
                foreach (var param in parameters)
                {
                    // The navigation mode Prism sets for the current navigation is left out, so
                    // replaying this entry doesn't carry a stale mode; so is the state-restore
                    // flag when removeStateRestore is set.
                    if (param.Key != "__NavigationMode" && !(removeStateRestore && param.Key == NavParams.ShouldRestoreState))
                    {
                        newParams.Add(param.Key, param.Value);
                    }
                }
                // A null parameters argument leaves QueryParams unchanged, which is empty when
                // called from the constructor.
                QueryParams = newParams.ToString();
            }
        }

        public override string ToString()
        {
            // QueryParams is appended right after the view name, so the result can be used
            // directly as a navigation path segment.
            return $"{ViewName}{QueryParams}";
        }

        /// <summary>
        /// Round-trips QueryParams through NavigationParameters and rebuilds it without the
        /// state-restore parameter.
        /// </summary>
        public void RemoveStateRestoreParam()
        {
            var navParams = new NavigationParameters(QueryParams);
            UpdateQueryParams(navParams, true);
        }
    }
}
