/*
 * Builds the navigation bar as a two-row grid: overlapping menu, back and close buttons at left,
 * the title labels, right-hand buttons, and a 4-unit sync progress strip beneath.
 */
using System.Collections.Generic;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Strings.XamlMarkupExtensions;
using Syncfusion.XForms.ProgressBar;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    public partial class TeamNavigationBar : ContentView
    {
        private void InitializeComponent()
        {
            var appResources = Application.Current.Resources;
            var britetecWhite = (Color)appResources["BritetecWhite"];

            CustomNav = this;
            BackgroundColor = (Color)appResources["BritetecBlue"];

            var rightButtonStyle = new Xamarin.Forms.Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = Button.FontSizeProperty, Value = 16d },
                    new Setter { Property = VisualElement.WidthRequestProperty, Value = 80d },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent },
                    new Setter { Property = Button.FontFamilyProperty, Value = appResources["FiraSansMedium"] },
                    new Setter { Property = Button.TextColorProperty, Value = appResources["BritetecWhite"] },
                }
            };
            Resources.Add("RightButtonStyle", rightButtonStyle);

            MenuButtonImage = new TintedSvgImage
            {
                TintColor = britetecWhite,
                AutomationId = GetAutomationId("HamburgerMenu_ButtonImage"),
                HeightRequest = 40,
                WidthRequest = 30,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };
            MenuButtonImage.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.Menu);
            Grid.SetColumn(MenuButtonImage, 0);
            Grid.SetRow(MenuButtonImage, 0);

            MenuButton = new Button
            {
                AutomationId = GetAutomationId("HamburgerMenu_Button"),
                WidthRequest = 100,
                HeightRequest = 55,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Color.Transparent,
                Margin = (Thickness)new OnPlatform<Thickness>
                {
                    Platforms =
                    {
                        new On { Platform = new List<string> { Device.Android }, Value = new Thickness(0, -7, 0, 5) },
                    }
                },
            };
            MenuButton.Clicked += MenuButtonTapRecognizer_OnTapped;
            MenuButton.Pressed += OnMenuButtonPressed;
            MenuButton.Released += OnMenuButtonReleased;
            Grid.SetColumn(MenuButton, 0);
            Grid.SetRow(MenuButton, 0);

            BackButtonImage = new TintedSvgImage
            {
                TintColor = britetecWhite,
                AutomationId = GetAutomationId("CustomNavBar_BackButtonImage"),
                HeightRequest = 20,
                WidthRequest = 20,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };
            BackButtonImage.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.ArrowLeft);
            Grid.SetColumn(BackButtonImage, 0);
            Grid.SetRow(BackButtonImage, 0);

            BackButton = new Button
            {
                AutomationId = GetAutomationId("CustomNavBar_BackButton"),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 100,
                HeightRequest = 55,
                Margin = (Thickness)new OnPlatform<Thickness>
                {
                    Platforms =
                    {
                        new On { Platform = new List<string> { Device.Android }, Value = new Thickness(0, -7, 0, 5) },
                    }
                },
            };
            Grid.SetColumn(BackButton, 0);
            Grid.SetRow(BackButton, 0);
            BackButton.Pressed += OnBackButtonPressed;
            BackButton.Released += OnBackButtonReleased;

            CloseButtonImage = new TintedSvgImage
            {
                TintColor = britetecWhite,
                HeightRequest = 18,
                WidthRequest = 18,
                AutomationId = GetAutomationId("CustomNavBar_CloseButtonImage"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };
            CloseButtonImage.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.Close);
            Grid.SetColumn(CloseButtonImage, 0);
            Grid.SetRow(CloseButtonImage, 0);

            CloseButton = new Button
            {
                AutomationId = GetAutomationId("CustomNavBar_CloseButton"),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 100,
                HeightRequest = 55,
                BackgroundColor = Color.Transparent,
                Margin = (Thickness)new OnPlatform<Thickness>
                {
                    Platforms =
                    {
                        new On { Platform = new List<string> { Device.Android }, Value = new Thickness(0, -7, 0, 5) },
                    }
                },
            };
            CloseButton.Pressed += OnCloseButtonPressed;
            CloseButton.Released += OnCloseButtonReleased;
            Grid.SetColumn(CloseButton, 0);
            Grid.SetRow(CloseButton, 0);

            ImpersonationUserLabel = new Label
            {
                FontFamily = (string)appResources["FiraSansRegular"],
                FontSize = 10,
                TextColor = britetecWhite,
                LineBreakMode = LineBreakMode.HeadTruncation,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                AutomationId = GetAutomationId("ImpersonationUserLabel"),
            };

            ModalSubtitleLabel = new Label
            {
                FontFamily = (string)appResources["FiraSansRegular"],
                FontSize = 12,
                TextColor = britetecWhite,
                LineBreakMode = LineBreakMode.TailTruncation,
                AutomationId = GetAutomationId("Modal_SubTitleLabel"),
                HorizontalOptions = (LayoutOptions)new OnPlatform<LayoutOptions>
                {
                    Platforms =
                    {
                        new On { Platform = new List<string> { Device.UWP }, Value = LayoutOptions.CenterAndExpand },
                        new On { Platform = new List<string> { Device.Android }, Value = LayoutOptions.Start },
                        new On { Platform = new List<string> { Device.iOS }, Value = LayoutOptions.CenterAndExpand },
                    }
                },
                Margin = (Thickness)new OnPlatform<Thickness>
                {
                    Platforms =
                    {
                        new On { Platform = new List<string> { Device.Android }, Value = new Thickness(0, 0, 0, 0) },
                        new On { Platform = new List<string> { Device.iOS }, Value = new Thickness(0, 5, 0, 0) },
                    }
                },
            };

            ModalTitleLabel = new Label
            {
                FontFamily = (string)appResources["FiraSansMedium"],
                FontSize = 17,
                TextColor = britetecWhite,
                LineBreakMode = LineBreakMode.TailTruncation,
                AutomationId = GetAutomationId("Modal_TitleLabel"),
                HorizontalOptions = (LayoutOptions)new OnPlatform<LayoutOptions>
                {
                    Platforms =
                    {
                        new On { Platform = new List<string> { Device.UWP }, Value = LayoutOptions.CenterAndExpand },
                        new On { Platform = new List<string> { Device.Android }, Value = LayoutOptions.Start },
                        new On { Platform = new List<string> { Device.iOS }, Value = LayoutOptions.CenterAndExpand },
                    }
                },
                Margin = (Thickness)new OnPlatform<Thickness>
                {
                    Platforms =
                    {
                        new On { Platform = new List<string> { Device.Android }, Value = new Thickness(0, 0, 0, 0) },
                    }
                },
            };

            var titleLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 4,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    ImpersonationUserLabel,
                    ModalSubtitleLabel,
                    ModalTitleLabel,
                }
            };
            Grid.SetColumn(titleLayout, 1);
            Grid.SetRow(titleLayout, 0);

            SecondaryRightTintedSvgImage = new TintedSvgImage
            {
                IsEnabled = false,
                HeightRequest = 20,
                WidthRequest = 20,
                TintColor = britetecWhite,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };

            SecondaryRightButtonImage = new Button
            {
                BackgroundColor = Color.Transparent,
                AutomationId = GetAutomationId("CustomNavBar_SecondaryRightButton"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 55,
                HeightRequest = 55,
            };

            SecondaryRightButtonLabel = new Button
            {
                AutomationId = GetAutomationId("CustomNavBar_SecondaryRightButton"),
                Style = (Xamarin.Forms.Style)Resources["RightButtonStyle"],
            };

            SecondaryRightButtonLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Children =
                {
                    new Grid
                    {
                        Children =
                        {
                            SecondaryRightTintedSvgImage,
                            SecondaryRightButtonImage,
                        }
                    },
                    SecondaryRightButtonLabel,
                }
            };
            Grid.SetColumn(SecondaryRightButtonLayout, 2);

            RightTintedSvgImage = new TintedSvgImage
            {
                IsEnabled = false,
                HeightRequest = 20,
                WidthRequest = 20,
                TintColor = britetecWhite,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };

            RightButtonImage = new Button
            {
                AutomationId = GetAutomationId("CustomNavBar_RightButton"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 55,
                HeightRequest = 55,
                BackgroundColor = Color.Transparent,
            };

            RighImageButtonGrid = new Grid
            {
                Children =
                {
                    RightTintedSvgImage,
                    RightButtonImage,
                }
            };

            RightButtonLabel = new Button
            {
                AutomationId = GetAutomationId("CustomNavBar_RightButton"),
                Style = (Xamarin.Forms.Style)Resources["RightButtonStyle"],
            };

            RightButtonLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Children =
                {
                    RighImageButtonGrid,
                    RightButtonLabel,
                }
            };
            Grid.SetColumn(RightButtonLayout, 3);

            sfSyncBar = new SfLinearProgressBar
            {
                AutomationId = GetAutomationId("SyncProgressBar"),
                IsIndeterminate = true,
                IndeterminateIndicatorWidth = .50,
                TrackColor = (Color)appResources["BritetecBlueDark"],
                CornerRadius = 4,
                EasingEffect = EasingEffects.CubicOut,
                IndeterminateAnimationDuration = 4500,
                ProgressColor = (Color)appResources["BritetecAluminum"],
                VerticalOptions = LayoutOptions.End,
                HeightRequest = 4,
                TrackHeight = 4,
            };

            syncingBar = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    sfSyncBar,
                }
            };
            Grid.SetRow(syncingBar, 1);
            Grid.SetColumnSpan(syncingBar, 4);

            greenBar = new StackLayout
            {
                IsVisible = false,
                BackgroundColor = (Color)appResources["BritetecGreen700"],
            };
            Grid.SetColumnSpan(greenBar, 4);
            Grid.SetRow(greenBar, 1);

            NavBar = new Grid();
            NavBar.PropertyChanged += NavBar_PropertyChanged;
            NavBar.ColumnSpacing = 0;
            NavBar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(75) });
            NavBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            NavBar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0) });
            NavBar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(75) });
            NavBar.RowDefinitions.Add(new RowDefinition { Height = new GridLength(51) });
            NavBar.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4) });

            NavBar.Children.Add(MenuButtonImage);
            NavBar.Children.Add(MenuButton);
            NavBar.Children.Add(BackButtonImage);
            NavBar.Children.Add(BackButton);
            NavBar.Children.Add(CloseButtonImage);
            NavBar.Children.Add(CloseButton);
            NavBar.Children.Add(titleLayout);
            NavBar.Children.Add(SecondaryRightButtonLayout);
            NavBar.Children.Add(RightButtonLayout);
            NavBar.Children.Add(syncingBar);
            NavBar.Children.Add(greenBar);

            Content = NavBar;
        }

        private static string GetAutomationId(string key)
        {
            var extension = new FieldAutomationIdsExtension { Text = key };
            // The markup extension is called directly in code, so it gets a null service provider.
            return (string)((IMarkupExtension)extension).ProvideValue(null);
        }
    }
}
