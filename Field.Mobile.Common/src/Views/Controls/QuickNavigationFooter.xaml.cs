/*
 * Builds a footer row of tappable tabs, one for each entry in the bound view model's
 * QuickNavFavorites collection. When the binding context changes, the row is rebuilt and a
 * CollectionChanged handler is attached, so later additions or removals run SetupView again. Each
 * tab keeps its NavigationItem as its binding context. A tap reads that item back and passes its
 * ProjectNavigationItem to the view model's QuickTabNavigationCommand.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.ViewModels;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuickNavigationFooter : ContentView, INotifyPropertyChanged
    {
        public QuickNavigationFooter()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            QuickNavigationFooterViewModel footerViewModel = BindingContext as QuickNavigationFooterViewModel;

            // Runs before the subscription. If the new context is not a
            // QuickNavigationFooterViewModel, SetupView returns early and leaves the current tabs
            // in place.
            SetupView();

            if (footerViewModel != null)
            {
                footerViewModel.QuickNavFavorites.CollectionChanged += FavoriteItems_CollectionChanged;
            }
        }

        private void FavoriteItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetupView();
        }

        public void SetupView()
        {
            QuickNavigationFooterViewModel footerViewModel = BindingContext as QuickNavigationFooterViewModel;

            if (footerViewModel == null)
            {
                return;
            }

            // Clearing first makes every call a full rebuild, so three favorites always yield
            // exactly three tabs, in collection order.
            NavigationTabsContainer.Children.Clear();

            for (int i = 0; i < footerViewModel.QuickNavFavorites.Count; i++)
            {
                StackLayout tab = GenerateQuickNavTab(footerViewModel.QuickNavFavorites[i], i);
                // Gives every tab a flex grow factor of 1, so spare width is split evenly among
                // the tabs.
                tab.SetValue(FlexLayout.GrowProperty, 1);
                NavigationTabsContainer.Children.Add(tab);
            }

            // Collapses the divider to zero height when there are no favorites; otherwise it is 51
            // units tall.
            TabsAndRowDivider.HeightRequest = footerViewModel.QuickNavFavorites.Count() == 0 ? 0 : 51;
        }

        /// <summary>
        /// Returns columnCount columns of star width. For example, 3 gives three equal thirds, and
        /// zero or a negative count gives an empty collection.
        /// </summary>
        public ColumnDefinitionCollection GenerateStarColumnDefinitions(int columnCount)
        {
            ColumnDefinitionCollection columnDefinitions = new ColumnDefinitionCollection();

            for (int i = 0; i < columnCount; i++)
            {
                ColumnDefinition currentColumnDefinition = new ColumnDefinition();
                currentColumnDefinition.Width = GridLength.Star;

                columnDefinitions.Add(currentColumnDefinition);
            }

            return columnDefinitions;
        }

        public StackLayout GenerateQuickNavTab(NavigationItem navigationItem, int index)
        {
            StackLayout navigationStackLayout = new StackLayout
            {
                BindingContext = navigationItem,
                BackgroundColor = Colors.BritetecWhite,
                Padding = new Thickness(0, 5, 0, 5)
            };

            TintedSvgImage navigationSvg = new TintedSvgImage
            {
                WidthRequest = 20,
                HeightRequest = 20,
                IsEnabled = false,
                Source = navigationItem.ImageResourcePath,
                HorizontalOptions = LayoutOptions.Center,
                TintColor = navigationItem.IsCurrentPage ? Colors.BritetecBlue : Colors.BritetecGravelDark
            };

            navigationStackLayout.Children.Add(navigationSvg);

            Label navigationLabel = new Label
            {
                Text = navigationItem.Title.ToUpper(),
                TextColor = navigationItem.IsCurrentPage ? Colors.BritetecBlue : Colors.BritetecGravelDark,
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = 12
            };

            navigationStackLayout.Children.Add(navigationLabel);

            TapGestureRecognizer clickGestureRecognizer = new TapGestureRecognizer();
            clickGestureRecognizer.Tapped += ClickGestureRecognizer_Tapped;
            navigationStackLayout.GestureRecognizers.Add(clickGestureRecognizer);

            return navigationStackLayout;
        }

        private void ClickGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            QuickNavigationFooterViewModel viewModel = this.BindingContext as QuickNavigationFooterViewModel;
            // If the sender is not a StackLayout or its context is not a NavigationItem, navItem
            // stays null and the command still receives null.
            ProjectNavigationItem? navItem = (sender as StackLayout)?.BindingContext is NavigationItem ni ? ni.ProjectNavigationItem : (ProjectNavigationItem?)null;
            // Nothing runs when the footer's context is not the expected view model or the command
            // is unset.
            viewModel?.QuickTabNavigationCommand?.Execute(navItem);
        }
    }
}
