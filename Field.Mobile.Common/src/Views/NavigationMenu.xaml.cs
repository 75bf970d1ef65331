/*
 * A full-screen menu that slides in from the left, binds to the supplied view model and shows an
 * orange background while that model reports impersonation. ResetLayouts detaches and re-attaches
 * the children of three named stack layouts, and the close handler asks the hosting page to hide
 * the menu.
 */
using System;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SlideOverKit;

namespace Field.Mobile.Common.Views
{
    public partial class NavigationMenu : SlideMenuView
    {
        public NavigationMenu(INavigationMenuViewModel viewModel)
        {
            InitializeComponent();
            
            IsFullScreen = true;
            WidthRequest = 270;
            MenuOrientations = MenuOrientation.LeftToRight;
			// A null view model counts as not impersonating.
			BackgroundColor = (viewModel?.IsImpersonating ?? false) ? Colors.BritetecOrange500 : Colors.BritetecAsphaltLight;
            BackgroundViewColor = Color.FromHex("#80000000");
            BindingContext = viewModel;
        }

        public void ResetLayouts()
        {
            ResetStackLayout(AssignedToMe);
            ResetStackLayout(RecentProject);
            ResetStackLayout(SignOut);
        }

        void ResetStackLayout(StackLayout element)
        {
            // Children are copied out first so the same views can be re-added, in their original
            // order, after Clear empties the collection.
            var views = new View[element.Children.Count];
            element.Children.CopyTo(views, 0);
            element.Children.Clear();
            foreach (var view in views)
            {
                element.Children.Add(view);
            }
        }

        void CloseMenu_Event(object sender, EventArgs e)
        {
            // If the menu is not hosted by a MenuContainerPage, closing does nothing.
            var parent = this.Parent as MenuContainerPage;
            parent?.HideMenu();
        }
    }
}
