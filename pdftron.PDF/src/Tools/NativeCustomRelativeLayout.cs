/*
 * Binds the Java CustomRelativeLayout class, a RelativeLayout that also acts as a canvas-size and
 * page-sliding listener for a PDFViewCtrl, so .NET code can create it, call its positioning
 * methods and override them. Calls from .NET pack their arguments into JniArgumentValue slots and
 * invoke the Java method through the shared _members table. Calls from Java enter through the
 * static n_ callbacks, which find the managed peer and call its virtual method, so an override in
 * a managed subclass receives them. The protected Java fields appear as properties that read or
 * write the Java field on every access, with no managed copy kept. Every member works on the Java
 * handle, so a constructor must have set it first.
 */
using Android.Runtime;
using Java.Interop;
using pdftronprivate.PDF;
using System;
using System.Collections.Generic;
using PDFViewCtrl = pdftronprivate.PDF.PDFViewCtrl;
using Uri = Android.Net.Uri;

namespace pdftron.PDF.Tools
{
    /// <summary>
    /// DoNotGenerateAcw tells the build to bind to the existing Java class rather than emit its own
    /// Java peer, so the JNI name here must match the Java class exactly. The two listener
    /// interfaces let this layout be passed anywhere PDFViewCtrl expects those listeners.
    /// </summary>
    [Register("com/pdftron/pdf/tools/CustomRelativeLayout", DoNotGenerateAcw = true)]
    public class NativeCustomRelativeLayout : global::Android.Widget.RelativeLayout, global::pdftronprivate.PDF.PDFViewCtrl.IOnCanvasSizeChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageSlidingListener
    {
        /// <summary>
        /// Cached delegate for Java-to-.NET calls of onCanvasSizeChanged; it is created once and
        /// reused for the life of the process.
        /// </summary>
        static Delegate cb_onCanvasSizeChanged;
#pragma warning disable 169
        /// <summary>
        /// The runtime finds this getter through the connector name in the Register attribute on
        /// OnCanvasSizeChanged and calls it only when a managed subclass overrides that method.
        /// Warning 169 is silenced because nothing in C# references these members directly.
        /// </summary>
        static Delegate GetOnCanvasSizeChangedHandler()
        {
            // Lazy creation; JNINativeWrapper wraps the callback so a managed exception is not
            // left to unwind through native frames. Two threads racing here would at worst build
            // two equivalent delegates.
            if (cb_onCanvasSizeChanged == null)
                cb_onCanvasSizeChanged = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V)n_OnCanvasSizeChanged);
            return cb_onCanvasSizeChanged;
        }

        /// <summary>
        /// Entry point that Java calls with the raw JNI environment and the Java this reference, so
        /// its parameter list must match the _JniMarshal_PP_V shape used when the delegate is
        /// built.
        /// </summary>
        static void n_OnCanvasSizeChanged(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because the reference belongs to the JNI caller for the duration of
            // the call; GetObject returns the existing managed peer for that Java object if there
            // is one.
            global::pdftron.PDF.Tools.NativeCustomRelativeLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.NativeCustomRelativeLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Virtual dispatch, so a managed override runs here; the base implementation calls
            // back into Java.
            __this.OnCanvasSizeChanged();
        }
#pragma warning restore 169

        /// <summary>
        /// Shared lookup table for this Java class; field and method IDs are resolved by the
        /// name-plus-signature keys used below and reused on later calls.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/pdftron/pdf/tools/CustomRelativeLayout", typeof(NativeCustomRelativeLayout));

        /// <summary>
        /// Hides the inherited class_ref so internal code gets this class's JNI class handle rather
        /// than RelativeLayout's.
        /// </summary>
        internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        /// <summary>
        /// Points the base Java.Lang.Object machinery at this class's member table instead of
        /// RelativeLayout's.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// ThresholdClass and ThresholdType let the runtime decide, on each call, whether a Java
        /// method is invoked virtually or non-virtually on this declared class, which keeps a
        /// managed override that calls base from looping back into itself.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists, for example one inflated
        /// from XML or passed in from Java; transfer states who owns the reference and must release
        /// it.
        /// </summary>
        protected NativeCustomRelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/constructor[@name='CustomRelativeLayout' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [Register(".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe NativeCustomRelativeLayout(global::Android.Content.Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle is already set when the Java side is constructing this object and
            // activating its managed peer; creating a second Java instance then would be wrong, so
            // the constructor stops.
            if (Handle != IntPtr.Zero)
                return;

            // The try exists so the finally keeps the argument wrappers alive until the Java
            // constructor has returned.
            try
            {
                // One slot per Java constructor parameter; stackalloc keeps the array off the
                // managed heap, which is why the constructor is unsafe.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null context is passed to Java as a null reference rather than failing here;
                // the Java constructor decides what that means.
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                // Passing the runtime type lets a managed subclass be created against its own Java
                // peer class instead of the base CustomRelativeLayout.
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;)V", ((object)this).GetType(), __args);
                // Takes ownership of the new local reference; SetHandle must come before
                // FinishCreateInstance because the Java constructor can call back into virtual
                // methods that need this object mapped to its handle.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor selected by the signature on the instance created
                // above.
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;)V", this, __args);
            }
            finally
            {
                // Without this the context wrapper could be collected, and its Java reference
                // released, while the JNI call is still reading the handle.
                GC.KeepAlive(context);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/constructor[@name='CustomRelativeLayout' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public unsafe NativeCustomRelativeLayout(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same early return as the one-argument constructor: a set handle means Java is
            // already building this instance.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // The signature (Landroid/content/Context;Landroid/util/AttributeSet;)V lists two
                // object parameters, matching the two slots; changing either side alone makes the
                // lookup fail.
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                // A null attribute set becomes a Java null, as a view created without XML
                // attributes would receive.
                __args[1] = new JniArgumentValue((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object)attrs).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;)V", ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
            }
            finally
            {
                // Both wrapped objects are kept alive until the JNI call ends; primitives need no
                // such step.
                GC.KeepAlive(context);
                GC.KeepAlive(attrs);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/constructor[@name='CustomRelativeLayout' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
        public unsafe NativeCustomRelativeLayout(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already set means this call comes from Java activation, so no new Java
            // object is made.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // Three slots for Context, AttributeSet and the int style attribute, in the order
                // the signature string gives them.
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                __args[1] = new JniArgumentValue((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object)attrs).Handle);
                // The int style attribute goes by value; it needs no KeepAlive below, unlike the
                // two object arguments.
                __args[2] = new JniArgumentValue(defStyleAttr);
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
            }
            finally
            {
                // Only the object arguments are kept alive; defStyleAttr is a plain int.
                GC.KeepAlive(context);
                GC.KeepAlive(attrs);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/constructor[@name='CustomRelativeLayout' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;II)V", "")]
        public unsafe NativeCustomRelativeLayout(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when Java is already constructing this instance and its handle is set.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // Four slots: (Landroid/content/Context;Landroid/util/AttributeSet;II)V names
                // Context, AttributeSet and two ints, so defStyleAttr goes in slot 2 and
                // defStyleRes in slot 3.
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                __args[1] = new JniArgumentValue((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object)attrs).Handle);
                __args[2] = new JniArgumentValue(defStyleAttr);
                __args[3] = new JniArgumentValue(defStyleRes);
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;II)V", ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;II)V", this, __args);
            }
            finally
            {
                // Only the two wrapped objects need protecting from collection during the JNI
                // call.
                GC.KeepAlive(context);
                GC.KeepAlive(attrs);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/constructor[@name='CustomRelativeLayout' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[3][@type='double'] and parameter[4][@type='double'] and parameter[5][@type='int']]"
        [Register(".ctor", "(Landroid/content/Context;Lcom/pdftron/pdf/PDFViewCtrl;DDI)V", "")]
        public unsafe NativeCustomRelativeLayout(global::Android.Content.Context context, global::pdftronprivate.PDF.PDFViewCtrl parent, double x, double y, int page_num) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // This constructor attaches the layout to a PDFViewCtrl at a position and page; like
            // the others it skips creation when a handle already exists.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // Five slots in signature order: Context, PDFViewCtrl, double x, double y, int
                // page number; (DDI) in the signature stands for double, double, int.
                JniArgumentValue* __args = stackalloc JniArgumentValue[5];
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                // A null parent reaches Java as a null reference; nothing here checks it.
                __args[1] = new JniArgumentValue((parent == null) ? IntPtr.Zero : ((global::Java.Lang.Object)parent).Handle);
                __args[2] = new JniArgumentValue(x);
                __args[3] = new JniArgumentValue(y);
                // page_num is sent unchanged, with no range check, so any page validation happens
                // on the Java side.
                __args[4] = new JniArgumentValue(page_num);
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;Lcom/pdftron/pdf/PDFViewCtrl;DDI)V", ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;Lcom/pdftron/pdf/PDFViewCtrl;DDI)V", this, __args);
            }
            finally
            {
                // The context and the parent view wrappers must outlive the JNI call; the doubles
                // and int need nothing.
                GC.KeepAlive(context);
                GC.KeepAlive(parent);
            }
        }

        /// <summary>
        /// Cached delegate for Java calls of onScrollOffsetChanged(int, int), built once on first
        /// request.
        /// </summary>
        static Delegate cb_onScrollOffsetChanged_II;
#pragma warning disable 169
        /// <summary>
        /// Called by the runtime only when a managed subclass overrides OnScrollOffsetChanged,
        /// through the connector name on that method's Register attribute.
        /// </summary>
        static Delegate GetOnScrollOffsetChanged_IIHandler()
        {
            if (cb_onScrollOffsetChanged_II == null)
                cb_onScrollOffsetChanged_II = JNINativeWrapper.CreateDelegate((_JniMarshal_PPII_V)n_OnScrollOffsetChanged_II);
            return cb_onScrollOffsetChanged_II;
        }

        /// <summary>
        /// The two ints come straight from Java by value, so no conversion or lookup is needed
        /// before forwarding them.
        /// </summary>
        static void n_OnScrollOffsetChanged_II(IntPtr jnienv, IntPtr native__this, int x, int y)
        {
            // Looks up the managed peer for the Java object without taking ownership of the
            // caller's reference.
            global::pdftron.PDF.Tools.NativeCustomRelativeLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.NativeCustomRelativeLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnScrollOffsetChanged(x, y);
        }
#pragma warning restore 169

        /// <summary>
        /// Cached delegate for Java calls of setAnnot; the long name encodes the Java parameter
        /// types so overloads cannot clash.
        /// </summary>
        static Delegate cb_setAnnot_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Annot_I;
#pragma warning disable 169
        /// <summary>
        /// Built on first use from the _JniMarshal_PPLLI_V shape: environment, this, two object
        /// references and an int.
        /// </summary>
        static Delegate GetSetAnnot_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Annot_IHandler()
        {
            if (cb_setAnnot_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Annot_I == null)
                cb_setAnnot_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLI_V)n_SetAnnot_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Annot_I);
            return cb_setAnnot_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Annot_I;
        }

        /// <summary>
        /// Both object parameters arrive as raw JNI references and must be wrapped before the
        /// managed method can use them.
        /// </summary>
        static void n_SetAnnot_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Annot_I(IntPtr jnienv, IntPtr native__this, IntPtr native_pdfViewCtrl, IntPtr native_annot, int annotPageNum)
        {
            pdftron.PDF.Tools.NativeCustomRelativeLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.NativeCustomRelativeLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // DoNotTransfer because the Java caller still owns these references; if no wrapper
            // exists one is created, otherwise the existing one is returned.
            global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl>(native_pdfViewCtrl, JniHandleOwnership.DoNotTransfer);
            global::pdftronprivate.PDF.Annot annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot>(native_annot, JniHandleOwnership.DoNotTransfer);
            // Calls the virtual method, so an override sees Java's arguments as managed objects.
            __this.SetAnnot(pdfViewCtrl, annot, annotPageNum);
        }
#pragma warning restore 169

        /// <summary>
        /// Cached delegate for Java calls of setPagePosition(double, double, int).
        /// </summary>
        static Delegate cb_setPagePosition_DDI;
#pragma warning disable 169
        static Delegate GetSetPagePosition_DDIHandler()
        {
            if (cb_setPagePosition_DDI == null)
                cb_setPagePosition_DDI = JNINativeWrapper.CreateDelegate((_JniMarshal_PPDDI_V)n_SetPagePosition_DDI);
            return cb_setPagePosition_DDI;
        }

        /// <summary>
        /// Primitive arguments pass through as they are; only this needs a lookup.
        /// </summary>
        static void n_SetPagePosition_DDI(IntPtr jnienv, IntPtr native__this, double x, double y, int pageNum)
        {
            global::pdftron.PDF.Tools.NativeCustomRelativeLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.NativeCustomRelativeLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetPagePosition(x, y, pageNum);
        }
#pragma warning restore 169

        /// <summary>
        /// Cached delegate for Java calls of setRect; it uses the same object, object, int shape as
        /// setAnnot.
        /// </summary>
        static Delegate cb_setRect_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Rect_I;
#pragma warning disable 169
        static Delegate GetSetRect_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Rect_IHandler()
        {
            if (cb_setRect_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Rect_I == null)
                cb_setRect_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Rect_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLI_V)n_SetRect_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Rect_I);
            return cb_setRect_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Rect_I;
        }

        /// <summary>
        /// Wraps the PDFViewCtrl and Rect references before calling the managed SetRect.
        /// </summary>
        static void n_SetRect_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Rect_I(IntPtr jnienv, IntPtr native__this, IntPtr native_pdfViewCtrl, IntPtr native_rect, int pageNum)
        {
            global::pdftron.PDF.Tools.NativeCustomRelativeLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.NativeCustomRelativeLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl>(native_pdfViewCtrl, JniHandleOwnership.DoNotTransfer);
            // A null Java rect reference is passed to GetObject like any other; the result is
            // handed on as it comes back.
            global::pdftronprivate.PDF.Rect rect = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect>(native_rect, JniHandleOwnership.DoNotTransfer);
            __this.SetRect(pdfViewCtrl, rect, pageNum);
        }
#pragma warning restore 169

        /// <summary>
        /// Cached delegate for Java calls of setScreenPosition(double, double, int), created on
        /// first request.
        /// </summary>
        static Delegate cb_setScreenPosition_DDI;
#pragma warning disable 169
        static Delegate GetSetScreenPosition_DDIHandler()
        {
            if (cb_setScreenPosition_DDI == null)
                cb_setScreenPosition_DDI = JNINativeWrapper.CreateDelegate((_JniMarshal_PPDDI_V)n_SetScreenPosition_DDI);
            return cb_setScreenPosition_DDI;
        }

        /// <summary>
        /// Forwards left, top and page number unchanged to the virtual SetScreenPosition.
        /// </summary>
        static void n_SetScreenPosition_DDI(IntPtr jnienv, IntPtr native__this, double left, double top, int pageNum)
        {
            global::pdftron.PDF.Tools.NativeCustomRelativeLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.NativeCustomRelativeLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetScreenPosition(left, top, pageNum);
        }
#pragma warning restore 169

        /// <summary>
        /// Cached delegate for Java calls of setScreenRect, whose signature (DDDDI)V is four
        /// doubles and an int.
        /// </summary>
        static Delegate cb_setScreenRect_DDDDI;
#pragma warning disable 169
        static Delegate GetSetScreenRect_DDDDIHandler()
        {
            if (cb_setScreenRect_DDDDI == null)
                cb_setScreenRect_DDDDI = JNINativeWrapper.CreateDelegate((_JniMarshal_PPDDDDI_V)n_SetScreenRect_DDDDI);
            return cb_setScreenRect_DDDDI;
        }

        /// <summary>
        /// Forwards the four edges and page number in the same order Java passed them.
        /// </summary>
        static void n_SetScreenRect_DDDDI(IntPtr jnienv, IntPtr native__this, double left, double top, double right, double bottom, int pageNum)
        {
            global::pdftron.PDF.Tools.NativeCustomRelativeLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.NativeCustomRelativeLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetScreenRect(left, top, right, bottom, pageNum);
        }
#pragma warning restore 169

        /// <summary>
        /// Cached delegate for Java calls of setZoomWithParent(boolean).
        /// </summary>
        static Delegate cb_setZoomWithParent_Z;
#pragma warning disable 169
        static Delegate GetSetZoomWithParent_ZHandler()
        {
            if (cb_setZoomWithParent_Z == null)
                cb_setZoomWithParent_Z = JNINativeWrapper.CreateDelegate((_JniMarshal_PPZ_V)n_SetZoomWithParent_Z);
            return cb_setZoomWithParent_Z;
        }

        /// <summary>
        /// The Java boolean arrives already marshalled as a bool through the _JniMarshal_PPZ_V
        /// shape.
        /// </summary>
        static void n_SetZoomWithParent_Z(IntPtr jnienv, IntPtr native__this, bool zoomWithParent)
        {
            global::pdftron.PDF.Tools.NativeCustomRelativeLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.NativeCustomRelativeLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetZoomWithParent(zoomWithParent);
        }
#pragma warning restore 169

        [Register("mPageNum")]
        protected int MPageNum
        {
            get
            {
                // Reads the int field on every get; caching it in C# would miss updates made by
                // Java code.
                return _members.InstanceFields.GetInt32Value("mPageNum.I", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mPageNum.I", this, value);
            }
        }

        /// <summary>
        /// The .D suffix marks a double field; the four mPagePos properties follow the same direct
        /// read and write pattern.
        /// </summary>
        [Register("mPagePosBottom")]
        protected double MPagePosBottom
        {
            get
            {
                return _members.InstanceFields.GetDoubleValue("mPagePosBottom.D", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mPagePosBottom.D", this, value);
            }
        }

        [Register("mPagePosLeft")]
        protected double MPagePosLeft
        {
            get
            {
                return _members.InstanceFields.GetDoubleValue("mPagePosLeft.D", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mPagePosLeft.D", this, value);
            }
        }

        [Register("mPagePosRight")]
        protected double MPagePosRight
        {
            get
            {
                return _members.InstanceFields.GetDoubleValue("mPagePosRight.D", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mPagePosRight.D", this, value);
            }
        }

        [Register("mPagePosTop")]
        protected double MPagePosTop
        {
            get
            {
                return _members.InstanceFields.GetDoubleValue("mPagePosTop.D", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mPagePosTop.D", this, value);
            }
        }

        /// <summary>
        /// Object-typed field; references need explicit handling in both directions, unlike the
        /// primitive fields.
        /// </summary>
        [Register("mParentView")]
        protected PDFViewCtrl MParentView
        {
            get
            {
                // GetObjectValue returns a new local reference; TransferLocalRef hands it to the
                // wrapper so it is released there rather than leaked.
                return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl>(_members.InstanceFields.GetObjectValue("mParentView.Lcom/pdftron/pdf/PDFViewCtrl;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }

            set
            {
                // A local reference is made for the value so it can be written into the field.
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("mParentView.Lcom/pdftron/pdf/PDFViewCtrl;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    // The field keeps its own reference after SetValue, so deleting the local one
                    // in finally frees a slot in the limited local reference table without losing
                    // the stored object, even if SetValue throws.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Exposes a Java double[] field; "[D" in the key is the JNI type for an array of doubles.
        /// </summary>
        [Register("mScreenPt1")]
        protected IList<double> MScreenPt1
        {
            get
            {
                // Fetches the array reference on each get and gives ownership of the local
                // reference to the returned wrapper.
                return JavaArray<double>.FromJniHandle(_members.InstanceFields.GetObjectValue("mScreenPt1.[D", this).Handle, JniHandleOwnership.TransferLocalRef);
            }

            set
            {
                // Turns the managed list into a local JNI array handle for the field write.
                IntPtr native_value = JavaArray<double>.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("mScreenPt1.[D", this, new JniObjectReference(native_value));
                }
                finally
                {
                    // Deletes only the local reference; the field still refers to the array.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Same pattern as MScreenPt1, for the mScreenPt2 double[] field.
        /// </summary>
        [Register("mScreenPt2")]
        protected IList<double> MScreenPt2
        {
            get
            {
                return JavaArray<double>.FromJniHandle(_members.InstanceFields.GetObjectValue("mScreenPt2.[D", this).Handle, JniHandleOwnership.TransferLocalRef);
            }

            set
            {
                IntPtr native_value = JavaArray<double>.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("mScreenPt2.[D", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// The four Save fields are doubles read and written through JNI on every access, with
        /// nothing cached on the managed side.
        /// </summary>
        [Register("mScreenX1Save")]
        protected double MScreenX1Save
        {
            get
            {
                return _members.InstanceFields.GetDoubleValue("mScreenX1Save.D", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mScreenX1Save.D", this, value);
            }
        }

        [Register("mScreenX2Save")]
        protected double MScreenX2Save
        {
            get
            {
                return _members.InstanceFields.GetDoubleValue("mScreenX2Save.D", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mScreenX2Save.D", this, value);
            }
        }

        [Register("mScreenY1Save")]
        protected double MScreenY1Save
        {
            get
            {
                return _members.InstanceFields.GetDoubleValue("mScreenY1Save.D", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mScreenY1Save.D", this, value);
            }
        }

        [Register("mScreenY2Save")]
        protected double MScreenY2Save
        {
            get
            {
                return _members.InstanceFields.GetDoubleValue("mScreenY2Save.D", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mScreenY2Save.D", this, value);
            }
        }

        [Register("mScrollOffsetX")]
        protected int MScrollOffsetX
        {
            get
            {
                return _members.InstanceFields.GetInt32Value("mScrollOffsetX.I", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mScrollOffsetX.I", this, value);
            }
        }

        [Register("mScrollOffsetY")]
        protected int MScrollOffsetY
        {
            get
            {
                return _members.InstanceFields.GetInt32Value("mScrollOffsetY.I", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mScrollOffsetY.I", this, value);
            }
        }

        /// <summary>
        /// Z in the key is the JNI type for boolean.
        /// </summary>
        [Register("mZoomWithParent")]
        protected bool MZoomWithParent
        {
            get
            {
                return _members.InstanceFields.GetBooleanValue("mZoomWithParent.Z", this);
            }

            set
            {
                _members.InstanceFields.SetValue("mZoomWithParent.Z", this, value);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/method[@name='onCanvasSizeChanged' and count(parameter)=0]"
        [Register("onCanvasSizeChanged", "()V", "GetOnCanvasSizeChangedHandler")]
        public virtual unsafe void OnCanvasSizeChanged()
        {
            // No arguments, so null is passed in place of an argument array. When a managed
            // subclass overrides this method and calls base, the threshold properties make the
            // call reach the Java implementation instead of the override.
            _members.InstanceMethods.InvokeVirtualVoidMethod("onCanvasSizeChanged.()V", this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/method[@name='onScrollOffsetChanged' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register("onScrollOffsetChanged", "(II)V", "GetOnScrollOffsetChanged_IIHandler")]
        public virtual unsafe void OnScrollOffsetChanged(int x, int y)
        {
            // Two int slots, in the order of the (II)V signature.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(x);
            __args[1] = new JniArgumentValue(y);
            // The key joins the method name and JNI signature so the method ID is found once and
            // reused on later calls.
            _members.InstanceMethods.InvokeVirtualVoidMethod("onScrollOffsetChanged.(II)V", this, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/method[@name='setAnnot' and count(parameter)=3 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='com.pdftron.pdf.Annot'] and parameter[3][@type='int']]"
        [Register("setAnnot", "(Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/Annot;I)V", "GetSetAnnot_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Annot_IHandler")]
        public virtual unsafe void SetAnnot(global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, global::pdftronprivate.PDF.Annot annot, int annotPageNum)
        {
            // The try ensures the view and annotation wrappers stay alive in the finally until
            // Java returns.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object)pdfViewCtrl).Handle);
                __args[1] = new JniArgumentValue((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object)annot).Handle);
                __args[2] = new JniArgumentValue(annotPageNum);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setAnnot.(Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/Annot;I)V", this, __args);
            }
            finally
            {
                // Keeps both wrappers, and so their Java references, valid for the whole call,
                // including when it throws.
                GC.KeepAlive(pdfViewCtrl);
                GC.KeepAlive(annot);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/method[@name='setPagePosition' and count(parameter)=3 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='int']]"
        [Register("setPagePosition", "(DDI)V", "GetSetPagePosition_DDIHandler")]
        public virtual unsafe void SetPagePosition(double x, double y, int pageNum)
        {
            // Two doubles and an int, matching (DDI)V; swapping x and y here would go unnoticed by
            // the type check.
            JniArgumentValue* __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue(x);
            __args[1] = new JniArgumentValue(y);
            __args[2] = new JniArgumentValue(pageNum);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setPagePosition.(DDI)V", this, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/method[@name='setRect' and count(parameter)=3 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='com.pdftron.pdf.Rect'] and parameter[3][@type='int']]"
        [Register("setRect", "(Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/Rect;I)V", "GetSetRect_Lcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Rect_IHandler")]
        public virtual unsafe void SetRect(global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, global::pdftronprivate.PDF.Rect rect, int pageNum)
        {
            // Same shape as SetAnnot, with a Rect in place of the annotation.
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object)pdfViewCtrl).Handle);
                __args[1] = new JniArgumentValue((rect == null) ? IntPtr.Zero : ((global::Java.Lang.Object)rect).Handle);
                __args[2] = new JniArgumentValue(pageNum);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setRect.(Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/Rect;I)V", this, __args);
            }
            finally
            {
                GC.KeepAlive(pdfViewCtrl);
                GC.KeepAlive(rect);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/method[@name='setScreenPosition' and count(parameter)=3 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='int']]"
        [Register("setScreenPosition", "(DDI)V", "GetSetScreenPosition_DDIHandler")]
        public virtual unsafe void SetScreenPosition(double left, double top, int pageNum)
        {
            // Argument order left, top, page number follows the (DDI)V signature of
            // setScreenPosition.
            JniArgumentValue* __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue(left);
            __args[1] = new JniArgumentValue(top);
            __args[2] = new JniArgumentValue(pageNum);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setScreenPosition.(DDI)V", this, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/method[@name='setScreenRect' and count(parameter)=5 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='double'] and parameter[4][@type='double'] and parameter[5][@type='int']]"
        [Register("setScreenRect", "(DDDDI)V", "GetSetScreenRect_DDDDIHandler")]
        public virtual unsafe void SetScreenRect(double left, double top, double right, double bottom, int pageNum)
        {
            // Five slots: the four edges in left, top, right, bottom order, then the page number,
            // as in (DDDDI)V.
            JniArgumentValue* __args = stackalloc JniArgumentValue[5];
            __args[0] = new JniArgumentValue(left);
            __args[1] = new JniArgumentValue(top);
            __args[2] = new JniArgumentValue(right);
            __args[3] = new JniArgumentValue(bottom);
            __args[4] = new JniArgumentValue(pageNum);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setScreenRect.(DDDDI)V", this, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='CustomRelativeLayout']/method[@name='setZoomWithParent' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("setZoomWithParent", "(Z)V", "GetSetZoomWithParent_ZHandler")]
        public virtual unsafe void SetZoomWithParent(bool zoomWithParent)
        {
            // A single boolean slot for the (Z)V signature; the Java side stores or uses the flag,
            // as the mZoomWithParent field suggests.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(zoomWithParent);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setZoomWithParent.(Z)V", this, __args);
        }

    }
}
