/*
 * Hosts a PDFTron viewer inside a Xamarin.Forms PdfViewer on Android, inflating a layout that
 * holds the PDF view control and an annotation toolbar. OnElementChanged builds the UI and binds
 * logging to the element's view model. After that, bindable property changes drive the work: a new
 * FilePath loads or disposes the document, ViewerState locks tools to read-only, and
 * FillableFields writes form values under the document lock. The view, the document and the tool
 * manager are shared fields, so setup must run before any load, fill or state change, and
 * detaching destroys them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Android.Content;
using Android.Views;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Views.Controls;
using Field.Models;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using System.Linq;

[assembly: ExportRenderer(typeof(PdfViewer), typeof(Field.Mobile.Droid.Renderers.PdfViewerRenderer))]
namespace Field.Mobile.Droid.Renderers
{
    /// <summary>
    /// PDF Viewer Renderer
    /// </summary>
    public class PdfViewerRenderer : ViewRenderer<PdfViewer, pdftron.PDF.PDFViewCtrl>
    {
        /// <summary>
        /// Root of the inflated pdf_viewer layout. It is added as a child of this renderer and laid
        /// out by hand in OnLayout.
        /// </summary>
        private Android.Views.View _view;
        private pdftron.PDF.PDFViewCtrl _pdfView;
        private pdftron.PDF.PDFDoc _pdfDoc;
        private pdftron.PDF.Controls.AnnotationToolbar _annotationToolbar;
        private pdftron.PDF.Tools.ToolManager _toolManager;
        private Android.App.Activity _activity;
        /// <summary>
        /// True only while a document is open. LoadFile nulls _pdfDoc on failure and
        /// DisposeDocument nulls it on close, so this also tells whether the last load succeeded.
        /// </summary>
        public bool IsDisplayingPdf => this._pdfDoc != null;

        /// <summary>
        /// Sentinel meaning no zoom has been recorded yet; OnLayout replaces it with the control's
        /// zoom after the first full layout.
        /// </summary>
        private double _initialZoom = -100;
        private delegate void WriteToLogger(string logEntry);
        /// <summary>
        /// Stays null until SetDelegateMethodsFromViewModel succeeds, so every use goes through
        /// Log?.Invoke and messages logged before then are dropped.
        /// </summary>
        private WriteToLogger Log;
        private bool _isToolbarVisible { get; set; }
        private bool DocumentLoaded { get; set; }
        private bool IsClosing { get; set; }       

        public PdfViewerRenderer(Android.Content.Context context) : base(context)
        {
        }
        protected override void OnElementChanged(ElementChangedEventArgs<PdfViewer> args)
        {
            base.OnElementChanged(args);
            // Setup runs before the view model's logger is bound further down, so an exception
            // here is logged only if Log was already set by an earlier call.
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
                    Log?.Invoke($"[EXCEPTION - PdfViewerRenderer.OnElementChanged]: {ex.Message}");
                }
            }
            // Unsubscribing on the old element and subscribing on the new one keeps the console
            // handler attached once per change rather than stacking duplicates.
            if (args.OldElement != null)
            {
                this.ElementChanged -= PdfViewerRenderer_ElementChanged;
            }
            if (args.NewElement != null)
            {
                this.ElementChanged += PdfViewerRenderer_ElementChanged;
                SetDelegateMethodsFromViewModel(args.NewElement);
            }
        }

        public void SetDelegateMethodsFromViewModel(PdfViewer pdfViewer)
        {
            try
            {
                // If the binding context does not implement the interface, vm is null and building
                // the delegate throws; the empty catch swallows it and Log keeps its previous
                // value.
                var vm = pdfViewer.BindingContext as Common.ViewModels.IPdfViewerBaseViewModel;
                Log = new WriteToLogger(vm.WriteToLog);
            }
            catch
            {
            }
        }

        private void PdfViewerRenderer_ElementChanged(object sender, ElementChangedEventArgs<PdfViewer> e)
        {
            Console.WriteLine($"ElementChanged eventArgs:{e}");
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(sender, args);
            // Four properties are handled. Any other property change only reaches the base
            // handler.
            if (args.PropertyName == PdfViewer.FilePathProperty.PropertyName)
            {
                if (!string.IsNullOrWhiteSpace(Element.FilePath))
                {
                    // The logger is rebound before loading because the binding context may have
                    // changed since the element was attached.
                    this.SetDelegateMethodsFromViewModel(this.Element);
                    // IsPdfDisplaying is cleared first so bindings see false during the load, then
                    // set from whether _pdfDoc survived LoadFile.
                    Element.IsPdfDisplaying = false;
                    LoadFile(Element.FilePath);
                    if (this.Element != null)
                    {
                        Element.IsPdfDisplaying = IsDisplayingPdf;
                    }
                    _pdfView?.RequestRendering();
                }
                else
                {
                    DisposeDocument();
                }
            }
            else if (args.PropertyName == PdfViewer.ToolbarVisibilityProperty.PropertyName)
            {
                System.Console.WriteLine("ElementPropertyChanged : " + args.PropertyName);
                if (sender is PdfViewer pdfViewer)
                {
                    // Only the field is stored; nothing in this renderer shows or hides the
                    // toolbar from it.
                    _isToolbarVisible = pdfViewer.ToolbarVisibility;
                }
            }
            else if (args.PropertyName == PdfViewer.ViewerStateProperty.PropertyName)
            {
                // SetViewerState acts only on ReadOnly, so any other state leaves the tool manager
                // as it was.
                SetViewerState(((PdfViewer)sender).ViewerState);
            }
            else if (args.PropertyName == PdfViewer.FillableFieldsProperty.PropertyName)
            {
                if (_pdfDoc != null && Element.FillableFields != null)
                {
                    var fillableFields = Element.FillableFields;
                    // An "xfdf" entry replaces the whole dictionary with the fields parsed from
                    // that XML, so the other keys in the original dictionary are ignored.
                    if (Element.FillableFields.ContainsKey("xfdf"))
                    {
                        fillableFields = XmlHelper.ParseFillableFields(Element.FillableFields["xfdf"].ToString());
                    }
                    
                    // Field writes run inside the document lock; if any SetValue throws, the
                    // remaining fields are skipped and the error is logged by ProcessWithDocLock.
                    this.ProcessWithDocLock(() =>
                    {
                        foreach (var item in fillableFields)
                        {
                            var field = _pdfDoc.GetField(item.Key);
                            // Keys that name no field in the document, and null values, are skipped,
                            // so a null entry leaves the existing field value unchanged. Every
                            // non-null value is set as its text.
                            if (field != null && item.Value != null)
                            {
                                field.SetValue(item.Value.ToString());
                                field.RefreshAppearance();
                            }
                        }
                    });
                }
            }

        }

        /// <summary>
        /// Reads every form field whose value is a number, name or string. Numbers come back from
        /// GetNumber, names as their name text, and strings as PDF text. Other value types and
        /// fields with no value are left out. TryAdd keeps the first value when two fields share a
        /// name. A document must be loaded, and no document lock is taken here.
        /// </summary>
        public Dictionary<string, object> GetFillableFieldValues()
        {
            pdftron.PDF.FieldIterator itr = _pdfDoc.GetFieldIterator();
            var result = new Dictionary<string, object>();
            while (itr.HasNext())
            {
                pdftron.PDF.Field currentField = itr.Current();
                pdftron.SDF.Obj fieldValue = currentField.GetValue();
                if (fieldValue != null)
                {
                    string key = currentField.GetName();

                    pdftron.SDF.Obj.ObjType objType = fieldValue.GetType();
                    switch (objType)
                    {
                        case pdftron.SDF.Obj.ObjType.e_number:
                            var numberValue = fieldValue.GetNumber();
                            result.TryAdd(key, numberValue);
                            break;
                        case pdftron.SDF.Obj.ObjType.e_name:
                            var nameValue = fieldValue.GetName();
                            result.TryAdd(key, nameValue);
                            break;
                        case pdftron.SDF.Obj.ObjType.e_string:
                            var stringValue = fieldValue.GetAsPDFText();
                            result.TryAdd(key, stringValue);
                            break;
                        default:
                            break;
                    }
                }
                // The iterator is advanced only at the end of the loop, after Current() has been
                // read.
                itr.Next();
            }
            return result;
        }

        /// <summary>
        /// Runs an action while the PdfDoc is locked.
        /// </summary>
        /// <param name="processAction">The action to run.</param>
        public bool ProcessWithDocLock(Action processAction)
        {
            bool bValue = false;

            // Returns false without locking when there is nothing to run or no document is open.
            if (processAction == null || _pdfDoc == null)
            {
                return bValue;
            }
            bool lockTaken = false;
            try
            {
                _pdfView.DocLock(true);
                // The flag is set only after DocLock returns, so the finally block unlocks only a
                // lock that was actually taken.
                lockTaken = true;
                processAction?.Invoke();
                bValue = true;
            }
            catch (Exception ex)
            {
                Log?.Invoke($"[EXCEPTION : ProcessWithDocLock] - {ex.Message}");
                // A failing action is logged and reported as false rather than rethrown, and the
                // lock is still released.
                bValue = false;
            }
            finally
            {
                if (lockTaken)
                {
                    _pdfView.DocUnlock();
                }
            }
            return bValue;
        }

        public void LoadFile(string path)
        {
            // An empty path, or a document already loaded, disposes the current document, but
            // execution falls through. The PDFDoc constructor below then runs with that same path.
            if (string.IsNullOrWhiteSpace(path) || _pdfDoc != null)
            {
                DisposeDocument();
            }

            // DocumentLoaded is reset here and not set back to true anywhere in this file.
            DocumentLoaded = false;
            try
            {
                _pdfDoc = new pdftron.PDF.PDFDoc(path);
                // The security handler is initialized before the document is handed to the view,
                // which renders it.
                _pdfDoc.InitSecurityHandler();
                _pdfView.SetDoc(_pdfDoc);
            }
            catch (Exception ex)
            {
                Log?.Invoke(ex.Message);
                // Clearing the field on any failure makes IsDisplayingPdf report false to the
                // caller in OnElementPropertyChanged.
                _pdfDoc = null;
            }
        }
        /// <summary>
        /// Setup User Interface
        /// </summary>
        public void SetupUserInterface()
        {
            Context ctx = this.Context;

            // Assumes the renderer's context is an Activity; any other context makes _activity
            // null and the inflate call throws.
            _activity = ctx as Android.App.Activity;
            // The layout is inflated without attaching it; OnElementChanged adds it with AddView
            // once the event handlers are set up.
            _view = _activity.LayoutInflater.Inflate(Resource.Layout.pdf_viewer, this, false);
            _pdfView = _view.FindViewById<pdftron.PDF.PDFViewCtrl>(Resource.Id.pdfviewctrl);

            // set some default settings
            pdftron.PDF.Tools.Utils.AppUtils.SetupPDFViewCtrl(_pdfView, pdftron.PDF.Config.PDFViewCtrlConfig.GetDefaultConfig(Context));
            _pdfView.SetBackgroundColor(Android.Graphics.Color.LightGray);
            _pdfView.PagePresentationMode = pdftron.PDF.PDFViewCtrl.PagePresentationModes.Single;
            _pdfView.PageViewMode = pdftron.PDF.PDFViewCtrl.PageViewModes.FitPage;
            _pdfView.SetProgressiveRendering(true, 0, 750);
            _pdfView.SetHighlightFields(true);
            // Zoom is limited relative to the fit-page level, from 0.01 times to 20 times that
            // zoom.
            _pdfView.SetRelativeZoomLimits(pdftron.PDF.PDFViewCtrl.PageViewModes.FitPage, 0.01, 20);
            _pdfView.ZoomEnabled = true;
            _pdfView.MaintainZoomEnabled = true;
            _pdfView.SetUrlExtraction(true);

            AndroidX.Fragment.App.FragmentActivity supportFragmentActivity = null;
            // A context that is not a FragmentActivity passes null to the tool manager builder.
            if (_activity is AndroidX.Fragment.App.FragmentActivity)
            {
                supportFragmentActivity = _activity as AndroidX.Fragment.App.FragmentActivity;
            }
            _toolManager = pdftron.PDF.Config.ToolManagerBuilder.From().Build(supportFragmentActivity, _pdfView);
            _toolManager.TextMarkupAdobeHack = true;

            // Must follow the tool manager build, because SetViewerState configures _toolManager
            // directly.
            SetViewerState(PdfViewerState.ReadOnly);

            _annotationToolbar = _view.FindViewById<pdftron.PDF.Controls.AnnotationToolbar>(Resource.Id.annotation_toolbar);
            // The toolbar is wired to the same tool manager, so the read-only settings above also
            // govern the toolbar's tools.
            _annotationToolbar.Setup(_toolManager);

        }

        private void SetupEventHandlers()
        {
            // Only validates that the tool manager exists; on failure it logs and returns.
            if (this._toolManager == null)
            {
                Log?.Invoke($"[ERROR] - _toolManager is null in PdfViewerRenderer.SetupEventHandlers. Failed to setup handlers.");
                return;
            }
        }

        /// <summary>
        /// Wraps one quick menu item, after setting its title, icon and order, in a one-element
        /// list, since AddMenuEntries takes a list.
        /// </summary>
        void AddMenuEntries(pdftron.PDF.Tools.QuickMenu quickMenu, pdftron.PDF.Tools.QuickMenuItem item, int title, int icon,
            int position)
        {
            item.SetTitle(title);
            item.SetIcon(icon);
            item.SetOrder(position);
            List<pdftron.PDF.Tools.QuickMenuItem> quickMenuItemsList = new List<pdftron.PDF.Tools.QuickMenuItem>(1);
            quickMenuItemsList.Add(item);
            IList<pdftron.PDF.Tools.QuickMenuItem> quickMenuItems = quickMenuItemsList as IList<pdftron.PDF.Tools.QuickMenuItem>;
            quickMenu.AddMenuEntries(quickMenuItems);
        }
        
        /// <summary>
        /// Builds a PDF date string of the form D:YYYYMMDDHHmmSS followed by a zone marker and
        /// HH'mm'. Fields after the year are zero-padded to two digits, so a month of 3 becomes
        /// "03".
        /// </summary>
        string PDFTronDateToString(pdftron.PDF.Date date)
        {
            if (date == null)
            {
                return null;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("D:");
            sb.Append(string.Format("{0}", date.year));
            sb.Append(string.Format("{0:D2}", date.month));
            sb.Append(string.Format("{0:D2}", date.day));
            sb.Append(string.Format("{0:D2}", date.hour));
            sb.Append(string.Format("{0:D2}", date.minute));
            sb.Append(string.Format("{0:D2}", date.second));
            // A zero UT writes "Z"; otherwise the UT byte is written as its single character, the
            // offset sign in the PDF date format. The hour and minute offsets follow in both
            // cases.
            if (date.UT == 0)
            {
                sb.Append("Z");
            }
            else
            {
                sb.Append(Encoding.UTF8.GetString(new byte[] { (byte)date.UT }));
            }
            sb.Append(string.Format("{0:D2}'", date.UT_hour));
            sb.Append(string.Format("{0:D2}'", date.UT_minutes));
            String output = sb.ToString();
            return output;
        }
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            // The full measure and layout pass runs on the first layout, and again while the zoom
            // still equals the recorded initial zoom. Once the zoom has moved, only the drawable
            // state is refreshed.
            if (_initialZoom == -100 || _pdfView?.Zoom == _initialZoom)
            {
                // The child is measured to exactly the renderer's size; for l=0 and r=1080 the
                // width spec is exactly 1080.
                int width = MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.Exactly);
                int height = MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.Exactly);
                _view?.Measure(width, height);
                _view?.Layout(0, 0, r - l, b - t);
                // Records the zoom right after the first layout, or keeps the mark while there is no
                // view. The check above compares against this value on later layout passes.
                _initialZoom = _pdfView?.Zoom ?? _initialZoom;
            }
            else
            {
                _view.RefreshDrawableState();
            }
        }

        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);
            _pdfView.GetX();
            _pdfView.GetY();
        }

        protected override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Forwards rotation and other configuration changes so the PDF control can adjust its
            // own layout.
            _pdfView?.OnConfigurationChanged(newConfig);
        }

        void ExecuteAction(pdftron.PDF.Action action)
        {
            try
            {
                if (action != null && action.IsValid())
                {
                    // Zoom maintenance is switched off while the action runs and switched back on
                    // afterwards. A null or invalid action is ignored.
                    _pdfView.MaintainZoomEnabled = false;
                    _pdfView.ExecuteAction(pdftron.PDF.TypeConvertHelper.ConvActionToNative(action));
                    _pdfView.MaintainZoomEnabled = true;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private void SetViewerState(PdfViewerState state)
        {
            // Read-only disables the quick menu, ink editing, opening the edit toolbar from pan,
            // author and sticky-note popups, and sets the tool manager read-only.
            if (state == PdfViewerState.ReadOnly)
            {
                _toolManager.SetDisableQuickMenu(true);
                _toolManager.SetEditInkAnnots(false);
                _toolManager.SetCanOpenEditToolbarFromPan(false);
                _toolManager.ShowAuthorDialog = false;
                _toolManager.StickyNoteShowPopup = false;
                _toolManager.ReadOnly = true;
            }
        }

        protected void DisposeDocument()
        {
            IsClosing = true;
            // The view releases the document before it is closed and destroyed, and nulling the
            // field makes IsDisplayingPdf false.
            this._pdfView?.CloseDoc();
            _pdfDoc?.Close();
            _pdfDoc?.Destroy();
            _pdfDoc = null;
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // Destroys the view control as well as the document; both fields are null afterwards,
            // so the renderer cannot display again without new setup.
            _pdfView?.Destroy();
            _pdfView = null;
            _pdfDoc?.Close();
            _pdfDoc?.Destroy();
            _pdfDoc = null;
        }
    }
}
