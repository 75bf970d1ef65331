using System.Linq;
using Field.Mobile.Common.ViewModels;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using SettingsNavFavoritesPageViewModel = Field.Mobile.Common.ViewModels.SettingsNavFavoritesPageViewModel;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsNavFavoritesPage : ContentPage
    {
        private SettingsNavFavoritesPageViewModel _viewModelValue;

        private SettingsNavFavoritesPageViewModel _viewModel
        {
            get => _viewModelValue;
            set
            {
                // Skips the change notification when the same view model is assigned again.
                if (Equals(_viewModelValue, value))
                    return;
                _viewModelValue = value;
                OnPropertyChanged(nameof(_viewModel));
            }
        }
        public SettingsNavFavoritesPage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The handler is attached here and detached in OnDisappearing, so it is added only
            // once each time the page is shown.
            navigationFavoritesGroupList.ItemDragging += ListView_ItemDragging;


            // This is preventing the list from scrolling all the way down to see the last content.
            navigationFavoritesGroupList.AutoScroller.AllowOutsideScroll = true;


        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Null when the binding context is another type; the drag handler then throws on its
            // first use of _viewModel.
            _viewModel = BindingContext as SettingsNavFavoritesPageViewModel;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            navigationFavoritesGroupList.ItemDragging -= ListView_ItemDragging;
        }

        private void ListView_ItemDragging(object sender, ItemDraggingEventArgs e)
        {
            // Only the final drop is handled; the favorite flag and the order are changed in the
            // view model, and RefreshUI then rebuilds the grouping.
            if (e.Action.Equals(DragAction.Drop))
            {
                var data = e.ItemData as Models.NavigationItem;

                //bandaid hacks to get working repeatedly. This one is for switching favorites from nothing
                //to non favortie in a list with only one favorite.
                if (_viewModel.HasNoFavorites && IsDroppedIntoInitialFavoriteDropZone(e.Bounds.Y))
                {
                    _viewModel.SetNavigationItemFavoriteProperty(true, data);
                    _viewModel.SetNewIndexForNavigationItem(data, e.OldIndex - 1, 0);
                    _viewModel.RefreshUI();
                    return;
                }

                //if the new index is the same as the old index, the user is dragging the item to it's current position.
                if (e.NewIndex == e.OldIndex)
                {
                    e.Cancel = true;
                    return;
                }

                //If dropped in the favorite drop areas
                if (IsDroppedItemDroppedInFavorites(e.Bounds.Y))
                {
                    //This handles when a favorite item is dropped again into the favorite drop area
                    if ((e.ItemData as Models.NavigationItem).IsFavorite)
                    {
                        //-1 because we are not counting the header it is the first item 0 we are doing index + 1 so we actually move the item to the next spot over which is why we have to take away 1
                        _viewModel.SetNewIndexForNavigationItem(data, e.OldIndex - 1, e.NewIndex - 1);
                        _viewModel.RefreshUI();
                    }
                    else
                    {
                        //if dropped into last item position in favorites dont do anything
                        if (e.NewIndex == 5 && _viewModel.HasMaxFavorites)
                        {
                            e.Cancel = true;
                            return;
                        }

                        //if has max favorites, and user drops non favorite items back into favorite drop zone, replace last item with the dropped item in custome
                        if (_viewModel.HasMaxFavorites)
                        {
                            // Adding a non-favorite while at the cap makes it a favorite and then
                            // drops the last favorite, so the count stays at the cap instead of
                            // going over it.
                            _viewModel.SetNavigationItemFavoriteProperty(true, data);
                            _viewModel.SetNewIndexForNavigationItem(data, e.OldIndex - 2, e.NewIndex - 1); //I have no clue why we have to subtract 2 here. Something if off with how the indexes are being calculated  or something. This is correct and works
                            _viewModel.RemoveLastFavoriteFromFavoriteList();
                        }
                        else //this is the normal flow where the user is dragging a non favorite item into the favorites drop zone that is not at max favorites
                        {
                            _viewModel.SetNavigationItemFavoriteProperty(true, data);
                            _viewModel.SetNewIndexForNavigationItem(data, e.OldIndex - 2, e.NewIndex - 1);  //I have no clue why we have to subtract 2 here. Something if off with how the indexes are being calculated  or something. This is correct and works
                        }

                        _viewModel.RefreshUI();
                    }
                }
                else
                {
                    //In this else block the user is dragging items to the non favorites section.
                    if ((e.ItemData as Models.NavigationItem).IsFavorite)
                    {
                        _viewModel.SetNavigationItemFavoriteProperty(false, data);

                        _viewModel.SetNewIndexForNavigationItem(data, e.OldIndex - 1, e.NewIndex - 2);
                        _viewModel.RefreshUI();
                    }
                    else
                    {
                        _viewModel.SetNavigationItemFavoriteProperty(false, data);
                       
                        _viewModel.SetNewIndexForNavigationItem(data, e.OldIndex - GetGroupHeaderOffset(), e.NewIndex - GetGroupHeaderOffset());
                        _viewModel.RefreshUI();
                    }
                }



            }
        }

        public int GetGroupHeaderOffset()
        {
            // Counts the group headers currently realized in the list's visual container. With
            // both groups present this is 2, so a drop at flat index 7 maps to item index 5.
            var visual = Syncfusion.ListView.XForms.Control.Helpers.SfListViewHelper.GetVisualContainer(navigationFavoritesGroupList);
            return visual.Children.Count(x => x is GroupHeaderItem);
        }

        private bool IsDroppedItemDroppedInFavorites(double droppedYPosition)
        {
            var visual = Syncfusion.ListView.XForms.Control.Helpers.SfListViewHelper.GetVisualContainer(navigationFavoritesGroupList);

            // v This is GroupHeaderItem, not GroupIndicator.
            var groupHeaderItem = visual.Children.Last(x => x is GroupHeaderItem);

            // Decides the target group by Y position, not by NewIndex, because an item dropped
            // just above a header can report an index from either group.
            return droppedYPosition < groupHeaderItem.Y;
        }

        private bool IsDroppedIntoInitialFavoriteDropZone(double y)
        {
            // Drops are compared against the header height taken from the view model, so the
            // drop-zone test stays in step with the HeaderSize binding.
            return y < _viewModel.FavoriteDropZoneHeight;
        }

        //Lots of code here taken from
        //https: //www.syncfusion.com/kb/9400/how-to-draw-strokes-along-the-path-of-the-skcanvasview-in-xamarin-forms
        //https: //docs.microsoft.com/en-us/xamarin/xamarin-forms/user-interface/graphics/skiasharp/shapes/paths

        //Do not change kind of hardcoded stuff here w/o talking to ux first! COLOR code is #979797
        private void DashedLineCanvas_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            SKImageInfo info = e.Info;
            SKSurface surface = e.Surface;
            SKCanvas canvas = surface.Canvas;

            // The canvas is cleared on every paint so a resized or reused surface keeps no old
            // strokes.
            canvas.Clear();

            var color = new SKColor(0x97, 0x97, 0x97);

            //Favorites Drop Area Style Rendering

            
            var dashedLineEffect = SKPathEffect.CreateDash(new float[] { 15f, 30f}, 20f);
            var paint = new SKPaint
            {
                Style = SKPaintStyle.Stroke,
                Color = color,
                StrokeWidth = 10f,
                StrokeCap = SKStrokeCap.Butt,
                PathEffect = dashedLineEffect
            };

            var path = GenerateBorderPath(info);
            canvas.DrawPath(path, paint);
        }

        /// <summary>
        /// Traces the full canvas rectangle clockwise from the top-left corner and returns to its
        /// start. The path is not closed, so the last corner has no join.
        /// </summary>
        public SKPath GenerateBorderPath(SKImageInfo info)
        {
            var path = new SKPath();
            path.MoveTo(0, 0);

            path.LineTo(info.Width, 0);

            path.LineTo(info.Width, info.Height);

            path.LineTo(0, info.Height);

            path.LineTo(0, 0);

            return path;
        }

    }
}
