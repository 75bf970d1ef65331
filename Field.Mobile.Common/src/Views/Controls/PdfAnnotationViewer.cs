/*
 * Declares the bindable surface of an annotating PDF viewer: document content, annotation
 * bookkeeping, author details and a set of object-typed request values. Values flow both ways.
 * TwoWay and OneWayToSource properties let the viewer write back to the page, while the rest only
 * carry values in from it. The constructor creates the two commands that the page receives through
 * OneWayToSource bindings. No property in this class has a change handler, so every other property
 * simply holds what is set on it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Input;
using Field.Mobile.Common.Helpers.CustomAnnotations;
using Field.Models;
using Field.Models.Drawings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The PDF viewer with markup: the pages bind the document, its annotations, the tool asked
    /// for and the viewer's state here; the platform renderer draws the document and the marks.
    /// On its own it holds the values, hands the page its two commands, and reads as annotations
    /// those the file came with.
    /// </summary>
    public class PdfAnnotationViewer : PdfViewer
    {
        /// <summary>
        /// What GetAnnotationsFromPdfCommand read from the document, for the page to save.
        /// </summary>
        public static readonly BindableProperty PdfAnnotationsProperty = BindableProperty.Create(nameof(PdfAnnotations), typeof(PdfAnnotations), typeof(PdfAnnotationViewer), null, BindingMode.TwoWay);
        /// <summary>
        /// TwoWay binding lets a value written here, such as the one built by
        /// GetAnnotationsFromPdfCommand, flow back to the page's property as well as arrive from
        /// it.
        /// </summary>
        public PdfAnnotations PdfAnnotations
        {
            get => (PdfAnnotations)GetValue(PdfAnnotationsProperty);
            set => SetValue(PdfAnnotationsProperty, value);
        }

        /// <summary>
        /// Made by the viewer and handed to the page: reads the document's annotations into PdfAnnotations.
        /// </summary>
        public static readonly BindableProperty GetAnnotationsFromPdfCommandProperty = BindableProperty.Create(nameof(GetAnnotationsFromPdfCommand), typeof(ICommand), typeof(PdfAnnotationViewer), null, BindingMode.OneWayToSource);
        /// <summary>
        /// OneWayToSource means the page never supplies this command. The instance assigned in the
        /// constructor is pushed to the page's property when the binding is applied.
        /// </summary>
        public ICommand GetAnnotationsFromPdfCommand
        {
            get => (ICommand)GetValue(GetAnnotationsFromPdfCommandProperty);
            set => SetValue(GetAnnotationsFromPdfCommandProperty, value);
        }

        /// <summary>
        /// Made by the viewer and handed to the page: drops what was drawn since the document was opened.
        /// </summary>
        public static readonly BindableProperty ResetDocumentToIntialStateCommandProperty = BindableProperty.Create(nameof(ResetDocumentToIntialStateCommand), typeof(ICommand), typeof(PdfAnnotationViewer), null, BindingMode.OneWayToSource);
        /// <summary>
        /// Running it only sets CanSaveAnnotation to false; because that property binds TwoWay, the
        /// page sees the flag drop.
        /// </summary>
        public ICommand ResetDocumentToIntialStateCommand
        {
            get => (ICommand)GetValue(ResetDocumentToIntialStateCommandProperty);
            set => SetValue(ResetDocumentToIntialStateCommandProperty, value);
        }

        /// <summary>
        /// Uses the default OneWay binding: the page supplies this command, and this class never
        /// runs it.
        /// </summary>
        public static readonly BindableProperty ResetToolbarBackgroundColorsCommandProperty = BindableProperty.Create(nameof(ResetToolbarBackgroundColorsCommand), typeof(ICommand), typeof(PdfAnnotationViewer));
        public ICommand ResetToolbarBackgroundColorsCommand
        {
            get => (ICommand)GetValue(ResetToolbarBackgroundColorsCommandProperty);
            set => SetValue(ResetToolbarBackgroundColorsCommandProperty, value);
        }

        /// <summary>
        /// Starts false. It binds TwoWay, so both the page and the viewer may set it, and the reset
        /// command clears it.
        /// </summary>
        public static readonly BindableProperty CanSaveAnnotationProperty = BindableProperty.Create(nameof(CanSaveAnnotation), typeof(bool), typeof(PdfAnnotationViewer), false, BindingMode.TwoWay);
        public bool CanSaveAnnotation
        {
            get => (bool)GetValue(CanSaveAnnotationProperty);
            set => SetValue(CanSaveAnnotationProperty, value);
        }

        /// <summary>
        /// Holds the annotation data the file came with, as a string; GetAnnotationsFromPdfCommand
        /// passes it unchanged into the new PdfAnnotations.
        /// </summary>
        public static readonly BindableProperty FileAnnotationsProperty = BindableProperty.Create(nameof(FileAnnotations), typeof(string), typeof(PdfAnnotationViewer));
        public string FileAnnotations
        {
            get => (string)GetValue(FileAnnotationsProperty);
            set => SetValue(FileAnnotationsProperty, value);
        }

        /// <summary>
        /// Form field values keyed by string, passed together with FileAnnotations into each
        /// PdfAnnotations the commands build; null until set, since no default is given.
        /// </summary>
        public static readonly BindableProperty FillableFieldsProperty = BindableProperty.Create(nameof(FillableFields), typeof(Dictionary<string, object>), typeof(PdfAnnotationViewer));
        public Dictionary<string, object> FillableFields
        {
            get => (Dictionary<string, object>)GetValue(FillableFieldsProperty);
            set => SetValue(FillableFieldsProperty, value);
        }

        /// <summary>
        /// The tool and action the page asks of the viewer.
        /// </summary>
        public static readonly BindableProperty SelectedCommandProperty = BindableProperty.Create(nameof(SelectedCommand), typeof(PdfTronCommand), typeof(PdfAnnotationViewer), null, BindingMode.TwoWay);
        /// <summary>
        /// TwoWay, so whichever side changes the selected PdfTronCommand, the other side sees the
        /// new value.
        /// </summary>
        public PdfTronCommand SelectedCommand
        {
            get => (PdfTronCommand)GetValue(SelectedCommandProperty);
            set => SetValue(SelectedCommandProperty, value);
        }

        /// <summary>
        /// From here down, every property uses the default OneWay binding, so values travel from
        /// the page into the viewer but not back.
        /// </summary>
        public static readonly BindableProperty ViewerStateProperty = BindableProperty.Create(nameof(ViewerState), typeof(PdfViewerState), typeof(PdfAnnotationViewer));
        public PdfViewerState ViewerState
        {
            get => (PdfViewerState)GetValue(ViewerStateProperty);
            set => SetValue(ViewerStateProperty, value);
        }

        public static readonly BindableProperty AnnotationLabelTextProperty = BindableProperty.Create(nameof(AnnotationLabelText), typeof(string), typeof(PdfAnnotationViewer));
        public string AnnotationLabelText
        {
            get => (string)GetValue(AnnotationLabelTextProperty);
            set => SetValue(AnnotationLabelTextProperty, value);
        }

        /// <summary>
        /// This list is separate from the empty list that GetAnnotationsFromPdfCommand passes into
        /// PdfAnnotations; this class never copies CustomAnnotations into it.
        /// </summary>
        public static readonly BindableProperty CustomAnnotationsProperty = BindableProperty.Create(nameof(CustomAnnotations), typeof(List<CustomAnnotation>), typeof(PdfAnnotationViewer));
        public List<CustomAnnotation> CustomAnnotations
        {
            get => (List<CustomAnnotation>)GetValue(CustomAnnotationsProperty);
            set => SetValue(CustomAnnotationsProperty, value);
        }

        /// <summary>
        /// No default is given, so it starts false.
        /// </summary>
        public static readonly BindableProperty CustomAnnotationVisibilityProperty = BindableProperty.Create(nameof(CustomAnnotationVisibility), typeof(bool), typeof(PdfAnnotationViewer));
        public bool CustomAnnotationVisibility
        {
            get => (bool)GetValue(CustomAnnotationVisibilityProperty);
            set => SetValue(CustomAnnotationVisibilityProperty, value);
        }

        /// <summary>
        /// Maps each string key to a list of strings; null until the page sets it, as no default is
        /// given.
        /// </summary>
        public static readonly BindableProperty AnnotationNamesProperty = BindableProperty.Create(nameof(AnnotationNames), typeof(ConcurrentDictionary<string, List<string>>), typeof(PdfAnnotationViewer));
        public ConcurrentDictionary<string, List<string>> AnnotationNames
        {
            get => (ConcurrentDictionary<string, List<string>>)GetValue(AnnotationNamesProperty);
            set => SetValue(AnnotationNamesProperty, value);
        }

        /// <summary>
        /// Same shape as AnnotationNames, held in its own property.
        /// </summary>
        public static readonly BindableProperty NewLinkedAnnotsProperty = BindableProperty.Create(nameof(NewLinkedAnnots), typeof(ConcurrentDictionary<string, List<string>>), typeof(PdfAnnotationViewer));
        public ConcurrentDictionary<string, List<string>> NewLinkedAnnots
        {
            get => (ConcurrentDictionary<string, List<string>>)GetValue(NewLinkedAnnotsProperty);
            set => SetValue(NewLinkedAnnotsProperty, value);
        }

        public static readonly BindableProperty AuthorAnnotationProperty = BindableProperty.Create(nameof(AuthorAnnotation), typeof(string), typeof(PdfAnnotationViewer));
        public string AuthorAnnotation
        {
            get => (string)GetValue(AuthorAnnotationProperty);
            set => SetValue(AuthorAnnotationProperty, value);
        }

        /// <summary>
        /// No default is given, so it reads default(DateTimeOffset) until set.
        /// </summary>
        public static readonly BindableProperty DateCreatedProperty = BindableProperty.Create(nameof(DateCreated), typeof(DateTimeOffset), typeof(PdfAnnotationViewer));
        public DateTimeOffset DateCreated
        {
            get => (DateTimeOffset)GetValue(DateCreatedProperty);
            set => SetValue(DateCreatedProperty, value);
        }

        public static readonly BindableProperty AnnotationIdProperty = BindableProperty.Create(nameof(AnnotationId), typeof(string), typeof(PdfAnnotationViewer));
        public string AnnotationId
        {
            get => (string)GetValue(AnnotationIdProperty);
            set => SetValue(AnnotationIdProperty, value);
        }

        public static readonly BindableProperty AnnotationUrlProperty = BindableProperty.Create(nameof(AnnotationUrl), typeof(string), typeof(PdfAnnotationViewer));
        public string AnnotationUrl
        {
            get => (string)GetValue(AnnotationUrlProperty);
            set => SetValue(AnnotationUrlProperty, value);
        }

        /// <summary>
        /// Holds one CustomAnnotation; InLinkFlow below is a separate bool that starts false.
        /// </summary>
        public static readonly BindableProperty LinkedItemProperty = BindableProperty.Create(nameof(LinkedItem), typeof(CustomAnnotation), typeof(PdfAnnotationViewer));
        public CustomAnnotation LinkedItem
        {
            get => (CustomAnnotation)GetValue(LinkedItemProperty);
            set => SetValue(LinkedItemProperty, value);
        }

        public static readonly BindableProperty InLinkFlowProperty = BindableProperty.Create(nameof(InLinkFlow), typeof(bool), typeof(PdfAnnotationViewer));
        public bool InLinkFlow
        {
            get => (bool)GetValue(InLinkFlowProperty);
            set => SetValue(InLinkFlowProperty, value);
        }

        /// <summary>
        /// Set by the page to ask the viewer to place, draw a cloud, delete, deselect or reselect annotations.
        /// </summary>
        public static readonly BindableProperty PlaceAnnotationProperty = BindableProperty.Create(nameof(PlaceAnnotation), typeof(object), typeof(PdfAnnotationViewer));
        /// <summary>
        /// Typed as object so any value can be assigned; this class attaches no change handler, so
        /// setting it only stores the value.
        /// </summary>
        public object PlaceAnnotation
        {
            get => GetValue(PlaceAnnotationProperty);
            set => SetValue(PlaceAnnotationProperty, value);
        }

        /// <summary>
        /// Like PlaceAnnotation: an object-typed value with no default and no change handler here.
        /// </summary>
        public static readonly BindableProperty PlaceCloudProperty = BindableProperty.Create(nameof(PlaceCloud), typeof(object), typeof(PdfAnnotationViewer));
        public object PlaceCloud
        {
            get => GetValue(PlaceCloudProperty);
            set => SetValue(PlaceCloudProperty, value);
        }

        /// <summary>
        /// Same pattern: an object-typed value that this class only stores.
        /// </summary>
        public static readonly BindableProperty DeleteSelectedAnnotationProperty = BindableProperty.Create(nameof(DeleteSelectedAnnotation), typeof(object), typeof(PdfAnnotationViewer));
        public object DeleteSelectedAnnotation
        {
            get => GetValue(DeleteSelectedAnnotationProperty);
            set => SetValue(DeleteSelectedAnnotationProperty, value);
        }

        /// <summary>
        /// Same pattern: an object-typed value that this class only stores.
        /// </summary>
        public static readonly BindableProperty DeselectAnnotationsProperty = BindableProperty.Create(nameof(DeselectAnnotations), typeof(object), typeof(PdfAnnotationViewer));
        public object DeselectAnnotations
        {
            get => GetValue(DeselectAnnotationsProperty);
            set => SetValue(DeselectAnnotationsProperty, value);
        }

        /// <summary>
        /// Same pattern: an object-typed value that this class only stores.
        /// </summary>
        public static readonly BindableProperty ReselectAnnotationsProperty = BindableProperty.Create(nameof(ReselectAnnotations), typeof(object), typeof(PdfAnnotationViewer));
        public object ReselectAnnotations
        {
            get => GetValue(ReselectAnnotationsProperty);
            set => SetValue(ReselectAnnotationsProperty, value);
        }

        /// <summary>
        /// Both commands are assigned during construction, before any binding can be applied, so
        /// the OneWayToSource bindings find them ready to push to the page.
        /// </summary>
        public PdfAnnotationViewer()
        {
            // Builds PdfAnnotations from FileAnnotations and FillableFields as they stand when the
            // command runs, with a fresh empty CustomAnnotation list. Assigning PdfAnnotations
            // then flows back to the page through its TwoWay binding.
            GetAnnotationsFromPdfCommand = new Command(() => PdfAnnotations = new PdfAnnotations(FileAnnotations, new List<CustomAnnotation>(), FillableFields));
            ResetDocumentToIntialStateCommand = new Command(() => CanSaveAnnotation = false);
        }
    }
}
