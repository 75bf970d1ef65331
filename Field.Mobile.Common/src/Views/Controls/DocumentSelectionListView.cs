using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
	///  <summary>
	///  A list view custom control for Document selection.
	///  </summary>
	public class DocumentSelectionListView : ListView
    {
	    public DocumentSelectionListView()
	    {
		    // Tablets and desktops keep the highlighted row; only phones clear it.
		    if (Device.Idiom == TargetIdiom.Phone)
			    ItemSelected += OnItemSelected;
	    }

	    public DocumentSelectionListView(ListViewCachingStrategy cachingStrategy = ListViewCachingStrategy.RecycleElement)
		    : base(cachingStrategy)
	    {
		    if (Device.Idiom == TargetIdiom.Phone)
			    ItemSelected += OnItemSelected;
	    }
	    /// <summary>
	    /// Clears the selection after each tap so no row stays highlighted on a phone.
	    /// </summary>
	    private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// This raises ItemSelected again with a null item, so every handler must tolerate
			// null.
			SelectedItem = null;
		}
	}
}
