/*
 * Binds a set of Java methods on this fragment's Java peer to managed C# code, in both directions.
 * A managed caller invokes a virtual C# method, which packs its arguments into JNI values and
 * calls the Java method named by a constant id through the shared `_members` accessor. When Java
 * calls one of these methods on an instance whose managed type overrides it, the runtime reaches
 * the matching static `n_` callback. It finds that callback through the connector named in the
 * method's `Register` attribute, which builds the delegate once and caches it in a static field.
 * The callback wraps the raw handles as managed objects and dispatches to the virtual method, and
 * so to the override.
 */
using System;
using Java.Interop;
using Android.Runtime;


namespace pdftron.PDF.Controls
{
    public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, global::NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener
    {
        /// <summary>
        /// Connector named in the `Register` attribute of OpenNavigationList; the runtime calls it
        /// to get the delegate it registers as the native implementation of the Java method.
        /// </summary>
        static Delegate GetOpenNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_IIHandler ()
        {
            // Lazily creates the delegate on first request and reuses it after, so one wrapper per
            // method exists and stays referenced by the static field instead of being collected
            // while Java can still call it.
            if (cb_openNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_II is null)
                cb_openNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_OpenNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_II);
            return cb_openNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_II;
        }

        /// <summary>
        /// Entry point for Java when it calls openNavigationList on a peer whose managed type
        /// overrides OpenNavigationList; `jnienv` and `native__this` identify the calling
        /// environment and the Java object.
        /// </summary>
        static void n_OpenNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_II (IntPtr jnienv, IntPtr native__this, IntPtr native_bookmarksDialogFragment, int marginTop, int marginBottom)
        {
            // Finds or creates the managed wrapper for the Java object; DoNotTransfer leaves
            // ownership of the incoming reference with the JNI caller, so this method must not
            // release it.
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Wraps the incoming dialog handle the same way; the two int margins need no
            // conversion because JNI passes them as plain values.
            global::pdftron.PDF.Dialog.BookmarksDialogFragment? bookmarksDialogFragment = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (native_bookmarksDialogFragment, JniHandleOwnership.DoNotTransfer)!;
            // Virtual dispatch lands on the managed override if one exists, otherwise on the
            // method below, which calls back into Java.
            __this.OpenNavigationList (bookmarksDialogFragment, marginTop, marginBottom);
        }

        /// <summary>
        /// Maps this method to the Java name `openNavigationList` and JNI signature;
        /// `(Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;II)V` means one object reference and
        /// two ints, returning void, which is why three argument slots are filled.
        /// </summary>
        [global::Android.Runtime.Register ("openNavigationList", "(Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;II)V", "GetOpenNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_IIHandler")]
        public virtual unsafe void OpenNavigationList (global::pdftron.PDF.Dialog.BookmarksDialogFragment? bookmarksDialogFragment, int marginTop, int marginBottom)
        {
            // The id is "name.signature"; `_members` uses it to look up and cache the Java method
            // id, so it must match the Java declaration exactly or the lookup fails at call time.
            const string __id = "openNavigationList.(Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;II)V";
            try {
                // Arguments live on the stack for the duration of the call; the slot count must
                // equal the number of parameters in the JNI signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                // Passes a null Java reference when no dialog is given; otherwise only the raw
                // handle crosses to Java.
                __args [0] = new JniArgumentValue ((bookmarksDialogFragment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bookmarksDialogFragment).Handle);
                __args [1] = new JniArgumentValue (marginTop);
                __args [2] = new JniArgumentValue (marginBottom);
                // Calls the Java implementation; for a managed subclass, Java.Interop calls it
                // non-virtually, so a C# override calling this base method does not loop back into
                // itself.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Only the raw handle was passed, so the wrapper is kept reachable until the call
                // returns; otherwise it could be collected mid-call and its handle released.
                GC.KeepAlive (bookmarksDialogFragment);
            }
        }

        /// <summary>
        /// Connector for the two-argument openOfficeDoc overload, cached the same way as the other
        /// connectors.
        /// </summary>
        static Delegate GetOpenOfficeDoc_Ljava_lang_String_ZHandler ()
        {
            if (cb_openOfficeDoc_Ljava_lang_String_Z is null)
                cb_openOfficeDoc_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_OpenOfficeDoc_Ljava_lang_String_Z);
            return cb_openOfficeDoc_Ljava_lang_String_Z;
        }

        /// <summary>
        /// Java-to-managed callback for openOfficeDoc with a string tag and a boolean `isUri`; the
        /// boolean arrives already converted.
        /// </summary>
        static void n_OpenOfficeDoc_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, bool isUri)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Copies the Java string into a managed string; the Java reference itself stays owned
            // by the caller.
            string tag = global::Android.Runtime.JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer)!;
            __this.OpenOfficeDoc (tag, isUri);
        }

        /// <summary>
        /// Signature `(Ljava/lang/String;Z)V` is one string and one boolean, returning void; the
        /// method is protected, so only subclasses can call or override it.
        /// </summary>
        [global::Android.Runtime.Register ("openOfficeDoc", "(Ljava/lang/String;Z)V", "GetOpenOfficeDoc_Ljava_lang_String_ZHandler")]
        protected virtual unsafe void OpenOfficeDoc (string? tag, bool isUri)
        {
            const string __id = "openOfficeDoc.(Ljava/lang/String;Z)V";
            // Strings need a Java object created first, unlike primitives; this allocates a JNI
            // local reference that must be freed afterwards.
            IntPtr native_tag = JNIEnv.NewString (tag);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_tag);
                __args [1] = new JniArgumentValue (isUri);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Runs even if the Java call throws, so the local reference is released on every
                // path and repeated calls do not fill the JNI local reference table.
                JNIEnv.DeleteLocalRef (native_tag);
            }
        }

        /// <summary>
        /// Connector for the three-argument openOfficeDoc overload, which adds a page options
        /// string; it has a separate cached delegate because the JNI signature differs.
        /// </summary>
        static Delegate GetOpenOfficeDoc_Ljava_lang_String_ZLjava_lang_String_Handler ()
        {
            if (cb_openOfficeDoc_Ljava_lang_String_ZLjava_lang_String_ is null)
                cb_openOfficeDoc_Ljava_lang_String_ZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZL_V) n_OpenOfficeDoc_Ljava_lang_String_ZLjava_lang_String_);
            return cb_openOfficeDoc_Ljava_lang_String_ZLjava_lang_String_;
        }

        /// <summary>
        /// Callback for the overload that also carries `pageOptionsJson`; each string parameter is
        /// converted independently.
        /// </summary>
        static void n_OpenOfficeDoc_Ljava_lang_String_ZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, bool isUri, IntPtr native_pageOptionsJson)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string tag = global::Android.Runtime.JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer)!;
            // Converted without a null-forgiving marker and kept nullable.
            string? pageOptionsJson = global::Android.Runtime.JNIEnv.GetString (native_pageOptionsJson, JniHandleOwnership.DoNotTransfer);
            __this.OpenOfficeDoc (tag, isUri, pageOptionsJson);
        }

        /// <summary>
        /// Signature `(Ljava/lang/String;ZLjava/lang/String;)V`: string, boolean, string, returning
        /// void, matching the three slots below in the same order.
        /// </summary>
        [global::Android.Runtime.Register ("openOfficeDoc", "(Ljava/lang/String;ZLjava/lang/String;)V", "GetOpenOfficeDoc_Ljava_lang_String_ZLjava_lang_String_Handler")]
        protected virtual unsafe void OpenOfficeDoc (string? tag, bool isUri, string? pageOptionsJson)
        {
            const string __id = "openOfficeDoc.(Ljava/lang/String;ZLjava/lang/String;)V";
            IntPtr native_tag = JNIEnv.NewString (tag);
            // A second local reference is created; both are freed in the finally block below.
            IntPtr native_pageOptionsJson = JNIEnv.NewString (pageOptionsJson);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_tag);
                __args [1] = new JniArgumentValue (isUri);
                __args [2] = new JniArgumentValue (native_pageOptionsJson);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Each string created above is released separately; adding a string parameter
                // means adding both a NewString and a matching DeleteLocalRef here.
                JNIEnv.DeleteLocalRef (native_tag);
                JNIEnv.DeleteLocalRef (native_pageOptionsJson);
            }
        }

        /// <summary>
        /// Connector for the one-argument openRedactionSearchList overload.
        /// </summary>
        static Delegate GetOpenRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_Handler ()
        {
            if (cb_openRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_ is null)
                cb_openRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_);
            return cb_openRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_;
        }

        /// <summary>
        /// Java-to-managed callback that receives only the redaction search dialog handle.
        /// </summary>
        static void n_OpenRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_searchRedactionDialogFragment)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Dialog.Redaction.SearchRedactionDialogFragment? searchRedactionDialogFragment = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Redaction.SearchRedactionDialogFragment> (native_searchRedactionDialogFragment, JniHandleOwnership.DoNotTransfer)!;
            __this.OpenRedactionSearchList (searchRedactionDialogFragment);
        }

        /// <summary>
        /// Signature takes a single SearchRedactionDialogFragment reference and returns void; it is
        /// distinct from the overload below that also takes margins.
        /// </summary>
        [global::Android.Runtime.Register ("openRedactionSearchList", "(Lcom/pdftron/pdf/dialog/redaction/SearchRedactionDialogFragment;)V", "GetOpenRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_Handler")]
        public virtual unsafe void OpenRedactionSearchList (global::pdftron.PDF.Dialog.Redaction.SearchRedactionDialogFragment? searchRedactionDialogFragment)
        {
            const string __id = "openRedactionSearchList.(Lcom/pdftron/pdf/dialog/redaction/SearchRedactionDialogFragment;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Null becomes a null Java reference; otherwise the wrapper's handle is passed.
                __args [0] = new JniArgumentValue ((searchRedactionDialogFragment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) searchRedactionDialogFragment).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the dialog wrapper alive until the Java call has returned, for the same
                // reason as in OpenNavigationList.
                GC.KeepAlive (searchRedactionDialogFragment);
            }
        }

        /// <summary>
        /// Connector for the openRedactionSearchList overload that also takes top and bottom
        /// margins.
        /// </summary>
        static Delegate GetOpenRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_IIHandler ()
        {
            if (cb_openRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_II is null)
                cb_openRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_OpenRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_II);
            return cb_openRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_II;
        }

        /// <summary>
        /// Callback for the margin overload; the ints pass straight through from Java.
        /// </summary>
        static void n_OpenRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_II (IntPtr jnienv, IntPtr native__this, IntPtr native_searchRedactionDialogFragment, int marginTop, int marginBottom)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Dialog.Redaction.SearchRedactionDialogFragment? searchRedactionDialogFragment = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Redaction.SearchRedactionDialogFragment> (native_searchRedactionDialogFragment, JniHandleOwnership.DoNotTransfer)!;
            __this.OpenRedactionSearchList (searchRedactionDialogFragment, marginTop, marginBottom);
        }

        /// <summary>
        /// Signature `(...SearchRedactionDialogFragment;II)V`: one object and two ints, giving
        /// three argument slots.
        /// </summary>
        [global::Android.Runtime.Register ("openRedactionSearchList", "(Lcom/pdftron/pdf/dialog/redaction/SearchRedactionDialogFragment;II)V", "GetOpenRedactionSearchList_Lcom_pdftron_pdf_dialog_redaction_SearchRedactionDialogFragment_IIHandler")]
        public virtual unsafe void OpenRedactionSearchList (global::pdftron.PDF.Dialog.Redaction.SearchRedactionDialogFragment? searchRedactionDialogFragment, int marginTop, int marginBottom)
        {
            const string __id = "openRedactionSearchList.(Lcom/pdftron/pdf/dialog/redaction/SearchRedactionDialogFragment;II)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue ((searchRedactionDialogFragment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) searchRedactionDialogFragment).Handle);
                __args [1] = new JniArgumentValue (marginTop);
                __args [2] = new JniArgumentValue (marginBottom);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // The margins are values and need no cleanup; only the object wrapper must stay
                // reachable.
                GC.KeepAlive (searchRedactionDialogFragment);
            }
        }

        /// <summary>
        /// Connector for openSideSheet, which takes a dialog fragment, a string tag and two
        /// margins.
        /// </summary>
        static Delegate GetOpenSideSheet_Landroidx_fragment_app_DialogFragment_Ljava_lang_String_IIHandler ()
        {
            if (cb_openSideSheet_Landroidx_fragment_app_DialogFragment_Ljava_lang_String_II is null)
                cb_openSideSheet_Landroidx_fragment_app_DialogFragment_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLII_V) n_OpenSideSheet_Landroidx_fragment_app_DialogFragment_Ljava_lang_String_II);
            return cb_openSideSheet_Landroidx_fragment_app_DialogFragment_Ljava_lang_String_II;
        }

        /// <summary>
        /// Callback mixing an object handle, a string and two ints; each is converted by its own
        /// rule.
        /// </summary>
        static void n_OpenSideSheet_Landroidx_fragment_app_DialogFragment_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_dialogFragment, IntPtr native_tag, int marginTop, int marginBottom)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::AndroidX.Fragment.App.DialogFragment? dialogFragment = global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.DialogFragment> (native_dialogFragment, JniHandleOwnership.DoNotTransfer)!;
            // Kept nullable; a null Java string stays null here.
            string? tag = global::Android.Runtime.JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
            __this.OpenSideSheet (dialogFragment, tag, marginTop, marginBottom);
        }

        /// <summary>
        /// Signature `(Landroidx/fragment/app/DialogFragment;Ljava/lang/String;II)V` gives four
        /// slots, in the order dialog, tag, top margin, bottom margin.
        /// </summary>
        [global::Android.Runtime.Register ("openSideSheet", "(Landroidx/fragment/app/DialogFragment;Ljava/lang/String;II)V", "GetOpenSideSheet_Landroidx_fragment_app_DialogFragment_Ljava_lang_String_IIHandler")]
        public virtual unsafe void OpenSideSheet (global::AndroidX.Fragment.App.DialogFragment? dialogFragment, string? tag, int marginTop, int marginBottom)
        {
            const string __id = "openSideSheet.(Landroidx/fragment/app/DialogFragment;Ljava/lang/String;II)V";
            // The tag is made into a Java string before the try block, so the finally below can
            // always release it.
            IntPtr native_tag = JNIEnv.NewString (tag);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                // Slot order must follow the signature: swapping the dialog and tag slots would
                // pass the wrong kinds of reference to Java.
                __args [0] = new JniArgumentValue ((dialogFragment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dialogFragment).Handle);
                __args [1] = new JniArgumentValue (native_tag);
                __args [2] = new JniArgumentValue (marginTop);
                __args [3] = new JniArgumentValue (marginBottom);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // The two cleanups differ by kind: the string was created here and must be
                // deleted, while the dialog wrapper was not created here and only needs to stay
                // alive.
                JNIEnv.DeleteLocalRef (native_tag);
                GC.KeepAlive (dialogFragment);
            }
        }

        /// <summary>
        /// Connector for openUrlFile, which takes a single string tag.
        /// </summary>
        static Delegate GetOpenUrlFile_Ljava_lang_String_Handler ()
        {
            if (cb_openUrlFile_Ljava_lang_String_ is null)
                cb_openUrlFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenUrlFile_Ljava_lang_String_);
            return cb_openUrlFile_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback that converts the Java tag to a managed string and hands it to the possibly
        /// overridden OpenUrlFile.
        /// </summary>
        static void n_OpenUrlFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string tag = global::Android.Runtime.JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer)!;
            __this.OpenUrlFile (tag);
        }

        /// <summary>
        /// Protected hook with signature `(Ljava/lang/String;)V`; subclasses may override it, and
        /// Java calls reach the override through the callback above.
        /// </summary>
        [global::Android.Runtime.Register ("openUrlFile", "(Ljava/lang/String;)V", "GetOpenUrlFile_Ljava_lang_String_Handler")]
        protected virtual unsafe void OpenUrlFile (string? tag)
        {
            const string __id = "openUrlFile.(Ljava/lang/String;)V";
            IntPtr native_tag = JNIEnv.NewString (tag);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_tag);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_tag);
            }
        }

        /// <summary>
        /// Connector for openUrlFileImpl, whose four parameters are three strings and one boolean.
        /// </summary>
        static Delegate GetOpenUrlFileImpl_Ljava_lang_String_Ljava_lang_String_ZLjava_lang_String_Handler ()
        {
            if (cb_openUrlFileImpl_Ljava_lang_String_Ljava_lang_String_ZLjava_lang_String_ is null)
                cb_openUrlFileImpl_Ljava_lang_String_Ljava_lang_String_ZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZL_V) n_OpenUrlFileImpl_Ljava_lang_String_Ljava_lang_String_ZLjava_lang_String_);
            return cb_openUrlFileImpl_Ljava_lang_String_Ljava_lang_String_ZLjava_lang_String_;
        }

        /// <summary>
        /// Callback converting three Java strings and passing the boolean `isNonPDF` through; `tag`
        /// is marked non-null while `realUrl` and `ext` stay nullable.
        /// </summary>
        static void n_OpenUrlFileImpl_Ljava_lang_String_Ljava_lang_String_ZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_realUrl, bool isNonPDF, IntPtr native_ext)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string tag = global::Android.Runtime.JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer)!;
            string? realUrl = global::Android.Runtime.JNIEnv.GetString (native_realUrl, JniHandleOwnership.DoNotTransfer);
            string? ext = global::Android.Runtime.JNIEnv.GetString (native_ext, JniHandleOwnership.DoNotTransfer);
            __this.OpenUrlFileImpl (tag, realUrl, isNonPDF, ext);
        }

        /// <summary>
        /// Signature `(Ljava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V`: tag, real URL,
        /// boolean, extension, matching the four slots below.
        /// </summary>
        [global::Android.Runtime.Register ("openUrlFileImpl", "(Ljava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "GetOpenUrlFileImpl_Ljava_lang_String_Ljava_lang_String_ZLjava_lang_String_Handler")]
        protected virtual unsafe void OpenUrlFileImpl (string? tag, string? realUrl, bool isNonPDF, string? ext)
        {
            const string __id = "openUrlFileImpl.(Ljava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V";
            IntPtr native_tag = JNIEnv.NewString (tag);
            IntPtr native_realUrl = JNIEnv.NewString (realUrl);
            // Three local references exist at once from here; if a NewString above threw, the
            // earlier ones would not be freed, because the try block has not yet begun.
            IntPtr native_ext = JNIEnv.NewString (ext);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (native_tag);
                __args [1] = new JniArgumentValue (native_realUrl);
                __args [2] = new JniArgumentValue (isNonPDF);
                __args [3] = new JniArgumentValue (native_ext);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // All three local references are released in one finally block, whether or not the
                // Java call succeeded.
                JNIEnv.DeleteLocalRef (native_tag);
                JNIEnv.DeleteLocalRef (native_realUrl);
                JNIEnv.DeleteLocalRef (native_ext);
            }
        }

        /// <summary>
        /// Connector for the parameterless pauseFragment.
        /// </summary>
        static Delegate GetPauseFragmentHandler ()
        {
            if (cb_pauseFragment is null)
                cb_pauseFragment = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PauseFragment);
            return cb_pauseFragment;
        }

        /// <summary>
        /// Callback that only needs to find the managed wrapper, since there are no arguments to
        /// convert.
        /// </summary>
        static void n_PauseFragment (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.PauseFragment ();
        }

        /// <summary>
        /// Signature `()V`: no parameters and no return value.
        /// </summary>
        [global::Android.Runtime.Register ("pauseFragment", "()V", "GetPauseFragmentHandler")]
        protected virtual unsafe void PauseFragment ()
        {
            const string __id = "pauseFragment.()V";
            // With no arguments, null is passed instead of an argument array, and no try/finally
            // is needed because nothing is allocated.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for postTickSaveDoc, another parameterless method.
        /// </summary>
        static Delegate GetPostTickSaveDocHandler ()
        {
            if (cb_postTickSaveDoc is null)
                cb_postTickSaveDoc = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PostTickSaveDoc);
            return cb_postTickSaveDoc;
        }

        /// <summary>
        /// Callback dispatching Java's postTickSaveDoc call to the managed virtual method.
        /// </summary>
        static void n_PostTickSaveDoc (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.PostTickSaveDoc ();
        }

        /// <summary>
        /// Protected, parameterless, and bound with signature `()V`.
        /// </summary>
        [global::Android.Runtime.Register ("postTickSaveDoc", "()V", "GetPostTickSaveDocHandler")]
        protected virtual unsafe void PostTickSaveDoc ()
        {
            const string __id = "postTickSaveDoc.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for preparingNavChange, building its delegate on first use like the others.
        /// </summary>
        static Delegate GetPreparingNavChangeHandler ()
        {
            if (cb_preparingNavChange is null)
                cb_preparingNavChange = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PreparingNavChange);
            return cb_preparingNavChange;
        }

        /// <summary>
        /// Callback that wraps the Java object and calls PreparingNavChange on it.
        /// </summary>
        static void n_PreparingNavChange (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.PreparingNavChange ();
        }

        /// <summary>
        /// Connector for queryTextSubmit, which carries one string of text.
        /// </summary>
        static Delegate GetQueryTextSubmit_Ljava_lang_String_Handler ()
        {
            if (cb_queryTextSubmit_Ljava_lang_String_ is null)
                cb_queryTextSubmit_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_QueryTextSubmit_Ljava_lang_String_);
            return cb_queryTextSubmit_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback converting the submitted Java text to a managed string before dispatch.
        /// </summary>
        static void n_QueryTextSubmit_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_text)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string text = global::Android.Runtime.JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer)!;
            __this.QueryTextSubmit (text);
        }

        /// <summary>
        /// Public method with signature `(Ljava/lang/String;)V`, callable by any managed code; the
        /// text goes to the Java implementation.
        /// </summary>
        [global::Android.Runtime.Register ("queryTextSubmit", "(Ljava/lang/String;)V", "GetQueryTextSubmit_Ljava_lang_String_Handler")]
        public virtual unsafe void QueryTextSubmit (string? text)
        {
            const string __id = "queryTextSubmit.(Ljava/lang/String;)V";
            // Creates the local reference released in the finally block below.
            IntPtr native_text = JNIEnv.NewString (text);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_text);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_text);
            }
        }

        /// <summary>
        /// Connector for the parameterless redo overload; it is cached apart from the boolean
        /// overload because each JNI signature gets its own delegate.
        /// </summary>
        static Delegate GetRedoHandler ()
        {
            if (cb_redo is null)
                cb_redo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Redo);
            return cb_redo;
        }

        /// <summary>
        /// Callback for the parameterless Java redo.
        /// </summary>
        static void n_Redo (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Redo ();
        }

        /// <summary>
        /// Public redo with signature `()V`; the overload below differs only by a boolean argument.
        /// </summary>
        [global::Android.Runtime.Register ("redo", "()V", "GetRedoHandler")]
        public virtual unsafe void Redo ()
        {
            const string __id = "redo.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for redo with a boolean `sendAnalytics` argument.
        /// </summary>
        static Delegate GetRedo_ZHandler ()
        {
            if (cb_redo_Z is null)
                cb_redo_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Redo_Z);
            return cb_redo_Z;
        }

        /// <summary>
        /// The boolean arrives as a managed bool and is passed on unchanged.
        /// </summary>
        static void n_Redo_Z (IntPtr jnienv, IntPtr native__this, bool sendAnalytics)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Redo (sendAnalytics);
        }

        /// <summary>
        /// Protected overload with signature `(Z)V`; C# tells it apart from the public Redo only by
        /// the bool parameter.
        /// </summary>
        [global::Android.Runtime.Register ("redo", "(Z)V", "GetRedo_ZHandler")]
        protected virtual unsafe void Redo (bool sendAnalytics)
        {
            const string __id = "redo.(Z)V";
            // No try/finally here: a boolean is a plain value, so there is no handle to release
            // and no wrapper to keep alive.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (sendAnalytics);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Connector for refreshPageCount.
        /// </summary>
        static Delegate GetRefreshPageCountHandler ()
        {
            if (cb_refreshPageCount is null)
                cb_refreshPageCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RefreshPageCount);
            return cb_refreshPageCount;
        }

        /// <summary>
        /// Callback dispatching Java's refreshPageCount to the managed virtual method.
        /// </summary>
        static void n_RefreshPageCount (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RefreshPageCount ();
        }

        /// <summary>
        /// Public, parameterless, bound with signature `()V`.
        /// </summary>
        [global::Android.Runtime.Register ("refreshPageCount", "()V", "GetRefreshPageCountHandler")]
        public virtual unsafe void RefreshPageCount ()
        {
            const string __id = "refreshPageCount.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for removeFromRecentList.
        /// </summary>
        static Delegate GetRemoveFromRecentListHandler ()
        {
            if (cb_removeFromRecentList is null)
                cb_removeFromRecentList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RemoveFromRecentList);
            return cb_removeFromRecentList;
        }

        /// <summary>
        /// Callback dispatching Java's removeFromRecentList call.
        /// </summary>
        static void n_RemoveFromRecentList (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RemoveFromRecentList ();
        }

        /// <summary>
        /// Public, parameterless method bound to the Java removeFromRecentList.
        /// </summary>
        [global::Android.Runtime.Register ("removeFromRecentList", "()V", "GetRemoveFromRecentListHandler")]
        public virtual unsafe void RemoveFromRecentList ()
        {
            const string __id = "removeFromRecentList.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for removePageStackListener, which takes a listener of the nested
        /// IPageStackListener interface type.
        /// </summary>
        static Delegate GetRemovePageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_Handler ()
        {
            if (cb_removePageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_ is null)
                cb_removePageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemovePageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_);
            return cb_removePageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_;
        }

        /// <summary>
        /// Callback receiving a listener handle from Java and passing it on to
        /// RemovePageStackListener.
        /// </summary>
        static void n_RemovePageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The handle is wrapped as the nested listener interface type, with ownership left
            // with the JNI caller.
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.IPageStackListener? listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.IPageStackListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
            __this.RemovePageStackListener (listener);
        }
    }
}
