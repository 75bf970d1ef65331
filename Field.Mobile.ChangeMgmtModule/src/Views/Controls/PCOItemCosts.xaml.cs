/*
 * Lets users reorder an item's cost rows by drag and drop. Drag start stores the dragged row's
 * cost view model under a shared key. Drag over and drag leave shade the target row gray or white,
 * but only for drags carrying that key. Drop clears the shading and passes the source and target
 * costs to the item view model's reorder method.
 */
using System.Linq;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOItemCosts : ContentView
    {
        const string CostPropertyKey = "Cost";

        public PCOItemCosts()
        {
            InitializeComponent();
        }

        private void DragGestureRecognizer_DragStarting(object sender, DragStartingEventArgs e)
        {
            // When the sender's binding context is not a cost view model, null is stored instead.
            var view = ((Element)sender)?.BindingContext as PCOCostViewModel;
            e.Data.Properties.Add(CostPropertyKey, view);
        }

        private void DropGestureRecognizer_Drop(object sender, DropEventArgs e)
        {
            // Shading is cleared before the binding-context check, so the row returns to white
            // even when no reorder happens.
            this.ChangeGridBackgroundColor(sender, Color.White);

            if (this.BindingContext is PCOItemViewModel viewModel)
            {
                // A missing key yields a default pair whose Value is null, so source is null for
                // drags that did not start on a cost row.
                var sourceView = e.Data.Properties.FirstOrDefault(x => x.Key == CostPropertyKey);

                var source = sourceView.Value as PCOCostViewModel;
                var target = ((Element)sender)?.BindingContext as PCOCostViewModel;

                viewModel.ReorderCosts(source, target);
            }
        }

        private void DropGestureRecognizer_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.Properties.ContainsKey(CostPropertyKey))
            {
                this.ChangeGridBackgroundColor(sender, Color.LightGray);
            }
        }

        private void DropGestureRecognizer_DragLeave(object sender, DragEventArgs e)
        {
            if (e.Data.Properties.ContainsKey(CostPropertyKey))
            {
                this.ChangeGridBackgroundColor(sender, Color.White);
            }
        }

        private void ChangeGridBackgroundColor(object sender, Color color)
        {
            var element = (Element)sender;
            // The color goes on the sender's parent Grid, so each gesture's element must sit
            // directly inside the row's Grid.
            var grid = element.Parent as Grid;
            grid.BackgroundColor = color;
        }
    }
}
