/*
 * Lets the user reorder an item's markups by drag and drop. Dragging stores the dragged row's
 * markup view model in the drag data under a shared key. Drag-over and drag-leave highlight or
 * clear the target row's parent grid only when that key is present. Dropping clears the highlight
 * and asks the item view model to move the dragged markup to the target markup's place.
 */
using System.Linq;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PCOItemMarkups : ContentView
	{
		/// <summary>
		/// Key shared by the drag source and the drop handlers.
		/// </summary>
		private const string MarkupPropertyKey = "Markup";

		public PCOItemMarkups()
		{
			InitializeComponent();
		}

		private void DragGestureRecognizer_DragStarting(object sender, DragStartingEventArgs e)
		{
			var stackLayout = (BindableObject) sender;
			var context = stackLayout?.BindingContext as PCOMarkupViewModel;
			e.Data.Properties.Add(MarkupPropertyKey, context);
		}

		void DropGestureRecognizer_Drop(System.Object sender, Xamarin.Forms.DropEventArgs e)
		{
			// Reset happens before the item check, so the highlight clears even when nothing is
			// reordered.
			ChangeGridBackgroundColor(sender, Color.White);
			var context = BindingContext as PCOItemViewModel;
			if (context != null)
			{
				// If the key is absent, the default pair's Value is null, so movingObject becomes
				// null.
				var myMarkup = e.Data.Properties.FirstOrDefault(x => x.Key == MarkupPropertyKey);
				var movingObject = myMarkup.Value as PCOMarkupViewModel;
				var stackLayout = (BindableObject) sender;
				// The drop target's own markup marks where the moved markup goes.
				var draggingOverObject = stackLayout?.BindingContext as PCOMarkupViewModel;
				context.ReorderMarkups(movingObject, draggingOverObject);
			}
		}

		void DropGestureRecognizer_DragOver(System.Object sender, Xamarin.Forms.DragEventArgs e)
		{
			// Drags that carry no markup leave the row unhighlighted.
			if (e.Data.Properties.ContainsKey(MarkupPropertyKey))
			{
				ChangeGridBackgroundColor(sender, Color.LightGray);
			}
		}

		void DropGestureRecognizer_DragLeave(System.Object sender, Xamarin.Forms.DragEventArgs e)
		{
			if (e.Data.Properties.ContainsKey(MarkupPropertyKey))
			{
				ChangeGridBackgroundColor(sender, Color.White);
			}
		}

		private void ChangeGridBackgroundColor(object sender, Color color)
		{
			// The color goes on the Grid that holds the sender, not on the sender itself.
			var stackLayout = (Element) sender;
			var parentGrid = stackLayout?.Parent as Grid;
			parentGrid.BackgroundColor = color;
		}
	}
}
