// Stands in for the SlideOverKit package: MenuContainerPage, a page holding a slide menu.
// HideMenu runs HideMenuAction; the page may wrap it and ShowMenuAction, which by default show and
// hide the menu. The menu's parent is the page, as the platform's overlay draws it.
using System;
using Xamarin.Forms;

namespace SlideOverKit
{
    public class MenuContainerPage : ContentPage
    {
        private SlideMenuView _slideMenu;

        public MenuContainerPage()
        {
            ShowMenuAction = () => SetMenuShown(true);
            HideMenuAction = () => SetMenuShown(false);
        }

        public SlideMenuView SlideMenu
        {
            get => _slideMenu;
            set
            {
                if (_slideMenu != null && _slideMenu.Parent == this)
                {
                    _slideMenu.Parent = null;
                }
                _slideMenu = value;
                if (_slideMenu != null)
                {
                    _slideMenu.IsVisible = false;
                    _slideMenu.Parent = this;
                }
            }
        }

        public Action ShowMenuAction { get; set; }

        public Action HideMenuAction { get; set; }

        public void HideMenu()
        {
            HideMenuAction?.Invoke();
        }

        private void SetMenuShown(bool shown)
        {
            if (SlideMenu != null)
            {
                SlideMenu.IsVisible = shown;
            }
        }
    }
}
