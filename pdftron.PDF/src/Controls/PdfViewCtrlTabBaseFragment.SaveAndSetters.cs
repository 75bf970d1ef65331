/*
 * Binds a group of the Java fragment's save, reset and setter methods to C#, in both directions.
 * Going out, each public or protected virtual wrapper packs its arguments into a stack-allocated
 * JniArgumentValue array and calls the Java method through _members. It finds that method by an id
 * made of its name and JNI signature. Coming in, a static Get...Handler builds a delegate over an
 * n_ callback the first time it is asked and caches it in a cb_ field that all instances share;
 * the third string of each Register attribute names that handler. When Java calls one of these
 * methods on an object whose managed type overrides it, the n_ callback looks up the managed peer
 * and calls the virtual override. The n_ callbacks borrow the Java references they are given and
 * never take them over.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Fragment.App;
using Java.Interop;
using pdftron.PDF.Model;
using pdftron.PDF.Tools;

namespace pdftron.PDF.Controls
{
    public abstract partial class PdfViewCtrlTabBaseFragment : Fragment, pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, NativeReflowControl.IOnReflowTapListener, pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListener, pdftron.PDF.Tools.ToolManager.IToolChangedListener {
        /// <summary>
        /// The JNI signature takes one PageStackListener object and returns void; the Java name and
        /// signature here have to agree with the id string inside the method body.
        /// </summary>
        [Register ("removePageStackListener", "(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$PageStackListener;)V", "GetRemovePageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_Handler")]
        public virtual unsafe void RemovePageStackListener (PdfViewCtrlTabBaseFragment.IPageStackListener listener)
        {
            // The id is the Java method name and its JNI signature joined by a dot. It picks the
            // exact overload, so changing either half makes the lookup resolve a different method
            // or none at all.
            const string __id = "removePageStackListener.(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$PageStackListener;)V";
            try {
                // There is one slot per Java parameter. stackalloc keeps the argument block on the
                // stack only for the length of this call, which is why the method is marked
                // unsafe.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null listener is sent as a zero handle, which Java receives as null. Any other
                // listener must actually be a Java.Lang.Object, because the cast throws
                // InvalidCastException for a plain C# implementer before any JNI call is made.
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                // The Java.Interop peer members use a virtual call when this object's type is
                // exactly this class and a non-virtual call for managed subclasses. That way an
                // override that calls the base method reaches the Java code instead of coming back
                // into itself.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the listener's managed wrapper reachable until the JNI call has returned,
                // so collection cannot release the handle that was just given to Java.
                global::System.GC.KeepAlive (listener);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// The binding runtime calls this through the connector name in the Register attribute
        /// below. It builds the delegate once and returns the cached one after that. The cast type
        /// has to match the n_ method's parameters exactly: environment pointer, this handle, one
        /// object handle and a void return.
        /// </summary>
        static Delegate GetRemoveQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_Handler ()
        {
            // There is no lock here. Two threads racing through this line would each create a
            // delegate and the later assignment wins, which leaves an equivalent callback in
            // place.
            if (cb_removeQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_ == null)
                cb_removeQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_);
            return cb_removeQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_;
        }

        /// <summary>
        /// Java enters here when a managed subclass overrides RemoveQuickMenuListener; both handles
        /// arrive as JNI references that still belong to the caller.
        /// </summary>
        static void n_RemoveQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            // DoNotTransfer leaves the incoming reference owned by the JNI caller. GetObject
            // returns the managed peer already tied to this fragment, so the call below reaches
            // the subclass override.
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A zero handle gives a null listener, so the override sees null exactly when Java
            // passed null.
            pdftron.PDF.Tools.ToolManager.IQuickMenuListener listener = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.IQuickMenuListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            __this.RemoveQuickMenuListener (listener);
        }
#pragma warning restore 0169

        /// <summary>
        /// Bound to the Java removeQuickMenuListener, which takes a ToolManager QuickMenuListener.
        /// The third string names the handler above that supplies the callback.
        /// </summary>
        [Register ("removeQuickMenuListener", "(Lcom/pdftron/pdf/tools/ToolManager$QuickMenuListener;)V", "GetRemoveQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_Handler")]
        public virtual unsafe void RemoveQuickMenuListener (pdftron.PDF.Tools.ToolManager.IQuickMenuListener listener)
        {
            const string __id = "removeQuickMenuListener.(Lcom/pdftron/pdf/tools/ToolManager$QuickMenuListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Same null-to-zero rule as the page stack listener wrapper. A listener that is
                // not a Java.Lang.Object fails at the cast before the Java method is reached.
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Holds the listener alive across the JNI call so its handle stays valid while
                // Java uses it.
                global::System.GC.KeepAlive (listener);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Parameterless void callback. The PP_V marshal type matches n_ResetAutoSavingTimer, which
        /// receives only the environment and this pointers.
        /// </summary>
        static Delegate GetResetAutoSavingTimerHandler ()
        {
            if (cb_resetAutoSavingTimer == null)
                cb_resetAutoSavingTimer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetAutoSavingTimer);
            return cb_resetAutoSavingTimer;
        }

        /// <summary>
        /// Called from Java only; it finds the managed peer and forwards to the virtual method so a
        /// subclass override runs.
        /// </summary>
        static void n_ResetAutoSavingTimer (IntPtr jnienv, IntPtr native__this)
        {
            // The this reference is borrowed, not owned, as DoNotTransfer states, so nothing here
            // deletes it.
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ResetAutoSavingTimer ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Takes no arguments, so null is passed where the argument pointer would go and the
        /// finally block has nothing to keep alive.
        /// </summary>
        [Register ("resetAutoSavingTimer", "()V", "GetResetAutoSavingTimerHandler")]
        public virtual unsafe void ResetAutoSavingTimer ()
        {
            const string __id = "resetAutoSavingTimer.()V";
            try {
                // A null argument pointer is valid only because the signature ()V declares no
                // parameters.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Same lazy build-and-cache pattern as the other handlers, for a void method with no
        /// parameters.
        /// </summary>
        static Delegate GetResetFullTextResultsHandler ()
        {
            if (cb_resetFullTextResults == null)
                cb_resetFullTextResults = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetFullTextResults);
            return cb_resetFullTextResults;
        }

        /// <summary>
        /// Forwards a Java call of resetFullTextResults to the managed override on the peer object.
        /// </summary>
        static void n_ResetFullTextResults (IntPtr jnienv, IntPtr native__this)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ResetFullTextResults ();
        }
#pragma warning restore 0169

        /// <summary>
        /// No arguments cross the boundary; the call just runs the Java resetFullTextResults on
        /// this fragment.
        /// </summary>
        [Register ("resetFullTextResults", "()V", "GetResetFullTextResultsHandler")]
        public virtual unsafe void ResetFullTextResults ()
        {
            const string __id = "resetFullTextResults.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// The PPL_V marshal type matches the callback's one object parameter, the point, and its
        /// void return.
        /// </summary>
        static Delegate GetResetZoom_Landroid_graphics_PointF_Handler ()
        {
            if (cb_resetZoom_Landroid_graphics_PointF_ == null)
                cb_resetZoom_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ResetZoom_Landroid_graphics_PointF_);
            return cb_resetZoom_Landroid_graphics_PointF_;
        }

        /// <summary>
        /// Receives the PointF as a raw JNI handle that stays owned by the Java caller.
        /// </summary>
        static void n_ResetZoom_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The PointF is wrapped without taking over the caller's reference, and a zero handle
            // gives a null point.
            global::Android.Graphics.PointF point = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_point, JniHandleOwnership.DoNotTransfer);
            __this.ResetZoom (point);
        }
#pragma warning restore 0169

        /// <summary>
        /// This method is protected but Java can still reach it through the handler, so a subclass
        /// override runs whether C# or the Java fragment starts the call.
        /// </summary>
        [Register ("resetZoom", "(Landroid/graphics/PointF;)V", "GetResetZoom_Landroid_graphics_PointF_Handler")]
        protected virtual unsafe void ResetZoom (global::Android.Graphics.PointF point)
        {
            const string __id = "resetZoom.(Landroid/graphics/PointF;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null point becomes a zero handle, so Java receives null instead of the call
                // failing on the managed side.
                __args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the PointF wrapper alive until Java has finished with the handle it was
                // given.
                global::System.GC.KeepAlive (point);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// The PPZ_V marshal type carries a single boolean after the environment and this pointers.
        /// </summary>
        static Delegate GetResizeOverlay_ZHandler ()
        {
            if (cb_resizeOverlay_Z == null)
                cb_resizeOverlay_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ResizeOverlay_Z);
            return cb_resizeOverlay_Z;
        }

        /// <summary>
        /// The marshal delegate has already turned the JNI boolean into a C# bool, so only the this
        /// handle needs a lookup.
        /// </summary>
        static void n_ResizeOverlay_Z (IntPtr jnienv, IntPtr native__this, bool navListOpen)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ResizeOverlay (navListOpen);
        }
#pragma warning restore 0169

        [Register ("resizeOverlay", "(Z)V", "GetResizeOverlay_ZHandler")]
        protected virtual unsafe void ResizeOverlay (bool navListOpen)
        {
            const string __id = "resizeOverlay.(Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The boolean is copied by value into the slot. No object is involved, which is
                // why the finally block is empty.
                __args [0] = new JniArgumentValue (navListOpen);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the callback for resumeFragment, whose one boolean parameter matches the PPZ_V
        /// delegate type.
        /// </summary>
        static Delegate GetResumeFragment_ZHandler ()
        {
            if (cb_resumeFragment_Z == null)
                cb_resumeFragment_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ResumeFragment_Z);
            return cb_resumeFragment_Z;
        }

        /// <summary>
        /// Passes fromOnResume straight through to the managed override, unchanged.
        /// </summary>
        static void n_ResumeFragment_Z (IntPtr jnienv, IntPtr native__this, bool fromOnResume)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ResumeFragment (fromOnResume);
        }
#pragma warning restore 0169

        /// <summary>
        /// Protected virtual so that subclasses can override it. Calls from C# and from Java both
        /// end up at the most derived implementation.
        /// </summary>
        [Register ("resumeFragment", "(Z)V", "GetResumeFragment_ZHandler")]
        protected virtual unsafe void ResumeFragment (bool fromOnResume)
        {
            const string __id = "resumeFragment.(Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Sent as a JNI boolean in the only slot, matching the (Z)V signature.
                __args [0] = new JniArgumentValue (fromOnResume);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// The Java side has two save overloads that differ only in their JNI signatures, (ZZZ)V
        /// and (ZZZZ)V. Each has its own cached delegate, handler and callback.
        /// </summary>
        static Delegate GetSave_ZZZHandler ()
        {
            if (cb_save_ZZZ == null)
                cb_save_ZZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZZ_V) n_Save_ZZZ);
            return cb_save_ZZZ;
        }

        /// <summary>
        /// The three flags arrive in the Java parameter order and are passed on in that same order.
        /// </summary>
        static void n_Save_ZZZ (IntPtr jnienv, IntPtr native__this, bool close, bool forceSave, bool skipSpecialFileCheck)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Save (close, forceSave, skipSpecialFileCheck);
        }
#pragma warning restore 0169

        /// <summary>
        /// The three-flag save overload. The id below names (ZZZ)V, so this wrapper can never call
        /// the four-flag version.
        /// </summary>
        [Register ("save", "(ZZZ)V", "GetSave_ZZZHandler")]
        public virtual unsafe void Save (bool close, bool forceSave, bool skipSpecialFileCheck)
        {
            const string __id = "save.(ZZZ)V";
            try {
                // Three slots, filled in the Java parameter order close, forceSave,
                // skipSpecialFileCheck. Because all three are booleans, putting two of them in the
                // wrong slots would swap the flags silently instead of failing.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (close);
                __args [1] = new JniArgumentValue (forceSave);
                __args [2] = new JniArgumentValue (skipSpecialFileCheck);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Handler for the four-flag overload; PPZZZZ_V lists four booleans after the two pointers.
        /// </summary>
        static Delegate GetSave_ZZZZHandler ()
        {
            if (cb_save_ZZZZ == null)
                cb_save_ZZZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZZZ_V) n_Save_ZZZZ);
            return cb_save_ZZZZ;
        }

        /// <summary>
        /// Adds upload as the fourth flag; the first three keep the meaning they have in the
        /// three-flag callback.
        /// </summary>
        static void n_Save_ZZZZ (IntPtr jnienv, IntPtr native__this, bool close, bool forceSave, bool skipSpecialFileCheck, bool upload)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Save (close, forceSave, skipSpecialFileCheck, upload);
        }
#pragma warning restore 0169

        /// <summary>
        /// The four-flag save overload. Its id ends in (ZZZZ)V, which is the only thing that tells
        /// it apart from the three-flag call.
        /// </summary>
        [Register ("save", "(ZZZZ)V", "GetSave_ZZZZHandler")]
        public virtual unsafe void Save (bool close, bool forceSave, bool skipSpecialFileCheck, bool upload)
        {
            const string __id = "save.(ZZZZ)V";
            try {
                // Four slots; upload goes last to match the fourth Z in the signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (close);
                __args [1] = new JniArgumentValue (forceSave);
                __args [2] = new JniArgumentValue (skipSpecialFileCheck);
                __args [3] = new JniArgumentValue (upload);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Uses the PP_L marshal type because this callback returns an object handle instead of
        /// void.
        /// </summary>
        static Delegate GetSaveCurrentPdfViewCtrlStateHandler ()
        {
            if (cb_saveCurrentPdfViewCtrlState == null)
                cb_saveCurrentPdfViewCtrlState = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_SaveCurrentPdfViewCtrlState);
            return cb_saveCurrentPdfViewCtrlState;
        }

        /// <summary>
        /// Returns a JNI handle to Java rather than a managed object, because values coming back
        /// across JNI have to be references.
        /// </summary>
        static IntPtr n_SaveCurrentPdfViewCtrlState (IntPtr jnienv, IntPtr native__this)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed result is turned into a new JNI local reference for Java to own; a null
            // result becomes a zero handle.
            return JNIEnv.ToLocalJniHandle (__this.SaveCurrentPdfViewCtrlState ());
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns a PdfViewCtrlTabInfo wrapper built from the object the Java method returns.
        /// </summary>
        [Register ("saveCurrentPdfViewCtrlState", "()Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;", "GetSaveCurrentPdfViewCtrlStateHandler")]
        protected virtual unsafe pdftron.PDF.Model.PdfViewCtrlTabInfo SaveCurrentPdfViewCtrlState ()
        {
            const string __id = "saveCurrentPdfViewCtrlState.()Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;";
            try {
                // InvokeVirtualObjectMethod returns a JniObjectReference that holds a local
                // reference to the Java result.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // TransferLocalRef gives that local reference to the new wrapper, which then
                // becomes responsible for releasing it. A null Java result gives null here.
                return global::Java.Lang.Object.GetObject<pdftron.PDF.Model.PdfViewCtrlTabInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the callback for saveExternalFile, which takes the two booleans close and
        /// forceSave.
        /// </summary>
        static Delegate GetSaveExternalFile_ZZHandler ()
        {
            if (cb_saveExternalFile_ZZ == null)
                cb_saveExternalFile_ZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZ_V) n_SaveExternalFile_ZZ);
            return cb_saveExternalFile_ZZ;
        }

        /// <summary>
        /// Forwards both flags, in order, to the managed SaveExternalFile.
        /// </summary>
        static void n_SaveExternalFile_ZZ (IntPtr jnienv, IntPtr native__this, bool close, bool forceSave)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SaveExternalFile (close, forceSave);
        }
#pragma warning restore 0169

        /// <summary>
        /// Public two-flag save for external files. Its argument layout matches SaveLocalFile; only
        /// the Java method name differs.
        /// </summary>
        [Register ("saveExternalFile", "(ZZ)V", "GetSaveExternalFile_ZZHandler")]
        public virtual unsafe void SaveExternalFile (bool close, bool forceSave)
        {
            const string __id = "saveExternalFile.(ZZ)V";
            try {
                // Two slots, close first and forceSave second, as the (ZZ)V signature requires.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (close);
                __args [1] = new JniArgumentValue (forceSave);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Handler for saveHelper, which like the four-flag save takes four booleans and so reuses
        /// the PPZZZZ_V delegate type.
        /// </summary>
        static Delegate GetSaveHelper_ZZZZHandler ()
        {
            if (cb_saveHelper_ZZZZ == null)
                cb_saveHelper_ZZZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZZZ_V) n_SaveHelper_ZZZZ);
            return cb_saveHelper_ZZZZ;
        }

        /// <summary>
        /// hasChangesSinceLastSave sits third, where the four-flag save has skipSpecialFileCheck,
        /// so the same delegate type carries flags with different meanings.
        /// </summary>
        static void n_SaveHelper_ZZZZ (IntPtr jnienv, IntPtr native__this, bool close, bool forceSave, bool hasChangesSinceLastSave, bool upload)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SaveHelper (close, forceSave, hasChangesSinceLastSave, upload);
        }
#pragma warning restore 0169

        /// <summary>
        /// Protected helper bound to the Java saveHelper. An override here catches calls from Java
        /// code as well as calls from C#.
        /// </summary>
        [Register ("saveHelper", "(ZZZZ)V", "GetSaveHelper_ZZZZHandler")]
        protected virtual unsafe void SaveHelper (bool close, bool forceSave, bool hasChangesSinceLastSave, bool upload)
        {
            const string __id = "saveHelper.(ZZZZ)V";
            try {
                // Slot order close, forceSave, hasChangesSinceLastSave, upload must follow the
                // Java declaration, because the booleans cannot be told apart by type.
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (close);
                __args [1] = new JniArgumentValue (forceSave);
                __args [2] = new JniArgumentValue (hasChangesSinceLastSave);
                __args [3] = new JniArgumentValue (upload);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the callback for saveLocalFile and its two boolean flags.
        /// </summary>
        static Delegate GetSaveLocalFile_ZZHandler ()
        {
            if (cb_saveLocalFile_ZZ == null)
                cb_saveLocalFile_ZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZ_V) n_SaveLocalFile_ZZ);
            return cb_saveLocalFile_ZZ;
        }

        /// <summary>
        /// Looks up the peer without taking ownership and forwards both flags.
        /// </summary>
        static void n_SaveLocalFile_ZZ (IntPtr jnienv, IntPtr native__this, bool close, bool forceSave)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SaveLocalFile (close, forceSave);
        }
#pragma warning restore 0169

        /// <summary>
        /// Bound to the Java saveLocalFile through the (ZZ)V signature in the id below.
        /// </summary>
        [Register ("saveLocalFile", "(ZZ)V", "GetSaveLocalFile_ZZHandler")]
        public virtual unsafe void SaveLocalFile (bool close, bool forceSave)
        {
            const string __id = "saveLocalFile.(ZZ)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (close);
                __args [1] = new JniArgumentValue (forceSave);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// The PPL_V marshal type covers the single SaveFolderWrapper object parameter.
        /// </summary>
        static Delegate GetSaveSpecialFile_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Handler ()
        {
            if (cb_saveSpecialFile_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_ == null)
                cb_saveSpecialFile_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SaveSpecialFile_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_);
            return cb_saveSpecialFile_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_;
        }

        /// <summary>
        /// Takes a borrowed handle to the folder wrapper along with the fragment's this handle.
        /// </summary>
        static void n_SaveSpecialFile_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_folderWrapper)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A zero folder handle gives a null SaveFolderWrapper, which is then passed to the
            // override as it is.
            PdfViewCtrlTabBaseFragment.SaveFolderWrapper folderWrapper = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment.SaveFolderWrapper> (native_folderWrapper, JniHandleOwnership.DoNotTransfer);
            __this.SaveSpecialFile (folderWrapper);
        }
#pragma warning restore 0169

        /// <summary>
        /// Protected virtual with a SaveFolderWrapper parameter, bound to the Java saveSpecialFile.
        /// </summary>
        [Register ("saveSpecialFile", "(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$SaveFolderWrapper;)V", "GetSaveSpecialFile_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Handler")]
        protected virtual unsafe void SaveSpecialFile (PdfViewCtrlTabBaseFragment.SaveFolderWrapper folderWrapper)
        {
            const string __id = "saveSpecialFile.(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$SaveFolderWrapper;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The null-conditional form has the same effect as the explicit null test in the
                // listener wrappers: a null folderWrapper becomes a zero handle.
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) folderWrapper)?.Handle ?? IntPtr.Zero);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the folder wrapper alive until the JNI call returns so its handle is not
                // released early.
                global::System.GC.KeepAlive (folderWrapper);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Parameterless void callback for sentToPrinterDialog.
        /// </summary>
        static Delegate GetSentToPrinterDialogHandler ()
        {
            if (cb_sentToPrinterDialog == null)
                cb_sentToPrinterDialog = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SentToPrinterDialog);
            return cb_sentToPrinterDialog;
        }

        /// <summary>
        /// Forwards a Java call of sentToPrinterDialog to the managed override.
        /// </summary>
        static void n_SentToPrinterDialog (IntPtr jnienv, IntPtr native__this)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SentToPrinterDialog ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Protected and takes no arguments; it only calls the Java method on this fragment.
        /// </summary>
        [Register ("sentToPrinterDialog", "()V", "GetSentToPrinterDialogHandler")]
        protected virtual unsafe void SentToPrinterDialog ()
        {
            const string __id = "sentToPrinterDialog.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the callback for setCanAddToTabInfo and its one boolean.
        /// </summary>
        static Delegate GetSetCanAddToTabInfo_ZHandler ()
        {
            if (cb_setCanAddToTabInfo_Z == null)
                cb_setCanAddToTabInfo_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCanAddToTabInfo_Z);
            return cb_setCanAddToTabInfo_Z;
        }

        /// <summary>
        /// enabled is passed through to the managed setter without change.
        /// </summary>
        static void n_SetCanAddToTabInfo_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetCanAddToTabInfo (enabled);
        }
#pragma warning restore 0169

        /// <summary>
        /// Public setter. The value goes straight into the single slot of a (Z)V call.
        /// </summary>
        [Register ("setCanAddToTabInfo", "(Z)V", "GetSetCanAddToTabInfo_ZHandler")]
        public virtual unsafe void SetCanAddToTabInfo (bool enabled)
        {
            const string __id = "setCanAddToTabInfo.(Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (enabled);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Parameterless callback; setColorModeChanged takes no value, so the PP_V delegate type is
        /// enough.
        /// </summary>
        static Delegate GetSetColorModeChangedHandler ()
        {
            if (cb_setColorModeChanged == null)
                cb_setColorModeChanged = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetColorModeChanged);
            return cb_setColorModeChanged;
        }

        /// <summary>
        /// Forwards to the managed SetColorModeChanged on the fragment's peer.
        /// </summary>
        static void n_SetColorModeChanged (IntPtr jnienv, IntPtr native__this)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetColorModeChanged ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Despite the setter-style name this passes no value; it only calls the Java method.
        /// </summary>
        [Register ("setColorModeChanged", "()V", "GetSetColorModeChangedHandler")]
        public virtual unsafe void SetColorModeChanged ()
        {
            const string __id = "setColorModeChanged.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// The PPIZ_V marshal type carries an int and then a boolean, the same order as the (IZ)V
        /// signature.
        /// </summary>
        static Delegate GetSetCurrentPageHelper_IZHandler ()
        {
            if (cb_setCurrentPageHelper_IZ == null)
                cb_setCurrentPageHelper_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetCurrentPageHelper_IZ);
            return cb_setCurrentPageHelper_IZ;
        }

        /// <summary>
        /// nextPageNum arrives as a C# int and setPDFViewCtrl as a bool, and both are forwarded in
        /// that order.
        /// </summary>
        static void n_SetCurrentPageHelper_IZ (IntPtr jnienv, IntPtr native__this, int nextPageNum, bool setPDFViewCtrl)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetCurrentPageHelper (nextPageNum, setPDFViewCtrl);
        }
#pragma warning restore 0169

        /// <summary>
        /// Public virtual wrapper for setCurrentPageHelper, taking a page number and a flag.
        /// </summary>
        [Register ("setCurrentPageHelper", "(IZ)V", "GetSetCurrentPageHelper_IZHandler")]
        public virtual unsafe void SetCurrentPageHelper (int nextPageNum, bool setPDFViewCtrl)
        {
            const string __id = "setCurrentPageHelper.(IZ)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // The int goes into the first slot as a JNI int and the bool into the second. For
                // example, page 3 with true is sent as (3, true), matching (IZ)V.
                __args [0] = new JniArgumentValue (nextPageNum);
                __args [1] = new JniArgumentValue (setPDFViewCtrl);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// A static Java method with an empty connector string, so no callback is registered and
        /// Java cannot route this call into managed code; subclasses cannot override it.
        /// </summary>
        [Register ("setDebug", "(Z)V", "")]
        public static unsafe void SetDebug (bool debug)
        {
            const string __id = "setDebug.(Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (debug);
                // The static member table calls the method on the Java class itself, so no
                // instance or this handle is involved.
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Parameterless callback for setHasWarnedAboutCanNotEditDuringConversion.
        /// </summary>
        static Delegate GetSetHasWarnedAboutCanNotEditDuringConversionHandler ()
        {
            if (cb_setHasWarnedAboutCanNotEditDuringConversion == null)
                cb_setHasWarnedAboutCanNotEditDuringConversion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetHasWarnedAboutCanNotEditDuringConversion);
            return cb_setHasWarnedAboutCanNotEditDuringConversion;
        }

        /// <summary>
        /// Forwards the Java call to the managed override without arguments.
        /// </summary>
        static void n_SetHasWarnedAboutCanNotEditDuringConversion (IntPtr jnienv, IntPtr native__this)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetHasWarnedAboutCanNotEditDuringConversion ();
        }
#pragma warning restore 0169

        /// <summary>
        /// No arguments; the call just runs the Java method on this fragment.
        /// </summary>
        [Register ("setHasWarnedAboutCanNotEditDuringConversion", "()V", "GetSetHasWarnedAboutCanNotEditDuringConversionHandler")]
        public virtual unsafe void SetHasWarnedAboutCanNotEditDuringConversion ()
        {
            const string __id = "setHasWarnedAboutCanNotEditDuringConversion.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Parameterless callback for setSavedAndClosedShown, using the PP_V delegate type.
        /// </summary>
        static Delegate GetSetSavedAndClosedShownHandler ()
        {
            if (cb_setSavedAndClosedShown == null)
                cb_setSavedAndClosedShown = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetSavedAndClosedShown);
            return cb_setSavedAndClosedShown;
        }

        /// <summary>
        /// Looks up the peer and calls its SetSavedAndClosedShown override.
        /// </summary>
        static void n_SetSavedAndClosedShown (IntPtr jnienv, IntPtr native__this)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetSavedAndClosedShown ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Public and parameterless; it only calls the Java setSavedAndClosedShown.
        /// </summary>
        [Register ("setSavedAndClosedShown", "()V", "GetSetSavedAndClosedShownHandler")]
        public virtual unsafe void SetSavedAndClosedShown ()
        {
            const string __id = "setSavedAndClosedShown.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the callback for setSavingEnabled and its boolean argument.
        /// </summary>
        static Delegate GetSetSavingEnabled_ZHandler ()
        {
            if (cb_setSavingEnabled_Z == null)
                cb_setSavingEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSavingEnabled_Z);
            return cb_setSavingEnabled_Z;
        }

        /// <summary>
        /// enabled is forwarded unchanged to the managed SetSavingEnabled.
        /// </summary>
        static void n_SetSavingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetSavingEnabled (enabled);
        }
#pragma warning restore 0169

        /// <summary>
        /// Public setter bound to the Java setSavingEnabled through (Z)V.
        /// </summary>
        [Register ("setSavingEnabled", "(Z)V", "GetSetSavingEnabled_ZHandler")]
        public virtual unsafe void SetSavingEnabled (bool enabled)
        {
            const string __id = "setSavingEnabled.(Z)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The boolean is copied into the single slot; there is no object to keep alive
                // afterwards.
                __args [0] = new JniArgumentValue (enabled);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the callback for setSearchMatchCase, which takes one boolean.
        /// </summary>
        static Delegate GetSetSearchMatchCase_ZHandler ()
        {
            if (cb_setSearchMatchCase_Z == null)
                cb_setSearchMatchCase_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSearchMatchCase_Z);
            return cb_setSearchMatchCase_Z;
        }

        /// <summary>
        /// Receives matchCase as a C# bool and forwards it to the managed SetSearchMatchCase on the
        /// peer.
        /// </summary>
        static void n_SetSearchMatchCase_Z (IntPtr jnienv, IntPtr native__this, bool matchCase)
        {
            PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetSearchMatchCase (matchCase);
        }
#pragma warning restore 0169
    }
}
