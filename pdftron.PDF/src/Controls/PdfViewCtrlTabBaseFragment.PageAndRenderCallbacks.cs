/*
 * Connects the fragment's page-change, rendering, quick-menu, progress-indicator, reflow-tap,
 * scale and scroll callbacks between Java and managed code. Most callbacks here come in three
 * parts that work together. A static connector lazily creates and caches a delegate. A static n_
 * entry point is what Java calls through that delegate: it finds the managed object for the
 * incoming handle, converts each argument and calls the public virtual method. The virtual
 * method's own body goes the other way, calling the Java method of the same name on this object
 * through _members, using a "name.descriptor" id that must match its Register attribute. A managed
 * override is therefore what Java reaches through n_, while the base body hands the call back to
 * the Java implementation.
 */
#nullable enable
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls
{
    public abstract partial class PdfViewCtrlTabBaseFragment
    {
        /// <summary>
        /// The Register attribute ties this method to Java onPageMoved with JNI descriptor (II)V,
        /// meaning two int parameters and a void return, and names the connector that supplies the
        /// native delegate.
        /// </summary>
        [Register ("onPageMoved", "(II)V", "GetOnPageMoved_IIHandler")]
        public virtual unsafe void OnPageMoved (int from, int to)
        {
            // The id is the Java name and the JNI descriptor joined by a dot; it must agree with
            // the Register attribute, or _members resolves a different method or none.
            const string __id = "onPageMoved.(II)V";
            // One slot per Java parameter, filled in declaration order (from, then to); stackalloc
            // memory lives only until this method returns, which is enough because the Java call
            // completes before then.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (from);
            __args [1] = new JniArgumentValue (to);
            // Makes the call on this object's Java peer and discards nothing, since the Java
            // method returns void.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Creates the delegate on the first request and then returns the cached
        /// cb_onPagesAdded_Ljava_util_List_ on every later request, so Java calls to onPagesAdded
        /// all reach n_OnPagesAdded_Ljava_util_List_ through one delegate.
        /// </summary>
        static Delegate GetOnPagesAdded_Ljava_util_List_Handler ()
        {
            if (cb_onPagesAdded_Ljava_util_List_ == null)
                cb_onPagesAdded_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPagesAdded_Ljava_util_List_);
            return cb_onPagesAdded_Ljava_util_List_;
        }

        /// <summary>
        /// Entry point for Java's onPagesAdded: jnienv and native__this come first, followed by one
        /// handle for the java.util.List argument.
        /// </summary>
        static void n_OnPagesAdded_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageList)
        {
            // DoNotTransfer leaves ownership of the incoming JNI reference with the Java caller,
            // so this method neither deletes it nor keeps it; the ! asserts that a managed object
            // exists for the handle.
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Wraps the Java list as an IList of Integer without taking ownership of its handle,
            // so the wrapper is meant for use during this call.
            global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (native_pageList, JniHandleOwnership.DoNotTransfer);
            // Virtual dispatch lets a managed override of OnPagesAdded handle the Java callback.
            __this.OnPagesAdded (pageList);
        }

        /// <summary>
        /// Descriptor (Ljava/util/List;)V: a single java.util.List parameter and a void return.
        /// </summary>
        [Register ("onPagesAdded", "(Ljava/util/List;)V", "GetOnPagesAdded_Ljava_util_List_Handler")]
        public virtual unsafe void OnPagesAdded (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
        {
            const string __id = "onPagesAdded.(Ljava/util/List;)V";
            // Produces a JNI local reference for the managed list; this method owns it and must
            // delete it once the Java call is done.
            IntPtr native_pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (pageList);
            // The try/finally releases the local reference and keeps pageList reachable even when
            // the Java call throws.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_pageList);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Without this, each call would leave a local reference in the current thread's
                // JNI local reference table until control returns to Java, and repeated calls in
                // one managed loop could exhaust it.
                JNIEnv.DeleteLocalRef (native_pageList);
                // Keeps pageList reachable until after the Java call returns, so the garbage
                // collector cannot reclaim it while Java may still be reading the list.
                global::System.GC.KeepAlive (pageList);
            }
        }

        /// <summary>
        /// Same lazy creation as the other connectors, for the parameterless onPagesCropped
        /// callback cached in cb_onPagesCropped.
        /// </summary>
        static Delegate GetOnPagesCroppedHandler ()
        {
            if (cb_onPagesCropped == null)
                cb_onPagesCropped = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnPagesCropped);
            return cb_onPagesCropped;
        }

        /// <summary>
        /// Receives only the environment and the instance handle, because onPagesCropped takes no
        /// arguments.
        /// </summary>
        static void n_OnPagesCropped (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnPagesCropped ();
        }

        /// <summary>
        /// Descriptor ()V: no parameters, void return.
        /// </summary>
        [Register ("onPagesCropped", "()V", "GetOnPagesCroppedHandler")]
        public virtual unsafe void OnPagesCropped ()
        {
            const string __id = "onPagesCropped.()V";
            // Passing null for the argument pointer is valid here because the descriptor lists no
            // parameters.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for onPagesDeleted; it follows the same create-once-and-cache rule, using
        /// cb_onPagesDeleted_Ljava_util_List_.
        /// </summary>
        static Delegate GetOnPagesDeleted_Ljava_util_List_Handler ()
        {
            if (cb_onPagesDeleted_Ljava_util_List_ == null)
                cb_onPagesDeleted_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPagesDeleted_Ljava_util_List_);
            return cb_onPagesDeleted_Ljava_util_List_;
        }

        /// <summary>
        /// Java's onPagesDeleted arrives here with the deleted-page list as a borrowed handle.
        /// </summary>
        static void n_OnPagesDeleted_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageList)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The list wrapper does not own native_pageList, matching the DoNotTransfer rule used
            // for the instance handle.
            global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (native_pageList, JniHandleOwnership.DoNotTransfer);
            __this.OnPagesDeleted (pageList);
        }

        /// <summary>
        /// Same java.util.List, void-returning shape as onPagesAdded, mapped to Java
        /// onPagesDeleted.
        /// </summary>
        [Register ("onPagesDeleted", "(Ljava/util/List;)V", "GetOnPagesDeleted_Ljava_util_List_Handler")]
        public virtual unsafe void OnPagesDeleted (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
        {
            const string __id = "onPagesDeleted.(Ljava/util/List;)V";
            // New local reference owned by this call; it is deleted in the finally block below.
            IntPtr native_pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (pageList);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_pageList);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Deleting the reference in finally keeps the table from growing even when the
                // Java call fails.
                JNIEnv.DeleteLocalRef (native_pageList);
                global::System.GC.KeepAlive (pageList);
            }
        }

        /// <summary>
        /// Connector for onPagesRotated, caching its delegate in cb_onPagesRotated_Ljava_util_List_
        /// after the first request.
        /// </summary>
        static Delegate GetOnPagesRotated_Ljava_util_List_Handler ()
        {
            if (cb_onPagesRotated_Ljava_util_List_ == null)
                cb_onPagesRotated_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPagesRotated_Ljava_util_List_);
            return cb_onPagesRotated_Ljava_util_List_;
        }

        /// <summary>
        /// Entry point for Java's onPagesRotated, carrying the rotated pages as a java.util.List
        /// handle.
        /// </summary>
        static void n_OnPagesRotated_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageList)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (native_pageList, JniHandleOwnership.DoNotTransfer);
            // Forwards the wrapped list to the virtual method so an override sees the rotated
            // pages.
            __this.OnPagesRotated (pageList);
        }

        /// <summary>
        /// Maps to Java onPagesRotated with one java.util.List parameter.
        /// </summary>
        [Register ("onPagesRotated", "(Ljava/util/List;)V", "GetOnPagesRotated_Ljava_util_List_Handler")]
        public virtual unsafe void OnPagesRotated (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
        {
            const string __id = "onPagesRotated.(Ljava/util/List;)V";
            // The managed list is turned into a local reference that this method must delete.
            IntPtr native_pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (pageList);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_pageList);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Releases the local reference, and the next line keeps the managed list alive, in
                // this order on both the normal and the exception path.
                JNIEnv.DeleteLocalRef (native_pageList);
                global::System.GC.KeepAlive (pageList);
            }
        }

        /// <summary>
        /// Connector for the parameterless onPdfTextChanged callback.
        /// </summary>
        static Delegate GetOnPdfTextChangedHandler ()
        {
            if (cb_onPdfTextChanged == null)
                cb_onPdfTextChanged = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnPdfTextChanged);
            return cb_onPdfTextChanged;
        }

        /// <summary>
        /// Only the environment and instance handle arrive, since onPdfTextChanged has no
        /// parameters.
        /// </summary>
        static void n_OnPdfTextChanged (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnPdfTextChanged ();
        }

        /// <summary>
        /// Descriptor ()V, mapped to Java onPdfTextChanged.
        /// </summary>
        [Register ("onPdfTextChanged", "()V", "GetOnPdfTextChangedHandler")]
        public virtual unsafe void OnPdfTextChanged ()
        {
            const string __id = "onPdfTextChanged.()V";
            // No argument array is needed for a parameterless Java method.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for the three-argument portfolio callback; its delegate type must match
        /// n_OnPortfolioDialogFragmentFileClicked's parameter list of an int and two object
        /// handles.
        /// </summary>
        static Delegate GetOnPortfolioDialogFragmentFileClicked_ILcom_pdftron_pdf_dialog_PortfolioDialogFragment_Ljava_lang_String_Handler ()
        {
            if (cb_onPortfolioDialogFragmentFileClicked_ILcom_pdftron_pdf_dialog_PortfolioDialogFragment_Ljava_lang_String_ == null)
                cb_onPortfolioDialogFragmentFileClicked_ILcom_pdftron_pdf_dialog_PortfolioDialogFragment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILL_V) n_OnPortfolioDialogFragmentFileClicked_ILcom_pdftron_pdf_dialog_PortfolioDialogFragment_Ljava_lang_String_);
            return cb_onPortfolioDialogFragmentFileClicked_ILcom_pdftron_pdf_dialog_PortfolioDialogFragment_Ljava_lang_String_;
        }

        /// <summary>
        /// fileType arrives as a plain int and needs no conversion, while the dialog and the file
        /// name arrive as borrowed JNI handles.
        /// </summary>
        static void n_OnPortfolioDialogFragmentFileClicked_ILcom_pdftron_pdf_dialog_PortfolioDialogFragment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, int fileType, IntPtr native_dialog, IntPtr native_fileName)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Finds or creates the managed wrapper for the dialog handle without taking ownership
            // of the reference.
            global::pdftron.PDF.Dialog.PortfolioDialogFragment? dialog = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.PortfolioDialogFragment> (native_dialog, JniHandleOwnership.DoNotTransfer);
            // Copies the Java string into a managed string; DoNotTransfer leaves the Java
            // reference with the caller.
            string? fileName = JNIEnv.GetString (native_fileName, JniHandleOwnership.DoNotTransfer);
            __this.OnPortfolioDialogFragmentFileClicked (fileType, dialog, fileName);
        }

        /// <summary>
        /// Descriptor (ILcom/pdftron/pdf/dialog/PortfolioDialogFragment;Ljava/lang/String;)V: an
        /// int, a PortfolioDialogFragment and a String, returning void.
        /// </summary>
        [Register ("onPortfolioDialogFragmentFileClicked", "(ILcom/pdftron/pdf/dialog/PortfolioDialogFragment;Ljava/lang/String;)V", "GetOnPortfolioDialogFragmentFileClicked_ILcom_pdftron_pdf_dialog_PortfolioDialogFragment_Ljava_lang_String_Handler")]
        public virtual unsafe void OnPortfolioDialogFragmentFileClicked (int fileType, global::pdftron.PDF.Dialog.PortfolioDialogFragment? dialog, string? fileName)
        {
            const string __id = "onPortfolioDialogFragmentFileClicked.(ILcom/pdftron/pdf/dialog/PortfolioDialogFragment;Ljava/lang/String;)V";
            // Creates a Java string as a new local reference owned by this method; the finally
            // block deletes it.
            IntPtr native_fileName = JNIEnv.NewString (fileName);
            try {
                // Three slots, filled in the descriptor's order: int, dialog, string.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (fileType);
                // A null dialog is passed as IntPtr.Zero, which Java receives as null; otherwise
                // the dialog's existing Handle is borrowed, so no new reference is made and none
                // is deleted.
                __args [1] = new JniArgumentValue ((dialog == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dialog).Handle);
                __args [2] = new JniArgumentValue (native_fileName);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Only the string reference is deleted here, because it is the only one this
                // method created.
                JNIEnv.DeleteLocalRef (native_fileName);
                // Keeps the dialog reachable until Java returns, so the handle borrowed above
                // stays valid for the whole call.
                global::System.GC.KeepAlive (dialog);
            }
        }

        /// <summary>
        /// Connector for onPositionProgressIndicatorPage, which takes one Rect.
        /// </summary>
        static Delegate GetOnPositionProgressIndicatorPage_Lcom_pdftron_pdf_Rect_Handler ()
        {
            if (cb_onPositionProgressIndicatorPage_Lcom_pdftron_pdf_Rect_ == null)
                cb_onPositionProgressIndicatorPage_Lcom_pdftron_pdf_Rect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPositionProgressIndicatorPage_Lcom_pdftron_pdf_Rect_);
            return cb_onPositionProgressIndicatorPage_Lcom_pdftron_pdf_Rect_;
        }

        /// <summary>
        /// Entry point for Java's onPositionProgressIndicatorPage with one Rect handle.
        /// </summary>
        static void n_OnPositionProgressIndicatorPage_Lcom_pdftron_pdf_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_position)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The Java type is com/pdftron/pdf/Rect, while the managed wrapper is
            // pdftronprivate.PDF.Rect; the handle is borrowed, not owned.
            global::pdftronprivate.PDF.Rect? position = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_position, JniHandleOwnership.DoNotTransfer);
            __this.OnPositionProgressIndicatorPage (position);
        }

        /// <summary>
        /// Descriptor (Lcom/pdftron/pdf/Rect;)V: one Rect parameter, void return.
        /// </summary>
        [Register ("onPositionProgressIndicatorPage", "(Lcom/pdftron/pdf/Rect;)V", "GetOnPositionProgressIndicatorPage_Lcom_pdftron_pdf_Rect_Handler")]
        public virtual unsafe void OnPositionProgressIndicatorPage (global::pdftronprivate.PDF.Rect? position)
        {
            const string __id = "onPositionProgressIndicatorPage.(Lcom/pdftron/pdf/Rect;)V";
            // No reference is created here, so the try exists only to run KeepAlive after the
            // call.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null position becomes IntPtr.Zero, which Java sees as null; otherwise the
                // Rect's own handle is borrowed for the call.
                __args [0] = new JniArgumentValue ((position == null) ? IntPtr.Zero : ((global::Java.Lang.Object) position).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps position reachable for the duration of the Java call so its borrowed
                // handle does not go stale.
                global::System.GC.KeepAlive (position);
            }
        }

        /// <summary>
        /// Connector for the boolean-argument visibility callback.
        /// </summary>
        static Delegate GetOnProgressIndicatorPageVisibilityChanged_ZHandler ()
        {
            if (cb_onProgressIndicatorPageVisibilityChanged_Z == null)
                cb_onProgressIndicatorPageVisibilityChanged_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnProgressIndicatorPageVisibilityChanged_Z);
            return cb_onProgressIndicatorPageVisibilityChanged_Z;
        }

        /// <summary>
        /// isVisible arrives already converted from a JNI boolean to a C# bool.
        /// </summary>
        static void n_OnProgressIndicatorPageVisibilityChanged_Z (IntPtr jnienv, IntPtr native__this, bool isVisible)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnProgressIndicatorPageVisibilityChanged (isVisible);
        }

        /// <summary>
        /// Descriptor (Z)V: one boolean parameter, void return.
        /// </summary>
        [Register ("onProgressIndicatorPageVisibilityChanged", "(Z)V", "GetOnProgressIndicatorPageVisibilityChanged_ZHandler")]
        public virtual unsafe void OnProgressIndicatorPageVisibilityChanged (bool isVisible)
        {
            const string __id = "onProgressIndicatorPageVisibilityChanged.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // A boolean value needs no reference handling, so there is no try/finally in this
            // method.
            __args [0] = new JniArgumentValue (isVisible);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Connector for onQuickMenuClicked; unlike the void callbacks above, its delegate returns
        /// a bool.
        /// </summary>
        static Delegate GetOnQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_Handler ()
        {
            if (cb_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_ == null)
                cb_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_);
            return cb_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_;
        }

        /// <summary>
        /// The bool returned here becomes the Java method's boolean result, so an override's answer
        /// reaches the Java caller.
        /// </summary>
        static bool n_OnQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_menuItem)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Wraps the clicked menu item's handle without taking ownership of it.
            global::pdftron.PDF.Tools.QuickMenuItem? menuItem = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.QuickMenuItem> (native_menuItem, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.OnQuickMenuClicked (menuItem);
            return __ret;
        }

        /// <summary>
        /// Descriptor (Lcom/pdftron/pdf/tools/QuickMenuItem;)Z: one QuickMenuItem parameter and a
        /// boolean return.
        /// </summary>
        [Register ("onQuickMenuClicked", "(Lcom/pdftron/pdf/tools/QuickMenuItem;)Z", "GetOnQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_Handler")]
        public virtual unsafe bool OnQuickMenuClicked (global::pdftron.PDF.Tools.QuickMenuItem? menuItem)
        {
            const string __id = "onQuickMenuClicked.(Lcom/pdftron/pdf/tools/QuickMenuItem;)Z";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null menuItem is sent to Java as null; otherwise the item's existing handle is
                // borrowed.
                __args [0] = new JniArgumentValue ((menuItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) menuItem).Handle);
                // Returns the Java method's boolean; the finally block still runs before control
                // leaves, keeping menuItem alive until the call has returned.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
            } finally {
                global::System.GC.KeepAlive (menuItem);
            }
        }

        /// <summary>
        /// Connector for the parameterless onQuickMenuDismissed callback.
        /// </summary>
        static Delegate GetOnQuickMenuDismissedHandler ()
        {
            if (cb_onQuickMenuDismissed == null)
                cb_onQuickMenuDismissed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnQuickMenuDismissed);
            return cb_onQuickMenuDismissed;
        }

        /// <summary>
        /// Entry point reached when Java calls onQuickMenuDismissed on this fragment.
        /// </summary>
        static void n_OnQuickMenuDismissed (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnQuickMenuDismissed ();
        }

        /// <summary>
        /// Descriptor ()V, mapped to Java onQuickMenuDismissed.
        /// </summary>
        [Register ("onQuickMenuDismissed", "()V", "GetOnQuickMenuDismissedHandler")]
        public virtual unsafe void OnQuickMenuDismissed ()
        {
            const string __id = "onQuickMenuDismissed.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for the parameterless onQuickMenuShown callback.
        /// </summary>
        static Delegate GetOnQuickMenuShownHandler ()
        {
            if (cb_onQuickMenuShown == null)
                cb_onQuickMenuShown = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnQuickMenuShown);
            return cb_onQuickMenuShown;
        }

        /// <summary>
        /// Entry point reached when Java calls onQuickMenuShown on this fragment.
        /// </summary>
        static void n_OnQuickMenuShown (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnQuickMenuShown ();
        }

        /// <summary>
        /// Descriptor ()V, mapped to Java onQuickMenuShown.
        /// </summary>
        [Register ("onQuickMenuShown", "()V", "GetOnQuickMenuShownHandler")]
        public virtual unsafe void OnQuickMenuShown ()
        {
            const string __id = "onQuickMenuShown.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for onReflowSingleTapUp, which carries an Android MotionEvent.
        /// </summary>
        static Delegate GetOnReflowSingleTapUp_Landroid_view_MotionEvent_Handler ()
        {
            if (cb_onReflowSingleTapUp_Landroid_view_MotionEvent_ == null)
                cb_onReflowSingleTapUp_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnReflowSingleTapUp_Landroid_view_MotionEvent_);
            return cb_onReflowSingleTapUp_Landroid_view_MotionEvent_;
        }

        /// <summary>
        /// The MotionEvent arrives as a borrowed handle named native_e.
        /// </summary>
        static void n_OnReflowSingleTapUp_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Finds or creates the managed MotionEvent wrapper without taking ownership of the
            // handle.
            global::Android.Views.MotionEvent? e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
            __this.OnReflowSingleTapUp (e);
        }

        /// <summary>
        /// Descriptor (Landroid/view/MotionEvent;)V: one MotionEvent, void return.
        /// </summary>
        [Register ("onReflowSingleTapUp", "(Landroid/view/MotionEvent;)V", "GetOnReflowSingleTapUp_Landroid_view_MotionEvent_Handler")]
        public virtual unsafe void OnReflowSingleTapUp (global::Android.Views.MotionEvent? e)
        {
            const string __id = "onReflowSingleTapUp.(Landroid/view/MotionEvent;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null event becomes IntPtr.Zero; otherwise its handle is borrowed and needs no
                // deletion.
                __args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the event reachable until the Java call returns.
                global::System.GC.KeepAlive (e);
            }
        }

        /// <summary>
        /// Connector for the parameterless onRemoveContentPendingIndicator callback.
        /// </summary>
        static Delegate GetOnRemoveContentPendingIndicatorHandler ()
        {
            if (cb_onRemoveContentPendingIndicator == null)
                cb_onRemoveContentPendingIndicator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRemoveContentPendingIndicator);
            return cb_onRemoveContentPendingIndicator;
        }

        /// <summary>
        /// Entry point for Java's onRemoveContentPendingIndicator.
        /// </summary>
        static void n_OnRemoveContentPendingIndicator (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnRemoveContentPendingIndicator ();
        }

        /// <summary>
        /// Descriptor ()V, mapped to Java onRemoveContentPendingIndicator.
        /// </summary>
        [Register ("onRemoveContentPendingIndicator", "()V", "GetOnRemoveContentPendingIndicatorHandler")]
        public virtual unsafe void OnRemoveContentPendingIndicator ()
        {
            const string __id = "onRemoveContentPendingIndicator.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for the parameterless onRemoveProgressIndicator callback.
        /// </summary>
        static Delegate GetOnRemoveProgressIndicatorHandler ()
        {
            if (cb_onRemoveProgressIndicator == null)
                cb_onRemoveProgressIndicator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRemoveProgressIndicator);
            return cb_onRemoveProgressIndicator;
        }

        /// <summary>
        /// Entry point for Java's onRemoveProgressIndicator.
        /// </summary>
        static void n_OnRemoveProgressIndicator (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnRemoveProgressIndicator ();
        }

        /// <summary>
        /// Descriptor ()V, mapped to Java onRemoveProgressIndicator.
        /// </summary>
        [Register ("onRemoveProgressIndicator", "()V", "GetOnRemoveProgressIndicatorHandler")]
        public virtual unsafe void OnRemoveProgressIndicator ()
        {
            const string __id = "onRemoveProgressIndicator.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for the parameterless onRenderingFinished callback.
        /// </summary>
        static Delegate GetOnRenderingFinishedHandler ()
        {
            if (cb_onRenderingFinished == null)
                cb_onRenderingFinished = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRenderingFinished);
            return cb_onRenderingFinished;
        }

        /// <summary>
        /// Entry point for Java's onRenderingFinished.
        /// </summary>
        static void n_OnRenderingFinished (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnRenderingFinished ();
        }

        /// <summary>
        /// Descriptor ()V, mapped to Java onRenderingFinished.
        /// </summary>
        [Register ("onRenderingFinished", "()V", "GetOnRenderingFinishedHandler")]
        public virtual unsafe void OnRenderingFinished ()
        {
            const string __id = "onRenderingFinished.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for the parameterless onRenderingStarted callback.
        /// </summary>
        static Delegate GetOnRenderingStartedHandler ()
        {
            if (cb_onRenderingStarted == null)
                cb_onRenderingStarted = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRenderingStarted);
            return cb_onRenderingStarted;
        }

        /// <summary>
        /// Entry point for Java's onRenderingStarted.
        /// </summary>
        static void n_OnRenderingStarted (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnRenderingStarted ();
        }

        /// <summary>
        /// Descriptor ()V, mapped to Java onRenderingStarted.
        /// </summary>
        [Register ("onRenderingStarted", "()V", "GetOnRenderingStartedHandler")]
        public virtual unsafe void OnRenderingStarted ()
        {
            const string __id = "onRenderingStarted.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Connector for onScale; its delegate takes two floats and returns a bool.
        /// </summary>
        static Delegate GetOnScale_FFHandler ()
        {
            if (cb_onScale_FF == null)
                cb_onScale_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_Z) n_OnScale_FF);
            return cb_onScale_FF;
        }

        /// <summary>
        /// x and y arrive as floats, and the bool returned here becomes Java's boolean result.
        /// </summary>
        static bool n_OnScale_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            bool __ret = __this.OnScale (x, y);
            return __ret;
        }

        /// <summary>
        /// Descriptor (FF)Z: two float parameters and a boolean return.
        /// </summary>
        [Register ("onScale", "(FF)Z", "GetOnScale_FFHandler")]
        public virtual unsafe bool OnScale (float x, float y)
        {
            const string __id = "onScale.(FF)Z";
            // Slots follow the descriptor's order, x then y; swapping them would hand Java the
            // coordinates reversed.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (x);
            __args [1] = new JniArgumentValue (y);
            // Returns Java's boolean result directly; floats need no reference handling, so there
            // is no try/finally.
            return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
        }

        /// <summary>
        /// Connector for onScaleBegin, with the same float, float to bool shape as onScale.
        /// </summary>
        static Delegate GetOnScaleBegin_FFHandler ()
        {
            if (cb_onScaleBegin_FF == null)
                cb_onScaleBegin_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_Z) n_OnScaleBegin_FF);
            return cb_onScaleBegin_FF;
        }

        /// <summary>
        /// Passes the override's boolean back to the Java caller of onScaleBegin.
        /// </summary>
        static bool n_OnScaleBegin_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            bool __ret = __this.OnScaleBegin (x, y);
            return __ret;
        }

        /// <summary>
        /// Descriptor (FF)Z, mapped to Java onScaleBegin.
        /// </summary>
        [Register ("onScaleBegin", "(FF)Z", "GetOnScaleBegin_FFHandler")]
        public virtual unsafe bool OnScaleBegin (float x, float y)
        {
            const string __id = "onScaleBegin.(FF)Z";
            // x goes in the first slot and y in the second, matching the descriptor.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (x);
            __args [1] = new JniArgumentValue (y);
            // Returns Java's boolean result for onScaleBegin.
            return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
        }

        /// <summary>
        /// Connector for onScaleEnd, with the same float, float to bool shape.
        /// </summary>
        static Delegate GetOnScaleEnd_FFHandler ()
        {
            if (cb_onScaleEnd_FF == null)
                cb_onScaleEnd_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_Z) n_OnScaleEnd_FF);
            return cb_onScaleEnd_FF;
        }

        /// <summary>
        /// Passes the override's boolean back to the Java caller of onScaleEnd.
        /// </summary>
        static bool n_OnScaleEnd_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            bool __ret = __this.OnScaleEnd (x, y);
            return __ret;
        }

        /// <summary>
        /// Descriptor (FF)Z, mapped to Java onScaleEnd.
        /// </summary>
        [Register ("onScaleEnd", "(FF)Z", "GetOnScaleEnd_FFHandler")]
        public virtual unsafe bool OnScaleEnd (float x, float y)
        {
            const string __id = "onScaleEnd.(FF)Z";
            // x goes in the first slot and y in the second, matching the descriptor.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (x);
            __args [1] = new JniArgumentValue (y);
            // Returns Java's boolean result for onScaleEnd.
            return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
        }

        /// <summary>
        /// Connector for onScrollChanged, whose delegate takes four ints and returns nothing.
        /// </summary>
        static Delegate GetOnScrollChanged_IIIIHandler ()
        {
            if (cb_onScrollChanged_IIII == null)
                cb_onScrollChanged_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIII_V) n_OnScrollChanged_IIII);
            return cb_onScrollChanged_IIII;
        }

        /// <summary>
        /// The four ints arrive in Java's order (l, t, oldl, oldt) and are passed on unchanged.
        /// </summary>
        static void n_OnScrollChanged_IIII (IntPtr jnienv, IntPtr native__this, int l, int t, int oldl, int oldt)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Forwards all four values in the same order, so an override receives the new position
            // first and the previous one second.
            __this.OnScrollChanged (l, t, oldl, oldt);
        }
    }
}
