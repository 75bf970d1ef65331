using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The search box over the records that can be related; it edits the page's SearchText.
    /// </summary>
    public class SearchAndRelateBar : ContentView
    {
        public SearchAndRelateBar()
        {
            var search = new SearchBar { Placeholder = FieldLocalization.Search, BackgroundColor = Color.White };
            search.SetBinding(SearchBar.TextProperty, "SearchText");
            Content = search;
        }
    }
}
