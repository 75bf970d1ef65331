/*
 * Builds a toolbar in code: four rows of action buttons, for shapes, lines, editing and measuring,
 * stacked in a FlexLayout whose ColumnReverse direction puts the first added row at the bottom.
 * InitializeComponent creates the styles first. It then makes each row through CreateRow and each
 * button through CreateActionButton, which gives the button a label from Localize and an SVG image
 * path. Colors come from the application's resources through FindAppResource.
 */
using System.ComponentModel;
using Field.Mobile.Common.Helpers;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace Field.Mobile.Common.Views.Controls
{
    public partial class PDFToolbar : ContentView, INotifyPropertyChanged
    {
        /// <summary>
        /// Each row and its buttons are kept as fields so the rest of the partial class can reach
        /// them; every row starts hidden because SubRowStyle sets IsVisible to false.
        /// </summary>
        private FlexLayout SubMenuShapes;
        private ActionButton btnBackShapes;
        private ActionButton btnCloud;
        private ActionButton btnEllipse;
        private ActionButton btnRect;
        private FlexLayout SubMenuLines;
        private ActionButton btnBackLines;
        private ActionButton btnLine;
        private ActionButton btnArrow;
        private FlexLayout SubMenuEdit;
        private ActionButton btnCancel;
        private ActionButton btnUndo;
        private ActionButton btnRedo;
        private ActionButton btnConfirm;
        private FlexLayout SubMenuMeasure;
        private ActionButton btnMeasureDistance;
        private ActionButton btnMeasureArea;
        private ActionButton btnMeasurePerimeter;

        /// <summary>
        /// Builds the toolbar in code; the styles must exist before the rows, because each row and
        /// button takes its style from them at creation.
        /// </summary>
        private void InitializeComponent()
        {
            #region Resources

            var mainToolButtonStyle = new Xamarin.Forms.Style(typeof(Button));
            mainToolButtonStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            mainToolButtonStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 60d });
            mainToolButtonStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 150d });
            mainToolButtonStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Fill });
            mainToolButtonStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
            mainToolButtonStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = FindAppResource("BritetecWhite") });
            mainToolButtonStyle.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 0 });
            mainToolButtonStyle.Setters.Add(new Setter
            {
                Property = Button.ContentLayoutProperty,
                Value = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Top, 6)
            });
            mainToolButtonStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Micro, typeof(Button)) });

            var subToolButtonStyle = new Xamarin.Forms.Style(typeof(Button)) { BasedOn = mainToolButtonStyle };
            subToolButtonStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });

            var actionButtonStyle = new Xamarin.Forms.Style(typeof(ActionButton));
            actionButtonStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 150d });
            actionButtonStyle.Setters.Add(new Setter { Property = ActionButton.ActionTextColorProperty, Value = FindAppResource("BritetecWhite") });
            actionButtonStyle.Setters.Add(new Setter { Property = ActionButton.ActionTintColorProperty, Value = FindAppResource("BritetecWhite") });

            var rowStyle = new Xamarin.Forms.Style(typeof(FlexLayout));
            rowStyle.Setters.Add(new Setter { Property = FlexLayout.DirectionProperty, Value = FlexDirection.Row });
            rowStyle.Setters.Add(new Setter { Property = FlexLayout.JustifyContentProperty, Value = FlexJustify.Center });
            rowStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindAppResource("InactiveToolbarIconColor") });
            rowStyle.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            rowStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 60d });

            var subRowStyle = new Xamarin.Forms.Style(typeof(FlexLayout)) { BasedOn = rowStyle };
            subRowStyle.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });

            var resources = new ResourceDictionary();
            resources.Add("MainToolButton", mainToolButtonStyle);
            resources.Add("SubToolButton", subToolButtonStyle);
            resources.Add("ActionButton", actionButtonStyle);
            resources.Add("RowStyle", rowStyle);
            resources.Add("SubRowStyle", subRowStyle);
            Resources = resources;

            #endregion

            var root = new FlexLayout
            {
                Direction = FlexDirection.ColumnReverse,
                BackgroundColor = Color.Transparent,
                JustifyContent = FlexJustify.Start,
                HeightRequest = 60,
                MinimumHeightRequest = 60
            };

            SubMenuShapes = CreateRow("SubMenuShapes", subRowStyle);
            btnBackShapes = CreateActionButton("btnBackShapes", actionButtonStyle, "Back_AllCaps", SVGResourcePaths.Back);
            btnCloud = CreateActionButton("btnCloud", actionButtonStyle, "Cloud_AllCaps", SVGResourcePaths.Cloud);
            btnEllipse = CreateActionButton("btnEllipse", actionButtonStyle, "Ellipse_AllCaps", SVGResourcePaths.Ellipse);
            btnRect = CreateActionButton("btnRect", actionButtonStyle, "Rectangle_AllCaps", SVGResourcePaths.Rectangle);
            SubMenuShapes.Children.Add(btnBackShapes);
            SubMenuShapes.Children.Add(btnCloud);
            SubMenuShapes.Children.Add(btnEllipse);
            SubMenuShapes.Children.Add(btnRect);
            root.Children.Add(SubMenuShapes);

            SubMenuLines = CreateRow("SubMenuLines", subRowStyle);
            btnBackLines = CreateActionButton("btnBackLines", actionButtonStyle, "Back_AllCaps", SVGResourcePaths.Back);
            btnLine = CreateActionButton("btnLine", actionButtonStyle, "Line_AllCaps", SVGResourcePaths.Line);
            btnArrow = CreateActionButton("btnArrow", actionButtonStyle, "Arrow_AllCaps", SVGResourcePaths.Arrow);
            SubMenuLines.Children.Add(btnBackLines);
            SubMenuLines.Children.Add(btnLine);
            SubMenuLines.Children.Add(btnArrow);
            root.Children.Add(SubMenuLines);

            SubMenuEdit = CreateRow("SubMenuEdit", subRowStyle);
            btnCancel = CreateActionButton("btnCancel", actionButtonStyle, "Cancel_AllCaps", SVGResourcePaths.Cancel_PdfToolbar);
            btnUndo = CreateActionButton("btnUndo", actionButtonStyle, "Undo_AllCaps", SVGResourcePaths.Undo_PdfToolbar);
            btnRedo = CreateActionButton("btnRedo", actionButtonStyle, "Redo_AllCaps", SVGResourcePaths.Redo_PdfToolbar);
            btnConfirm = CreateActionButton("btnConfirm", actionButtonStyle, "Confirm_AllCaps", SVGResourcePaths.Confirm_Pdftoolbar);
            SubMenuEdit.Children.Add(btnCancel);
            SubMenuEdit.Children.Add(btnUndo);
            SubMenuEdit.Children.Add(btnRedo);
            SubMenuEdit.Children.Add(btnConfirm);
            root.Children.Add(SubMenuEdit);

            SubMenuMeasure = CreateRow("SubMenuMeasure", subRowStyle);
            btnMeasureDistance = CreateActionButton("btnMeasureDistance", actionButtonStyle, "Distance_AllCaps", SVGResourcePaths.Distance);
            btnMeasureArea = CreateActionButton("btnMeasureArea", actionButtonStyle, "Area_AllCaps", SVGResourcePaths.Area);
            btnMeasurePerimeter = CreateActionButton("btnMeasurePerimeter", actionButtonStyle, "Perimeter_AllCaps", SVGResourcePaths.Perimeter);
            SubMenuMeasure.Children.Add(btnMeasureDistance);
            SubMenuMeasure.Children.Add(btnMeasureArea);
            SubMenuMeasure.Children.Add(btnMeasurePerimeter);
            root.Children.Add(SubMenuMeasure);

            Content = root;
        }

        /// <summary>
        /// StyleId carries the row's name so it can be told apart at runtime; the style decides
        /// whether it starts visible.
        /// </summary>
        private static FlexLayout CreateRow(string name, Xamarin.Forms.Style style)
        {
            return new FlexLayout { StyleId = name, Style = style };
        }

        private static ActionButton CreateActionButton(string name, Xamarin.Forms.Style style, string textKey, string imageSource)
        {
            // The label is resolved once here and stored as a plain string, so it stays fixed
            // after creation.
            var button = new ActionButton { StyleId = name, Style = style };
            button.ActionText = Localize(textKey);
            button.SetValue(ActionButton.ActionImgSrcProperty, imageSource);
            return button;
        }

        private static string Localize(string key)
        {
            var extension = new FieldLocalizationExtension { Text = key };
            // Resolves the key through the localization markup extension outside XAML, so labels
            // follow the same lookup as XAML text.
            return (string)((IMarkupExtension)extension).ProvideValue(new XamlServiceProvider());
        }

        /// <summary>
        /// Application.Current must exist, with these color keys loaded, before InitializeComponent
        /// runs, because the color setters read their values through here.
        /// </summary>
        private static object FindAppResource(string key)
        {
            // Throws KeyNotFoundException if the app dictionary lacks the key.
            return Application.Current.Resources[key];
        }
    }
}
