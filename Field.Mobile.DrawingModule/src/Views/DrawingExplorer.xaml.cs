/*
 * Code-behind for a page that lists drawings grouped by discipline, with search filtering and a
 * remembered set of expanded groups. When the binding context becomes a DrawingExplorerViewModel,
 * the list's filter and grouping are set up. The list's Loaded event and the view model's
 * refresh-areas event are wired to restore group expansion. Expansion state lives in the view
 * model: the user's expand and collapse events add or remove group labels, and ExpandFirstGroup
 * collapses everything and then re-expands the saved labels. The _inListSetup flag stops those add
 * and remove calls while code is doing the collapsing and expanding itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Views;
using Field.Mobile.DrawingModule.ViewModels;
using Field.Models;
using SlideOverKit;
using Syncfusion.DataSource;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingExplorer : TelemetryMenuContainerPage
    {
        /// <summary>
        /// True while ExpandFirstGroup collapses and re-expands groups, so the GroupCollapsed and
        /// GroupExpanded handlers do not record these changes as user choices; without it,
        /// CollapseAll would remove every saved label.
        /// </summary>
        bool _inListSetup = false;

        /// <summary>
        /// Hides the base ViewModel member and is null when the binding context is not a
        /// DrawingExplorerViewModel.
        /// </summary>
        public new DrawingExplorerViewModel ViewModel =>
            base.BindingContext as DrawingExplorerViewModel;

        /// <summary>
        /// Cast of the binding context, updated on every binding context change; some handlers use
        /// this field and others read ViewModel.
        /// </summary>
        public DrawingExplorerViewModel _viewModel;
        public GroupResult expandedGroup;

        /// <summary>
        /// Property names used to find group descriptors: the area grouping is removed and the
        /// discipline grouping is ensured.
        /// </summary>
        readonly string _drawingAreaDescriptor = "DrawingArea";
        readonly string _drawingDisciplineDescriptor = "DrawingDiscipline";

        public DrawingExplorer()
        {
            InitializeComponent();
            // Necessary to allow setting xaml properties for HasBackButton & HasNavigationBar 
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            _viewModel = BindingContext as DrawingExplorerViewModel;

            if (_viewModel != null)
            {
                SetupList();
                
                drawingsListView.Loaded += DrawingsListView_Loaded;
                _viewModel.RefreshAreasEvent += RefreshAreas;

                // Hands the navigation bar's slide menu to this page; OnSizeAllocated resizes it
                // and OnDisappearing hides it.
                SlideMenu = NavigationBar.SlideMenu;
                NavigationBar.MenuContainer = this;
            }
        }

        /// <summary>
        /// Runs again from RefreshAreas, and the Any checks make repeats harmless: the area
        /// grouping is removed only if present, and the discipline grouping is added only when
        /// absent, so descriptors never stack.
        /// </summary>
        private void SetupList()
        {
            // set filter for search
            drawingsListView.DataSource.Filter = ViewModel?.DrawingFilter;

            // Lets the data source re-sort, re-group and re-filter when the underlying items
            // change.
            drawingsListView.DataSource.LiveDataUpdateMode = LiveDataUpdateMode.AllowDataShaping;

            //This code removes the group by Area code from the list.
            if (ViewModel != null)
            {
                if (drawingsListView.DataSource.GroupDescriptors.Any(x => x.PropertyName == _drawingAreaDescriptor))
                {
                    var grouper = drawingsListView.DataSource.GroupDescriptors.FirstOrDefault(x => x.PropertyName == _drawingAreaDescriptor);
                    if (grouper != null)
                    {
                        var isRemoved = drawingsListView.DataSource.GroupDescriptors.Remove(grouper);
                    }
                }
            }
            
            //restore the group on Discipline.
            if (!drawingsListView.DataSource.GroupDescriptors.Any(x =>
                x.PropertyName == _drawingDisciplineDescriptor))
            {
                // Groups by the drawing's discipline key, and the comparer sets the order of the
                // groups.
                var grouper = new GroupDescriptor(_drawingDisciplineDescriptor)
                {
                    KeySelector = item =>
                    {
                        // The key selector assumes every item is a DrawingCellViewModel. Any other
                        // item type makes drawingCell null, and reading Drawing from it throws.
                        var drawingCell = item as DrawingCellViewModel;
                        return drawingCell.Drawing.DrawingDisciplineKey;
                    },
                    
                    Comparer = new Comparers.DrawingDisciplineGroupComparer()
                };
                
                drawingsListView.DataSource.GroupDescriptors.Add(grouper);
            }
        }

        /// <summary>
        /// Order matters: the data source is refreshed first and grouping is re-applied next, so
        /// that expansion is restored on the rebuilt groups. Errors are logged and not rethrown.
        /// </summary>
        void RefreshAreas()
        {
            try
            {
                drawingsListView.DataSource.Refresh();
                
                SetupList();

                ExpandFirstGroup();
            }
            catch (Exception e)
            {
                _viewModel?.Logger?.Log($"[_viewModel] on RefreshAreas() error {e.Message}");
            }
        }

        void DrawingsListView_Loaded(object sender, ListViewLoadedEventArgs e) => ExpandFirstGroup();

        /// <summary>
        /// Expands every group whose label is in the view model's saved list, not only the first.
        /// With a null or empty list all groups stay collapsed. For example, saved labels ["A"]
        /// with groups A and B leave only A expanded.
        /// </summary>
        private void ExpandFirstGroup()
        {
            try
            {
                _inListSetup = true;
                // Collapse all of the groups. We want to start collapsed every time the page appears.
                drawingsListView.CollapseAll();
                
                var expandedGroups = _viewModel?.GetExpandedGroups() ?? new List<string>();

                if (drawingsListView?.DataSource != null &&
                    !drawingsListView.DataSource.Groups.IsNullOrEmpty() &&
                    expandedGroups.Any())
                {
                    var grps = drawingsListView.DataSource.Groups.Where(x =>
                    {
                        if (x.Key is GroupKey groupKey)
                        {
                            return expandedGroups.Any(y => y == groupKey.Label);
                        }

                        return false;
                    });

                    foreach (var grp in grps)
                    {
                        drawingsListView.ExpandGroup(grp);
                    }
                }
            }
            catch (Exception e)
            {
                _viewModel?.Logger?.Log($"[_viewModel] on DrawingsListView_Loaded() error {e.Message}");
            }

            // Cleared after the try/catch, so the flag resets whether or not an exception was
            // logged.
            _inListSetup = false;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // content adaptation
            SlideMenu.HeightRequest = height;
            // Keeps the slide menu as tall as the page on every size change.
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));

            // Width can be zero or negative before layout is known, so SetSpan is called only with
            // a positive width.
            if (width <= 0)
                return;

            ViewModel.SetSpan(width);
        }

        void OnFilteredTextChanged(object sender, TextChangedEventArgs e)
        {
            // Ignored while the view model is missing or the page is leaving.
            if (_viewModel != null &&
                !_viewModel.IsLeaving)
            {
                // The filter can still be null if SetupList ran before a view model was bound, so
                // it is attached here before refreshing.
                if (drawingsListView.DataSource.Filter == null) 
                    drawingsListView.DataSource.Filter = _viewModel.DrawingFilter; // Set as filter predicate
                drawingsListView.DataSource.RefreshFilter(); // re-apply filter

                // Non-blank text with matches expands every group so the matches are visible.
                // Cleared text with items restores the saved expansion. No items changes nothing.
                if (drawingsListView.DataSource.Items.Any() &&
                    !string.IsNullOrWhiteSpace(e.NewTextValue))
                {
                    drawingsListView.ExpandAll();
                }
                else if (drawingsListView.DataSource.Items.Any() &&
                         string.IsNullOrWhiteSpace(e.NewTextValue))
                {
                    ExpandFirstGroup();
                }

                // True only when the text is non-blank and nothing matches, so an empty search box
                // never reports empty results.
                if (_viewModel != null)
                    _viewModel.IsEmptySearchResults =
                        (!string.IsNullOrWhiteSpace(e.NewTextValue)) && !drawingsListView.DataSource.Items.Any();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On Android this enables the page on appearing; on other platforms IsEnabled is left
            // as it was.
            IsEnabled |= Device.RuntimePlatform.Equals("Android");
        }

        protected override void OnDisappearing()
        {
            if (_viewModel != null)
            {
                // Marks the view model as not loaded when the page goes away.
                _viewModel.HasLoaded = false;
            }

            base.OnDisappearing();
            // Mirrors OnAppearing: disables the page only on Android.
            IsEnabled &= !Device.RuntimePlatform.Equals("Android");

            //UWP actually has the menu page exist as an overlay (versus being an MDP within Forms app)
            //Since it's an overlay the OnDisappearing happens early, causing the Menu not to be toggled back
            //This fix is not elegant, but without copying all of MDPs code into our own implementation this is the only way
            //See Menu toggle in platform code for UWP
            if (Device.RuntimePlatform != "UWP")
            {
                 //in other platforms slide menu should be hidden before moving away
                 HideMenu();
            }
        }

        //this is the android hardware back button
        protected override bool OnBackButtonPressed()
        {
            (BindingContext as DrawingExplorerViewModel)?.BackCommand.Execute(null);
            // Returning true marks the back press as handled, so navigation goes only through
            // BackCommand.
            return true;
        }

        void ChangedArea_Tapped(object sender, EventArgs e) =>
            ViewModel?.ChangeAreaCommand.Execute(null);

        void drawingsListView_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // Clearing the selection leaves no item highlighted and lets the same drawing be
            // tapped again; the AddedItems check skips events that add nothing.
            drawingsListView.SelectedItem = null;

            if (e?.AddedItems != null && e.AddedItems.Any())
            {
                // Only the first added item is passed to the tap command.
                ViewModel?.TappedCommand.Execute(e.AddedItems.FirstOrDefault());
            }
        }

        void drawingsListView_GroupCollapsed(object sender, GroupExpandCollapseChangedEventArgs e)
        {
            // Only the first group in the event is considered.
            var keyGroup = e.Groups.FirstOrDefault()?.Key;

            // A user collapse removes the label from saved state; collapses made during setup are
            // skipped.
            if (keyGroup is GroupKey groupKey && !_inListSetup)
            {
                _viewModel?.RemoveExpandedGroupFromStateService(groupKey.Label);
            }
        }

        void drawingsListView_GroupExpanded(object sender, GroupExpandCollapseChangedEventArgs e)
        {
            var keyGroup = e.Groups.FirstOrDefault()?.Key;

            // A user expand adds the label, which ExpandFirstGroup later reads back through
            // GetExpandedGroups.
            if (keyGroup is GroupKey groupKey && !_inListSetup)
            {
                _viewModel?.AddExpandedGroupToStateService(groupKey.Label);
            }
        }
    }
}
