/*
 * Builds the drawing PDF page in code, with a navigation bar above stacked viewer, spinner, error,
 * overlay and add-button layers, and a bound slide-up panel on top.
 */
using System.Collections.Generic;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.Common.Views.Controls.Popups;
using Field.Mobile.DrawingModule.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views
{
    public partial class DrawingPdfViewer : ContentPage
    {
        /// <summary>
        /// The add button is anchored at the layout's bottom-right corner and pulled back into view
        /// by its negative margins of 84 and 137. Children added later draw above earlier ones.
        /// </summary>
        private void InitializeComponent()
        {
            Page = this;
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);

            var navigationBar = new DrawingTeamNavigationBar();
            navigationBar.SetBinding(DrawingTeamNavigationBar.IsSyncingProperty, "IsFetching");
            navigationBar.SetBinding(DrawingTeamNavigationBar.BackCommandProperty, "BackCommand");
            navigationBar.SetBinding(DrawingTeamNavigationBar.PrimaryButtonStyleProperty, "PrimaryButtonType");
            navigationBar.SetBinding(DrawingTeamNavigationBar.IsOldRevisionLabelVisibleProperty, "IsOlderRevision");

            // PDF viewer filling the whole layout
            var viewer = new PdfAnnotationViewer();
            DrawingPdfAnnotationViewerControl = viewer;
            viewer.AutomationId = (string)((IMarkupExtension)new DrawingAutomationIdsExtension { Text = "PdfAnnotationViewer" }).ProvideValue(null);
            viewer.SetBinding(PdfAnnotationViewer.PdfAnnotationsProperty, "PdfAnnotations");
            viewer.SetBinding(PdfAnnotationViewer.GetAnnotationsFromPdfCommandProperty, "GetAnnotationsFromPdfCommand");
            viewer.SetBinding(PdfAnnotationViewer.ResetDocumentToIntialStateCommandProperty, "ResetDocumentToIntialStateCommand");
            viewer.SetBinding(PdfAnnotationViewer.ResetToolbarBackgroundColorsCommandProperty, "ResetToolbarBackgroundColorsCommand");
            viewer.SetBinding(PdfAnnotationViewer.CanSaveAnnotationProperty, "CanSaveAnnotation");
            viewer.SetBinding(PdfAnnotationViewer.ToolbarVisibilityProperty, "IsToolbarVisible");
            viewer.SetBinding(PdfAnnotationViewer.FilePathProperty, "FilePath");
            viewer.SetBinding(PdfAnnotationViewer.FileAnnotationsProperty, "FileAnnotations");
            viewer.SetBinding(PdfAnnotationViewer.CustomAnnotationsProperty, "CustomAnnotations");
            viewer.SetBinding(PdfAnnotationViewer.AnnotationNamesProperty, "AnnotationNames");
            viewer.SetBinding(PdfAnnotationViewer.NewLinkedAnnotsProperty, "NewLinkedAnnots");
            viewer.SetBinding(PdfAnnotationViewer.AuthorAnnotationProperty, "AuthorAnnotation");
            viewer.SetBinding(PdfAnnotationViewer.DateCreatedProperty, "DateCreated");
            viewer.SetBinding(PdfAnnotationViewer.SelectedCommandProperty, "PdfCommand", BindingMode.TwoWay);
            viewer.SetBinding(VisualElement.IsVisibleProperty, "NotLoadingNoError");
            viewer.SetBinding(PdfAnnotationViewer.ViewerStateProperty, "CurrentViewerState");
            viewer.SetBinding(PdfAnnotationViewer.CustomAnnotationVisibilityProperty, "IsCustomAnnotationEnabled");
            viewer.SetBinding(PdfAnnotationViewer.AnnotationIdProperty, "AnnotationId");
            viewer.SetBinding(PdfAnnotationViewer.AnnotationUrlProperty, "AnnotationUrl");
            viewer.SetBinding(PdfAnnotationViewer.LinkedItemProperty, "LinkedItem");
            viewer.SetBinding(PdfAnnotationViewer.AnnotationLabelTextProperty, "AnnotationLabelText");
            viewer.SetBinding(PdfAnnotationViewer.PlaceAnnotationProperty, "PlaceAnnotation");
            viewer.SetBinding(PdfAnnotationViewer.PlaceCloudProperty, "DrawRectangleCloud");
            viewer.SetBinding(PdfAnnotationViewer.DeleteSelectedAnnotationProperty, "DeleteSelectedAnnotation");
            viewer.SetBinding(PdfAnnotationViewer.DeselectAnnotationsProperty, "DeselectAnnotations");
            viewer.SetBinding(PdfAnnotationViewer.ReselectAnnotationsProperty, "ReselectAnnotations");
            viewer.SetBinding(PdfAnnotationViewer.IsPdfDisplayingProperty, "IsPdfDisplaying", BindingMode.OneWayToSource);
            viewer.SetBinding(PdfAnnotationViewer.InLinkFlowProperty, "InLinkFlow");

            var viewerGrid = new Grid();
            RelativeLayout.SetXConstraint(viewerGrid, Constraint.RelativeToParent(parent => parent.Width * 0d));
            RelativeLayout.SetYConstraint(viewerGrid, Constraint.RelativeToParent(parent => parent.Height * 0d));
            RelativeLayout.SetWidthConstraint(viewerGrid, Constraint.RelativeToParent(parent => parent.Width * 1d));
            RelativeLayout.SetHeightConstraint(viewerGrid, Constraint.RelativeToParent(parent => parent.Height * 1d));
            viewerGrid.Children.Add(viewer);

            // Loading indicator
            var activityIndicator = new ActivityIndicator();
            activityIndicator.AutomationId = (string)((IMarkupExtension)new DrawingAutomationIdsExtension { Text = "ActivityIndicator" }).ProvideValue(null);
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
            activityIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsLoading");
            activityIndicator.Color = (Color)Application.Current.Resources["BritetecBlue"];
            RelativeLayout.SetXConstraint(activityIndicator, Constraint.RelativeToParent(parent => parent.Width * 0.25));
            RelativeLayout.SetYConstraint(activityIndicator, Constraint.RelativeToParent(parent => parent.Height * 0.25));
            RelativeLayout.SetWidthConstraint(activityIndicator, Constraint.RelativeToParent(parent => parent.Width * 0.5));
            RelativeLayout.SetHeightConstraint(activityIndicator, Constraint.RelativeToParent(parent => parent.Height * 0.5));
            activityIndicator.WidthRequest = new OnPlatform<double>
            {
                Platforms =
                {
                    new On { Platform = new List<string> { Device.UWP }, Value = 500d },
                    new On { Platform = new List<string> { Device.iOS }, Value = 100d },
                    new On { Platform = new List<string> { Device.Android }, Value = 100d }
                }
            };

            // Error view
            var errorView = new ErrorView();
            errorView.VerticalOptions = LayoutOptions.FillAndExpand;
            RelativeLayout.SetXConstraint(errorView, Constraint.RelativeToParent(parent => parent.Width * 0d));
            RelativeLayout.SetYConstraint(errorView, Constraint.RelativeToParent(parent => parent.Height * 0d));
            RelativeLayout.SetWidthConstraint(errorView, Constraint.RelativeToParent(parent => parent.Width * 1d));
            RelativeLayout.SetHeightConstraint(errorView, Constraint.RelativeToParent(parent => parent.Height * 1d));
            errorView.SetBinding(VisualElement.IsVisibleProperty, "DrawingUnavailable");
            errorView.SetBinding(ErrorView.ShowCantLoadProperty, "HasError");
            errorView.SetBinding(ErrorView.ShowUnavailableProperty, "IsUnauthorized");
            errorView.SetBinding(ErrorView.ItemTypeProperty, "ModuleNames.Drawings");
            errorView.SetBinding(ErrorView.CanReloadProperty, "HasErrorAndOnline");
            errorView.SetBinding(ErrorView.ReloadCommandProperty, "ReloadCommand");

            // Dimmed background behind the slide-up panel
            var backgroundOverlay = new Grid
            {
                BackgroundColor = Color.Black,
                Opacity = 0.41,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            RelativeLayout.SetXConstraint(backgroundOverlay, Constraint.RelativeToParent(parent => parent.Width * 0d));
            RelativeLayout.SetYConstraint(backgroundOverlay, Constraint.RelativeToParent(parent => parent.Height * 0d));
            RelativeLayout.SetWidthConstraint(backgroundOverlay, Constraint.RelativeToParent(parent => parent.Width * 1d));
            RelativeLayout.SetHeightConstraint(backgroundOverlay, Constraint.RelativeToParent(parent => parent.Height * 1d));
            backgroundOverlay.SetBinding(VisualElement.IsVisibleProperty, "ShouldIgnoreBackground");
            var overlayTap = new TapGestureRecognizer();
            overlayTap.SetBinding(TapGestureRecognizer.CommandProperty, "HideSlideupCommand");
            backgroundOverlay.GestureRecognizers.Add(overlayTap);

            // Add annotation button
            var addButtonGrid = new Grid();
            addButtonGrid.Margin = new Thickness(-84d, -137d, 0d, 0d);
            addButtonGrid.SetBinding(VisualElement.IsVisibleProperty, "AddAnnotationButtonVisible");
            RelativeLayout.SetXConstraint(addButtonGrid, Constraint.RelativeToParent(parent => parent.Width * 1d));
            RelativeLayout.SetYConstraint(addButtonGrid, Constraint.RelativeToParent(parent => parent.Height * 1d));
            var addButtonTap = new TapGestureRecognizer();
            addButtonTap.SetBinding(TapGestureRecognizer.CommandProperty, "ShowToolPanelCommand");
            addButtonGrid.GestureRecognizers.Add(addButtonTap);

            var addButton = new FloatingActionButton();
            addButton.SetBinding(Button.CommandProperty, "ShowToolPanelCommand");
            addButton.AutomationId = (string)((IMarkupExtension)new DrawingAutomationIdsExtension { Text = "DrawingAddAnnotation" }).ProvideValue(null);
            addButton.SetBinding(FloatingActionButton.FabCommandProperty, "ShowToolPanelCommand");
            addButton.CornerRadius = 34;
            addButton.HeightRequest = 68d;
            addButton.WidthRequest = 68d;
            addButton.BackgroundColor = (Color)Application.Current.Resources["BritetecNavy500"];
            addButton.BorderColor = (Color)Application.Current.Resources["BritetecNavy500"];
            addButton.IsVisible = new OnPlatform<bool>
            {
                Platforms =
                {
                    new On { Platform = new List<string> { Device.iOS }, Value = true },
                    new On { Platform = new List<string> { Device.Android }, Value = true },
                    new On { Platform = new List<string> { Device.UWP }, Value = false }
                }
            };
            addButton.BackgroundColor = new OnPlatform<Color>
            {
                Platforms =
                {
                    new On { Platform = new List<string> { Device.UWP }, Value = Application.Current.Resources["BritetecNavy500"] },
                    new On { Platform = new List<string> { Device.iOS }, Value = Application.Current.Resources["BritetecNavy500"] }
                }
            };
            addButtonGrid.Children.Add(addButton);

            var addButtonFrame = new Frame();
            addButtonFrame.BackgroundColor = (Color)Application.Current.Resources["BritetecNavy500"];
            addButtonFrame.IsClippedToBounds = true;
            addButtonFrame.HeightRequest = 25d;
            addButtonFrame.WidthRequest = 25d;
            addButtonFrame.CornerRadius = 35f;
            addButtonFrame.IsVisible = new OnPlatform<bool>
            {
                Platforms =
                {
                    new On { Platform = new List<string> { Device.iOS }, Value = false },
                    new On { Platform = new List<string> { Device.Android }, Value = false },
                    new On { Platform = new List<string> { Device.UWP }, Value = true }
                }
            };
            addButtonGrid.Children.Add(addButtonFrame);

            var addIcon = new TintedSvgImage();
            addIcon.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.Add);
            addIcon.IsEnabled = false;
            addIcon.TintColor = (Color)Application.Current.Resources["BritetecWhite"];
            addIcon.HeightRequest = 24d;
            addIcon.WidthRequest = 24d;
            addIcon.HorizontalOptions = LayoutOptions.CenterAndExpand;
            addIcon.VerticalOptions = LayoutOptions.CenterAndExpand;
            addButtonGrid.Children.Add(addIcon);

            var contentLayout = new RelativeLayout();
            FlexLayout.SetGrow(contentLayout, 1f);
            ((ICollection<View>)contentLayout.Children).Add(viewerGrid);
            ((ICollection<View>)contentLayout.Children).Add(activityIndicator);
            ((ICollection<View>)contentLayout.Children).Add(errorView);
            ((ICollection<View>)contentLayout.Children).Add(backgroundOverlay);
            ((ICollection<View>)contentLayout.Children).Add(addButtonGrid);

            var pageStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0d
            };
            pageStack.Children.Add(navigationBar);
            pageStack.Children.Add(contentLayout);

            // Slide-up panel with related items
            var slideupPanel = new SlideupPanel();
            slideup = slideupPanel;
            slideupPanel.SetBinding(SlideupPanel.MaxSlideupHeightProperty, "MaxSlideupHeight");
            slideupPanel.SetBinding(SlideupPanel.InitialHeightProperty, "InitialSlideupHeight");
            slideupPanel.SetBinding(SlideupPanel.CanSlideProperty, "CanSlidePanel");
            slideupPanel.SetBinding(SlideupPanel.OnHiddingPanelProperty, "DeselectAnnotationsCommand");
            slideupPanel.SetBinding(SlideupPanel.ShowPanelProperty, "ShowSlideupPanel");
            slideupPanel.SetBinding(SlideupPanel.HidePanelProperty, "HideSlideupPanel");
            slideupPanel.SetBinding(SlideupPanel.EnableCloseButtonProperty, "SlideUpVM.EnableCloseButton");
            slideupPanel.VerticalOptions = LayoutOptions.EndAndExpand;

            var relatedPreviewSelector = new RelatedPreviewSelector();
            relatedPreviewSelector.SetBinding(BindableObject.BindingContextProperty, "SlideUpVM");
            relatedPreviewSelector.SetBinding(RelatedPreviewSelector.ItemTypeProperty, "ItemType");
            slideupPanel.SetValue(SlideupPanel.SlideupContentProperty, relatedPreviewSelector);

            var rootGrid = new Grid();
            rootGrid.Children.Add(pageStack);
            rootGrid.Children.Add(slideupPanel);

            Content = rootGrid;
        }
    }
}
