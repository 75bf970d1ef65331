using System.Collections.Generic;
using System.Windows.Input;
using Field.Mobile.Common.Helpers.CustomAnnotations;
using Field.Models.Drawings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The PDF viewer for a form PDF whose fields are filled in (FillableFields); the platform
    /// renderer draws it.
    /// </summary>
    public class PdfFillableViewer : PdfAnnotationViewer
    {
        /// <summary>
        /// Made by the viewer and handed to the page: reads the form fields filled in into PdfAnnotations.
        /// </summary>
        public static readonly BindableProperty GetFieldsFromPdfCommandProperty = BindableProperty.Create(nameof(GetFieldsFromPdfCommand), typeof(ICommand), typeof(PdfFillableViewer), null, BindingMode.OneWayToSource);
        public ICommand GetFieldsFromPdfCommand
        {
            get => (ICommand)GetValue(GetFieldsFromPdfCommandProperty);
            set => SetValue(GetFieldsFromPdfCommandProperty, value);
        }

        public PdfFillableViewer()
        {
            GetFieldsFromPdfCommand = new Command(() => PdfAnnotations = new PdfAnnotations(FileAnnotations, new List<CustomAnnotation>(), FillableFields));
        }
    }
}
