/*
 * Lets the user reorder a PCO item's add-ons by drag and drop. Dragging an add-on stores its view
 * model in the drag data; hovering over a drop target greys the grid holding it, and leaving or
 * dropping turns it white again. On drop, the dragged and target add-ons are passed to the item
 * view model's ReorderAddOns.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOItemAddOns : ContentView
    {
        /// <summary>
        /// Links the payload written at drag start to the lookups in the drop handlers, so both
        /// sides must use this same key.
        /// </summary>
        const string AddOnPropertyKey = "AddOn";

        public PCOItemAddOns()
        {
            InitializeComponent();
        }

        private void DragGestureRecognizer_DragStarting(object sender, DragStartingEventArgs e)
        {
            var addOn = (sender as BindableObject)?.BindingContext as ViewModels.Controls.PCOAddOnViewModel;
            e.Data.Properties.Add(AddOnPropertyKey, addOn);
        }

        private void DropGestureRecognizer_Drop(object sender, DropEventArgs e)
        {
            ChangeGridBackgroundColor(sender, Color.White);

            if (this.BindingContext is ViewModels.Controls.PCOItemViewModel itemViewModel)
            {
                // If the key is absent, FirstOrDefault yields a default pair whose Value is null,
                // so droppedAddOn is null.
                var data = e.Data.Properties.FirstOrDefault(x => x.Key == AddOnPropertyKey);
                var droppedAddOn = data.Value as ViewModels.Controls.PCOAddOnViewModel;
                var addOn = (sender as BindableObject)?.BindingContext as ViewModels.Controls.PCOAddOnViewModel;

                itemViewModel.ReorderAddOns(droppedAddOn, addOn);
            }
        }

        private void DropGestureRecognizer_DragOver(object sender, DragEventArgs e)
        {
            // Only drags carrying an add-on highlight the target; other drag payloads leave the
            // colour unchanged.
            if (e.Data.Properties.ContainsKey(AddOnPropertyKey))
            {
                ChangeGridBackgroundColor(sender, Color.LightGray);
            }
        }

        private void DropGestureRecognizer_DragLeave(object sender, DragEventArgs e)
        {
            if (e.Data.Properties.ContainsKey(AddOnPropertyKey))
            {
                ChangeGridBackgroundColor(sender, Color.White);
            }
        }

        private void ChangeGridBackgroundColor(object sender, Color color)
        {
            var element = sender as Element;
            var parent = element.Parent as Grid;
            parent.BackgroundColor = color;
        }

    }
}
