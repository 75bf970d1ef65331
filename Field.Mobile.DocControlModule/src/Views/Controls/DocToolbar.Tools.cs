using Field.Mobile.Common.Views.Controls;
using Field.Models;
using Xamarin.Forms;

namespace Field.Mobile.DocControlModule.Views.Controls
{
    /// <summary>
    /// The toolbar's state: which rows show and which tool button is marked active.
    /// </summary>
    public partial class DocToolbar
    {
        private bool _isAdjustableToolbar;
        private bool _isLockedMainContainerHeight;

        /// <summary>
        /// The column of tool rows that InitializeComponent builds.
        /// </summary>
        private FlexLayout Container => (FlexLayout)Content;

        /// <summary>
        /// Every tool button shows the row's inactive colour.
        /// </summary>
        private void SetInactiveBtns()
        {
            foreach (var row in new[] { MenuPDFTools, SubMenuShapes, SubMenuLines, SubMenuEdit })
            {
                foreach (var button in row.Children)
                {
                    button.BackgroundColor = Color.Transparent;
                }
            }
        }

        /// <summary>
        /// Back to the main tool row with panning active.
        /// </summary>
        private void ResetLayout()
        {
            MenuPDFTools.IsVisible = true;
            SubMenuShapes.IsVisible = false;
            SubMenuLines.IsVisible = false;
            SubMenuEdit.IsVisible = false;
            AdjustToolHeightLevel = 0;
            UpdateButtonBackgroundColors(PdfToolType.Pan);
        }

        private void UpdateButtonBackgroundColors(PdfToolType tool)
        {
            SetInactiveBtns();
            ActionButton active;
            switch (tool)
            {
                case PdfToolType.Pan: active = btnPan; break;
                case PdfToolType.Freehand: active = btnFreehand; break;
                case PdfToolType.FreeText: active = btnText; break;
                case PdfToolType.Cloud: active = btnCloud; break;
                case PdfToolType.Ellipse: active = btnEllipse; break;
                case PdfToolType.Rectangle: active = btnRect; break;
                case PdfToolType.Line: active = btnLine; break;
                case PdfToolType.Arrow: active = btnArrow; break;
                default: return;
            }
            active.BackgroundColor = (Color)AppResource("ActiveToolbarIconColor");
        }

        /// <summary>
        /// A new viewer state starts from the main tool row.
        /// </summary>
        private static void PdfViewerStatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((DocToolbar)bindable).ResetLayout();
        }
    }
}
