/*
 * Describes the view model behind a PDF viewer. It covers saving annotations, viewer state, the
 * link flow and zoom changes. It opens linked documents and URIs, records custom annotations and
 * shows their related records. Only OpenLinkedUri and ShowRelatedSlideupPanel return a Task that
 * callers can await.
 */
using System;
using System.Threading.Tasks;
using Field.Models;
using Field.Models.Drawings;

namespace Field.Mobile.Common.ViewModels
{
    public interface IPdfViewerBaseViewModel
    {
        bool CanSaveAnnotation { get; set; }
        PdfViewerState CurrentViewerState { get; set; }
        DateTimeOffset DateCreated { get; set; }
        bool InLinkFlow { get; set; }

        void OpenLinkedDocument(string link);
        Task OpenLinkedUri(string uri);
        void EnableSaveAnnotations(bool IsEnabled);
        void NavigateToRelateRecordPage(string annotationId);
        void AddToCustomAnnotations(CustomAnnotation customAnnotation);
        void WriteToLog(string logEntry);
        void ZoomChanged(double zoomValue);
        Task ShowRelatedSlideupPanel(CustomAnnotation customAnnotation);
    }
}
