/*
 * Exposes Java viewer and annotation callbacks of the fragment as overridable C# methods. Each
 * callback is bound in three parts: a public virtual method that calls the Java method through
 * _members using a "name.signature" id, a static getter that lazily creates and caches a delegate,
 * and a static n_ method that Java invokes through that delegate. The n_ method wraps raw JNI
 * handles as managed objects and calls the virtual method, so a C# override runs when Java raises
 * the event. Arguments cross as handles, copied arrays or converted maps, and any local reference
 * a call creates is deleted afterwards.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls
{
    /// <summary>
    /// A base for our fragments containing PDFViewCtrl.
    /// </summary>
    [global::Android.Runtime.Register ("com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment", DoNotGenerateAcw=true)]
    public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, global::NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener
    {
        #region Rendering Events

        /// <summary>
        /// Holds the delegate that native code calls for onDocumentLoaded. It is created once, on
        /// first request, and this static field keeps it reachable, so the garbage collector cannot
        /// reclaim a delegate that Java still points at.
        /// </summary>
        private static Delegate cb_onDocumentLoaded;

        /// <summary>
        /// Subclasses should implement this method to handle handling after a document is
        /// loaded. Derived classes should first call this method and then continue with
        /// the rest of their own implementation.
        /// </summary>
        [Register ("onDocumentLoaded", "()V", "GetOnDocumentLoadedHandler")]
        public virtual unsafe void OnDocumentLoaded ()
        {
            // The id joins the Java method name to its JNI signature. "()V" means no parameters
            // and a void return. The lookup finds the Java method by this exact text, so it must
            // match the Java declaration and the Register attribute above.
            const string __id = "onDocumentLoaded.()V";
            // The finally block is empty because a call with no arguments has no wrapper to keep
            // alive and no local reference to release.
            try {
                // Null is a valid argument pointer here because the signature takes no arguments.
                // When the runtime type is a C# subclass, InvokeVirtualVoidMethod calls the
                // declared Java method non-virtually. That lets an override call base, as the
                // summary asks, without dispatching back into itself.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// The Register attribute names this getter. The runtime calls it when it registers the
        /// Java native method for a C# type that overrides OnDocumentLoaded, and it returns the
        /// cached delegate, so every registration shares one instance.
        /// </summary>
        private static Delegate GetOnDocumentLoadedHandler ()
        {
            // The first request creates the delegate. JNINativeWrapper.CreateDelegate wraps
            // n_OnDocumentLoaded so that a managed exception is handled at the JNI boundary
            // instead of unwinding through Java frames.
            if (cb_onDocumentLoaded == null)
                cb_onDocumentLoaded = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDocumentLoaded);
            // Later requests skip creation and return the same delegate.
            return cb_onDocumentLoaded;
        }

        /// <summary>
        /// Entry point from Java. jnienv is the calling thread's JNI environment, and native__this
        /// is the Java fragment the event fired on.
        /// </summary>
        private static void n_OnDocumentLoaded (IntPtr jnienv, IntPtr native__this)
        {
            // Looks up the managed peer of the Java object. DoNotTransfer leaves the reference
            // owned by the JNI caller, so this method must not release it.
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Virtual dispatch reaches the most derived C# override, if there is one. Otherwise
            // the call goes back to Java through the forwarding method above.
            __this.OnDocumentLoaded ();
        }
        #endregion

        #region Document Modification 

        /// <summary>
        /// Cached native delegate for onDocPagesModified, created on first request like the other
        /// cb_ fields.
        /// </summary>
        private static Delegate cb_onDocPagesModified;

        /// <summary>
        /// Subclasses should implement this method to handle handling after new
        /// pages are added or removed. Derived classes should first call this method and
        /// then continue with the rest of their own implementation.
        /// </summary>
        [Register ("onDocPagesModified", "()V", "GetOnDocPagesModifiedHandler")]
        public virtual unsafe void OnDocPagesModified ()
        {
            // "()V" again means no parameters and a void return, so no argument buffer is built
            // for this call.
            const string __id = "onDocPagesModified.()V";
            try {
                // A base call from an override lands in the Java implementation, which is the step
                // the summary asks derived classes to run before their own logic.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Getter named in the Register attribute. It is used only when a C# subclass overrides
        /// OnDocPagesModified and Java needs a native entry point for it.
        /// </summary>
        private static Delegate GetOnDocPagesModifiedHandler ()
        {
            // The delegate is created lazily, so types that never override this callback never
            // allocate it.
            if (cb_onDocPagesModified == null)
                cb_onDocPagesModified = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDocPagesModified);
            return cb_onDocPagesModified;
        }

        /// <summary>
        /// Java entry point for onDocPagesModified. It carries no payload beyond the target
        /// fragment.
        /// </summary>
        private static void n_OnDocPagesModified (IntPtr jnienv, IntPtr native__this)
        {
            // Resolves the managed fragment without taking ownership of the JNI reference.
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Runs the override, or forwards to Java when there is none.
            __this.OnDocPagesModified ();
        }

        /// <summary>
        /// Cached delegate for the array-taking onAddNewPages callback. Its Action type has three
        /// IntPtr parameters, and the third is the Java Page[] handle.
        /// </summary>
        private static Delegate cb_onAddNewPages_arrayLcom_pdftron_pdf_Page_;
        /// <summary>
        /// This triggers when new pages are added. NOTE: please use <see cref="OnDocPagesModified"><c>OnDocPagesModified</c></see>
        /// to handle both new pages and removed pages.
        /// </summary>
        /// <param name="pages"></param>
        [Register ("onAddNewPages", "([Lcom/pdftron/pdf/Page;)V", "GetOnAddNewPages_arrayLcom_pdftron_pdf_Page_Handler")]
        public virtual unsafe void OnAddNewPages (global::pdftronprivate.PDF.Page[] pages)
        {
            // "[Lcom/pdftron/pdf/Page;" is the JNI form of a Page array, so the signature reads as
            // one Page[] parameter with a void return.
            const string __id = "onAddNewPages.([Lcom/pdftron/pdf/Page;)V";
            // Builds a Java array holding the handles of the managed pages. This happens before
            // the try so that the finally block can copy back and release it.
            IntPtr native_pages = global::Android.Runtime.JNIEnv.NewArray (pages);
            try {
                // One slot, because the Java method takes exactly one argument. The slots live on
                // the stack, so a call makes no heap allocation for its arguments.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The argument is the Java array's handle, not the managed array itself.
                __args [0] = new JniArgumentValue (native_pages);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // The copy-back and release run only when a managed array was passed in. With null
                // pages there is no managed array to copy into.
                if (pages != null) {
                    // Copies the Java array's elements back into the managed array, so any element
                    // the Java side replaced is visible to the caller once the call returns.
                    global::Android.Runtime.JNIEnv.CopyArray (native_pages, pages);
                    // Frees the local reference made by NewArray. Otherwise each call would keep a
                    // slot in the thread's local reference table until the native frame returns.
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pages);
                }
                // Keeps the managed array and the page wrappers it holds reachable until the Java
                // call has finished.
                GC.KeepAlive (pages);
            }
        }

        /// <summary>
        /// Getter named in the Register attribute for onAddNewPages. It returns the one cached
        /// delegate.
        /// </summary>
        private static Delegate GetOnAddNewPages_arrayLcom_pdftron_pdf_Page_Handler ()
        {
            // The cast to Action<IntPtr, IntPtr, IntPtr> must match
            // n_OnAddNewPages_arrayLcom_pdftron_pdf_Page_'s parameter list, which is environment,
            // target and array handle.
            if (cb_onAddNewPages_arrayLcom_pdftron_pdf_Page_ == null)
                cb_onAddNewPages_arrayLcom_pdftron_pdf_Page_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAddNewPages_arrayLcom_pdftron_pdf_Page_);
            return cb_onAddNewPages_arrayLcom_pdftron_pdf_Page_;
        }

        /// <summary>
        /// Java entry point for onAddNewPages. native_pages is a handle to the Java Page[] array.
        /// </summary>
        private static void n_OnAddNewPages_arrayLcom_pdftron_pdf_Page_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pages)
        {
            // Resolves the managed fragment the callback targets.
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Builds a managed Page[] from the Java array without taking ownership of the array
            // reference. The cast is needed because GetArray returns an untyped Array.
            global::pdftronprivate.PDF.Page[] pages = (global::pdftronprivate.PDF.Page[]) global::Android.Runtime.JNIEnv.GetArray (native_pages, JniHandleOwnership.DoNotTransfer, typeof (global::pdftronprivate.PDF.Page));
            // Runs the override with the managed copy of the pages.
            __this.OnAddNewPages (pages);
            // After the override returns, its changes to the array's elements are written back to
            // the Java array so the Java caller sees them. A null array skips this step.
            if (pages != null)
                global::Android.Runtime.JNIEnv.CopyArray (pages, native_pages);
        }

        #endregion

        #region Annotation Modification

        /// <summary>
        /// Cached delegate for onAnnotationSelected, whose Java method takes an Annot and an int
        /// page number.
        /// </summary>
        private static Delegate cb_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I;

        /// <summary>
        /// In "(Lcom/pdftron/pdf/Annot;I)V", "L...;" marks an object of that class and "I" marks a
        /// Java int. The binding is therefore to a method taking (Annot, int) and returning void.
        /// </summary>
        [Register ("onAnnotationSelected", "(Lcom/pdftron/pdf/Annot;I)V", "GetOnAnnotationSelected_Lcom_pdftron_pdf_Annot_IHandler")]
        public virtual unsafe void OnAnnotationSelected (global::pdftronprivate.PDF.Annot annot, int pageNum)
        {
            // The id repeats the signature from the attribute and must stay identical to it.
            const string __id = "onAnnotationSelected.(Lcom/pdftron/pdf/Annot;I)V";
            try {
                // Two slots, one for each Java parameter, in declaration order.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null annotation is sent as a zero handle, which Java receives as null.
                // Otherwise the wrapper's existing handle is passed, so no new Java object is
                // made.
                __args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
                // The page number is passed as a plain Java int, with no range check here.
                __args [1] = new JniArgumentValue (pageNum);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the annotation wrapper alive through the call so its handle stays valid
                // while Java uses it.
                GC.KeepAlive (annot);
            }
        }

        /// <summary>
        /// Getter for the onAnnotationSelected delegate, used when an override is registered.
        /// </summary>
        private static Delegate GetOnAnnotationSelected_Lcom_pdftron_pdf_Annot_IHandler ()
        {
            // Action<IntPtr, IntPtr, IntPtr, int> mirrors the native method: environment, target,
            // annotation handle and page number.
            if (cb_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I == null)
                cb_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnAnnotationSelected_Lcom_pdftron_pdf_Annot_I);
            return cb_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I;
        }

        /// <summary>
        /// The Java int arrives as a plain C# int, so only the object handles need wrapping.
        /// </summary>
        private static void n_OnAnnotationSelected_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum)
        {
            // Resolves the managed fragment without taking ownership.
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the annotation handle as an Annot without taking ownership of its reference.
            global::pdftronprivate.PDF.Annot annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
            // Passes the wrapped annotation and page number to the override.
            __this.OnAnnotationSelected (annot, pageNum);
        }

        /// <summary>
        /// Cached delegate for onAnnotationUnselected. The callback takes no arguments, so its
        /// Action has only the environment and target pointers.
        /// </summary>
        static Delegate cb_onAnnotationUnselected;

        [Register ("onAnnotationUnselected", "()V", "GetOnAnnotationUnselectedHandler")]
        public virtual unsafe void OnAnnotationUnselected ()
        {
            // "()V": no parameters and a void return.
            const string __id = "onAnnotationUnselected.()V";
            try {
                // Forwards to the Java implementation with no arguments.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Getter named in the Register attribute for onAnnotationUnselected.
        /// </summary>
        private static Delegate GetOnAnnotationUnselectedHandler ()
        {
            if (cb_onAnnotationUnselected == null)
                cb_onAnnotationUnselected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAnnotationUnselected);
            return cb_onAnnotationUnselected;
        }

        /// <summary>
        /// Java entry point that just resolves the fragment and runs the virtual method.
        /// </summary>
        private static void n_OnAnnotationUnselected (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnAnnotationUnselected ();
        }

        /// <summary>
        /// Cached delegate for onAnnotationAction, which takes no parameters.
        /// </summary>
        static Delegate cb_onAnnotationAction;

        [Register ("onAnnotationAction", "()V", "GetOnAnnotationActionHandler")]
        public virtual unsafe void OnAnnotationAction ()
        {
            // The id must match the Register attribute's name and signature.
            const string __id = "onAnnotationAction.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Returns the one cached onAnnotationAction delegate, creating it on first use.
        /// </summary>
        private static Delegate GetOnAnnotationActionHandler ()
        {
            if (cb_onAnnotationAction == null)
                cb_onAnnotationAction = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAnnotationAction);
            return cb_onAnnotationAction;
        }

        /// <summary>
        /// Native entry point for onAnnotationAction.
        /// </summary>
        private static void n_OnAnnotationAction (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnAnnotationAction ();
        }

        /// <summary>
        /// Cached delegate for onBookmarkModified, which takes no parameters.
        /// </summary>
        static Delegate cb_onBookmarkModified;

        [Register ("onBookmarkModified", "()V", "GetOnBookmarkModifiedHandler")]
        public virtual unsafe void OnBookmarkModified ()
        {
            // The id pairs the Java name with "()V".
            const string __id = "onBookmarkModified.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Returns the one cached onBookmarkModified delegate.
        /// </summary>
        private static Delegate GetOnBookmarkModifiedHandler ()
        {
            if (cb_onBookmarkModified == null)
                cb_onBookmarkModified = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnBookmarkModified);
            return cb_onBookmarkModified;
        }

        /// <summary>
        /// Native entry point for onBookmarkModified. The fragment is the only thing it resolves.
        /// </summary>
        private static void n_OnBookmarkModified (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnBookmarkModified ();
        }

        /// <summary>
        /// Cached delegate for onChangePointerIcon, which carries an Android PointerIcon.
        /// </summary>
        static Delegate cb_onChangePointerIcon_Landroid_view_PointerIcon_;

        /// <summary>
        /// "Landroid/view/PointerIcon;" is the JNI name of the platform PointerIcon class.
        /// </summary>
        [Register ("onChangePointerIcon", "(Landroid/view/PointerIcon;)V", "GetOnChangePointerIcon_Landroid_view_PointerIcon_Handler")]
        public virtual unsafe void OnChangePointerIcon (global::Android.Views.PointerIcon pointerIcon)
        {
            const string __id = "onChangePointerIcon.(Landroid/view/PointerIcon;)V";
            try {
                // One slot, for the single PointerIcon argument.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The same rule as for other object parameters applies: null becomes a zero
                // handle, and otherwise the wrapper's handle is passed.
                __args [0] = new JniArgumentValue ((pointerIcon == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pointerIcon).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the PointerIcon wrapper alive until Java has returned.
                GC.KeepAlive (pointerIcon);
            }
        }

        /// <summary>
        /// Getter for the onChangePointerIcon delegate.
        /// </summary>
        private static Delegate GetOnChangePointerIcon_Landroid_view_PointerIcon_Handler ()
        {
            // Three IntPtr parameters: environment, target and pointer icon handle.
            if (cb_onChangePointerIcon_Landroid_view_PointerIcon_ == null)
                cb_onChangePointerIcon_Landroid_view_PointerIcon_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnChangePointerIcon_Landroid_view_PointerIcon_);
            return cb_onChangePointerIcon_Landroid_view_PointerIcon_;
        }

        /// <summary>
        /// Native entry point for onChangePointerIcon.
        /// </summary>
        private static void n_OnChangePointerIcon_Landroid_view_PointerIcon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pointerIcon)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the handle as the platform PointerIcon binding type without taking ownership.
            global::Android.Views.PointerIcon pointerIcon = global::Java.Lang.Object.GetObject<global::Android.Views.PointerIcon> (native_pointerIcon, JniHandleOwnership.DoNotTransfer);
            __this.OnChangePointerIcon (pointerIcon);
        }

        /// <summary>
        /// Cached delegate for onAllAnnotationsRemoved, which takes no parameters.
        /// </summary>
        static Delegate cb_onAllAnnotationsRemoved;

        [Register ("onAllAnnotationsRemoved", "()V", "GetOnAllAnnotationsRemovedHandler")]
        public virtual unsafe void OnAllAnnotationsRemoved ()
        {
            // "()V": no parameters, void return.
            const string __id = "onAllAnnotationsRemoved.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Returns the cached onAllAnnotationsRemoved delegate.
        /// </summary>
        private static Delegate GetOnAllAnnotationsRemovedHandler ()
        {
            if (cb_onAllAnnotationsRemoved == null)
                cb_onAllAnnotationsRemoved = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAllAnnotationsRemoved);
            return cb_onAllAnnotationsRemoved;
        }

        /// <summary>
        /// Native entry point for onAllAnnotationsRemoved.
        /// </summary>
        private static void n_OnAllAnnotationsRemoved (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnAllAnnotationsRemoved ();
        }

        /// <summary>
        /// Cached delegate for onAnnotationsAdded, whose argument is a java.util.Map from
        /// annotations to boxed Integer values.
        /// </summary>
        static Delegate cb_onAnnotationsAdded_Ljava_util_Map_;

        [Register ("onAnnotationsAdded", "(Ljava/util/Map;)V", "GetOnAnnotationsAdded_Ljava_util_Map_Handler")]
        public virtual unsafe void OnAnnotationsAdded (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
        {
            // "(Ljava/util/Map;)V" declares one raw Map parameter. The Annot and Integer type
            // arguments exist only on the C# side.
            const string __id = "onAnnotationsAdded.(Ljava/util/Map;)V";
            // Converts the managed dictionary into a local JNI reference to a Java Map before the
            // call, because Java receives a Map and not the C# dictionary object.
            IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The map handle is the only argument.
                __args [0] = new JniArgumentValue (native_annots);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Deletes the local map reference after every call, including when the Java call
                // throws, so repeated events do not fill the local reference table.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
                // Keeps the managed dictionary reachable until the call has completed.
                GC.KeepAlive (annots);
            }
        }

        /// <summary>
        /// Getter for the onAnnotationsAdded delegate.
        /// </summary>
        private static Delegate GetOnAnnotationsAdded_Ljava_util_Map_Handler ()
        {
            if (cb_onAnnotationsAdded_Ljava_util_Map_ == null)
                cb_onAnnotationsAdded_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnnotationsAdded_Ljava_util_Map_);
            return cb_onAnnotationsAdded_Ljava_util_Map_;
        }

        /// <summary>
        /// Native entry point for onAnnotationsAdded. native_annots is a handle to the Java Map.
        /// </summary>
        private static void n_OnAnnotationsAdded_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming Java map as an IDictionary keyed by Annot with Integer values,
            // without taking ownership of the handle.
            global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
            // Passes the wrapped map to the override.
            __this.OnAnnotationsAdded (annots);
        }

        /// <summary>
        /// Cached delegate for onAnnotationsModified, which takes a map and an extra Bundle, so its
        /// Action has four IntPtr parameters.
        /// </summary>
        static Delegate cb_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_;

        /// <summary>
        /// The signature lists a Map and then a Bundle, in that order.
        /// </summary>
        [Register ("onAnnotationsModified", "(Ljava/util/Map;Landroid/os/Bundle;)V", "GetOnAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_Handler")]
        public virtual unsafe void OnAnnotationsModified (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots, global::Android.OS.Bundle extra)
        {
            // The id must list the parameter types in the same order as the signature.
            const string __id = "onAnnotationsModified.(Ljava/util/Map;Landroid/os/Bundle;)V";
            // The map is converted to a local reference here, while the Bundle below only passes
            // the handle its wrapper already has.
            IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
            try {
                // Two slots: the map handle, then the Bundle handle.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_annots);
                // A null Bundle is sent as a zero handle.
                __args [1] = new JniArgumentValue ((extra == null) ? IntPtr.Zero : ((global::Java.Lang.Object) extra).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Only the map reference is deleted, because only it was created for this call.
                // The Bundle's handle belongs to its wrapper.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
                // Keeps the dictionary reachable through the call.
                GC.KeepAlive (annots);
                // Keeps the Bundle wrapper reachable through the call.
                GC.KeepAlive (extra);
            }
        }

        /// <summary>
        /// Getter for the onAnnotationsModified delegate.
        /// </summary>
        private static Delegate GetOnAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_Handler ()
        {
            if (cb_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_ == null)
                cb_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_);
            return cb_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_;
        }

        /// <summary>
        /// Native entry point that receives both the map and the Bundle handles.
        /// </summary>
        private static void n_OnAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots, IntPtr native_extra)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the Java map without taking ownership.
            global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
            // Wraps the Bundle handle as a managed Bundle.
            global::Android.OS.Bundle extra = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_extra, JniHandleOwnership.DoNotTransfer);
            // Passes both to the override, in the Java parameter order.
            __this.OnAnnotationsModified (annots, extra);
        }

        /// <summary>
        /// Cached delegate for onAnnotationsPreModify, which takes a single Java Map.
        /// </summary>
        static Delegate cb_onAnnotationsPreModify_Ljava_util_Map_;

        [Register ("onAnnotationsPreModify", "(Ljava/util/Map;)V", "GetOnAnnotationsPreModify_Ljava_util_Map_Handler")]
        public virtual unsafe void OnAnnotationsPreModify (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
        {
            const string __id = "onAnnotationsPreModify.(Ljava/util/Map;)V";
            // The local Map reference made here is released in the finally block.
            IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_annots);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Releases the local reference whether or not the Java call threw.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
                GC.KeepAlive (annots);
            }
        }

        /// <summary>
        /// Getter for the onAnnotationsPreModify delegate.
        /// </summary>
        private static Delegate GetOnAnnotationsPreModify_Ljava_util_Map_Handler ()
        {
            if (cb_onAnnotationsPreModify_Ljava_util_Map_ == null)
                cb_onAnnotationsPreModify_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnnotationsPreModify_Ljava_util_Map_);
            return cb_onAnnotationsPreModify_Ljava_util_Map_;
        }

        /// <summary>
        /// Native entry point for onAnnotationsPreModify.
        /// </summary>
        private static void n_OnAnnotationsPreModify_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming map as an IDictionary.
            global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
            __this.OnAnnotationsPreModify (annots);
        }

        /// <summary>
        /// Cached delegate for onAnnotationsPreRemove, which takes a single Java Map.
        /// </summary>
        static Delegate cb_onAnnotationsPreRemove_Ljava_util_Map_;

        [Register ("onAnnotationsPreRemove", "(Ljava/util/Map;)V", "GetOnAnnotationsPreRemove_Ljava_util_Map_Handler")]
        public virtual unsafe void OnAnnotationsPreRemove (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
        {
            const string __id = "onAnnotationsPreRemove.(Ljava/util/Map;)V";
            // Converts the dictionary to a local Java Map reference for this one call.
            IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_annots);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Deletes the local map reference after the call.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
                GC.KeepAlive (annots);
            }
        }

        /// <summary>
        /// Getter for the onAnnotationsPreRemove delegate.
        /// </summary>
        private static Delegate GetOnAnnotationsPreRemove_Ljava_util_Map_Handler ()
        {
            if (cb_onAnnotationsPreRemove_Ljava_util_Map_ == null)
                cb_onAnnotationsPreRemove_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnnotationsPreRemove_Ljava_util_Map_);
            return cb_onAnnotationsPreRemove_Ljava_util_Map_;
        }

        /// <summary>
        /// Native entry point for onAnnotationsPreRemove.
        /// </summary>
        private static void n_OnAnnotationsPreRemove_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the map without taking ownership.
            global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
            __this.OnAnnotationsPreRemove (annots);
        }

        /// <summary>
        /// Cached delegate for onAnnotationsRemoved, which takes a single Java Map.
        /// </summary>
        static Delegate cb_onAnnotationsRemoved_Ljava_util_Map_;

        [Register ("onAnnotationsRemoved", "(Ljava/util/Map;)V", "GetOnAnnotationsRemoved_Ljava_util_Map_Handler")]
        public virtual unsafe void OnAnnotationsRemoved (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
        {
            const string __id = "onAnnotationsRemoved.(Ljava/util/Map;)V";
            // The dictionary is converted before the try so that the finally block can always
            // delete the reference.
            IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_annots);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Deletes the local reference created by ToLocalJniHandle.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
                GC.KeepAlive (annots);
            }
        }

        /// <summary>
        /// Getter for the onAnnotationsRemoved delegate.
        /// </summary>
        private static Delegate GetOnAnnotationsRemoved_Ljava_util_Map_Handler ()
        {
            if (cb_onAnnotationsRemoved_Ljava_util_Map_ == null)
                cb_onAnnotationsRemoved_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnnotationsRemoved_Ljava_util_Map_);
            return cb_onAnnotationsRemoved_Ljava_util_Map_;
        }

        /// <summary>
        /// Native entry point for onAnnotationsRemoved.
        /// </summary>
        private static void n_OnAnnotationsRemoved_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the Java map as the managed dictionary type the override expects.
            global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
            __this.OnAnnotationsRemoved (annots);
        }

        /// <summary>
        /// Cached delegate for onAnnotationsRemovedOnPage, which takes only an int page number.
        /// </summary>
        static Delegate cb_onAnnotationsRemovedOnPage_I;

        /// <summary>
        /// "(I)V": one Java int parameter and a void return.
        /// </summary>
        [Register ("onAnnotationsRemovedOnPage", "(I)V", "GetOnAnnotationsRemovedOnPage_IHandler")]
        public virtual unsafe void OnAnnotationsRemovedOnPage (int pageNum)
        {
            const string __id = "onAnnotationsRemovedOnPage.(I)V";
            // No try/finally is needed here. The single argument is a primitive int, so there is
            // no wrapper to keep alive and no local reference to delete.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (pageNum);
            // Forwards the page number to the Java implementation.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Getter for the onAnnotationsRemovedOnPage delegate.
        /// </summary>
        private static Delegate GetOnAnnotationsRemovedOnPage_IHandler ()
        {
            // Action<IntPtr, IntPtr, int> mirrors the native method: environment, target and page
            // number.
            if (cb_onAnnotationsRemovedOnPage_I == null)
                cb_onAnnotationsRemovedOnPage_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnAnnotationsRemovedOnPage_I);
            return cb_onAnnotationsRemovedOnPage_I;
        }

        /// <summary>
        /// Native entry point. The page number needs no conversion.
        /// </summary>
        private static void n_OnAnnotationsRemovedOnPage_I (IntPtr jnienv, IntPtr native__this, int pageNum)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnAnnotationsRemovedOnPage (pageNum);
        }

        #endregion

        #region Conversion Modification

        /// <summary>
        /// Cached delegate for onConversionEvent, which takes a conversion state object and a page
        /// count.
        /// </summary>
        private static Delegate cb_onConversionEvent_Lcom_pdftron_pdf_PDFViewCtrl_ConversionState_I;

        /// <summary>
        /// "PDFViewCtrl$ConversionState" is the JNI name of the nested ConversionState class, and
        /// the trailing "I" is the int page count.
        /// </summary>
        [Register ("onConversionEvent", "(Lcom/pdftron/pdf/PDFViewCtrl$ConversionState;I)V", "GetOnConversionEvent_Lcom_pdftron_pdf_PDFViewCtrl_ConversionState_IHandler")]
        public virtual unsafe void OnConversionEvent (global::pdftronprivate.PDF.PDFViewCtrl.ConversionState state, int totalPagesConverted)
        {
            const string __id = "onConversionEvent.(Lcom/pdftron/pdf/PDFViewCtrl$ConversionState;I)V";
            try {
                // Two slots: the state handle and the converted page count.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null state is sent as a zero handle. Otherwise the wrapper's existing handle
                // is passed.
                __args [0] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
                // The count is passed as a Java int, unchecked.
                __args [1] = new JniArgumentValue (totalPagesConverted);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the state wrapper alive until the Java call returns.
                GC.KeepAlive (state);
            }
        }

        /// <summary>
        /// Getter for the onConversionEvent delegate.
        /// </summary>
        private static Delegate GetOnConversionEvent_Lcom_pdftron_pdf_PDFViewCtrl_ConversionState_IHandler ()
        {
            // The Action type's IntPtr and int parameters follow the Java signature's object and
            // int.
            if (cb_onConversionEvent_Lcom_pdftron_pdf_PDFViewCtrl_ConversionState_I == null)
                cb_onConversionEvent_Lcom_pdftron_pdf_PDFViewCtrl_ConversionState_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnConversionEvent_Lcom_pdftron_pdf_PDFViewCtrl_ConversionState_I);
            return cb_onConversionEvent_Lcom_pdftron_pdf_PDFViewCtrl_ConversionState_I;
        }

        /// <summary>
        /// Native entry point for onConversionEvent.
        /// </summary>
        private static void n_OnConversionEvent_Lcom_pdftron_pdf_PDFViewCtrl_ConversionState_I (IntPtr jnienv, IntPtr native__this, IntPtr native_state, int totalPagesConverted)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the state handle as the bound ConversionState type without taking ownership.
            global::pdftronprivate.PDF.PDFViewCtrl.ConversionState state = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.ConversionState> (native_state, JniHandleOwnership.DoNotTransfer);
            // Passes the state and count to the override.
            __this.OnConversionEvent (state, totalPagesConverted);
        }

        #endregion

        #region Progress Indicator

        /// <summary>
        /// Cached delegate for onAddProgressIndicator, which takes no parameters.
        /// </summary>
        static Delegate cb_onAddProgressIndicator;

        [Register ("onAddProgressIndicator", "()V", "GetOnAddProgressIndicatorHandler")]
        public virtual unsafe void OnAddProgressIndicator ()
        {
            // "()V": no parameters, void return.
            const string __id = "onAddProgressIndicator.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Getter for the onAddProgressIndicator delegate.
        /// </summary>
        private static Delegate GetOnAddProgressIndicatorHandler ()
        {
            if (cb_onAddProgressIndicator == null)
                cb_onAddProgressIndicator = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAddProgressIndicator);
            return cb_onAddProgressIndicator;
        }

        /// <summary>
        /// Native entry point for onAddProgressIndicator.
        /// </summary>
        private static void n_OnAddProgressIndicator (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnAddProgressIndicator ();
        }
        #endregion

        #region Page Selection Modification 
        /// <summary>
        /// Cached delegate for onDeleteCurrentPage, which takes no parameters.
        /// </summary>
        static Delegate cb_onDeleteCurrentPage;

        [Register ("onDeleteCurrentPage", "()V", "GetOnDeleteCurrentPageHandler")]
        public virtual unsafe void OnDeleteCurrentPage ()
        {
            // The id pairs the Java name with "()V".
            const string __id = "onDeleteCurrentPage.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Getter for the onDeleteCurrentPage delegate, created on first use.
        /// </summary>
        private static Delegate GetOnDeleteCurrentPageHandler ()
        {
            if (cb_onDeleteCurrentPage == null)
                cb_onDeleteCurrentPage = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDeleteCurrentPage);
            return cb_onDeleteCurrentPage;
        }

        /// <summary>
        /// Native entry point for onDeleteCurrentPage. It resolves the fragment and runs the
        /// virtual method.
        /// </summary>
        private static void n_OnDeleteCurrentPage (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnDeleteCurrentPage ();
        }
        #endregion
    }
}
