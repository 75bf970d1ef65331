/*
 * Builds the photo tagging page in code: a navigation bar above a scrolling column of an add-tags
 * row, copy and paste controls, tag chips, then the photo grid or an upload notice. Controls bind
 * to view-model properties by name, and the static helpers below supply app resources and
 * localized text.
 */
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views;
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using iOSPage = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace Field.Mobile.PhotoModule.Views
{
    public partial class PhotoTagging : TelemetryMenuContainerPage
    {
        private TeamNavigationBar NavigationBar;
        private FlexLayout PhotosListView;

        /// <summary>
        /// Builds the whole page in code. The photo grid and the upload notice bind to opposite
        /// values of NewPhotosAdded, so only one of them shows at a time.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "thumbnailMultiConverter", new ThumbnailMultiConverter() }
            };
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            SetValue(iOSPage.UseSafeAreaProperty, true);
            BackgroundColor = AppResource<Color>("BritetecAluminum");

            var grid = new Grid { RowSpacing = 0 };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var navigationBar = new TeamNavigationBar();
            NavigationBar = navigationBar;
            Grid.SetRow(navigationBar, 0);
            navigationBar.SetValue(TeamNavigationBar.LeftButtonStyleProperty, TeamNavigationBar.LeftButtonType.Close);
            navigationBar.SetBinding(TeamNavigationBar.CloseCommandProperty, "CloseCommand");
            navigationBar.SetBinding(TeamNavigationBar.NavigationMenuViewModelProperty, "NavigationMenuViewModel");
            navigationBar.ModalTitle = PhotoText("EditTags");
            navigationBar.SetBinding(TeamNavigationBar.ModalSubtitleProperty, "ProjectName");
            navigationBar.SetBinding(TeamNavigationBar.IsRightButtonVisibleProperty, "RequireSave");
            navigationBar.RightButtonText = FieldText("Save");
            navigationBar.SetBinding(TeamNavigationBar.RightButtonCommandProperty, "SaveTagsCommand");
            navigationBar.SetBinding(TeamNavigationBar.IsSyncingProperty, "IsFetchingData");
            navigationBar.AutomationId = PhotoAutomationId("Photo_NavBar");
            navigationBar.SetBinding(TeamNavigationBar.IsImpersonatingProperty, "IsImpersonating");
            navigationBar.SetBinding(TeamNavigationBar.UserNameProperty, "UserName");
            grid.Children.Add(navigationBar);

            var content = new StackLayout
            {
                Spacing = 0,
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(content, 1);

            content.Children.Add(new BoxView
            {
                Style = AppResource<Style>("CreateEditLargeSpan"),
                Color = AppResource<Color>("BritetecAluminum")
            });
            content.Children.Add(new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = AppResource<Color>("BritetecSteelDark")
            });

            var addTagsRow = new StackLayout
            {
                Style = AppResource<Style>("CreateEditRow"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(15, 0, 15, 0),
                BackgroundColor = AppResource<Color>("BritetecWhite")
            };
            var addTagsTap = new TapGestureRecognizer();
            addTagsTap.SetBinding(TapGestureRecognizer.CommandProperty, "NavigateToTagListCommand");
            addTagsRow.GestureRecognizers.Add(addTagsTap);
            addTagsRow.Children.Add(new Label
            {
                Style = AppResource<Style>("CreateEditSectionHeaderStyle"),
                TextColor = AppResource<Color>("BritetecBlue"),
                FontSize = 16,
                Text = PhotoText("AddTags")
            });
            var chevron = new SvgImage
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 15,
                WidthRequest = 15
            };
            chevron.SetValue(SvgImage.SourceProperty, SVGResourcePaths.ChevronRight);
            addTagsRow.Children.Add(chevron);
            content.Children.Add(addTagsRow);

            content.Children.Add(new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = AppResource<Color>("BritetecSteelDark"),
                Margin = new Thickness(0, 0, 0, 5)
            });

            var copyAndPaste = new CopyAndPasteControl
            {
                CopyText = PhotoText("CopyTags"),
                PasteText = PhotoText("PasteTags")
            };
            copyAndPaste.SetBinding(CopyAndPasteControl.HasCopiedItemsProperty, "HasCopiedItems");
            copyAndPaste.SetBinding(CopyAndPasteControl.HasItemsToCopyProperty, "HasItemsToCopy");
            content.Children.Add(copyAndPaste);

            var scrollContent = new StackLayout();

            var tagsLayout = new FlexLayout
            {
                Wrap = FlexWrap.Wrap,
                Padding = new Thickness(10, 20, 10, 30),
                JustifyContent = FlexJustify.Start
            };
            tagsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Tags");
            BindableLayout.SetItemTemplate(tagsLayout, new DataTemplate(LoadTagTemplate));
            scrollContent.Children.Add(tagsLayout);

            var photosLayout = new FlexLayout
            {
                Wrap = FlexWrap.Wrap,
                Padding = new Thickness(10, 0, 10, 0),
                JustifyContent = FlexJustify.Start
            };
            PhotosListView = photosLayout;
            photosLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("NewPhotosAdded", converter: AppResource<IValueConverter>("BooleanNegatedConverter")));
            photosLayout.SetBinding(BindableLayout.ItemsSourceProperty, "PhotosForTagging");
            BindableLayout.SetItemTemplate(photosLayout, new DataTemplate(LoadDataTemplate));
            scrollContent.Children.Add(photosLayout);

            var newPhotosPanel = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            newPhotosPanel.SetBinding(VisualElement.IsVisibleProperty, "NewPhotosAdded");

            var newPhotosContent = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var uploadImage = new TintedSvgImage { HeightRequest = 60 };
            uploadImage.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.FileUpload);
            uploadImage.SetValue(TintedSvgImage.TintColorProperty, Color.LightGray);
            newPhotosContent.Children.Add(uploadImage);

            var uploadingLine = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            uploadingLine.Children.Add(new Label
            {
                Text = PhotoText("NewPhotos_Uploading_Text"),
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = AppResource<Color>("BritetecAsphalt"),
                FontFamily = AppResource<string>("FiraSansBold")
            });
            var newPhotosCount = new Label
            {
                FontSize = 18,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = AppResource<Color>("BritetecAsphalt"),
                FontFamily = AppResource<string>("FiraSansRegular")
            };
            newPhotosCount.SetBinding(Label.TextProperty, "NewPhotosCount");
            uploadingLine.Children.Add(newPhotosCount);
            uploadingLine.Children.Add(new Label
            {
                Text = PhotoText("NewPhotos_Items_Text"),
                FontSize = 18,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = AppResource<Color>("BritetecAsphalt"),
                FontFamily = AppResource<string>("FiraSansRegular")
            });
            newPhotosContent.Children.Add(uploadingLine);

            newPhotosContent.Children.Add(new Label
            {
                Text = PhotoText("NewPhotos_ADD_TAGS_Text"),
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = AppResource<Color>("BritetecAsphalt"),
                FontFamily = AppResource<string>("FiraSansRegular")
            });
            newPhotosContent.Children.Add(new Label
            {
                Text = PhotoText("NewPhotos_Save_To_Upload_Text"),
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = AppResource<Color>("BritetecAsphalt"),
                FontFamily = AppResource<string>("FiraSansRegular")
            });

            newPhotosPanel.Children.Add(newPhotosContent);
            scrollContent.Children.Add(newPhotosPanel);

            content.Children.Add(new ScrollView { Content = scrollContent });
            grid.Children.Add(content);

            Content = grid;
        }

        private static T AppResource<T>(string key)
        {
            // The dictionary indexer throws for a missing key, and the cast throws if the stored
            // value is not a T.
            return (T)Application.Current.Resources[key];
        }

        private static string PhotoText(string key)
        {
            // ProvideValue gets a null service provider, so the extension must resolve its text
            // from the key alone.
            return (string)((IMarkupExtension)new PhotoLocalizationExtension { Text = key }).ProvideValue(null);
        }

        private static string FieldText(string key)
        {
            return (string)((IMarkupExtension)new FieldLocalizationExtension { Text = key }).ProvideValue(null);
        }

        private static string PhotoAutomationId(string key)
        {
            return (string)((IMarkupExtension)new PhotoAutomationIdExtension { Text = key }).ProvideValue(null);
        }
    }
}
