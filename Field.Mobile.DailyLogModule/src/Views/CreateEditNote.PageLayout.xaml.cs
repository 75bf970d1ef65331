/*
 * Builds the note create/edit page in code as a four-row grid: navigation bar, border line, a
 * scrolling body with note type, rich-text description and attachments, and a footer with delete
 * and add-attachment buttons. Controls bind by property name to the page's binding context.
 */
#pragma warning disable RECS0026 // Possible unassigned object created by 'new'

using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DailyLogModule.Converters;
using Field.Mobile.DailyLogModule.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using iOSPage = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace Field.Mobile.DailyLogModule.Views
{
    public partial class CreateEditNote : ContentPage
    {
        /// <summary>
        /// Registered in the page's name scope as "NavigationBar".
        /// </summary>
        private TeamNavigationBar NavigationBar;

        private void InitializeComponent()
        {
            var __Resources = new ResourceDictionary();
            Resources = __Resources;
            __Resources.Add("EmptyStringToBoolConverter", new StringNullOrEmptyToBooleanConverter());
            __Resources.Add("True", true);
            __Resources.Add("False", false);
            iOSPage.SetUseSafeArea(this, true);

            var __topGrid = new Grid
            {
                RowSpacing = 0d,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            NavigationBar = new TeamNavigationBar
            {
                StyleId = "NavigationBar"
            };
            var __NameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, __NameScope);
            __NameScope.RegisterName("NavigationBar", NavigationBar);
            NavigationBar.SetValue(Grid.RowProperty, 0);
            NavigationBar.SetValue(TeamNavigationBar.LeftButtonStyleProperty, TeamNavigationBar.LeftButtonType.Close);
            NavigationBar.SetBinding(TeamNavigationBar.ModalTitleProperty, "Title");
            NavigationBar.SetBinding(TeamNavigationBar.CloseCommandProperty, "CloseCommand");
            NavigationBar.SetValue(TeamNavigationBar.IsRightButtonVisibleProperty, true);
            NavigationBar.SetBinding(TeamNavigationBar.IsRightButtonEnabledProperty, "Description", BindingMode.Default, (IValueConverter)FindStaticResource("EmptyStringToBoolConverter"));
            NavigationBar.SetBinding(TeamNavigationBar.RightButtonCommandProperty, "CompleteCommand");
            NavigationBar.RightButtonText = ProvideText(new FieldLocalizationExtension { Text = "Save_AllCaps" });
            NavigationBar.SetBinding(TeamNavigationBar.IsImpersonatingProperty, "IsImpersonating");
            NavigationBar.SetBinding(TeamNavigationBar.UserNameProperty, "UserName");
            __topGrid.Children.Add(NavigationBar);

            var __NavigationBorder = new BoxView
            {
                Color = (Color)FindStaticResource("BritetecAluminumDark"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1d
            };
            __NavigationBorder.SetValue(Grid.RowProperty, 1);
            __NavigationBorder.SetBinding(VisualElement.IsVisibleProperty, "NavigationBorderBarVisibility");
            __topGrid.Children.Add(__NavigationBorder);

            var __MainStackScrollView = new ScrollView
            {
                IsClippedToBounds = true,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            __MainStackScrollView.SetValue(Grid.RowProperty, 2);

            var __MainStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.White,
                Padding = new Thickness(15d, 0d, 0d, 0d),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0d
            };

            var __NoteTypeStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = (Color)FindStaticResource("BritetecWhite"),
                HeightRequest = 50d
            };
            var __NoteTypeTapGesture = new TapGestureRecognizer();
            __NoteTypeTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "ChooseNoteCommand");
            __NoteTypeStackLayout.GestureRecognizers.Add(__NoteTypeTapGesture);

            var __NoteTypeLabel = new Label
            {
                AutomationId = ProvideText(new DailyLogAutomationIdExtension { Text = "CreateEditNote_NoteTypeLabel" }),
                Text = ProvideText(new DailyLogLocalizationExtension { Text = "Note_Type_AllCaps" }),
                TextColor = (Color)FindStaticResource("BritetecGravelLight"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 14d,
                FontFamily = (string)FindStaticResource("FiraSansRegular")
            };
            __NoteTypeStackLayout.Children.Add(__NoteTypeLabel);

            var __TypeOfNoteLabel = new Label
            {
                AutomationId = ProvideText(new DailyLogAutomationIdExtension { Text = "CreateEditNote_TypeOfNoteValue" }),
                TextColor = (Color)FindStaticResource("BritetecAsphaltDark"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 16d,
                FontFamily = (string)FindStaticResource("FiraSansRegular")
            };
            __TypeOfNoteLabel.SetBinding(Label.TextProperty, "NoteType", BindingMode.Default, new DailyLogNoteTypeToDisplayConverter());
            __NoteTypeStackLayout.Children.Add(__TypeOfNoteLabel);

            var __CaretImage = new TintedSvgImage
            {
                AutomationId = ProvideText(new FieldAutomationIdsExtension { Text = "CaretImage" }),
                HeightRequest = 15d,
                WidthRequest = 15d,
                Margin = new Thickness(0d, 0d, 15d, 0d),
                IsVisible = true,
                IsEnabled = false,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.End,
                TintColor = (Color)FindStaticResource("BritetecGravelLight"),
                VerticalOptions = LayoutOptions.Center
            };
            __CaretImage.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.ChevronRight);
            __NoteTypeStackLayout.Children.Add(__CaretImage);
            __MainStack.Children.Add(__NoteTypeStackLayout);

            var __NoteTypeSeparator = new BoxView
            {
                Color = (Color)FindStaticResource("BritetecSteel"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1d
            };
            __MainStack.Children.Add(__NoteTypeSeparator);

            var __DescriptionStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                AutomationId = ProvideText(new DailyLogAutomationIdExtension { Text = "CreateEditNote_DescriptionEditor" }),
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0d,
                Padding = new Thickness(0d, 0d, 15d, 15d),
                BackgroundColor = (Color)FindStaticResource("BritetecWhite"),
                MinimumHeightRequest = 100d
            };
            var __DescriptionTapGesture = new TapGestureRecognizer();
            __DescriptionTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "OpenRichTextEditorCommand");
            __DescriptionTapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, "NoteRichText", BindingMode.Default, new NullToBooleanConverter { Negated = true });
            __DescriptionStack.GestureRecognizers.Add(__DescriptionTapGesture);

            var __DescriptionHeaderStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0d,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var __DescriptionLabel = new Label
            {
                AutomationId = ProvideText(new DailyLogAutomationIdExtension { Text = "CreateEditNote_DescriptionLabel" }),
                Text = ProvideText(new DailyLogLocalizationExtension { Text = "Description_AllCaps" }),
                TextColor = (Color)FindStaticResource("BritetecGravelLight"),
                HeightRequest = 38d,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0d, 15d, 0d, 0d),
                FontSize = 14d,
                FontFamily = (string)FindStaticResource("FiraSansRegular"),
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            __DescriptionHeaderStack.Children.Add(__DescriptionLabel);

            var __RichTextEditButton = new ImageButton
            {
                AutomationId = ProvideText(new FieldAutomationIdsExtension { Text = "RichText_EditButton" }),
                CommandParameter = FindStaticResource("True"),
                Source = "edit_black.png",
                WidthRequest = 30d,
                HeightRequest = 30d,
                Padding = new Thickness(5d),
                HorizontalOptions = LayoutOptions.End,
                BackgroundColor = Color.Transparent
            };
            __RichTextEditButton.SetBinding(ImageButton.CommandProperty, "OpenRichTextEditorCommand");
            __RichTextEditButton.SetBinding(VisualElement.IsVisibleProperty, "NoteRichText", BindingMode.Default, new NullToBooleanConverter());
            __DescriptionHeaderStack.Children.Add(__RichTextEditButton);
            __DescriptionStack.Children.Add(__DescriptionHeaderStack);

            var __DescriptionOfNoteEditOnly = new RichTextLabel
            {
                AutomationId = ProvideText(new DailyLogAutomationIdExtension { Text = "CreateEditNote_DescriptionOfNoteEditor" }),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                FontSize = 16d,
                FontFamily = (string)FindStaticResource("FiraSansRegular"),
                BackgroundColor = Color.White
            };
            __DescriptionOfNoteEditOnly.SetBinding(VisualElement.IsVisibleProperty, "NoteRichText", BindingMode.Default, new NullToBooleanConverter());
            __DescriptionOfNoteEditOnly.SetBinding(Label.TextProperty, "Note");
            __DescriptionStack.Children.Add(__DescriptionOfNoteEditOnly);
            __MainStack.Children.Add(__DescriptionStack);

            var __AttachmentsStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };
            var __AttachmentsSeparator = new BoxView
            {
                Color = (Color)FindStaticResource("BritetecSteelDark"),
                HeightRequest = 1d,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            __AttachmentsSeparator.SetBinding(VisualElement.IsVisibleProperty, "AreAttachmentsVisible");
            __AttachmentsStack.Children.Add(__AttachmentsSeparator);

            var __AttachmentsList = new Controls.AttachmentList
            {
                Padding = new Thickness(0d, 0d, 0d, 10d)
            };
            __AttachmentsList.SetBinding(VisualElement.IsVisibleProperty, "AreAttachmentsVisible");
            __AttachmentsList.SetBinding(Controls.AttachmentList.DeleteCommandProperty, "ClearAttachmentCommand");
            __AttachmentsStack.Children.Add(__AttachmentsList);
            __MainStack.Children.Add(__AttachmentsStack);
            __MainStackScrollView.Content = __MainStack;
            __topGrid.Children.Add(__MainStackScrollView);

            var __Footer = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10d, 5d, 10d, 5d),
                BackgroundColor = (Color)FindStaticResource("BritetecAluminum")
            };
            __Footer.SetValue(Grid.RowProperty, 3);

            var __DeleteButton = new ActionButton
            {
                AutomationId = ProvideText(new DailyLogAutomationIdExtension { Text = "CreateEditNote_DeleteEntryButton" }),
                ActionTintColor = (Color)FindStaticResource("BritetecRed700"),
                HorizontalOptions = LayoutOptions.Start,
                ActionText = ProvideText(new DailyLogLocalizationExtension { Text = "DeleteEntry_AllCaps" }),
                ActionTextColor = (Color)FindStaticResource("BritetecRed700"),
                Margin = new Thickness(15d, 0d, 0d, 0d)
            };
            __DeleteButton.SetValue(ActionButton.ActionImgSrcProperty, SVGResourcePaths.Delete);
            __DeleteButton.SetValue(ActionButton.ActionImgHeightRequestProperty, 20d);
            __DeleteButton.SetValue(ActionButton.ActionTextFontSizeProperty, 12d);
            __DeleteButton.SetValue(ActionButton.IsActionEnabledProperty, true);
            __DeleteButton.SetBinding(ActionButton.TapCommandProperty, "DeleteNoteCommand");
            __DeleteButton.SetValue(ActionButton.ModuleNameProperty, "DailyLogModule");
            __DeleteButton.SetValue(ActionButton.TelemetryActionProperty, "Delete Note");
            __Footer.Children.Add(__DeleteButton);

            var __AddAttachmentButton = new ActionButton
            {
                AutomationId = ProvideText(new DailyLogAutomationIdExtension { Text = "CreateEditNote_AddAPhotoButton" }),
                ActionTintColor = (Color)FindStaticResource("BritetecGravel"),
                HorizontalOptions = LayoutOptions.End,
                ActionText = ProvideText(new FieldLocalizationExtension { Text = "Add_Attachment_AllCaps" }),
                ActionTextColor = (Color)FindStaticResource("BritetecGravel"),
                Margin = new Thickness(0d, 0d, 15d, 0d)
            };
            __AddAttachmentButton.SetValue(ActionButton.ActionImgSrcProperty, SVGResourcePaths.Camera);
            __AddAttachmentButton.SetValue(ActionButton.ActionImgHeightRequestProperty, 20d);
            __AddAttachmentButton.SetValue(ActionButton.ActionTextFontSizeProperty, 12d);
            __AddAttachmentButton.SetBinding(ActionButton.IsActionEnabledProperty, "CanCreateAttachments");
            __AddAttachmentButton.SetBinding(ActionButton.TapCommandProperty, "AddAttachmentComand");
            __AddAttachmentButton.SetValue(ActionButton.ModuleNameProperty, "DailyLogModule");
            __AddAttachmentButton.SetValue(ActionButton.TelemetryActionProperty, "Add Attachment Note");
            __Footer.Children.Add(__AddAttachmentButton);
            __topGrid.Children.Add(__Footer);

            this.SetValue(ContentPage.ContentProperty, __topGrid);
        }

        private object FindStaticResource(string key)
        {
            // Only the converter and the true/false entries are added locally; colour and font
            // keys fall through to the application's resources.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        private static string ProvideText(IMarkupExtension extension)
        {
            // No service provider is passed, so each extension must produce its text without one.
            return (string)extension.ProvideValue(null);
        }
    }
}
