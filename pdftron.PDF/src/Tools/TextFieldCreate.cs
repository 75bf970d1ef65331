/*
 * Exposes a Java text-field creation tool to C# by routing every member across JNI through the
 * shared _members peer table. The three protected properties read and write Java instance fields
 * that are looked up by "name.signature" id strings. The constructors create the Java object and
 * bind its handle to this wrapper. InitTextField and SetWidgetStyle call Java through virtual
 * dispatch, while the static n_ callbacks let Java reach a C# override: each Get…Handler builds a
 * delegate once, and the callback turns raw JNI handles back into managed objects before calling
 * the virtual method.
 */
using System;
using System.Text;
using Java.Interop;
using Android.Runtime;

namespace pdftron.PDF.Tools
{
    [Register("com/pdftron/pdf/tools/TextFieldCreate", DoNotGenerateAcw = true)]
    public class TextFieldCreate : RectCreate
    {
        /// <summary>
        /// Caches the Java class lookup plus the field and method IDs keyed by the id strings
        /// below, so the class path here must match the Java class named in the Register attribute
        /// or every member lookup fails.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/pdftron/pdf/tools/TextFieldCreate", typeof(TextFieldCreate));

        [Register("mPDFTronFontName")]
        protected string MPDFTronFontName
        {
            get
            {
                // The id is the field name, then a dot, then its JNI type signature; the signature
                // has to match the Java declaration exactly for the lookup to succeed.
                const string __id = "mPDFTronFontName.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue(__id, this);
                // TransferLocalRef tells GetString to release the local reference after copying
                // the Java string into a C# string, so the getter needs no finally block.
                return Android.Runtime.JNIEnv.GetString(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                const string __id = "mPDFTronFontName.Ljava/lang/String;";

                // Creates a JNI local reference to a new Java string that carries the value to be
                // stored.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue(__id, this, new JniObjectReference(native_value));
                }
                finally
                {
                    // Once stored, the Java field holds its own reference to the string, so
                    // dropping the local one here only frees this side's handle; it sits in
                    // finally so the handle is also freed if SetValue throws.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        [Register("mTextColor")]
        protected int MTextColor
        {
            get
            {
                // The "I" suffix is the JNI signature for a Java int; a mismatch with the Java
                // field's type makes the lookup fail.
                const string __id = "mTextColor.I";
                return _members.InstanceFields.GetInt32Value(__id, this);
            }
            set
            {
                const string __id = "mTextColor.I";

                _members.InstanceFields.SetValue(__id, this, value);
            }
        }

        [Register("mTextSize")]
        protected float MTextSize
        {
            get
            {
                // The "F" suffix is the JNI signature for a Java float, matching the float
                // returned here.
                const string __id = "mTextSize.F";
                return _members.InstanceFields.GetSingleValue(__id, this);
            }
            set
            {
                const string __id = "mTextSize.F";

                _members.InstanceFields.SetValue(__id, this, value);
            }
        }

        internal static IntPtr class_ref
        {
            // Gives other wrapper code the JNI class handle that _members resolved for this Java
            // class.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            // These threshold members report this class's Java class and managed type to the base
            // object machinery.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when the runtime wraps a Java object that already exists; transfer states whether
        /// this wrapper takes over the incoming reference.
        /// </summary>
        protected TextFieldCreate(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
        public unsafe TextFieldCreate(global::pdftronprivate.PDF.PDFViewCtrl ctrl) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/pdftron/pdf/PDFViewCtrl;)V";

            // A non-zero handle means the runtime has already bound a Java object to this
            // instance, so creating a second one is skipped.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
                // Passing the runtime type of this lets a C# subclass be created as its own Java
                // type rather than the base class.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                // The handle is bound before FinishCreateInstance runs the Java constructor, so
                // any callback made during construction can already find this wrapper.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // Keeps ctrl reachable until the call ends, since only its raw handle is held in
                // __args and collecting it could free the Java reference that handle points to.
                GC.KeepAlive (ctrl);
            }
        }

        [Register(".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;ZI)V", "")]
        public unsafe TextFieldCreate(global::pdftronprivate.PDF.PDFViewCtrl ctrl, bool isMultiline, int justification) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/pdftron/pdf/PDFViewCtrl;ZI)V";

            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
                // isMultiline and justification are passed as JNI primitives in the order given by
                // the "ZI" part of the signature.
                __args [1] = new JniArgumentValue (isMultiline);
                __args [2] = new JniArgumentValue (justification);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                GC.KeepAlive (ctrl);
            }
        }

        static Delegate cb_initTextField;
#pragma warning disable 0169
        /// <summary>
        /// The delegate is created on the first request and stored in the static field, so later
        /// requests return the same instance and it stays reachable while Java holds a pointer to
        /// it.
        /// </summary>
        static Delegate GetInitTextFieldHandler()
        {
            if (cb_initTextField == null)
                cb_initTextField = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V)n_InitTextField);
            return cb_initTextField;
        }

        static void n_InitTextField(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the references passed by JNI belong to the calling
            // native frame and must not be released here.
            global::pdftron.PDF.Tools.TextFieldCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.TextFieldCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.InitTextField();
        }
#pragma warning restore 0169

        [Register("initTextField", "()V", "GetInitTextFieldHandler")]
        public virtual unsafe void InitTextField()
        {
            const string __id = "initTextField.()V";
            // Virtual dispatch means an override in a Java subclass runs; the arguments are null
            // because the ()V signature takes none.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        static Delegate cb_setWidgetStyle_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_annots_Widget_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetWidgetStyle_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_annots_Widget_Ljava_lang_String_Handler()
        {
            if (cb_setWidgetStyle_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_annots_Widget_Ljava_lang_String_ == null)
                cb_setWidgetStyle_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_annots_Widget_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLL_V)n_SetWidgetStyle_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_annots_Widget_Ljava_lang_String_);
            return cb_setWidgetStyle_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_annots_Widget_Ljava_lang_String_;
        }

        static void n_SetWidgetStyle_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_annots_Widget_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_doc, IntPtr native_widget, IntPtr native_contents)
        {
            global::pdftron.PDF.Tools.TextFieldCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.TextFieldCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Each argument is wrapped without taking ownership, for the same reason as the this
            // reference above.
            global::pdftronprivate.PDF.PDFDoc doc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc> (native_doc, JniHandleOwnership.DoNotTransfer);
            global::pdftronprivate.PDF.Annots.Widget widget = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annots.Widget> (native_widget, JniHandleOwnership.DoNotTransfer);
            string contents = JNIEnv.GetString (native_contents, JniHandleOwnership.DoNotTransfer);
            __this.SetWidgetStyle (doc, widget, contents);
        }
#pragma warning restore 0169

        [Register("setWidgetStyle", "(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/annots/Widget;Ljava/lang/String;)V", "GetSetWidgetStyle_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_annots_Widget_Ljava_lang_String_Handler")]
        protected virtual unsafe void SetWidgetStyle(global::pdftronprivate.PDF.PDFDoc doc, global::pdftronprivate.PDF.Annots.Widget widget, string contents)
        {
            const string __id = "setWidgetStyle.(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/annots/Widget;Ljava/lang/String;)V";
            // contents becomes a Java string local reference that is released in finally; doc and
            // widget are passed as their handles, with IntPtr.Zero standing for null.
            IntPtr native_contents = JNIEnv.NewString (contents);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue ((doc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) doc).Handle);
                __args [1] = new JniArgumentValue ((widget == null) ? IntPtr.Zero : ((global::Java.Lang.Object) widget).Handle);
                __args [2] = new JniArgumentValue (native_contents);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // The local string reference is deleted, and doc and widget are kept alive, even
                // if the Java call throws, because their raw handles were only used inside __args.
                JNIEnv.DeleteLocalRef (native_contents);
                GC.KeepAlive (doc);
                GC.KeepAlive (widget);
            }
        }
    }
}
