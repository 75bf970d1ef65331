/*
 * Declares two bindable properties on DocToolbar. The first is a two-way selected command whose
 * change callback resets or recolors the toolbar. The second is a one-way viewer state whose
 * changes go to PdfViewerStatePropertyChanged.
 */
using Field.Models;
using Xamarin.Forms;

namespace Field.Mobile.DocControlModule.Views.Controls
{
    public partial class DocToolbar
    {
        /// <summary>
        /// The default command is created once and shared by every toolbar that leaves the property
        /// unset.
        /// </summary>
        public static readonly BindableProperty SelectedCommandProperty = BindableProperty.Create(
            nameof(SelectedCommand),
            typeof(PdfTronCommand),
            typeof(DocToolbar),
            new PdfTronCommand(),
            BindingMode.TwoWay,
            null, (b, o, n) =>
            {
                // A null command matches neither branch and leaves the toolbar untouched.
                // Deactivate is checked first, so a Deactivate command carrying the Pan tool
                // resets the layout instead of highlighting Pan.
                var command = (PdfTronCommand)n;
                if (command?.Action == PdfToolAction.Deactivate)
                {
                    (b as DocToolbar)?.ResetLayout();
                }
                else if (command?.Tool == PdfToolType.Pan)
                {
                    (b as DocToolbar)?.UpdateButtonBackgroundColors(PdfToolType.Pan);
                }
            });

        public PdfTronCommand SelectedCommand
        {
            get => (PdfTronCommand)GetValue(SelectedCommandProperty);
            set => SetValue(SelectedCommandProperty, value);
        }
        
        /// <summary>
        /// One-way binding: the toolbar only receives viewer state from its source and never pushes
        /// it back.
        /// </summary>
        public static readonly BindableProperty PdfViewerStateProperty =
            BindableProperty.Create(nameof(PdfViewerState), typeof(PdfViewerState), typeof(DocToolbar),
                default(PdfViewerState),
                BindingMode.OneWay,
                propertyChanged: PdfViewerStatePropertyChanged);

        public PdfViewerState PdfViewerState
        {
            get => (PdfViewerState) GetValue(PdfViewerStateProperty);
            set => SetValue(PdfViewerStateProperty, value);
        }
    }
}
