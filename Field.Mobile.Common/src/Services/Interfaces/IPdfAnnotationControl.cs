/*
 * Declares a PDF annotation control: initial, embedded, author and document annotation strings,
 * selection, URL and label properties, a related CustomAnnotation, fillable field values, adding
 * and removing custom annotations, linking, file loading, and processing under a document lock.
 */
using Field.Mobile.Common.Sync;
using Field.Models;
using System;
using System.Collections.Generic;
using Field.Models.Drawings;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IPdfAnnotationControl
	{
		string InitialAnnotations { get; }
		string EmbeddedAnnotations { get; }
		string AuthorAnnotation {get; }
		string SelectedAnnotationId { get; set; }
		string AnnotationUrl { get; set; }
		string AnnotationLabelText { get; set; }
		CustomAnnotation RelatedRecord { get; }
		DateTimeOffset DateCreated { get; }
		bool IsDisplayingPdf { get; }
		string GetEmbeddedAnnotations();
		Dictionary<string, Object> GetFillableFieldValues();
		void ApplyEmbeddedAnnotations();

		void AddCustomAnnotations();
		void TempRemoveCustomAnnotations();
		/// <summary>
		/// Removal takes a sequence of annotation id strings, the same string type as
		/// SelectedAnnotationId.
		/// </summary>
		void RemoveAnnotationsByAnnotationId(IEnumerable<string> recordsToRemove);
		string GetDocumentAnnotations();
		void LinkAction();
		void UnlinkAction();
		void LoadFile(string path);
		bool ProcessWithDocLock(Action processAction);
	}
}
