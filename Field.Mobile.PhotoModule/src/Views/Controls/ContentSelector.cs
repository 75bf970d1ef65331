/*
 * Picks a template for each album content item by its object type id, choosing the UWP variants of
 * the album and photo templates on that platform and the empty template for anything else.
 */
using Xamarin.Forms;
using Field.Models.PhotoManagement;

namespace Field.Mobile.PhotoModule.Views.Controls
{
	public class ContentSelector : DataTemplateSelector
	{

		public DataTemplate PhotoTemplate { get; set; }
		public DataTemplate AlbumTemplate { get; set; }

		public DataTemplate EmptyTemplate { get; set; }

		public DataTemplate AlbumUWPTemplate { get; set; }

		public DataTemplate PhotoUWPTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			// A non-AlbumContent item makes this cast throw.
			switch (((AlbumContent)item).ObjectTypeId)
			{

				case 3:
					return Device.RuntimePlatform == "UWP" ? AlbumUWPTemplate : AlbumTemplate;
				case 4:
					return Device.RuntimePlatform == "UWP" ? PhotoUWPTemplate : PhotoTemplate;
				// Type 0 and every unlisted id both get EmptyTemplate.
				case 0:
					return EmptyTemplate;
				default:
					return EmptyTemplate;
			}

		}
	}
}
