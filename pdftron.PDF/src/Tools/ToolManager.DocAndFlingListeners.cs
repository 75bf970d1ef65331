/*
 * Connects three Java listener interfaces of the tool manager (document modification, text
 * modification and pre-fling) to .NET in both directions. Each invoker class wraps a Java object
 * that implements one interface. Its public methods call the matching Java method over JNI,
 * looking up the method ID on first use and caching it. Its static Get…Handler methods build
 * delegates over n_ methods, which find the managed object behind an incoming handle and call it.
 * Each implementor class is a Java-visible object whose interface methods raise C# handler fields
 * with a fixed sender, carrying arguments in the EventArgs types at the end. An invoker holds a
 * global reference to its object's class from construction until Dispose, and every method ID is
 * resolved against that reference.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Interop;
using pdftron.PDF.Config;
using pdftronprivate.PDF;
using Java.Lang;
using Android.Util;
using pdftron.SDF;
using pdftron.PDF.Annots;
using pdftron.PDF;
using pdftron.Common;
using pdftron.Filters;
using Android.App;
using pdftron.Crypto;
using static pdftron.PDF.Tools.ToolManager;
using Android.Graphics;
using pdftron.PDF.Utils;
using Android.Widget;

namespace pdftron.PDF.Tools
{
    public partial class ToolManager : Java.Lang.Object, pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, pdftronprivate.PDF.PDFViewCtrl.IToolManager
    {
        #region Interface PdfDocModificationListener
        [global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$PdfDocModificationListener", DoNotGenerateAcw=true)]
        internal partial class IPdfDocModificationListenerInvoker : global::Java.Lang.Object, IPdfDocModificationListener {

            /// <summary>
            /// Shared by every instance, this pairs the Java interface name used in JNI lookups
            /// with this managed invoker type.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$PdfDocModificationListener", typeof (IPdfDocModificationListenerInvoker));

        #pragma warning disable 0169
            /// <summary>
            /// Returns the delegate over n_OnAllAnnotationsRemoved and creates it only on the first
            /// call. Because it is kept in a static field, later calls get the same instance and
            /// the delegate stays referenced while native code may still call it.
            /// </summary>
            static Delegate GetOnAllAnnotationsRemovedHandler ()
            {
                if (cb_onAllAnnotationsRemoved == null)
                    cb_onAllAnnotationsRemoved = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnAllAnnotationsRemoved);
                return cb_onAllAnnotationsRemoved;
            }

            /// <summary>
            /// This is the Java-to-managed entry point. It receives the JNI environment and the
            /// Java object's handle, finds the managed listener bound to that handle and calls its
            /// OnAllAnnotationsRemoved. DoNotTransfer leaves the incoming reference owned by the
            /// caller, so the lookup neither deletes nor adopts it.
            /// </summary>
            static void n_OnAllAnnotationsRemoved (IntPtr jnienv, IntPtr native__this)
            {
                global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnAllAnnotationsRemoved ();
            }
        #pragma warning restore 0169

            /// <summary>
            /// This is the managed-to-Java direction. It calls onAllAnnotationsRemoved on the
            /// wrapped Java object with no arguments. The method ID is looked up against class_ref
            /// on the first call and kept in the field, so later calls skip the lookup. "()V" is
            /// the JNI descriptor for no parameters and a void return.
            /// </summary>
            public unsafe void OnAllAnnotationsRemoved ()
            {
                if (id_onAllAnnotationsRemoved == IntPtr.Zero)
                    id_onAllAnnotationsRemoved = JNIEnv.GetMethodID (class_ref, "onAllAnnotationsRemoved", "()V");
                JNIEnv.CallVoidMethod  (Handle, id_onAllAnnotationsRemoved);
            }

        #pragma warning disable 0169
            /// <summary>
            /// Same lazily created, cached delegate as above, here over n_OnAnnotationAction.
            /// </summary>
            static Delegate GetOnAnnotationActionHandler ()
            {
                if (cb_onAnnotationAction == null)
                    cb_onAnnotationAction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnAnnotationAction);
                return cb_onAnnotationAction;
            }

            /// <summary>
            /// Resolves the managed listener for the handle without taking ownership and forwards
            /// the callback.
            /// </summary>
            static void n_OnAnnotationAction (IntPtr jnienv, IntPtr native__this)
            {
                global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnAnnotationAction ();
            }
        #pragma warning restore 0169

            /// <summary>
            /// Calls the Java onAnnotationAction with no arguments, resolving and caching its
            /// method ID on first use.
            /// </summary>
            public unsafe void OnAnnotationAction ()
            {
                if (id_onAnnotationAction == IntPtr.Zero)
                    id_onAnnotationAction = JNIEnv.GetMethodID (class_ref, "onAnnotationAction", "()V");
                JNIEnv.CallVoidMethod  (Handle, id_onAnnotationAction);
            }

        #pragma warning disable 0169
            static Delegate GetOnBookmarkModifiedHandler ()
            {
                if (cb_onBookmarkModified == null)
                    cb_onBookmarkModified = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnBookmarkModified);
                return cb_onBookmarkModified;
            }

            /// <summary>
            /// Entry point for the Java onBookmarkModified callback, built the same way as the
            /// other argument-less callbacks.
            /// </summary>
            static void n_OnBookmarkModified (IntPtr jnienv, IntPtr native__this)
            {
                global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnBookmarkModified ();
            }
        #pragma warning restore 0169

            /// <summary>
            /// Calls onBookmarkModified on the wrapped object through the cached "()V" method ID.
            /// </summary>
            public unsafe void OnBookmarkModified ()
            {
                if (id_onBookmarkModified == IntPtr.Zero)
                    id_onBookmarkModified = JNIEnv.GetMethodID (class_ref, "onBookmarkModified", "()V");
                JNIEnv.CallVoidMethod  (Handle, id_onBookmarkModified);
            }

        #pragma warning disable 0169
            static Delegate GetOnPageLabelsChangedHandler ()
            {
                if (cb_onPageLabelsChanged == null)
                    cb_onPageLabelsChanged = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnPageLabelsChanged);
                return cb_onPageLabelsChanged;
            }

            /// <summary>
            /// Forwards the Java onPageLabelsChanged callback to the managed listener behind the
            /// handle.
            /// </summary>
            static void n_OnPageLabelsChanged (IntPtr jnienv, IntPtr native__this)
            {
                global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnPageLabelsChanged ();
            }
        #pragma warning restore 0169

            /// <summary>
            /// Calls onPageLabelsChanged on the wrapped object, looking up the method ID only while
            /// the field is still zero.
            /// </summary>
            public unsafe void OnPageLabelsChanged ()
            {
                if (id_onPageLabelsChanged == IntPtr.Zero)
                    id_onPageLabelsChanged = JNIEnv.GetMethodID (class_ref, "onPageLabelsChanged", "()V");
                JNIEnv.CallVoidMethod  (Handle, id_onPageLabelsChanged);
            }

        #pragma warning disable 0169
            /// <summary>
            /// The delegate type here takes two extra int parameters, matching the from and to
            /// values of onPageMoved.
            /// </summary>
            static Delegate GetOnPageMoved_IIHandler ()
            {
                if (cb_onPageMoved_II == null)
                    cb_onPageMoved_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_OnPageMoved_II);
                return cb_onPageMoved_II;
            }

            /// <summary>
            /// from and to arrive as plain JNI ints and pass through unchanged. For example, Java
            /// calling onPageMoved(3, 7) reaches the managed OnPageMoved(3, 7).
            /// </summary>
            static void n_OnPageMoved_II (IntPtr jnienv, IntPtr native__this, int from, int to)
            {
                global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnPageMoved (from, to);
            }
        #pragma warning restore 0169

            /// <summary>
            /// "(II)V" describes two int parameters and a void return, so the lookup only matches
            /// the two-int overload of onPageMoved.
            /// </summary>
            public unsafe void OnPageMoved (int from, int to)
            {
                if (id_onPageMoved_II == IntPtr.Zero)
                    id_onPageMoved_II = JNIEnv.GetMethodID (class_ref, "onPageMoved", "(II)V");
                // The arguments go into a stack-allocated JValue array in parameter order: index 0
                // holds from and index 1 holds to, matching the descriptor. The array only has to
                // live for the synchronous call below.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (from);
                __args [1] = new JValue (to);
                JNIEnv.CallVoidMethod  (Handle, id_onPageMoved_II, __args);
            }

        #pragma warning disable 0169
            /// <summary>
            /// The delegate type here takes one reference parameter, the handle of the Java page
            /// list.
            /// </summary>
            static Delegate GetOnPagesAdded_Ljava_util_List_Handler ()
            {
                if (cb_onPagesAdded_Ljava_util_List_ == null)
                    cb_onPagesAdded_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPagesAdded_Ljava_util_List_);
                return cb_onPagesAdded_Ljava_util_List_;
            }

            static void n_OnPagesAdded_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageList)
            {
                global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Presents the incoming java.util.List handle as a managed IList of Integer.
                // DoNotTransfer leaves the reference with the caller.
                global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (native_pageList, JniHandleOwnership.DoNotTransfer);
                __this.OnPagesAdded (pageList);
            }
        #pragma warning restore 0169

            /// <summary>
            /// Before calling Java, the managed list is turned into a local JNI reference to a Java
            /// list. It is passed as the single argument described by "(Ljava/util/List;)V".
            /// </summary>
            public unsafe void OnPagesAdded (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
            {
                if (id_onPagesAdded_Ljava_util_List_ == IntPtr.Zero)
                    id_onPagesAdded_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onPagesAdded", "(Ljava/util/List;)V");
                // The local reference is needed because Java can only receive object arguments as
                // JNI handles, not as managed lists.
                IntPtr native_pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (pageList);
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_pageList);
                JNIEnv.CallVoidMethod  (Handle, id_onPagesAdded_Ljava_util_List_, __args);
                // The local reference is deleted only after CallVoidMethod returns, because Java
                // reads the list during the call. Deleting it frees its slot in the current JNI
                // frame instead of leaving it held until the frame ends.
                JNIEnv.DeleteLocalRef (native_pageList);
            }

        #pragma warning disable 0169
            static Delegate GetOnPagesCroppedHandler ()
            {
                if (cb_onPagesCropped == null)
                    cb_onPagesCropped = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnPagesCropped);
                return cb_onPagesCropped;
            }

            /// <summary>
            /// Entry point for onPagesCropped, which carries no page list, unlike the added,
            /// deleted and rotated callbacks.
            /// </summary>
            static void n_OnPagesCropped (IntPtr jnienv, IntPtr native__this)
            {
                global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnPagesCropped ();
            }
        #pragma warning restore 0169

            /// <summary>
            /// Calls onPagesCropped on the wrapped object through the cached "()V" method ID.
            /// </summary>
            public unsafe void OnPagesCropped ()
            {
                if (id_onPagesCropped == IntPtr.Zero)
                    id_onPagesCropped = JNIEnv.GetMethodID (class_ref, "onPagesCropped", "()V");
                JNIEnv.CallVoidMethod  (Handle, id_onPagesCropped);
            }

        #pragma warning disable 0169
            static Delegate GetOnPagesDeleted_Ljava_util_List_Handler ()
            {
                if (cb_onPagesDeleted_Ljava_util_List_ == null)
                    cb_onPagesDeleted_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPagesDeleted_Ljava_util_List_);
                return cb_onPagesDeleted_Ljava_util_List_;
            }

            /// <summary>
            /// Presents the deleted-page list handle as a managed IList, without taking ownership,
            /// before forwarding it.
            /// </summary>
            static void n_OnPagesDeleted_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageList)
            {
                global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (native_pageList, JniHandleOwnership.DoNotTransfer);
                __this.OnPagesDeleted (pageList);
            }
        #pragma warning restore 0169

            /// <summary>
            /// Uses the same convert, call and release sequence as OnPagesAdded, targeting
            /// onPagesDeleted.
            /// </summary>
            public unsafe void OnPagesDeleted (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
            {
                if (id_onPagesDeleted_Ljava_util_List_ == IntPtr.Zero)
                    id_onPagesDeleted_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onPagesDeleted", "(Ljava/util/List;)V");
                IntPtr native_pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (pageList);
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_pageList);
                JNIEnv.CallVoidMethod  (Handle, id_onPagesDeleted_Ljava_util_List_, __args);
                JNIEnv.DeleteLocalRef (native_pageList);
            }

        #pragma warning disable 0169
            static Delegate GetOnPagesRotated_Ljava_util_List_Handler ()
            {
                if (cb_onPagesRotated_Ljava_util_List_ == null)
                    cb_onPagesRotated_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPagesRotated_Ljava_util_List_);
                return cb_onPagesRotated_Ljava_util_List_;
            }

            /// <summary>
            /// Presents the rotated-page list handle as a managed IList, without taking ownership,
            /// before forwarding it.
            /// </summary>
            static void n_OnPagesRotated_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageList)
            {
                global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (native_pageList, JniHandleOwnership.DoNotTransfer);
                __this.OnPagesRotated (pageList);
            }
        #pragma warning restore 0169

            /// <summary>
            /// Uses the same convert, call and release sequence as OnPagesAdded, targeting
            /// onPagesRotated.
            /// </summary>
            public unsafe void OnPagesRotated (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
            {
                if (id_onPagesRotated_Ljava_util_List_ == IntPtr.Zero)
                    id_onPagesRotated_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onPagesRotated", "(Ljava/util/List;)V");
                IntPtr native_pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (pageList);
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_pageList);
                JNIEnv.CallVoidMethod  (Handle, id_onPagesRotated_Ljava_util_List_, __args);
                JNIEnv.DeleteLocalRef (native_pageList);
            }

            /// <summary>
            /// Releases the global class reference taken in the constructor before the base class
            /// tears down the object handle.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                // Zeroing the field makes a repeated Dispose skip DeleteGlobalRef, so the same
                // global reference is never deleted twice.
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Validate runs inside the base constructor call, so a handle that is not an instance
            /// of the Java interface throws before any wrapper state is set up.
            /// </summary>
            public IPdfDocModificationListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // GetObjectClass returns a local reference to the object's runtime class, which
                // may be an implementing class rather than the interface itself. Method IDs later
                // resolve against this class.
                IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
                // The class is promoted to a global reference so it stays valid after the current
                // JNI frame ends. It is held until Dispose.
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                // The local reference is no longer needed once the global one exists.
                JNIEnv.DeleteLocalRef (local_ref);
            }

        }
        #endregion

        /// <summary>
        /// Carries the from and to values of a page move unchanged and read-only. For example,
        /// onPageMoved(3, 7) yields From 3 and To 7.
        /// </summary>
        public class PageMovedEventArgs : global::System.EventArgs {
            public PageMovedEventArgs (int from, int to)
            {
                    this.from = from;
                    this.to = to;
                }

                int from;
                public int From {
                    get { return from; }
                }

                int to;
                public int To {
                    get { return to; }
                }
            }

            /// <summary>
            /// Holds the page list reference it was given, which may be null. Only a getter is
            /// exposed.
            /// </summary>
            public class PagesAddedEventArgs : global::System.EventArgs {
                public PagesAddedEventArgs (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
                {
                    this.pageList = pageList;
                }

                global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList;
                public global::System.Collections.Generic.IList<global::Java.Lang.Integer>? PageList {
                    get { return pageList; }
                }
            }

            /// <summary>
            /// Same shape as PagesAddedEventArgs, for the list passed to onPagesDeleted.
            /// </summary>
            public class PagesDeletedEventArgs : global::System.EventArgs {
                public PagesDeletedEventArgs (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
                {
                    this.pageList = pageList;
                }

                global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList;
                public global::System.Collections.Generic.IList<global::Java.Lang.Integer>? PageList {
                    get { return pageList; }
                }
            }

            /// <summary>
            /// Same shape as PagesAddedEventArgs, for the list passed to onPagesRotated.
            /// </summary>
            public class PagesRotatedEventArgs : global::System.EventArgs {
                public PagesRotatedEventArgs (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
                {
                    this.pageList = pageList;
                }

                global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList;
                public global::System.Collections.Generic.IList<global::Java.Lang.Integer>? PageList {
                    get { return pageList; }
                }
            }

            /// <summary>
            /// This Java-visible listener object turns each Java callback into a C# handler call.
            /// The Register name is the Java class name of its peer.
            /// </summary>
            [global::Android.Runtime.Register ("mono/com/pdftron/pdf/tools/ToolManager_PdfDocModificationListenerImplementor")]
            internal sealed class IPdfDocModificationListenerImplementor : global::Java.Lang.Object, IPdfDocModificationListener {
            /// <summary>
            /// Set once in the constructor and passed as the first argument to every handler this
            /// object invokes.
            /// </summary>
            object sender;

            /// <summary>
            /// Construction spans two calls. StartCreateInstance supplies the handle the base
            /// constructor adopts, and TransferLocalRef makes the base the owner of that local
            /// reference.
            /// </summary>
            public IPdfDocModificationListenerImplementor (object sender) : base (
                    global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/tools/ToolManager_PdfDocModificationListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
            {
                // Completes the Java side with the no-argument "()V" constructor. It runs after
                // the base constructor, so Handle is already bound here.
                global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
                this.sender = sender;
            }

            /// <summary>
            /// Each of the nine interface methods has a matching public handler field. While a
            /// field is null, its callback does nothing.
            /// </summary>
            public EventHandler? OnAllAnnotationsRemovedHandler;
            public void OnAllAnnotationsRemoved ()
            {
                // Copying the field into a local before the null test means the call uses the
                // value that was tested, even if the field is cleared in between.
                EventHandler? handler = OnAllAnnotationsRemovedHandler;
                // Argument-less callbacks pass a fresh plain EventArgs, since there is nothing to
                // carry.
                if (handler != null)
                    handler (sender, new EventArgs (/* from interface method parameters */));
            }

            public EventHandler? OnAnnotationActionHandler;
            public void OnAnnotationAction ()
            {
                EventHandler? handler = OnAnnotationActionHandler;
                if (handler != null)
                    handler (sender, new EventArgs (/* from interface method parameters */));
            }

            public EventHandler? OnBookmarkModifiedHandler;
            public void OnBookmarkModified ()
            {
                EventHandler? handler = OnBookmarkModifiedHandler;
                if (handler != null)
                    handler (sender, new EventArgs (/* from interface method parameters */));
            }

            public EventHandler? OnPageLabelsChangedHandler;
            public void OnPageLabelsChanged ()
            {
                EventHandler? handler = OnPageLabelsChangedHandler;
                if (handler != null)
                    handler (sender, new EventArgs (/* from interface method parameters */));
            }

            /// <summary>
            /// Receives PageMovedEventArgs built from the two ints. For example, a move from page 3
            /// to page 7 gives the handler From 3 and To 7.
            /// </summary>
            public EventHandler<PageMovedEventArgs>? OnPageMovedHandler;
            public void OnPageMoved (int from, int to)
            {
                EventHandler<PageMovedEventArgs>? handler = OnPageMovedHandler;
                if (handler != null)
                    handler (sender, new PageMovedEventArgs (from, to));
            }

            /// <summary>
            /// The list reference is passed to the handler exactly as received, so it may be null.
            /// </summary>
            public EventHandler<PagesAddedEventArgs>? OnPagesAddedHandler;
            public void OnPagesAdded (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
            {
                EventHandler<PagesAddedEventArgs>? handler = OnPagesAddedHandler;
                if (handler != null)
                    handler (sender, new PagesAddedEventArgs (/* from interface method parameters */ pageList));
            }

            /// <summary>
            /// Like the other argument-less callbacks, this raises a plain EventArgs and does
            /// nothing when no handler is set.
            /// </summary>
            public EventHandler? OnPagesCroppedHandler;
            public void OnPagesCropped ()
            {
                EventHandler? handler = OnPagesCroppedHandler;
                if (handler != null)
                    handler (sender, new EventArgs (/* from interface method parameters */));
            }

            /// <summary>
            /// Wraps the received list in PagesDeletedEventArgs without altering it.
            /// </summary>
            public EventHandler<PagesDeletedEventArgs>? OnPagesDeletedHandler;
            public void OnPagesDeleted (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
            {
                EventHandler<PagesDeletedEventArgs>? handler = OnPagesDeletedHandler;
                if (handler != null)
                    handler (sender, new PagesDeletedEventArgs (/* from interface method parameters */ pageList));
            }

            /// <summary>
            /// Wraps the received list in PagesRotatedEventArgs without altering it.
            /// </summary>
            public EventHandler<PagesRotatedEventArgs>? OnPagesRotatedHandler;
            public void OnPagesRotated (global::System.Collections.Generic.IList<global::Java.Lang.Integer>? pageList)
            {
                EventHandler<PagesRotatedEventArgs>? handler = OnPagesRotatedHandler;
                if (handler != null)
                    handler (sender, new PagesRotatedEventArgs (/* from interface method parameters */ pageList));
            }

            /// <summary>
            /// Returns true only when all nine handler fields are null. Any single assigned handler
            /// makes it false.
            /// </summary>
            internal static bool __IsEmpty (IPdfDocModificationListenerImplementor value)
            {
                return value.OnAllAnnotationsRemovedHandler == null &&
                    value.OnAnnotationActionHandler == null &&
                    value.OnBookmarkModifiedHandler == null &&
                    value.OnPageLabelsChangedHandler == null &&
                    value.OnPageMovedHandler == null &&
                    value.OnPagesAddedHandler == null &&
                    value.OnPagesCroppedHandler == null &&
                    value.OnPagesDeletedHandler == null &&
                    value.OnPagesRotatedHandler == null;
            }
        }

        #region Interface PdfTextModificationListener
        /// <summary>
        /// Wraps a Java object implementing the text-modification interface. It has one
        /// argument-less method and the same reference handling as the document listener invoker.
        /// </summary>
        [global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$PdfTextModificationListener", DoNotGenerateAcw=true)]
        internal class IPdfTextModificationListenerInvoker : global::Java.Lang.Object, IPdfTextModificationListener {

            /// <summary>
            /// Pairs the Java interface name with this invoker type. The peer type it resolves
            /// feeds java_class_ref, JniPeerMembers and ThresholdType.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$PdfTextModificationListener", typeof (IPdfTextModificationListenerInvoker));

            /// <summary>
            /// The JNI class handle of the interface itself, which Validate checks instances
            /// against. It is distinct from the per-instance class_ref.
            /// </summary>
            static IntPtr java_class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Exposes the shared _members to the base class and is hidden from debugger and editor
            /// browsing.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            /// <summary>
            /// Gives the base class the runtime class reference captured in the constructor. After
            /// Dispose it is zero.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            /// <summary>
            /// Gives the base class the managed peer type recorded in _members.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Global reference to the wrapped object's runtime class. It is created in the
            /// constructor, released and zeroed in Dispose, and used for every method ID lookup.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// Hides the base GetObject so callers get the managed object for a handle already
            /// typed as this interface. transfer states who owns the handle.
            /// </summary>
            public static new IPdfTextModificationListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IPdfTextModificationListener> (handle, transfer);
            }

            /// <summary>
            /// Returns the handle unchanged when it is an instance of the interface, which lets it
            /// be used inline in the base constructor call. Otherwise it throws
            /// InvalidCastException naming the actual Java class and the expected interface.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.tools.ToolManager.PdfTextModificationListener"));
                return handle;
            }

            /// <summary>
            /// Releases class_ref once, then zeroes it so a second Dispose does not delete it
            /// again, before base disposal.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Validates first, then swaps the local class reference for a global one that lives
            /// until Dispose.
            /// </summary>
            public IPdfTextModificationListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Created on first request by GetOnPdfTextChangedHandler and reused afterwards.
            /// </summary>
            static Delegate? cb_onPdfTextChanged;
        #pragma warning disable 0169
            static Delegate GetOnPdfTextChangedHandler ()
            {
                if (cb_onPdfTextChanged == null)
                    cb_onPdfTextChanged = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnPdfTextChanged);
                return cb_onPdfTextChanged;
            }

            /// <summary>
            /// Finds the managed text listener for the handle without taking ownership and forwards
            /// the callback.
            /// </summary>
            static void n_OnPdfTextChanged (IntPtr jnienv, IntPtr native__this)
            {
                global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnPdfTextChanged ();
            }
        #pragma warning restore 0169

            /// <summary>
            /// Cached per instance rather than statically because it is resolved against this
            /// instance's class_ref.
            /// </summary>
            IntPtr id_onPdfTextChanged;
            /// <summary>
            /// Calls the Java onPdfTextChanged with no arguments, doing the method ID lookup only
            /// on the first call.
            /// </summary>
            public unsafe void OnPdfTextChanged ()
            {
                if (id_onPdfTextChanged == IntPtr.Zero)
                    id_onPdfTextChanged = JNIEnv.GetMethodID (class_ref, "onPdfTextChanged", "()V");
                JNIEnv.CallVoidMethod  (Handle, id_onPdfTextChanged);
            }

        }
        #endregion

        /// <summary>
        /// Java-visible text listener whose single callback raises Handler with the sender given at
        /// construction.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/pdftron/pdf/tools/ToolManager_PdfTextModificationListenerImplementor")]
            internal sealed class IPdfTextModificationListenerImplementor : global::Java.Lang.Object, IPdfTextModificationListener {
            object sender;

            public IPdfTextModificationListenerImplementor (object sender) : base (
                    global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/tools/ToolManager_PdfTextModificationListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
            {
                // Completes Java-side construction after the base constructor has adopted the
                // handle from StartCreateInstance.
                global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
                this.sender = sender;
            }

            /// <summary>
            /// Null means onPdfTextChanged arriving from Java has no effect.
            /// </summary>
            public EventHandler? Handler;
            /// <summary>
            /// Reads Handler into a local so the null test and the call see the same value.
            /// </summary>
            public void OnPdfTextChanged ()
            {
                EventHandler? handler = Handler;
                if (handler != null)
                    handler (sender, new EventArgs (/* from interface method parameters */));
            }

            /// <summary>
            /// True exactly when Handler is unset.
            /// </summary>
            internal static bool __IsEmpty (IPdfTextModificationListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        #region Interface PreFlingListener
        /// <summary>
        /// Wraps a Java pre-fling listener. Unlike the other listeners, both of its methods return
        /// a boolean from Java to the caller.
        /// </summary>
        [global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$PreFlingListener", DoNotGenerateAcw=true)]
        internal class IPreFlingListenerInvoker : global::Java.Lang.Object, IPreFlingListener {

            /// <summary>
            /// Pairs the Java PreFlingListener interface name with this invoker type for peer
            /// lookups.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$PreFlingListener", typeof (IPreFlingListenerInvoker));

            /// <summary>
            /// Handle of the interface class used by Validate, which is separate from the
            /// per-instance class_ref.
            /// </summary>
            static IntPtr java_class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            IntPtr class_ref;

            /// <summary>
            /// Returns the managed object for a handle typed as the pre-fling interface.
            /// </summary>
            public static new IPreFlingListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IPreFlingListener> (handle, transfer);
            }

            /// <summary>
            /// Rejects handles that are not instances of the interface with an InvalidCastException
            /// naming both classes.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.tools.ToolManager.PreFlingListener"));
                return handle;
            }

            /// <summary>
            /// Releases and zeroes class_ref before base disposal, so repeated calls are harmless
            /// to it.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Validates the handle, then holds a global reference to its runtime class for method
            /// ID lookups.
            /// </summary>
            public IPreFlingListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Holds the delegate over n_OnFling_Landroid_view_MotionEvent_ once it has been
            /// created.
            /// </summary>
            static Delegate? cb_onFling_Landroid_view_MotionEvent_;
        #pragma warning disable 0169
            /// <summary>
            /// The delegate type here takes one reference parameter and returns a boolean, matching
            /// onFling.
            /// </summary>
            static Delegate GetOnFling_Landroid_view_MotionEvent_Handler ()
            {
                if (cb_onFling_Landroid_view_MotionEvent_ == null)
                    cb_onFling_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnFling_Landroid_view_MotionEvent_);
                return cb_onFling_Landroid_view_MotionEvent_;
            }

            /// <summary>
            /// Java-to-managed entry for onFling. The boolean returned by the managed listener
            /// becomes the result Java receives.
            /// </summary>
            static bool n_OnFling_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::pdftron.PDF.Tools.ToolManager.IPreFlingListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPreFlingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Wraps the incoming MotionEvent handle without taking ownership, since the
                // reference belongs to the calling JNI frame.
                global::Android.Views.MotionEvent? p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
                bool __ret = __this.OnFling (p0);
                return __ret;
            }
        #pragma warning restore 0169

            IntPtr id_onFling_Landroid_view_MotionEvent_;
            /// <summary>
            /// "(Landroid/view/MotionEvent;)Z" describes one MotionEvent parameter and a boolean
            /// return. The result is whatever the Java implementation returns.
            /// </summary>
            public unsafe bool OnFling (global::Android.Views.MotionEvent? p0)
            {
                if (id_onFling_Landroid_view_MotionEvent_ == IntPtr.Zero)
                    id_onFling_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onFling", "(Landroid/view/MotionEvent;)Z");
                // The managed MotionEvent is passed through its JNI handle in a one-element JValue
                // array.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // CallBooleanMethod blocks until Java returns, so the stack array stays valid for
                // the whole call.
                bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_onFling_Landroid_view_MotionEvent_, __args);
                return __ret;
            }

            /// <summary>
            /// Created on first request by GetOnFlingStopHandler and reused afterwards.
            /// </summary>
            static Delegate? cb_onFlingStop;
        #pragma warning disable 0169
            static Delegate GetOnFlingStopHandler ()
            {
                if (cb_onFlingStop == null)
                    cb_onFlingStop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OnFlingStop);
                return cb_onFlingStop;
            }

            /// <summary>
            /// Forwards onFlingStop to the managed listener and returns its boolean straight back
            /// to Java.
            /// </summary>
            static bool n_OnFlingStop (IntPtr jnienv, IntPtr native__this)
            {
                global::pdftron.PDF.Tools.ToolManager.IPreFlingListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPreFlingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.OnFlingStop ();
            }
        #pragma warning restore 0169

            IntPtr id_onFlingStop;
            /// <summary>
            /// "()Z" describes no parameters and a boolean return. The method ID is cached after
            /// the first lookup.
            /// </summary>
            public unsafe bool OnFlingStop ()
            {
                if (id_onFlingStop == IntPtr.Zero)
                    id_onFlingStop = JNIEnv.GetMethodID (class_ref, "onFlingStop", "()Z");
                bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_onFlingStop);
                return __ret;
            }

        }
        #endregion

        /// <summary>
        /// Carries a handled flag and the MotionEvent read-only. Handled starts at the constructor
        /// value and has a public setter, so any handler holding the object can change it.
        /// </summary>
        public class FlingEventArgs : EventArgs {
            private bool handled;
            public bool Handled {
                get {
                    return this.handled;
                }
                set {
                    this.handled = value;
                }
            }

            /// <summary>
            /// Both values come from the caller. Only Handled can change afterwards.
            /// </summary>
            public FlingEventArgs(bool handled, global::Android.Views.MotionEvent? p0) {
                this.handled = handled;
                this.p0 = p0;
            }

            global::Android.Views.MotionEvent? p0;
            public global::Android.Views.MotionEvent? P0 {
                get { return p0; }
            }
        }
        /// <summary>
        /// Carries only a settable handled flag, since onFlingStop has no parameters.
        /// </summary>
        public class FlingStopEventArgs : EventArgs {
            private bool handled;
            public bool Handled {
                get {
                    return this.handled;
                }
                set {
                    this.handled = value;
                }
            }

            /// <summary>
            /// The initial Handled value comes from the caller and can be overwritten through the
            /// property.
            /// </summary>
            public FlingStopEventArgs(bool handled) {
                this.handled = handled;
            }
        }
    }
}
