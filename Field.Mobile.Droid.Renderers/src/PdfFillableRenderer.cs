/*
 * Renders the element's PDF in a native viewer, fills its form fields and manages annotations,
 * including linked custom annotations tracked by AnnotationManager. Element property changes drive
 * loading, tool selection, viewer state and field filling. Tool-manager events drive selection,
 * the link and unlink menus, link navigation and the save-enabled flag, which reaches the view
 * model through delegates copied from the binding context. Document work runs under the viewer's
 * document lock, mostly via ProcessWithDocLock. Custom annotations are stripped by
 * TempRemoveCustomAnnotations and merged back by AddCustomAnnotations around each XFDF snapshot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

using AndroidX.Fragment;
using AndroidX.Fragment.App;

using Field.Mobile.Droid.Renderers;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Helpers.CustomAnnotations;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views;
using Field.Mobile.Common.Views.Controls;
using Field.Models;
using Field.Models.Drawings;

using pdftron.Common;
using pdftron.FDF;
using pdftron.PDF;
using pdftron.PDF.Annots;
using pdftron.PDF.Config;
using pdftron.PDF.Controls;
using pdftron.PDF.Tools;
using pdftron.PDF.Tools.Utils;
using pdftron.SDF;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Action = pdftron.PDF.Action;
using Color = Xamarin.Forms.Color;
using Font = pdftron.PDF.Font;
using Page = pdftron.PDF.Page;
using Rect = pdftron.PDF.Rect;
using Path = System.IO.Path;
using Xamarin.Essentials;

using Menu = Android.Views.IMenu;
using ActionMode = Android.Views.ActionMode;
using LayoutInflater = Android.Views.LayoutInflater;
using View = Android.Views.View;
using static AndroidX.Fragment.App.FragmentManager;

[assembly: ExportRenderer(typeof(PdfFillableViewer), typeof(PdfFillableRenderer))]
namespace Field.Mobile.Droid.Renderers
{
    public partial class PdfFillableRenderer : ViewRenderer<PdfFillableViewer, PDFViewCtrl>
    {
        /// <summary>
        /// Layout inflated in SetupUserInterface and added as this renderer's child; OnLayout sizes
        /// it to the renderer's bounds.
        /// </summary>
        private View _view;
        private PDFViewCtrl _pdfView;
        /// <summary>
        /// The open document; null means nothing is displayed (see IsDisplayingPdf). Most methods
        /// return early or skip their work when it is null, and DisposeDocument clears it.
        /// </summary>
        private PDFDoc _pdfDoc;
        private AnnotationToolbar _annotationToolbar;
        private ToolManager _toolManager;
        private Activity _activity;

        /// <summary>
        /// Callbacks copied from the binding context's view model by
        /// SetDelegateMethodsFromViewModel; they stay null until that method runs with a view
        /// model.
        /// </summary>
        private OpenLinkedDocument DocumentLinkClicked;
        private OpenLinkedUri UriLinkClicked;
        private GetAnnotations Annotations;
        private EnableSaveAnnotations SetSaveEnabledState;
        private NavigateToRelateRecordPage NavigateToRelateRecord;
        private AddToCustomAnnotations AddToCustomAnnotation;
        private ShowRelatedSlideupPanel ShowRelatedSlideup;
        private ZoomChangedDelegate ZoomChanged;
        private WriteToLogger Log;

        private bool _isToolbarVisible { get; set; } = false;
        /// <summary>
        /// FDF snapshot of the annotations taken by SetInitialFDFDoc;
        /// ResetDocumentToInitialAnnotations merges it back after clearing every page.
        /// </summary>
        public FDFDoc InitialFdfDoc { get; set; } = null;
        private bool DocumentLoaded { get; set; } = false;
        private bool IsClosing { get; set; } = false;
        public List<string> AnnotationIdsPendingDelete { get; set; } = new List<string>();
        public Annot SelectedAnnotation { get; set; }
        public string SelectedAnnotationId { get; set; }
        public CustomAnnotation RelatedRecord { get; private set; } = new CustomAnnotation();
        /// <summary>
        /// XFDF of the document's annotations captured at the end of LoadFile; the removed and
        /// modified handlers compare the current XFDF with it to decide whether saving is enabled.
        /// </summary>
        public string InitialAnnotations { get; private set; } = string.Empty;
        /// <summary>
        /// XFDF snapshot made by SaveEmbeddedState with active custom annotations taken out;
        /// ApplyEmbeddedAnnotations writes it back as the page markups.
        /// </summary>
        public string EmbeddedAnnotations { get; private set; } = string.Empty;
        /// <summary>
        /// Used as the tool manager's author ID in the commenting states and as the linkEntity
        /// author; it starts empty, which CreateLinkEntityWrapper turns into "Unknown Author".
        /// </summary>
        public string AuthorAnnotation { get; private set; } = string.Empty;
        public string AnnotationUrl { get; set; }
        public string AnnotationLabelText { get; set; }
        public DateTimeOffset DateCreated { get; set; }

        /// <summary>
        /// Added to the zoom measured at first document load to form Element.BaselineZoom; e.g. a
        /// fitted zoom of 0.8 gives 0.85.
        /// </summary>
        private const double ZoomBuffer = 0.05;

        /// <summary>
        /// Static, so it outlives the renderer that parsed the tapped link:
        /// InterceptAnnotationHandling fills it, and ProcessLinkDestination in whichever renderer
        /// next loads a document consumes it and resets it to null.
        /// </summary>
        private static PdftronDestination linkedDestination;

        private bool IsCustomAnnotationEnabled { get; set; } = false;
        private Context _context;

        /// <summary>
        /// True exactly while a document is open; OnElementPropertyChanged copies it to
        /// Element.IsPdfDisplaying after LoadFile, which leaves _pdfDoc null when loading fails.
        /// </summary>
        public bool IsDisplayingPdf
        {
            get { return _pdfDoc != null; }
        }

        public PdfFillableRenderer(Context context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Builds the native view and its event handlers when no control exists yet and an element
        /// is set, then rewires the ElementChanged logger and copies the new element's view-model
        /// delegates. Setup exceptions are passed to Log and not rethrown.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<PdfFillableViewer> args)
        {
            base.OnElementChanged(args);

            //Setup all native elements Here
            if (Control == null && Element != null)
            {
                try
                {
                    SetupUserInterface();
                    SetupEventHandlers();
                    this.AddView(_view);
                }
                catch (Exception ex)
                {
                    Log?.Invoke("[EXCEPTION - PdfAnnotationRenderer.OnElementChanged]: " + ex.Message);
                }
            }

            // Detaching from the old element before attaching to the new one keeps the handler
            // from being registered twice.
            if (args.OldElement != null)
            {
                ElementChanged -= PdfAnnotationViewerRenderer_ElementChanged;
            }
            if (args.NewElement != null)
            {
                ElementChanged += PdfAnnotationViewerRenderer_ElementChanged;
                this.SetDelegateMethodsFromViewModel(args.NewElement);
            }
        }

        private void PdfAnnotationViewerRenderer_ElementChanged(object sender, ElementChangedEventArgs<PdfFillableViewer> e)
        {
            Console.WriteLine($"ElementChanged eventArgs:{e}");
        }

        /// <summary>
        /// Copies the view model's callbacks and creation date into this renderer; a null binding
        /// context leaves them unchanged. If the context is not an IPdfViewerBaseViewModel, the
        /// cast yields null, the first member access throws, and the catch clears only
        /// DocumentLinkClicked and SetSaveEnabledState.
        /// </summary>
        public void SetDelegateMethodsFromViewModel(PdfFillableViewer pdfViewer)
        {
            try
            {
                if (pdfViewer.BindingContext == null)
                {
                    return;
                }

                var vm = pdfViewer.BindingContext as IPdfViewerBaseViewModel;

                DocumentLinkClicked = vm.OpenLinkedDocument;
                UriLinkClicked = vm.OpenLinkedUri;
                SetSaveEnabledState = vm.EnableSaveAnnotations;
                NavigateToRelateRecord = vm.NavigateToRelateRecordPage;
                AddToCustomAnnotation = vm.AddToCustomAnnotations;
                ShowRelatedSlideup = vm.ShowRelatedSlideupPanel;
                Log = vm.WriteToLog;
                ZoomChanged = vm.ZoomChanged;
                DateCreated = vm.DateCreated;
            }
            catch (Exception)
            {
                DocumentLinkClicked = null;
                SetSaveEnabledState = null;
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(sender, args);

            // A non-blank FilePath reloads the delegates, installs the read and reset commands on
            // the element and loads the file; IsPdfDisplaying is forced false during the load and
            // then set from whether a document opened. A blank path disposes the current document.
            if (args.PropertyName == PdfFillableViewer.FilePathProperty.PropertyName)
            {
                if (!string.IsNullOrWhiteSpace(Element.FilePath))
                {
                    this.SetDelegateMethodsFromViewModel(Element);

                    Element.GetFieldsFromPdfCommand = new Command(GetAnnotionsFromPdf);
                    Element.ResetDocumentToIntialStateCommand = new Command(ResetDocumentToInitialAnnotations);

                    Element.IsPdfDisplaying = false;
                    LoadFile(Element.FilePath);
                    if (Element != null)
                    {
                        Element.IsPdfDisplaying = this.IsDisplayingPdf;
                    }
                }
                else
                {
                    this.DisposeDocument();
                }
            }
            else if (args.PropertyName == PdfFillableViewer.ToolbarVisibilityProperty.PropertyName)
            {
                Console.WriteLine("ElementPropertyChanged : " + args.PropertyName);
                if (sender is PdfFillableViewer pdfViewer)
                {
                    _isToolbarVisible = pdfViewer.ToolbarVisibility;
                }
            }
            else if (args.PropertyName == PdfFillableViewer.SelectedCommandProperty.PropertyName)
            {
                if (sender is PdfFillableViewer pdfViewer && pdfViewer.SelectedCommand != null)
                {
                    SetCommand(pdfViewer.SelectedCommand);
                }
            }
            else if (args.PropertyName == PdfFillableViewer.ViewerStateProperty.PropertyName)
            {
                SetViewerState(((PdfFillableViewer)sender).ViewerState);
            }
            else if (args.PropertyName == PdfAnnotationViewer.FillableFieldsProperty.PropertyName
                && _pdfDoc != null
                && (Dictionary<string, object>)Element.FillableFields != null)
            {
                // FillableFields is treated as a Dictionary<string, object>. With an "xfdf" key
                // its value is merged whole as XFDF, the shape GetFillableFieldValues returns;
                // otherwise each key is a field name whose value is written as text, skipping
                // unknown fields and null values. Appearances are refreshed and the view redrawn
                // afterwards.
                this.ProcessWithDocLock(() =>
                {
                    if (((Dictionary<string, object>)Element.FillableFields).ContainsKey("xfdf"))
                    {
                        using FDFDoc fdfDoc = FDFDoc.CreateFromXFDF(((Dictionary<string, object>)Element.FillableFields)["xfdf"].ToString());

                        _pdfDoc.FDFMerge(fdfDoc);
                    }
                    else
                    {
                        foreach (var field in (Dictionary<string, object>)Element.FillableFields)
                        {
                            var fdfToRender = _pdfDoc.GetField(field.Key);
                            if (fdfToRender != null && field.Value != null)
                            {
                                fdfToRender.SetValue(field.Value.ToString());
                                fdfToRender.RefreshAppearance();
                            }
                        }
                    }
                    _pdfDoc.RefreshAnnotAppearances();
                    _pdfView.Update(true);
                });
            }
        }

        /// <summary>
        /// Builds Element.PdfAnnotations from three reads: active custom annotations that are
        /// unchanged, new or modified; all field values plus annotations as one XFDF; and the
        /// document's own annotations from GetEmbeddedAnnotations. SetInitialFDFDoc runs first, so
        /// a later reset returns to the state at this call. GetEmbeddedAnnotations also turns the
        /// save flag off and gives unnamed annotations new IDs.
        /// </summary>
        public void GetAnnotionsFromPdf()
        {
            SetInitialFDFDoc();
            var states = new List<AnnotationState>() {AnnotationState.Unchanged, AnnotationState.New, AnnotationState.Modified};
            IList<CustomAnnotation> customAnnotations = AnnotationManager.GetCustomAnnotations(states).ToList();
            var fillableFieldsObjects = GetFillableFieldValues();
            var embeddedAnnotations = string.Empty;
            embeddedAnnotations = GetEmbeddedAnnotations();
            Element.PdfAnnotations = new PdfAnnotations(embeddedAnnotations, customAnnotations, fillableFieldsObjects);
        }

        /// <summary>
        /// Clears every page's annotations and merges InitialFdfDoc back, under a write lock that
        /// is released only if it was taken. Indices run from the last down to 0 so removing one
        /// does not shift those still to visit; e.g. with 3 annotations it removes index 2, then 1,
        /// then 0. Any exception abandons the reset without a log entry.
        /// </summary>
        public void ResetDocumentToInitialAnnotations()
        {
            bool pdfViewCtrlLock = false;
            try
            {
                _pdfView.DocLock(true);
                pdfViewCtrlLock = true;

                PageIterator itr = _pdfDoc.GetPageIterator();

                while (itr.HasNext())
                {
                    for (int i = itr.Current().GetNumAnnots() - 1; i >= 0; i--)
                    {
                        itr.Current().AnnotRemove(i);
                    }
                    itr.Next();
                }

                _pdfDoc.FDFMerge(InitialFdfDoc);
                _pdfView.Update(true);
            }
            catch (Exception ex)
            {
                return;
            }
            finally
            {
                if (pdfViewCtrlLock)
                {
                    _pdfView.DocUnlock();
                }
            }
        }

        /// <summary>
        /// Extracts form field values and annotations together (e_both) as one XFDF string and
        /// returns it under the single key "xfdf". An extraction failure is printed to the console
        /// and yields an empty string; with no document the lock helper skips the work and the
        /// value is also empty.
        /// </summary>
        public Dictionary<string, object> GetFillableFieldValues()
        {
            string annots = string.Empty;

            this.ProcessWithDocLock(() =>
            {
                try
                {
                    var xfdf = _pdfDoc.FDFExtract(PDFDoc.ExtractFlag.e_both);
                    annots = xfdf.SaveAsXFDF();
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                }
            });

            return new Dictionary<string, object> { { "xfdf", annots } };
        }

        /// <summary>
        /// Returns the XFDF of the document's own annotations. Active custom annotations are taken
        /// out first and merged back after, so they are not part of the result. Any annotation
        /// without a unique ID gets a new GUID before extraction, so every exported markup carries
        /// a name. The save flag is switched off on entry, and with no document the result is
        /// empty.
        /// </summary>
        public string GetEmbeddedAnnotations()
        {
            SetSaveEnabledState(false);
            if (_pdfDoc == null) return string.Empty;

            if (AnnotationManager.AnyActive())
            {
                TempRemoveCustomAnnotations();
            }

            var pdfViewCtrlLock = false;
            var annots = string.Empty;

            try
            {
                _pdfView.DocLockRead();
                pdfViewCtrlLock = true;

                var itr = _pdfDoc.GetPageIterator();
                while (itr.HasNext())
                {
                    for (var j = 0; j < itr.Current().GetNumAnnots(); j++)
                    {
                        try
                        {
                            var annot = itr.Current().GetAnnot(j);
                            if (string.IsNullOrWhiteSpace(annot.GetUniqueID()?.GetAsPDFText()))
                            {
                                annot.SetUniqueID(Guid.NewGuid().ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("ERROR : " + ex.Message);
                        }
                    }
                    itr.Next();
                }

                FDFDoc xfdf = _pdfDoc.FDFExtract(PDFDoc.ExtractFlag.e_annots_only);
                annots = xfdf.SaveAsXFDF();

            }
            catch (PDFNetException ex)
            {
                Console.Write("Error extracting annotations : " + ex.Message);

            }
            finally
            {
                if (pdfViewCtrlLock)
                {
                    _pdfView.DocUnlockRead();
                }
            }

            if (AnnotationManager.AnyActive())
            {
                AddCustomAnnotations();
            }

            return annots;
        }

        /// <summary>
        /// Merges the XFDF of every unchanged, new or modified custom annotation into the document,
        /// one FDF per record, then redraws. Callers pair it with TempRemoveCustomAnnotations,
        /// which first takes annotations carrying the active IDs off the pages.
        /// </summary>
        public void AddCustomAnnotations()
        {
            if (_pdfDoc == null)
            {
                return;
            }

            this.ProcessWithDocLock(() =>
            {
                var states = new List<AnnotationState> { AnnotationState.Unchanged, AnnotationState.New, AnnotationState.Modified };
                var customAnnotations = AnnotationManager.GetCustomAnnotations(states);

                if (customAnnotations.Any())
                {
                    foreach (var customAnnotation in customAnnotations.ToList())
                    {
                        using FDFDoc fdfDoc = FDFDoc.CreateFromXFDF(customAnnotation.XFDF);
                        _pdfDoc.FDFMerge(fdfDoc);
                    }
                }

                _pdfView.Update(true);
            });
        }

        /// <summary>
        /// Removes from every page each annotation whose unique ID belongs to an active custom
        /// annotation, walking indices downward so removals do not shift unvisited ones. It does
        /// nothing when AnnotationManager reports no active annotations or an invalid state. The
        /// exception wrapped and thrown inside the lambda is caught and logged by
        /// ProcessWithDocLock, so callers never see it.
        /// </summary>
        public void TempRemoveCustomAnnotations()
        {
            var (annotationManagerResult, annotationIds) = AnnotationManager.GetIdsForActiveAnnotations();

            if (annotationManagerResult == AnnotationManagerResult.NoActive || annotationManagerResult == AnnotationManagerResult.Invalid)
            {
                return;
            }

            this.ProcessWithDocLock(() =>
            {
                try
                {
                    var itr = _pdfDoc.GetPageIterator();

                    while (itr.HasNext())
                    {
                        var page = itr.Current();
                        var annotsCount = page.GetNumAnnots();

                        if (annotsCount > 0)
                        {
                            for (int i = (int)(annotsCount - 1); i >= 0; i--)
                            {
                                var annotation = page.GetAnnot(i);
                                var annotationId = annotation.GetUniqueID();

                                // Only string IDs are compared; annotations with no ID or a
                                // non-string ID stay on the page.
                                if (annotationId != null && annotationId.IsString())
                                {
                                    var id = annotationId.GetAsPDFText();

                                    if (annotationIds.Contains(id))
                                    {
                                        page.AnnotRemove(annotation);
                                        Console.WriteLine("[REMOVED EXISTING ANNOTATION ID] : " + id);
                                    }
                                }
                            }
                        }
                        itr.Next();
                    } 

                    _pdfView.Update();
                }
                catch (Exception ex)
                {
                    throw new Exception($"Error applying annotations : {ex.InnerException}");
                }
            });
        }

        /// <summary>
        /// Runs an action under the viewer's write lock and reports whether it finished. It returns
        /// false without running anything when the action or the document is null; exceptions are
        /// logged through Log and turned into false. The unlock runs only when DocLock returned, so
        /// a lock that was never taken is never released.
        /// </summary>
        public bool ProcessWithDocLock(System.Action processAction)
        {
            if (processAction == null || _pdfDoc == null)
            {
                return false;
            }

            var success = false;
            bool docLocked = false;

            try
            {
                _pdfView.DocLock(true);
                docLocked = true;
                processAction?.Invoke();
                success = true;
            }
            catch (Exception ex)
            {
                Log?.Invoke($"[EXCEPTION : ProcessWithDocLock] - {ex.Message}");
                success = false;
            }
            finally
            {
                if (docLocked)
                {
                    _pdfView.DocUnlock();
                }
            }

            return success;
        }

        /// <summary>
        /// Stores an FDF of the current annotations, not field values, as the reset target; a
        /// failure leaves the previous InitialFdfDoc in place.
        /// </summary>
        public void SetInitialFDFDoc()
        {
            this.ProcessWithDocLock(() =>
            {
                try
                {
                    InitialFdfDoc = _pdfDoc.FDFExtract(PDFDoc.ExtractFlag.e_annots_only);
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                }
            });
        }

        /// <summary>
        /// Passes the saved embedded XFDF and the view model's creation date to
        /// XmlHelper.ReorderHyperlinks and, when that yields text, replaces the page markups with
        /// it under the lock.
        /// </summary>
        private void ApplyEmbeddedHyperlinks()
        {
            var embeddedXfdf = XmlHelper.ReorderHyperlinks(DateCreated, EmbeddedAnnotations);
            if (!string.IsNullOrEmpty(embeddedXfdf))
            {
                this.ProcessWithDocLock(() => ReplaceAnnotations(embeddedXfdf));
            }
        }

        /// <summary>
        /// Each page's Annots array is erased before merging, so the XFDF replaces the existing
        /// markups instead of adding duplicates. Runs under the document lock.
        /// </summary>
        private void ReplaceAnnotations(string xfdf)
        {
            var itr = _pdfDoc.GetPageIterator();

            while (itr.HasNext())
            {
                itr.Current().GetSDFObj().Erase("Annots");
                itr.Next();
            }
            _pdfDoc.FDFMerge(FDFDoc.CreateFromXFDF(xfdf));
        }

        /// <summary>
        /// Writes EmbeddedAnnotations back as the page markups. It returns when there is no
        /// document or the text has no "&lt;annots&gt;" element; library errors are printed and the
        /// view is redrawn either way.
        /// </summary>
        public void ApplyEmbeddedAnnotations()
        {
            if (_pdfDoc == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(EmbeddedAnnotations) || !EmbeddedAnnotations.Contains("<annots>"))
            {
                return;
            }

            this.ProcessWithDocLock(() =>
            {
                try
                {
                    ReplaceAnnotations(EmbeddedAnnotations);
                }
                catch (PDFNetException ex)
                {
                    Console.Write("Error applying annotations : " + ex.Message);
                }
                finally
                {
                    _pdfView.Update(true);
                }
            });
        }

        /// <summary>
        /// Returns the current annotations as XFDF, or an empty string with no document or on a
        /// library error. The removed and modified handlers compare its output with
        /// InitialAnnotations as plain strings, so any difference in the text counts as a change.
        /// </summary>
        public string GetDocumentAnnotations()
        {
            if (_pdfDoc == null) return string.Empty;

            string annots = string.Empty;

            this.ProcessWithDocLock(() =>
            {
                try
                {
                    var xfdf = _pdfDoc.FDFExtract(PDFDoc.ExtractFlag.e_annots_only);
                    annots = xfdf.SaveAsXFDF();
                }
                catch (PDFNetException ex)
                {
                    Console.Write(ex.Message);
                }
                finally
                {
                    _pdfView.Update(true);
                }
            });
            return annots;
        }

        /// <summary>
        /// Opens a file and prepares its markups in a fixed order. An open document or a blank path
        /// triggers DisposeDocument first. After SetDoc, SaveEmbeddedState captures the markups
        /// without custom annotations, ApplyEmbeddedAnnotations rewrites the pages from that
        /// capture, ApplyEmbeddedHyperlinks applies the reordered XFDF, and custom annotations are
        /// stripped and merged back. A failure is logged and leaves _pdfDoc null. The finally block
        /// always records InitialAnnotations and the reset FDF, which stay empty or unchanged when
        /// no document opened.
        /// </summary>
        public void LoadFile(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || _pdfDoc != null)
            {
                DisposeDocument();
            }

            // Reset so the DocumentLoad handler runs its first-load work, destination navigation
            // and baseline zoom, once for this file.
            DocumentLoaded = false;

            try
            {
                _pdfDoc = new PDFDoc(path);
                _pdfDoc.InitSecurityHandler();
                _pdfView.SetDoc(_pdfDoc);

                SaveEmbeddedState();

                ApplyEmbeddedAnnotations();
                ApplyEmbeddedHyperlinks();

                if (AnnotationManager.AnyActive())
                {
                    TempRemoveCustomAnnotations();
                }

                if (AnnotationManager.AnyActive())
                {
                    AddCustomAnnotations();
                }
            }
            catch (Exception ex)
            {
                Log?.Invoke(ex.Message);
                _pdfDoc = null;
            }
            finally
            {
                InitialAnnotations = GetDocumentAnnotations();
                SetInitialFDFDoc();
            }
        }

        /// <summary>
        /// Inflates the viewer layout, configures the PDF control and builds the tool manager and
        /// annotation toolbar. The control shows one page at a time fitted to the view, highlights
        /// form fields, extracts URLs and uses relative zoom limits of 1 to 20. The tool manager
        /// starts in the read-only state, and the toolbar hides its freeform button before being
        /// bound to the tool manager. Context must be an Activity; one that is not a
        /// FragmentActivity gives the builder null.
        /// </summary>
        public void SetupUserInterface()
        {
            _activity = Context as Activity;
            _view = _activity.LayoutInflater.Inflate(Resource.Layout.pdf_fillable_viewer, this, false);
            _pdfView = _view.FindViewById<PDFViewCtrl>(Resource.Id.pdfviewctrl);

            AppUtils.SetupPDFViewCtrl(_pdfView, PDFViewCtrlConfig.GetDefaultConfig(Context));

            _pdfView.SetBackgroundColor(Android.Graphics.Color.LightGray);
            _pdfView.PagePresentationMode = PDFViewCtrl.PagePresentationModes.Single;
            _pdfView.PageViewMode = PDFViewCtrl.PageViewModes.FitPage;
            _pdfView.SetProgressiveRendering(true, 0, 750);
            _pdfView.SetHighlightFields(true);
            _pdfView.SetZoomLimits(PDFViewCtrl.ZoomLimitModes.Relative, 1, 20);

            _pdfView.SetUrlExtraction(true);

            //BUG in x64, c# builds, user the FragmentActivity
            //https://github.com/PDFTron/pdftron-xamarin-binding/issues/293
            FragmentActivity frag = null;
            if (_activity is FragmentActivity)
            {
                frag = _activity as FragmentActivity;
            }

            _toolManager = ToolManagerBuilder.From().Build(frag, _pdfView);
            _toolManager.TextMarkupAdobeHack = true;

            //initially set the viewer state to read only
            this.SetViewerState(PdfViewerState.ReadOnly);

            _annotationToolbar = _view.FindViewById<AnnotationToolbar>(Resource.Id.annotationToolbar1);
            _annotationToolbar.FindViewById(Resource.Id.freeform).Visibility = ViewStates.Gone;
            _annotationToolbar.Setup(_toolManager);
            _annotationToolbar.SetButtonStayDown(true);
        }

        /// <summary>
        /// Wires the layout listener and the tool-manager and document events. The layout listener
        /// is attached before the null check, so it is present even when the tool-manager handlers
        /// are skipped.
        /// </summary>
        private void SetupEventHandlers()
        {
            _pdfView.LayoutChange += _pdfView_LayoutChange;
            if (_toolManager == null)
            {
                Log?.Invoke("[ERROR] - _toolManager is null in PdfAnnotationRenderer.SetupEventHandlers. Failed to setup handlers.");
                return;
            }
            // Records the selected annotation and its unique ID; the quick-menu handler reads the
            // ID to choose between link and unlink.
            _toolManager.AnnotationSelected += ((sender, e) =>
            {
                if (e.Annot == null)
                    return;

                Annot annot = TypeConvertHelper.ConvAnnotToManaged(e.Annot);
                SelectedAnnotationId = annot.GetUniqueID()?.GetAsPDFText();
                SelectedAnnotation = annot;
            });

            // Decides the extra quick-menu entry: for an annotation with an active custom record
            // it opens the related slide-up and adds Unlink, otherwise it adds Link. The choice
            // uses SelectedAnnotationId from the last selection event, since this handler only
            // refreshes SelectedAnnotation. Handled is left false in every path so the event is
            // not marked as consumed.
            _toolManager.ShowQuickMenu += ((sender, e) =>
            {
                if (e.Quickmenu != null)
                {
                    QuickMenu quickMenu = e.Quickmenu;

                    if (e.Annot != null)
                    {
                        Annot annot = TypeConvertHelper.ConvAnnotToManaged(e.Annot);
                        SelectedAnnotation = annot;
                    }

                    try
                    {
                        if (!string.IsNullOrWhiteSpace(SelectedAnnotationId) && AnnotationManager.HasActiveAnnotation(SelectedAnnotationId))
                        {
                            var (result, record) = AnnotationManager.GetCustomAnnotation(SelectedAnnotationId);

                            if (result == AnnotationManagerResult.Succeeded)
                            {
                                ShowRelatedSlideup(record);
                            }

                            var unlinkMenuItem = new QuickMenuItem(Context, Resource.Id.unlink, 0);
                            AddMenuEntries(quickMenu, unlinkMenuItem, Resource.String.unlink_button, Resource.Drawable.unlink, -1);
                        }
                        else
                        {
                            var linkMenuItem = new QuickMenuItem(Context, Resource.Id.link, 0);
                            AddMenuEntries(quickMenu, linkMenuItem, Resource.String.link_button, Resource.Drawable.link, -1);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log?.Invoke("[EXCEPTION] - [PdfAnnotationRenderer.ShowQuickMenu] - " + ex.Message);
                        e.Handled = false;
                        return;
                    }
                }
                e.Handled = false;
            });

            // Unlink enables saving, removes the linked companions, deselects and creates a pan
            // tool; Link snapshots the embedded markups and navigates to the related-record page
            // before enabling saving.
            _toolManager.QuickMenuClicked += ((sender, e) =>
            {
                if (e.MenuItem.ItemId == Resource.Id.unlink)
                {
                    SetSaveEnabledState(true);
                    UnlinkAction();
                    _toolManager.DeselectAll();
                    _toolManager.CreateTool(ToolManager.ToolMode.Pan, _toolManager.Tool);
                }
                if (e.MenuItem.ItemId == Resource.Id.link)
                {
                    LinkAction();
                    SetSaveEnabledState(true);
                }
                e.Handled = false;
            });

            // Inspects taps on link annotations before default handling. For a link to another
            // file (GoToR) it reads the file name from F, either a file-spec dictionary's own F
            // string or a plain string, and parses the destination array D into the static
            // linkedDestination. For a URI link it passes the URI to the view model, switches to
            // the pan tool and returns.
            _toolManager.InterceptAnnotationHandling += ((sender, e) =>
            {
                Annot annotation = TypeConvertHelper.ConvAnnotToManaged(e.Annot);
                Bundle extraData = e.Extra;

                string path = string.Empty;
                if (extraData != null && extraData.ContainsKey("METHOD_FROM"))
                {
                    var methodFromProperty = pdftron.PDF.Model.AnnotationProperty.GetProperty(extraData.GetString("METHOD_FROM"));
                }

                if (extraData != null && extraData.ContainsKey("PDFTRON_KEYS"))
                {
                    string[] keys = extraData.GetStringArray("PDFTRON_KEYS");
                    if (keys != null)
                    {
                        foreach (string key in keys)
                        {
                            var val = extraData.Get(key);
                        }
                    }
                }

                try
                {
                    Annot.Type annotType = annotation.GetType();
                    if (annotType == Annot.Type.e_Link)
                    {
                        var linkAnnotation = new Link(annotation);
                        Action action = linkAnnotation.GetAction();

                        if (action.IsValid())
                        {
                            switch (action.GetType())
                            {
                                case Action.Type.e_GoToR:
                                    var gotoDestination = action.GetSDFObj().FindObj("F");

                                    if (gotoDestination.IsDict())
                                    {
                                        var pdfObj = gotoDestination.Get("F").Value();

                                        if (pdfObj.IsString())
                                        {
                                            path = pdfObj.GetAsPDFText();
                                        }
                                    }
                                    else if (gotoDestination.IsString())
                                    {
                                        path = gotoDestination.GetAsPDFText();
                                    }

                                    try
                                    {
                                        var pdfDestination = action.GetSDFObj().Get("D").Value();

                                        linkedDestination = new PdftronDestination();

                                        // Entry 0 of the destination array is the page and entry 1
                                        // the fit type; further entries depend on the type. A page
                                        // of 0 becomes 1, so [0 /FitH 500] gives page 1 with Top
                                        // 500, while [4 /XYZ 72 700 2] gives page 4, Left 72, Top
                                        // 700, Zoom 2.
                                        var pageNumber = (int)pdfDestination.GetAt(0).GetNumber();
                                        linkedDestination.PageNumber = pageNumber == 0 ? 1 : pageNumber;
                                        linkedDestination.Type = pdfDestination.GetAt(1).GetName();

                                        switch (linkedDestination.Type)
                                        {
                                            case "FitH":
                                                //Value of 2 indicates the Top there are only 3 elements for this type
                                                linkedDestination.Top = pdfDestination.GetAt(2).GetNumber();
                                                break;
                                            case "FitV":
                                                linkedDestination.Left = pdfDestination.GetAt(2).GetNumber();
                                                break;
                                            case "FitBH":
                                                //Value of 2 indicates the Top there are only 3 elements for this type (same as FitH)
                                                linkedDestination.Top = pdfDestination.GetAt(2).GetNumber();
                                                break;
                                            case "FitBV":
                                                linkedDestination.Left = pdfDestination.GetAt(2).GetNumber();
                                                break;
                                            case "FitR":
                                                //Value of 5 indicates 6 elements for this type
                                                linkedDestination.Left = pdfDestination.GetAt(2).GetNumber();
                                                linkedDestination.Bottom = pdfDestination.GetAt(3).GetNumber();
                                                linkedDestination.Right = pdfDestination.GetAt(4).GetNumber();
                                                linkedDestination.Top = pdfDestination.GetAt(5).GetNumber();
                                                break;
                                            case "XYZ":
                                                linkedDestination.Left = pdfDestination.GetAt(2).GetNumber();
                                                linkedDestination.Top = pdfDestination.GetAt(3).GetNumber();
                                                linkedDestination.Zoom = pdfDestination.GetAt(4).GetNumber();
                                                break;
                                            case "Fit":
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A destination that cannot be read is dropped, so
                                        // ProcessLinkDestination in the next loaded document fits
                                        // its first page instead.
                                        linkedDestination = null;
                                        Log?.Invoke("[Exception] [PdfAnnotationRenderer] - Cannot read PDF Link Action Destination : " + ex.Message);
                                    }

                                    // The view model opens the file only when a callback exists, a
                                    // path was found and the tool manager is read-only; then the
                                    // tap is marked handled, otherwise default processing
                                    // continues.
                                    if (this.DocumentLinkClicked != null && path != string.Empty && this._toolManager.ReadOnly)
                                    {
                                        this.DocumentLinkClicked(path);
                                        e.Handled = true;
                                    }
                                    else
                                    {
                                        e.Handled = false;
                                    }
                                    break;
                                case Action.Type.e_URI:
                                    try
                                    {
                                        string uri = action.GetSDFObj().Get("URI").Value().GetAsPDFText();

                                        UriLinkClicked?.Invoke(uri);

                                        _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.Pan, null);

                                        _pdfView.Invalidate();
                                        return;
                                    }
                                    catch (Exception ex)
                                    {
                                        // The rethrown exception is caught by the outer handler
                                        // below, which leaves Handled false.
                                        throw new NullReferenceException("[PdfAnnotationRenderer] - Cannot read PDF Link Action URI: " + ex.Message, ex);
                                    }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("ERROR: ", ex.Message);
                    e.Handled = false;
                }

                e.Handled = false;
            });

            _toolManager.AnnotationsAdded += ((sender, e) =>
            {
                this.SetSaveEnabledState(true);
            });

            // Marks AnnotationManager records removed for deleted annotations that have an active
            // record, skipping links and free-text labels. Saving is then enabled only if the
            // document's XFDF differs from the load-time snapshot, so deleting an annotation added
            // since load can switch it back off.
            _toolManager.AnnotationsRemoved += ((sender, e) =>
            {
                var annotKeyList = e.Annots;
                //Check for Custom Annotations and mark as Deleted
                if (!annotKeyList.IsNullOrEmpty())
                {
                    foreach (var annotKey in annotKeyList)
                    {
                        var annot = TypeConvertHelper.ConvAnnotToManaged(annotKey.Key);

                        if (annot.GetType() == Annot.Type.e_Link || annot.GetType() == Annot.Type.e_FreeText)
                        {
                            continue;
                        }

                        var id = annot.GetUniqueID()?.GetAsPDFText();

                        if( string.IsNullOrWhiteSpace(id) == false && AnnotationManager.HasActiveAnnotation(id))
                        {
                            var result = AnnotationManager.MarkRemoved(id);

                            if (result != AnnotationManagerResult.Removed)
                            {
                                Log?.Invoke($"Failed to remove annotation with id: {id}. {Enum.GetName(typeof(AnnotationManagerResult), result)}");
                            }
                        }
                    }
                }

                if (InitialAnnotations != GetDocumentAnnotations())
                {
                    this.SetSaveEnabledState(true);
                }
                else
                {
                    this.SetSaveEnabledState(false);
                }
            });

            // On a change from the load-time XFDF the modified annotations are offered to
            // UpdateCustomAnnotation before saving is enabled; if the XFDF matches the snapshot
            // again, saving is disabled.
            _toolManager.AnnotationsModified += ((sender, e) =>
            {
                if (InitialAnnotations != GetDocumentAnnotations())
                {
                    UpdateCustomAnnotation(e.Annots.Keys.ToList());
                    this.SetSaveEnabledState(true);
                }
                else
                {
                    this.SetSaveEnabledState(false);
                }
            });

            // The DocumentLoaded flag limits the first-load work to one run per LoadFile:
            // navigating to any pending link destination, or fitting the first page, and storing
            // the baseline zoom.
            _pdfView.DocumentLoad += ((sender, e) =>
            {
                if (!DocumentLoaded)
                {
                    DocumentLoaded = true;
                    this.ProcessLinkDestination();
                    Element.BaselineZoom = _pdfView.Zoom + ZoomBuffer;
                }
            });
        }

        /// <summary>
        /// After layout changes of a loaded document, reports the zoom now and again 500 ms later
        /// from a thread-pool task, so a zoom that settles after this layout pass also reaches the
        /// view model. The second call runs off the UI thread.
        /// </summary>
        private void _pdfView_LayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            if (DocumentLoaded)
            {
                ZoomChanged?.Invoke(_pdfView.Zoom);
                Task.Run(async () =>
                {
                    await Task.Delay(500);
                    ZoomChanged?.Invoke(_pdfView.Zoom);
                });
            }
        }

        /// <summary>
        /// Rebuilds a custom annotation's XFDF when the modified set contains the three parts of a
        /// linked group: an ordinary annotation, a FreeText label and a Link. Any part without a
        /// unique ID ends the update, and if a type appears more than once the last one wins. The
        /// parts are exported through an empty temporary document, wrapped by
        /// CreateLinkEntityWrapper under a new external markup ID, and stored only when the
        /// ordinary annotation's ID has an active record.
        /// </summary>
        private void UpdateCustomAnnotation(List<pdftronprivate.PDF.Annot> annotKeyList)
        {
            if (annotKeyList.IsNullOrEmpty())
            {
                return;
            }

            // This local shadows the SelectedAnnotation property, so the update does not change
            // the renderer's current selection.
            Annot SelectedAnnotation = null;
            FreeText labelAnnotation = null;
            Link hyperlinkAnnotation = null;

            try
            {
                ArrayList arrayAnnots = new ArrayList();
                foreach (var annotKey in annotKeyList)
                {
                    var annot = TypeConvertHelper.ConvAnnotToManaged(annotKey);
                    if (string.IsNullOrWhiteSpace(annot.GetUniqueID()?.GetAsPDFText()))
                    {
                        return;
                    }

                    Annot.Type annotType = annot.GetType();
                    if (annotType == Annot.Type.e_FreeText)
                    {
                        labelAnnotation = new FreeText(annot);
                    }
                    else if (annotType == Annot.Type.e_Link)
                    {
                        hyperlinkAnnotation = new Link(annot);
                    }
                    else
                    {
                        SelectedAnnotation = annot;
                    }

                    if (SelectedAnnotation != null && labelAnnotation != null && hyperlinkAnnotation != null)
                    {
                        arrayAnnots.AddRange(new Annot[] { SelectedAnnotation, labelAnnotation, hyperlinkAnnotation });
                    }
                }

                if (arrayAnnots.IsNullOrEmpty() || SelectedAnnotation == null || labelAnnotation == null || hyperlinkAnnotation == null)
                {
                    return;
                }

                using PDFDoc tempDoc = new PDFDoc();
                var xfdfString = tempDoc.FDFExtract(arrayAnnots).SaveAsXFDF();

                var externalMarkupId = Guid.NewGuid();
                var xfdf = CreateLinkEntityWrapper(SelectedAnnotation, labelAnnotation, hyperlinkAnnotation, AuthorAnnotation, xfdfString, externalMarkupId);
                var uniqueId = SelectedAnnotation.GetUniqueID()?.GetAsPDFText();

                if (AnnotationManager.HasActiveAnnotation(uniqueId))
                {
                    var (state, record) = AnnotationManager.GetCustomAnnotation(uniqueId);

                    if (state == AnnotationManagerResult.Succeeded)
                    {
                        record.ExternalMarkupId = externalMarkupId;
                        record.XFDF = xfdf;
                        AnnotationManager.Update(record);
                    }
                }
            }
            finally
            {
                SelectedAnnotation = null;
                labelAnnotation = null;
                hyperlinkAnnotation = null;
            }
        }

        /// <summary>
        /// Adds one item to the quick menu with the given title and icon resources; position
        /// becomes the item's order, and callers pass -1.
        /// </summary>
        private void AddMenuEntries(QuickMenu quickMenu, QuickMenuItem item, int title, int icon, int position)
        {
            item.SetTitle(title);
            item.SetIcon(icon);
            item.SetOrder(position);
            List<QuickMenuItem> menuList = new List<QuickMenuItem>(1);
            menuList.Add(item);
            IList<QuickMenuItem> items = menuList;
            quickMenu.AddMenuEntries(items);
        }


        /// <summary>
        /// Builds a FreeText label for an annotation in a 20-point-high band from 30 to 10 points
        /// below the annotation rectangle's y1 and as wide as it; e.g. x1 50, x2 150, y1 400 gives
        /// the rect (50, 370, 150, 390). It returns null for blank text, a null page or a null
        /// colour. In PDF, RT set to Group with IRT pointing at the parent's dictionary makes the
        /// label part of the parent's group.
        /// </summary>
        private FreeText CreateGroupedLabel(Annot annotation, string labelText, Page page, ColorPt labelColor, string author = "")
        {
            if(string.IsNullOrWhiteSpace(labelText) || page == null || labelColor == null)
            {
                return null;
            }

            Font font = pdftron.PDF.Font.Create(_pdfDoc, Font.StandardType1Font.e_helvetica);

            pdftron.PDF.Page.Rotate rotation = page.GetRotation();
            double left = annotation.GetRect().x1;
            double right = annotation.GetRect().x2;
            double top = annotation.GetRect().y1;
            double bottom = annotation.GetRect().y2;
            double width = annotation.GetRect().Width();
            double height = annotation.GetRect().Height();

            //Position labels just below the annotation
            double startLeft = left;
            double startTop = top - 20 - 10;

            double endLeft = right;
            double endTop = top - 10;

            ColorPt color;
            // Near-white fills, with every RGB component above 0.98, get black text and all other
            // fills white text; e.g. (1, 1, 1) gives black and (1, 0, 0) gives white.
            if( labelColor.Get(0) > 0.98 && labelColor.Get(1) > 0.98 && labelColor.Get(2) > 0.98)
            {
                color = new ColorPt(0, 0, 0);
            }
            else
            {
                color = new ColorPt(1, 1, 1);
            }

            Rect rect = new Rect(startLeft, startTop, endLeft, endTop);

            var labelAnnotation = FreeText.Create(_pdfDoc, rect);
            labelAnnotation.SetPage(page);
            labelAnnotation.SetUniqueID(Guid.NewGuid().ToString());
            labelAnnotation.GetSDFObj().PutName("RT", "Group");
            labelAnnotation.GetSDFObj().Put("IRT", annotation.GetSDFObj());
            labelAnnotation.GetSDFObj().PutString("Author", author);
            labelAnnotation.SetContents(labelText);
            labelAnnotation.SetPadding(new Rect());

            labelAnnotation.SetDefaultAppearance($"1 0 0 rg /{font.GetName()} 20 Tf"); // redish

            labelAnnotation.SetFontSize(20);

            labelAnnotation.SetTextColor(color, ColorSpace.CreateDeviceRGB().GetComponentNum());
            labelAnnotation.SetColor(labelColor);
            labelAnnotation.SetLineColor(labelColor, ColorSpace.CreateDeviceRGB().GetComponentNum());
            labelAnnotation.SetOpacity(0.6);
            labelAnnotation.SetRotation(0);
            return labelAnnotation;
        }

        /// <summary>
        /// Creates a Link annotation at the given position whose action opens url, with a new
        /// unique ID and the same RT Group and IRT entries as the label, so it joins the parent's
        /// group. It returns null with no document, no parent or a blank url.
        /// </summary>
        private Link CreateGroupedLink(Annot annotation, string url, Rect position)
        {
            if (_pdfDoc == null || annotation == null || string.IsNullOrWhiteSpace(url))
            {
                return null;
            }

            var label = Link.Create(_pdfDoc, position, Action.CreateURI(_pdfDoc, url));
            label.SetUniqueID(Guid.NewGuid().ToString());
            label.GetSDFObj().PutName("RT", "Group");
            label.GetSDFObj().Put("IRT", annotation.GetSDFObj());
            label.GetSDFObj().PutString("subject", "Annotation");

            return label;
        }

        /// <summary>
        /// Wraps the XFDF of a linked group in one linkEntity element and returns it as a
        /// single-line string. The entity takes the parent's page as a 0-based index, a rectangle
        /// built from the parent and link rects, black colour, the external markup ID as its name,
        /// the author, the parent's date and the label's creation date. The existing annots
        /// children move inside it, and a pages/defmtx element records the page's default matrix.
        /// It returns null for blank XFDF or an empty GUID.
        /// </summary>
        private string CreateLinkEntityWrapper(Annot annotation, FreeText freeTextAnnotation, Link hyperlinkAnnotation, string author, string xfdf, Guid externalMarkupId)
        {
            if (string.IsNullOrWhiteSpace(author))
            {
                author = "Unknown Author";
            }

            if (string.IsNullOrWhiteSpace(xfdf) || externalMarkupId == Guid.Empty)
            {
                return null;
            }

            Rect linkAnnotationRect = annotation.GetRect();

            Rect linkRect = hyperlinkAnnotation.GetRect();
            pdftron.PDF.Page.Rotate rotation = annotation.GetPage().GetRotation();

            var ns = (XNamespace)"http://ns.adobe.com/xfdf/";
            var xml = XDocument.Load(new StringReader(xfdf), LoadOptions.None);
            xml.Declaration = new XDeclaration("1.0", "UTF-8", null);

            double annotLeft;

            // The horizontal edges depend on page rotation: at 0 or 270 degrees the left comes
            // from the link and the right from the parent, otherwise the reverse; top and bottom
            // always come from the parent's y1 and y2. E.g. unrotated, link x1 40 and parent x2
            // 200 give left 40 and right 200.
            switch (rotation)
            {
                case Page.Rotate.e_0:
                case Page.Rotate.e_270:
                    annotLeft = linkRect.x1;
                    break;
                default:
                    annotLeft = linkAnnotationRect.x1;
                    break;
            }
         
            var annotTop = linkAnnotationRect.y1;

            double annotRight;
            switch (rotation)
            {
                case Page.Rotate.e_0:
                case Page.Rotate.e_270:
                    annotRight = linkAnnotationRect.x2;
                    break;
                default:
                    annotRight = linkRect.x2;
                    break;
            }
            var annotBottom = linkAnnotationRect.y2;
            // Color.Black has R, G and B of 0, so this always yields "#000000".
            var colour = String.Format("#{0:X2}{1:X2}{2:X2}",
               (int)(Color.Black.R * 255),
               (int)(Color.Black.G * 255),
               (int)(Color.Black.B * 255));
            var linkEntity = new XElement(ns + "linkEntity");

            var creationDates = freeTextAnnotation.GetCreationDates();
            var annotDate = annotation.GetDate();
            var creationDate = PDFTronDateToString(creationDates);
            var annotTimeStamp = PDFTronDateToString(annotDate);

            var pageIndex = annotation.GetPage().GetIndex();
            // E.g. a page index of 3 becomes "2"; an index of 0 or less becomes "0".
            linkEntity.SetAttributeValue("page", pageIndex > 0 ? (pageIndex - 1).ToString() : "0"); //PdfTrons page index starts at 1
            linkEntity.SetAttributeValue("rect", $"{annotLeft},{annotTop},{annotRight},{annotBottom}");
            linkEntity.SetAttributeValue("color", colour);
            linkEntity.SetAttributeValue("flags", "print,lockedcontents");
            linkEntity.SetAttributeValue("name", externalMarkupId.ToString());
            linkEntity.SetAttributeValue("title", author);
            linkEntity.SetAttributeValue("subject", "RelatedRecord");
            linkEntity.SetAttributeValue("date", annotTimeStamp);

            var uri = hyperlinkAnnotation.GetAction().GetSDFObj().Get("URI").Value().GetAsPDFText();
            linkEntity.SetAttributeValue("uri", uri);
            linkEntity.SetAttributeValue("creationdate", creationDate);

            // An xml:space="preserve" attribute on the root is removed before the output is
            // flattened.
            bool preserveAttrFunc(XAttribute atr)=> atr.Name.LocalName == "space" && atr.Value == "preserve";
            if (xml.Root.HasAttributes && xml.Root.Attributes().Any(preserveAttrFunc))
            {
                xml.Root.Attributes().FirstOrDefault(preserveAttrFunc).Remove();
            }

            var xfdfAnnots = xml.Root.Element(XName.Get("annots", "http://ns.adobe.com/xfdf/"));
            var annots = xfdfAnnots.Elements().ToList();
            // Only when annots has children are they moved under the linkEntity, which then
            // becomes the only child of annots; an empty annots is left as is and the entity is
            // not added.
            if (annots.Any())
            {
                linkEntity.Add(annots);
                xfdfAnnots.RemoveNodes();
                xfdfAnnots.Add(linkEntity);
            }

            var matrix = annotation.GetPage().GetDefaultMatrix();
            var pages = new XElement(ns + "pages");
            var defmtx = new XElement(ns + "defmtx");
            defmtx.SetAttributeValue("matrix", $"{matrix.m_a},{matrix.m_b},{matrix.m_c},{matrix.m_d},{matrix.m_h},{matrix.m_v}");
            pages.Add(defmtx);

            xml.Root.Add(pages);

            string xfdfString = string.Empty;
            try
            {
                // Newlines and tabs are stripped so the stored XFDF is one line; a failure here is
                // logged and yields an empty string.
                xfdfString = xml.ToString().Replace(System.Environment.NewLine, string.Empty).Replace("\t", string.Empty);

            }
            catch (Exception ex)
            {
                Log?.Invoke($"{ex.GetType()} - {ex.Message} - {System.Environment.NewLine}{ex.StackTrace}");
            }

            return xfdfString;
        }
        /// <summary>
        /// Formats a library date as a PDF date string: "D:", the year, then month, day, hour,
        /// minute and second as two digits each, the UT character ("Z" when it is the zero
        /// character), and the offset hours and minutes each followed by an apostrophe. E.g. month
        /// 3, day 7, 09:05:00, UT '+', offset 1 hour 0 minutes gives "D:" plus the year plus
        /// "0307090500+01'00'". A null date gives null.
        /// </summary>
        private string PDFTronDateToString(Date date)
        {
            if (date == null) return null;

            var sb = new StringBuilder();
            sb.Append("D:");
            sb.Append($"{date.year}");
            sb.Append($"{date.month:D2}");
            sb.Append($"{date.day:D2}");
            sb.Append($"{date.hour:D2}");
            sb.Append($"{date.minute:D2}");
            sb.Append($"{date.second:D2}");
            if (date.UT == '\0')
            {
                sb.Append("Z");
            }
            else
            {
                sb.Append(Encoding.UTF8.GetString(new byte[] { date.UT }) ?? "");
            }
            sb.Append($"{date.UT_hour:D2}'");
            sb.Append($"{date.UT_minutes:D2}'");
            return sb.ToString();
        }

        /// <summary>
        /// Captures the embedded markups before handing the selected annotation's ID to the view
        /// model's related-record navigation.
        /// </summary>
        public void LinkAction()
        {
            this.SaveEmbeddedState();
            this.NavigateToRelateRecord(SelectedAnnotationId);
        }

        /// <summary>
        /// Stores the document's own markups as EmbeddedAnnotations, stripping active custom
        /// annotations before extraction and merging them back afterwards so the snapshot excludes
        /// them. It requires an open document.
        /// </summary>
        private void SaveEmbeddedState()
        {
            if (AnnotationManager.AnyActive())
            {
                TempRemoveCustomAnnotations();
            }

            var xfdf = _pdfDoc.FDFExtract(PDFDoc.ExtractFlag.e_annots_only);
            string annots = xfdf.SaveAsXFDF();

            if (AnnotationManager.AnyActive())
            {
                AddCustomAnnotations();
            }
            EmbeddedAnnotations = annots;
        }

        /// <summary>
        /// Unlinks the selected annotation's custom record and removes its companions from the
        /// pages. The record is marked unlinked first; if that or the ID lookup fails, the failure
        /// is logged and nothing is removed. The parent stays: e.g. group IDs {A, B, C} with A
        /// selected removes B and C. Saving is enabled only when there is something to remove.
        /// </summary>
        public void UnlinkAction()
        {
            if(string.IsNullOrWhiteSpace(SelectedAnnotationId))
            {
                return;
            }

            var marked = false;
            var removedAnnotationIds = new List<string>();

            if (AnnotationManager.HasActiveAnnotation(SelectedAnnotationId))
            {
                var resultState = AnnotationManager.MarkUnlinked(SelectedAnnotationId);

                if(resultState != AnnotationManagerResult.Unlinked)
                {
                    Log?.Invoke("Failed to mark as unlinked for annotation id: " + SelectedAnnotationId + ". State: " + Enum.GetName(typeof(AnnotationManagerResult), resultState));
                    return;
                }

                var (state, results) = AnnotationManager.GetIdsForCustomAnnotation(SelectedAnnotationId);

                if (state != AnnotationManagerResult.Succeeded)
                {
                    Log?.Invoke("Failed to retreive annotation ids for parent id: " + SelectedAnnotationId + ". State: " + Enum.GetName(typeof(AnnotationManagerResult), state));
                    return;
                }
               
                removedAnnotationIds.AddRange(results.Where(x => { return x != SelectedAnnotationId; }));
                
                marked = true;
            }

            if (marked && removedAnnotationIds.Any())
            {
                SetSaveEnabledState(true);
                RemoveAnnotationsByAnnotationId(removedAnnotationIds);
            }
        }

        /// <summary>
        /// Deletes every annotation whose unique ID is in recordsToRemove, walking each page's
        /// indices from last to first under the write lock. An error on a single annotation is
        /// printed and the walk continues; the view is redrawn and the lock released in finally.
        /// success records that DocLock returned, so the unlock runs only after a taken lock.
        /// </summary>
        public void RemoveAnnotationsByAnnotationId(IEnumerable<string> recordsToRemove)
        {
            if (_pdfDoc == null)
            {
                Log?.Invoke("[ERROR] - Failed to remove annotations at RemoveAnnotationsByAnnotationId. _pdfDoc is null.");
                return;
            }

            var success = false;

            try
            {
                _pdfView.DocLock(true);
                success = true;

                var itr = _pdfDoc.GetPageIterator();

                while (itr.HasNext())
                {
                    for (int j = (int)itr.Current().GetNumAnnots() - 1; j >= 0; j--)
                    {
                        foreach (var id in recordsToRemove)
                        {
                            try
                            {
                                var annot = itr.Current().GetAnnot(j);

                                if (annot.GetUniqueID()?.GetAsPDFText() == id)
                                {
                                    itr.Current().AnnotRemove(j);
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Error : " + ex.Message);
                            }
                        }
                    }

                    itr.Next();
                }
            }
            catch (Exception ex)
            {
                Console.Write("Error applying annotations : " + ex.InnerException?.ToString());
            }
            finally
            {
                _pdfView.Update(true);
                if (success)
                {
                    _pdfView.DocUnlock();
                }
            }
        }

        /// <summary>
        /// Dispatches an element command by its action to the handler for the command's tool; other
        /// actions do nothing.
        /// </summary>
        private void SetCommand(PdfTronCommand command)
        {
            switch (command.Action)
            {
                case PdfToolAction.Create:
                    ToolActionCreate(command.Tool);
                    break;

                case PdfToolAction.Delete:
                    ToolActionDelete(command.Tool);
                    break;

                case PdfToolAction.Save:
                    ToolActionSave(command.Tool);
                    break;

                case PdfToolAction.Undo:
                    ToolActionUndo(command.Tool);
                    break;

                case PdfToolAction.Redo:
                    ToolActionRedo(command.Tool);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Tells whether the current shape tool has at least three undoable steps, read as more
        /// than two points. It undoes twice and checks for a third step; when one exists, it redoes
        /// both before returning true. The current tool must be an AdvancedShapeCreate, since the
        /// direct cast throws otherwise.
        /// </summary>
        public bool DoesAreaHaveMoreThanTwoPoints()
        {
            AdvancedShapeCreate tool = (AdvancedShapeCreate)_toolManager.Tool;

            if (tool.CanUndo())
            {
                tool.Undo();

                if(tool.CanUndo())
                {
                    tool.Undo();

                    if(tool.CanUndo())
                    {
                        tool.Redo();
                        tool.Redo();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Undoes the last stroke of the freehand tool or the last step of a shape tool. The
        /// current tool must match the command's tool type, since the direct casts throw otherwise;
        /// other tool types are ignored.
        /// </summary>
        private void ToolActionUndo(PdfToolType tool)
        {
            switch (tool)
            {
                case PdfToolType.Free_Hand:
                    FreehandCreate _tool = (FreehandCreate)_toolManager.Tool;

                    if (_tool.CanUndoStroke())
                    {
                        _tool.UndoStroke();
                    }
                    break;

                case PdfToolType.Cloud:
                case PdfToolType.Polygon:
                case PdfToolType.Polyline:
                case PdfToolType.Perimeter:
                case PdfToolType.Area:
                    AdvancedShapeCreate shapeTool = (AdvancedShapeCreate)_toolManager.Tool;

                    if (shapeTool.CanUndo())
                    {
                        shapeTool.Undo();
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Redo counterpart of ToolActionUndo, with the same rule that the current tool must match
        /// the command's tool type.
        /// </summary>
        private void ToolActionRedo(PdfToolType tool)
        {
            switch (tool)
            {
                case PdfToolType.Free_Hand:
                    FreehandCreate _tool = (FreehandCreate)_toolManager.Tool;

                    if (_tool.CanRedoStroke())
                    {
                        _tool.RedoStroke();
                    }
                    break;

                case PdfToolType.Cloud:
                case PdfToolType.Polygon:
                case PdfToolType.Polyline:
                case PdfToolType.Perimeter:
                case PdfToolType.Area:
                    AdvancedShapeCreate shapeTool = (AdvancedShapeCreate)_toolManager.Tool;

                    if (shapeTool.CanRedo())
                    {
                        shapeTool.Redo();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Switches the tool manager to the creation or selection mode that matches the requested
        /// tool, passing the current tool as the previous one. None and unknown tools fall back to
        /// pan.
        /// </summary>
        private void ToolActionCreate(PdfToolType tool)
        {
            switch (tool)
            {
                case PdfToolType.Oval:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.OvalCreate, _toolManager.Tool);
                    break;

                case PdfToolType.Rectangle:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.RectCreate, _toolManager.Tool);
                    break;

                case PdfToolType.Cloud:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.CloudCreate, _toolManager.Tool);
                    break;

                case PdfToolType.Polygon:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.PolygonCreate, _toolManager.Tool);
                    break;

                case PdfToolType.Line:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.LineCreate, _toolManager.Tool);
                    break;

                case PdfToolType.Arrow:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.ArrowCreate, _toolManager.Tool);
                    break;

                case PdfToolType.Polyline:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.PolylineCreate, _toolManager.Tool);
                    break;

                case PdfToolType.Free_Hand:
                    // Multi-stroke mode lets one ink annotation hold several strokes, which
                    // ToolActionUndo and ToolActionRedo then step through one stroke at a time.
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.InkCreate, _toolManager.Tool);

                    (_toolManager.Tool as FreehandCreate).SetMultiStrokeMode(true);
                    break;

                case PdfToolType.Text:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.TextSelect, _toolManager.Tool);
                    break;

                case PdfToolType.Text_Create:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.TextCreate, _toolManager.Tool);
                    break;

                case PdfToolType.Text_Highlight:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.TextHighlight, _toolManager.Tool);
                    break;

                case PdfToolType.Text_Squiggly:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.TextSquiggly, _toolManager.Tool);
                    break;

                case PdfToolType.Text_Underline:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.TextUnderline, _toolManager.Tool);
                    break;

                case PdfToolType.Text_Strikeout:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.TextStrikeout, _toolManager.Tool);
                    break;

                case PdfToolType.Ruler:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.RulerCreate, _toolManager.Tool);
                    break;

                case PdfToolType.Perimeter:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.PerimeterMeasureCreate, _toolManager.Tool);
                    break;

                case PdfToolType.Area:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.AreaMeasureCreate, _toolManager.Tool);
                    break;

                case PdfToolType.None:
                default:
                    _toolManager.Tool = _toolManager.CreateTool(ToolManager.ToolMode.Pan, _toolManager.Tool);
                    break;
            }
        }
      
        /// <summary>
        /// The inflated view was added with AddView, so it is measured and laid out here to fill
        /// the renderer exactly; e.g. bounds l 0, t 0, r 1080, b 1920 give a 1080 by 1920 child at
        /// (0, 0).
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            int childWidthMeasureSpec = MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.Exactly);
            int childHeightMeasureSpec = MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.Exactly);
            _view.Measure(childWidthMeasureSpec, childHeightMeasureSpec);
            _view.Layout(0, 0, r - l, b - t);
        }

        /// <summary>
        /// Forwards configuration changes to the PDF control, and to the toolbar only while it is
        /// showing.
        /// </summary>
        protected override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            _pdfView?.OnConfigurationChanged(newConfig);
            if (_annotationToolbar != null && _annotationToolbar.IsShowing)
            {
                _annotationToolbar.OnConfigurationChanged(newConfig);
            }
        }

        /// <summary>
        /// Writes an SDF object tree to the console: scalars print with their type, dictionaries
        /// recurse into each key and value, arrays into each element, and streams print only a
        /// marker.
        /// </summary>
        private void ParsePDFObj(Obj sdfObj)
        {
            if (sdfObj == null) return;

            switch (sdfObj.GetType())
            {
                case Obj.ObjType.e_bool:
                    Console.WriteLine("[pdftron.SDF.Obj] Bool Value = " + sdfObj.GetBool().ToString());
                    break;
                case Obj.ObjType.e_name:
                    Console.WriteLine("[pdftron.SDF.Obj] Name Value = " + sdfObj.GetName().ToString());
                    break;
                case Obj.ObjType.e_dict:

                    var itr = sdfObj.GetDictIterator();

                    while (itr.HasNext())
                    {
                        ParsePDFObj(itr.Key());
                        ParsePDFObj(itr.Value());

                        itr.Next();
                    }
                    break;
                case Obj.ObjType.e_array:
                    for (int i = 0; i < sdfObj.Size(); i++)
                    {
                        ParsePDFObj(sdfObj.GetAt(i));
                    }
                    break;
                case Obj.ObjType.e_string:
                    Console.WriteLine("[pdftron.SDF.Obj] String Value = " + sdfObj.GetAsPDFText());
                    break;
                case Obj.ObjType.e_number:
                    Console.WriteLine("[pdftron.SDF.Obj] Number Value = " + sdfObj.GetNumber().ToString());
                    break;
                case Obj.ObjType.e_stream:
                    Console.WriteLine("[pdftron.SDF.Obj] Stream ");
                    break;
                default:
                    Console.WriteLine("[pdftron.SDF.Obj] Unhandled Object : " + sdfObj.GetType().ToString());
                    break;
            }
        }

        /// <summary>
        /// Navigates after a load. A pending linkedDestination becomes a go-to action of its fit
        /// type on its page and is then cleared; when that page does not exist the first page is
        /// fitted instead. With no pending destination the first page is fitted. An unknown type
        /// navigates nowhere but still clears the destination.
        /// </summary>
        private void ProcessLinkDestination()
        {
            if (linkedDestination != null)
            {
                Page destinationPage = _pdfDoc.GetPage(linkedDestination.PageNumber);

                if (destinationPage == null)
                {
                    try
                    {
                        ExecuteAction(Action.CreateGoto(Destination.CreateFit(_pdfDoc.GetPage(1))));
                        linkedDestination = null;
                        return;
                    }
                    catch (Exception ex)
                    {
                        Log.Invoke($"[ERROR] - {ex.GetType()} - {ex.Message}");
                    }
                }

                switch (linkedDestination.Type)
                {
                    case "Fit":
                        ExecuteAction(Action.CreateGoto(Destination.CreateFit(destinationPage)));
                        break;
                    case "FitH":
                        //Destination for GoTo Action in PDF where page is flowing/sliding vertically or horizontally
                        //The 5th key in PDF that follows a "FitH" or "FitBH" is the coordinate of the Top of the section of the page
                        //Units of measure for this are PDF Points and 0,0 is the bottom left of the page
                        ExecuteAction(Action.CreateGoto(Destination.CreateFitH(destinationPage, linkedDestination.Top)));
                        break;
                    case "FitV":
                        //Destination for GoTo Action in PDF where page is flowing/sliding vertically or horizontally
                        //The 5th key in PDF that follows a "FitV" or "FitBV" is the coordinate of the LEFT of the section of the page
                        //Units of measure for this are PDF Points and 0,0 is the bottom left of the page
                        ExecuteAction(Action.CreateGoto(Destination.CreateFitV(destinationPage, linkedDestination.Left)));
                        break;
                    case "FitBH":
                        //Destination for GoTo Action in PDF where page is flowing/sliding vertically or horizontally
                        //The 5th key in PDF that follows a "FitH" or "FitBH" is the coordinate of the Top of the section of the page
                        //Units of measure for this are PDF Points and 0,0 is the bottom left of the page
                        //FitBH behaves exactly the same as FitH unless the target section of the page is wider than fits on the device.
                        ExecuteAction(Action.CreateGoto(Destination.CreateFitBH(destinationPage, linkedDestination.Top)));
                        break;
                    case "FitBV":
                        //Destination for GoTo Action in PDF where page is flowing/sliding vertically or horizontally
                        //The 5th key in PDF that follows a "FitV" or "FitBV" is the coordinate of the LEFT of the section of the page
                        //Units of measure for this are PDF Points and 0,0 is the bottom left of the page
                        //FitBH behaves exactly the same as FitV unless the target section of the page is taller than fits on the device.
                        ExecuteAction(Action.CreateGoto(Destination.CreateFitBV(destinationPage, linkedDestination.Left)));
                        break;
                    case "FitR":
                        //Destination for GoTo Action in PDF where page is flowing/sliding vertically or horizontally
                        //The 5th,6th,7th,8th key in PDF that follows a "FitR" is the coordinate of the RECTANGLE of the section of the page
                        //left, bottom,right, top 
                        //Units of measure for this are PDF Points and 0,0 is the bottom left of the page
                        ExecuteAction(Action.CreateGoto(Destination.CreateFitR(destinationPage, linkedDestination.Left, linkedDestination.Bottom, linkedDestination.Right, linkedDestination.Top)));
                        break;
                    case "XYZ":
                        ExecuteAction(Action.CreateGoto(Destination.CreateXYZ(destinationPage, linkedDestination.Left, linkedDestination.Top, linkedDestination.Zoom)));
                        break;
                    default:
                        break;
                }

                linkedDestination = null;
            }
            else if(_pdfDoc != null)
            {
                ExecuteAction(Action.CreateGoto(Destination.CreateFit(_pdfDoc.GetPage(1))));
            }
        }

        /// <summary>
        /// Runs a go-to action on the native control with MaintainZoomEnabled off for the call and
        /// on again after it; null or invalid actions are ignored and failures are rethrown.
        /// </summary>
        private void ExecuteAction(Action action)
        {
            try
            {
                if (action != null && action.IsValid())
                {
                    _pdfView.MaintainZoomEnabled = false;
                    _pdfView.ExecuteAction(TypeConvertHelper.ConvActionToNative(action));
                    _pdfView.MaintainZoomEnabled = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Applies tool-manager settings for a viewer state. ReadOnly turns off the quick menu, ink
        /// editing, the edit toolbar from pan and sticky-note popups; both comment states turn them
        /// on and set the author ID, and only CommentsEditing enables snapping for measurement
        /// tools. Other states leave settings unchanged. Document links open other files only in
        /// ReadOnly, since the link handler checks ToolManager.ReadOnly.
        /// </summary>
        private void SetViewerState(PdfViewerState state)
        {
            switch (state)
            {
                case PdfViewerState.ReadOnly:
                    _toolManager.SetDisableQuickMenu(true);
                    _toolManager.SetEditInkAnnots(false);
                    _toolManager.SetCanOpenEditToolbarFromPan(false);
                    _toolManager.ShowAuthorDialog = false;
                    _toolManager.StickyNoteShowPopup = false;
                    _toolManager.ReadOnly = true;
                    break;

                case PdfViewerState.CommentsViewing:
                    _toolManager.SetDisableQuickMenu(false);
                    _toolManager.SetEditInkAnnots(true);
                    _toolManager.SetCanOpenEditToolbarFromPan(true);
                    _toolManager.ShowAuthorDialog = false;
                    _toolManager.StickyNoteShowPopup = true;
                    _toolManager.ReadOnly = false;
                    _toolManager.AuthorId = this.AuthorAnnotation;
                    break;
                case PdfViewerState.CommentsEditing:
                    _toolManager.SetDisableQuickMenu(false);
                    _toolManager.SetEditInkAnnots(true);
                    _toolManager.SetCanOpenEditToolbarFromPan(true);
                    _toolManager.ShowAuthorDialog = false;
                    _toolManager.StickyNoteShowPopup = true;
                    _toolManager.ReadOnly = false;
                    _toolManager.AuthorId = this.AuthorAnnotation;
                    _toolManager.SnappingEnabledForMeasurementTools = true;
                    break;
            }
        }

        /// <summary>
        /// Releases the tool manager, the PDF control and the document in that order, closing the
        /// document in the control before the document itself is disposed. Each field is nulled, so
        /// the repeated calls from OnDetachedFromWindow and Dispose do no further work. Afterwards
        /// the renderer has no PDF control.
        /// </summary>
        protected void DisposeDocument()
        {
            IsClosing = true;

            _toolManager?.Dispose();
            _toolManager = null;

            _pdfView?.CloseDoc();
            _pdfView?.Dispose();
            _pdfView = null;

            _pdfDoc?.Dispose();
            _pdfDoc = null;
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            DisposeDocument();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            DisposeDocument();
        }

        /// <summary>
        /// Delegate types matching the view-model callbacks; the fields above hold the methods
        /// bound to them.
        /// </summary>
        private delegate Task GetAnnotations(string annots, IEnumerable<CustomAnnotation>linkedAnnots, Dictionary<string, object> fillableFields);

        private delegate Task OpenLinkedUri(string uri);

        private delegate void OpenLinkedDocument(string link);

        private delegate void EnableSaveAnnotations(bool IsEnabled);

        private delegate void NavigateToRelateRecordPage(string annotationId);

        private delegate void AddToCustomAnnotations(CustomAnnotation RelatedRecord);

        private delegate void WriteToLogger(string logEntry);

        private delegate void ZoomChangedDelegate(double zoomValue);

        private delegate Task ShowRelatedSlideupPanel(CustomAnnotation RelatedRecord);
    }
}
