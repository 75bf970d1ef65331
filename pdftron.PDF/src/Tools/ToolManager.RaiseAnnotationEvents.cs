/*
 * Connects the managed ToolManager to its Java counterpart for touch callbacks and for annotation,
 * bookmark and dialog events, with calls going both ways across JNI. Each Java method has two
 * paths. A public virtual method calls into Java through _members, using a fixed
 * name-and-signature string. A static n_ method is what Java calls: it wraps the raw handles as
 * managed objects and dispatches to the virtual method, so managed overrides run. Get...Handler
 * methods build and cache the delegate for an n_ method in a static cb_ field, and the Register
 * attribute on the public method names that getter. Map arguments become local JNI references that
 * the outgoing call deletes afterwards, and object arguments are kept alive until Java returns.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Java.Lang;
using Java.Interop;
using Java.IO;
using Java.Util;
using System;
using System.Collections.Generic;

namespace pdftron.PDF.Tools
{
    public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager
    {
        /// <summary>
        /// Java's onSingleTapConfirmed arrives here. It finds the managed ToolManager behind
        /// native__this and wraps the event handle, both with DoNotTransfer, so the JNI references
        /// stay owned by the caller and are not released by these wrappers.
        /// </summary>
        static bool n_OnSingleTapConfirmed_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
            // Calls through the virtual method, so a subclass override decides the boolean that
            // goes back to Java.
            bool __ret = __this.OnSingleTapConfirmed (e);
            return __ret;
        }

        /// <summary>
        /// Register binds this method to Java's onSingleTapConfirmed with signature (MotionEvent)
        /// returning boolean (Z). The third value names the handler getter the runtime uses to
        /// route Java calls for this method back to managed code.
        /// </summary>
        [global::Android.Runtime.Register ("onSingleTapConfirmed", "(Landroid/view/MotionEvent;)Z", "GetOnSingleTapConfirmed_Landroid_view_MotionEvent_Handler")]
        public virtual unsafe bool OnSingleTapConfirmed (global::Android.Views.MotionEvent? e)
        {
            // The id joins the Java method name and its JNI signature. _members looks up the
            // method ID from it, so it must match the Java declaration exactly or the lookup fails
            // when the call is made.
            const string __id = "onSingleTapConfirmed.(Landroid/view/MotionEvent;)Z";

            try {
                // One slot per Java parameter, allocated on the stack so no heap allocation
                // happens per call. The pointer is valid only inside this method, which is why the
                // call sits in the same block.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null event is sent as IntPtr.Zero, which Java receives as null. Otherwise the
                // wrapper's existing Handle is passed, and no new reference is created.
                __args [0] = new JniArgumentValue ((object) e == null ? IntPtr.Zero : ((global::Java.Lang.Object)e).Handle);
                // When the instance is a managed subclass, Java.Interop calls the declared Java
                // implementation non-virtually, so an override that calls base reaches Java's code
                // instead of coming back through n_OnSingleTapConfirmed.
                bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Keeps the wrapper reachable until the JNI call returns. Without this, the
                // collector could finalize it and release its handle while Java is still using the
                // raw pointer taken from it.
                global::System.GC.KeepAlive (e);
            }
        }

        /// <summary>
        /// Creates the delegate for n_OnSingleTapUp on first request and stores it in a static
        /// field. Later requests reuse the same delegate, and the static reference keeps it from
        /// being collected while native code holds a pointer to it.
        /// </summary>
        static Delegate GetOnSingleTapUp_Landroid_view_MotionEvent_Handler ()
        {
            if (cb_onSingleTapUp_Landroid_view_MotionEvent_ == null)
                cb_onSingleTapUp_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnSingleTapUp_Landroid_view_MotionEvent_);
            return cb_onSingleTapUp_Landroid_view_MotionEvent_;
        }

        /// <summary>
        /// Java's onSingleTapUp arrives here. It resolves the instance and event the same way as
        /// the confirmed-tap callback and forwards them to the virtual method.
        /// </summary>
        static bool n_OnSingleTapUp_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
            // The managed result, including any override's, is handed back to Java unchanged.
            bool __ret = __this.OnSingleTapUp (e);
            return __ret;
        }

        [global::Android.Runtime.Register ("onSingleTapUp", "(Landroid/view/MotionEvent;)Z", "GetOnSingleTapUp_Landroid_view_MotionEvent_Handler")]
        public virtual unsafe bool OnSingleTapUp (global::Android.Views.MotionEvent? e)
        {
            // The name and signature must stay in step with the Register attribute above, since
            // this string, not the attribute, is what selects the Java method at call time.
            const string __id = "onSingleTapUp.(Landroid/view/MotionEvent;)Z";

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null event maps to a Java null through IntPtr.Zero.
                __args [0] = new JniArgumentValue ((object) e == null ? IntPtr.Zero : ((global::Java.Lang.Object)e).Handle);
                bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Prevents early collection of the event wrapper during the native call.
                global::System.GC.KeepAlive (e);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Lazily builds the delegate for the two-argument onUp callback. The disabled warning 0169
        /// (field never used) covers this region.
        /// </summary>
        static Delegate GetOnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_Handler ()
        {
            if (cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ == null)
                cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_OnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_);
            return cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_;
        }

        /// <summary>
        /// Java's onUp passes an event and a prior-event value. Both handles are wrapped without
        /// taking ownership before the virtual OnUp runs.
        /// </summary>
        static bool n_OnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e, IntPtr native_priorEventMode)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
            // The Java value of type PDFViewCtrl$PriorEventMode is materialized as the managed
            // PriorEventType that the parameter is bound to.
            global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType priorEventMode = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType> (native_priorEventMode, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.OnUp (e, priorEventMode);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// In the signature, $ marks PriorEventMode as a nested class of PDFViewCtrl. The managed
        /// parameter type PriorEventType is what that Java class is bound to here.
        /// </summary>
        [global::Android.Runtime.Register ("onUp", "(Landroid/view/MotionEvent;Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z", "GetOnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_Handler")]
        public virtual unsafe bool OnUp (global::Android.Views.MotionEvent? e, global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType? priorEventMode)
        {
            const string __id = "onUp.(Landroid/view/MotionEvent;Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z";

            try {
                // Two slots in Java parameter order, event first and prior mode second. Swapping
                // them would pass objects that do not fit the signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((object) e == null ? IntPtr.Zero : ((global::Java.Lang.Object)e).Handle);
                // A null prior mode is passed to Java as null.
                __args [1] = new JniArgumentValue ((object) priorEventMode == null ? IntPtr.Zero : ((global::Java.Lang.Object)priorEventMode).Handle);
                bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Both wrappers must stay alive, since each contributed a raw handle to the
                // argument slots.
                global::System.GC.KeepAlive (e);
                global::System.GC.KeepAlive (priorEventMode);
            }
        }

        /// <summary>
        /// Delegate getter for the parameterless all-annotations-removed callback, cached after
        /// first use.
        /// </summary>
        static Delegate GetRaiseAllAnnotationsRemovedEventHandler ()
        {
            if (cb_raiseAllAnnotationsRemovedEvent == null)
                cb_raiseAllAnnotationsRemovedEvent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RaiseAllAnnotationsRemovedEvent);
            return cb_raiseAllAnnotationsRemovedEvent;
        }

        /// <summary>
        /// The only argument besides the environment is the instance, so only the instance is
        /// wrapped before dispatch.
        /// </summary>
        static void n_RaiseAllAnnotationsRemovedEvent (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.RaiseAllAnnotationsRemovedEvent ();
        }

        /// <summary>
        /// ()V means no parameters and a void return.
        /// </summary>
        [global::Android.Runtime.Register ("raiseAllAnnotationsRemovedEvent", "()V", "GetRaiseAllAnnotationsRemovedEventHandler")]
        public virtual unsafe void RaiseAllAnnotationsRemovedEvent ()
        {
            const string __id = "raiseAllAnnotationsRemovedEvent.()V";

            try {
                // With no parameters, null is passed in place of an argument array.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Lazily creates and caches the delegate that lets Java reach the managed
        /// annotation-action handler.
        /// </summary>
        static Delegate GetRaiseAnnotationActionEventHandler ()
        {
            if (cb_raiseAnnotationActionEvent == null)
                cb_raiseAnnotationActionEvent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RaiseAnnotationActionEvent);
            return cb_raiseAnnotationActionEvent;
        }

        /// <summary>
        /// Resolves the managed instance and invokes the virtual method, so an override receives
        /// Java's call.
        /// </summary>
        static void n_RaiseAnnotationActionEvent (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.RaiseAnnotationActionEvent ();
        }

        /// <summary>
        /// Bound to Java's raiseAnnotationActionEvent, which takes nothing and returns nothing.
        /// </summary>
        [global::Android.Runtime.Register ("raiseAnnotationActionEvent", "()V", "GetRaiseAnnotationActionEventHandler")]
        public virtual unsafe void RaiseAnnotationActionEvent ()
        {
            const string __id = "raiseAnnotationActionEvent.()V";

            try {
                // Calls the Java method with no argument array.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Delegate getter for the map-based added event. It is built once and then served from its
        /// static field.
        /// </summary>
        static Delegate GetRaiseAnnotationsAddedEvent_Ljava_util_Map_Handler ()
        {
            if (cb_raiseAnnotationsAddedEvent_Ljava_util_Map_ == null)
                cb_raiseAnnotationsAddedEvent_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RaiseAnnotationsAddedEvent_Ljava_util_Map_);
            return cb_raiseAnnotationsAddedEvent_Ljava_util_Map_;
        }

        /// <summary>
        /// Java passes a java.util.Map handle. FromJniHandle presents it as an IDictionary keyed by
        /// Annot with Integer values, leaving the reference owned by Java.
        /// </summary>
        static void n_RaiseAnnotationsAddedEvent_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
            __this.RaiseAnnotationsAddedEvent (annots);
        }
#pragma warning restore 0169

        /// <summary>
        /// The Java signature takes java.util.Map. Any IDictionary with matching key and value
        /// types can be passed from managed code.
        /// </summary>
        [global::Android.Runtime.Register ("raiseAnnotationsAddedEvent", "(Ljava/util/Map;)V", "GetRaiseAnnotationsAddedEvent_Ljava_util_Map_Handler")]
        public virtual unsafe void RaiseAnnotationsAddedEvent (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots)
        {
            const string __id = "raiseAnnotationsAddedEvent.(Ljava/util/Map;)V";

            // Converts the dictionary to a local JNI reference before the try, so the finally
            // block can delete it. Local references are limited per native frame and would
            // accumulate over repeated calls if not released.
            var native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The map goes in as its local handle directly, unlike object parameters, which
                // pass their wrapper's Handle.
                __args [0] = new JniArgumentValue (native_annots);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Deletes the local reference created above. This runs even if the Java call
                // throws, so no reference is left behind.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
                // Keeps the managed dictionary alive until the call and cleanup are finished.
                global::System.GC.KeepAlive (annots);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Delegate getter for the modified event, whose Java method takes a map and a Bundle.
        /// </summary>
        static Delegate GetRaiseAnnotationsModifiedEvent_Ljava_util_Map_Landroid_os_Bundle_Handler ()
        {
            if (cb_raiseAnnotationsModifiedEvent_Ljava_util_Map_Landroid_os_Bundle_ == null)
                cb_raiseAnnotationsModifiedEvent_Ljava_util_Map_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_RaiseAnnotationsModifiedEvent_Ljava_util_Map_Landroid_os_Bundle_);
            return cb_raiseAnnotationsModifiedEvent_Ljava_util_Map_Landroid_os_Bundle_;
        }

        static void n_RaiseAnnotationsModifiedEvent_Ljava_util_Map_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots, IntPtr native_bundle)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the map as an IDictionary without taking ownership of Java's reference.
            global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
            // The Bundle handle becomes a managed Bundle. A Java null gives a null parameter,
            // which the nullable type allows.
            global::Android.OS.Bundle? bundle = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_bundle, JniHandleOwnership.DoNotTransfer);
            // Both wrapped arguments go to the virtual method in Java's order.
            __this.RaiseAnnotationsModifiedEvent (annots, bundle);
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register ("raiseAnnotationsModifiedEvent", "(Ljava/util/Map;Landroid/os/Bundle;)V", "GetRaiseAnnotationsModifiedEvent_Ljava_util_Map_Landroid_os_Bundle_Handler")]
        public virtual unsafe void RaiseAnnotationsModifiedEvent (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots, global::Android.OS.Bundle? bundle)
        {
            const string __id = "raiseAnnotationsModifiedEvent.(Ljava/util/Map;Landroid/os/Bundle;)V";

            // Only the map needs a newly created local reference. The Bundle is passed by its
            // wrapper's Handle and needs no deletion.
            var native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_annots);
                // A null Bundle is sent as Java null through IntPtr.Zero.
                __args [1] = new JniArgumentValue ((object) bundle == null ? IntPtr.Zero : ((global::Java.Lang.Object)bundle).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Releases the map's local reference, then keeps both managed arguments reachable
                // until this point.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
                global::System.GC.KeepAlive (annots);
                global::System.GC.KeepAlive (bundle);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Delegate getter for the pre-modify event, which takes a single annotation map.
        /// </summary>
        static Delegate GetRaiseAnnotationsPreModifyEvent_Ljava_util_Map_Handler ()
        {
            if (cb_raiseAnnotationsPreModifyEvent_Ljava_util_Map_ == null)
                cb_raiseAnnotationsPreModifyEvent_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RaiseAnnotationsPreModifyEvent_Ljava_util_Map_);
            return cb_raiseAnnotationsPreModifyEvent_Ljava_util_Map_;
        }

        static void n_RaiseAnnotationsPreModifyEvent_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps Java's map for the managed handler, keeping the reference owned by Java.
            global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
            __this.RaiseAnnotationsPreModifyEvent (annots);
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register ("raiseAnnotationsPreModifyEvent", "(Ljava/util/Map;)V", "GetRaiseAnnotationsPreModifyEvent_Ljava_util_Map_Handler")]
        public virtual unsafe void RaiseAnnotationsPreModifyEvent (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots)
        {
            const string __id = "raiseAnnotationsPreModifyEvent.(Ljava/util/Map;)V";

            // Local reference for the outgoing map; it is deleted in the finally block below.
            var native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_annots);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Deleting here rather than after the call inside the try keeps the release on the
                // exception path too.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
                global::System.GC.KeepAlive (annots);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Delegate getter for the pre-remove event, cached in its static field after the first
        /// call.
        /// </summary>
        static Delegate GetRaiseAnnotationsPreRemoveEvent_Ljava_util_Map_Handler ()
        {
            if (cb_raiseAnnotationsPreRemoveEvent_Ljava_util_Map_ == null)
                cb_raiseAnnotationsPreRemoveEvent_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RaiseAnnotationsPreRemoveEvent_Ljava_util_Map_);
            return cb_raiseAnnotationsPreRemoveEvent_Ljava_util_Map_;
        }

        static void n_RaiseAnnotationsPreRemoveEvent_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The map handle from Java is viewed as an IDictionary of Annot to Integer before
            // dispatch.
            global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
            __this.RaiseAnnotationsPreRemoveEvent (annots);
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register ("raiseAnnotationsPreRemoveEvent", "(Ljava/util/Map;)V", "GetRaiseAnnotationsPreRemoveEvent_Ljava_util_Map_Handler")]
        public virtual unsafe void RaiseAnnotationsPreRemoveEvent (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots)
        {
            const string __id = "raiseAnnotationsPreRemoveEvent.(Ljava/util/Map;)V";

            // Converts the managed dictionary into a local JNI map reference for the call.
            var native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_annots);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Releases the local map reference whether or not Java threw.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
                global::System.GC.KeepAlive (annots);
            }
        }

        /// <summary>
        /// Delegate getter for the overload of the removed event that takes an int rather than a
        /// map.
        /// </summary>
        static Delegate GetRaiseAnnotationsRemovedEvent_IHandler ()
        {
            if (cb_raiseAnnotationsRemovedEvent_I == null)
                cb_raiseAnnotationsRemovedEvent_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_RaiseAnnotationsRemovedEvent_I);
            return cb_raiseAnnotationsRemovedEvent_I;
        }

        /// <summary>
        /// The int arrives as a plain JNI value, so only the instance needs wrapping.
        /// </summary>
        static void n_RaiseAnnotationsRemovedEvent_I (IntPtr jnienv, IntPtr native__this, int pageNum)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.RaiseAnnotationsRemovedEvent (pageNum);
        }

        /// <summary>
        /// (I)V means one int parameter and a void return. This overload and the map overload share
        /// the Java name raiseAnnotationsRemovedEvent, and the signature string is what tells them
        /// apart when the method is looked up.
        /// </summary>
        [global::Android.Runtime.Register ("raiseAnnotationsRemovedEvent", "(I)V", "GetRaiseAnnotationsRemovedEvent_IHandler")]
        public virtual unsafe void RaiseAnnotationsRemovedEvent (int pageNum)
        {
            const string __id = "raiseAnnotationsRemovedEvent.(I)V";

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A primitive is copied straight into the slot, so no handle, reference deletion
                // or keep-alive is needed.
                __args [0] = new JniArgumentValue (pageNum);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Delegate getter for the map overload of the removed event, kept separate from the int
        /// overload's cached delegate.
        /// </summary>
        static Delegate GetRaiseAnnotationsRemovedEvent_Ljava_util_Map_Handler ()
        {
            if (cb_raiseAnnotationsRemovedEvent_Ljava_util_Map_ == null)
                cb_raiseAnnotationsRemovedEvent_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RaiseAnnotationsRemovedEvent_Ljava_util_Map_);
            return cb_raiseAnnotationsRemovedEvent_Ljava_util_Map_;
        }

        static void n_RaiseAnnotationsRemovedEvent_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming map and calls the map overload, not the int one, since the
            // argument type selects the overload.
            global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
            __this.RaiseAnnotationsRemovedEvent (annots);
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register ("raiseAnnotationsRemovedEvent", "(Ljava/util/Map;)V", "GetRaiseAnnotationsRemovedEvent_Ljava_util_Map_Handler")]
        public virtual unsafe void RaiseAnnotationsRemovedEvent (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots)
        {
            // The id differs from the int overload's only in the signature part, which is how
            // _members finds the right Java method.
            const string __id = "raiseAnnotationsRemovedEvent.(Ljava/util/Map;)V";

            // Creates a local reference for the map, owned by this method until the finally block
            // deletes it.
            var native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_annots);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Cleans up the local map reference after the Java call.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
                global::System.GC.KeepAlive (annots);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Delegate getter for the selection-changed event, whose Java method is declared with
        /// HashMap.
        /// </summary>
        static Delegate GetRaiseAnnotationsSelectionChangedEvent_Ljava_util_HashMap_Handler ()
        {
            if (cb_raiseAnnotationsSelectionChangedEvent_Ljava_util_HashMap_ == null)
                cb_raiseAnnotationsSelectionChangedEvent_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RaiseAnnotationsSelectionChangedEvent_Ljava_util_HashMap_);
            return cb_raiseAnnotationsSelectionChangedEvent_Ljava_util_HashMap_;
        }

        static void n_RaiseAnnotationsSelectionChangedEvent_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java's HashMap handle is wrapped with the same IDictionary view used for plain Map
            // arguments.
            global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
            __this.RaiseAnnotationsSelectionChangedEvent (annots);
        }
#pragma warning restore 0169

        /// <summary>
        /// The signature names java.util.HashMap, not Map, while the managed parameter is an
        /// IDictionary. The id string below must keep HashMap to match the Java declaration.
        /// </summary>
        [global::Android.Runtime.Register ("raiseAnnotationsSelectionChangedEvent", "(Ljava/util/HashMap;)V", "GetRaiseAnnotationsSelectionChangedEvent_Ljava_util_HashMap_Handler")]
        public virtual unsafe void RaiseAnnotationsSelectionChangedEvent (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots)
        {
            const string __id = "raiseAnnotationsSelectionChangedEvent.(Ljava/util/HashMap;)V";

            // Converts the dictionary to a local map reference passed as the single argument.
            var native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_annots);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Deletes the local reference and keeps the dictionary alive through the call.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
                global::System.GC.KeepAlive (annots);
            }
        }

        /// <summary>
        /// Delegate getter for the parameterless bookmark-modified callback.
        /// </summary>
        static Delegate GetRaiseBookmarkModifiedHandler ()
        {
            if (cb_raiseBookmarkModified == null)
                cb_raiseBookmarkModified = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RaiseBookmarkModified);
            return cb_raiseBookmarkModified;
        }

        static void n_RaiseBookmarkModified (IntPtr jnienv, IntPtr native__this)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Dispatches to the virtual method so an override sees Java's notification.
            __this.RaiseBookmarkModified ();
        }

        [global::Android.Runtime.Register ("raiseBookmarkModified", "()V", "GetRaiseBookmarkModifiedHandler")]
        public virtual unsafe void RaiseBookmarkModified ()
        {
            const string __id = "raiseBookmarkModified.()V";

            try {
                // Calls the Java method without arguments.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Delegate getter for the intercept callback, which has three object parameters and a
        /// boolean result.
        /// </summary>
        static Delegate GetRaiseInterceptAnnotationHandlingEvent_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
        {
            if (cb_raiseInterceptAnnotationHandlingEvent_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
                cb_raiseInterceptAnnotationHandlingEvent_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_Z) n_RaiseInterceptAnnotationHandlingEvent_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
            return cb_raiseInterceptAnnotationHandlingEvent_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
        }

        /// <summary>
        /// Java passes an annotation, a Bundle and a tool mode. All three are wrapped without
        /// taking ownership before the virtual method runs.
        /// </summary>
        static bool n_RaiseInterceptAnnotationHandlingEvent_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, IntPtr native_extra, IntPtr native_toolMode)
        {
            global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::pdftronprivate.PDF.Annot annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
            global::Android.OS.Bundle extra = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_extra, JniHandleOwnership.DoNotTransfer);
            // The Java ToolManager$ToolMode value becomes the managed nested ToolManager.ToolMode
            // type.
            global::pdftron.PDF.Tools.ToolManager.ToolMode toolMode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_toolMode, JniHandleOwnership.DoNotTransfer);
            // Whatever boolean the managed method returns, an override's included, is what Java
            // receives.
            bool __ret = __this.RaiseInterceptAnnotationHandlingEvent (annot, extra, toolMode);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// The signature lists Annot, Bundle and ToolManager$ToolMode in that order and returns
        /// boolean. The argument slots below follow the same order.
        /// </summary>
        [global::Android.Runtime.Register ("raiseInterceptAnnotationHandlingEvent", "(Lcom/pdftron/pdf/Annot;Landroid/os/Bundle;Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)Z", "GetRaiseInterceptAnnotationHandlingEvent_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler")]
        public virtual unsafe bool RaiseInterceptAnnotationHandlingEvent (global::pdftronprivate.PDF.Annot? annot, global::Android.OS.Bundle? extra, global::pdftron.PDF.Tools.ToolManager.ToolMode? toolMode)
        {
            const string __id = "raiseInterceptAnnotationHandlingEvent.(Lcom/pdftron/pdf/Annot;Landroid/os/Bundle;Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)Z";

            try {
                // Three stack slots, one for each Java parameter.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                // Each object argument is passed by its wrapper's Handle, and a null becomes Java
                // null.
                __args [0] = new JniArgumentValue ((object) annot == null ? IntPtr.Zero : ((global::Java.Lang.Object)annot).Handle);
                __args [1] = new JniArgumentValue ((object) extra == null ? IntPtr.Zero : ((global::Java.Lang.Object)extra).Handle);
                __args [2] = new JniArgumentValue ((object) toolMode == null ? IntPtr.Zero : ((global::Java.Lang.Object)toolMode).Handle);
                // Returns Java's boolean result directly to the managed caller.
                bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // All three wrappers stay reachable until Java has returned, because their raw
                // handles were used in the call.
                global::System.GC.KeepAlive (annot);
                global::System.GC.KeepAlive (extra);
                global::System.GC.KeepAlive (toolMode);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Marked obsolete like the public method it serves, so uses of this getter produce the
        /// same deprecation warning.
        /// </summary>
        [global::System.ObsoleteAttribute]
        static Delegate GetRaiseInterceptDialogEvent_Landroid_app_AlertDialog_Handler ()
        {
            if (cb_raiseInterceptDialogEvent_Landroid_app_AlertDialog_ == null)
                cb_raiseInterceptDialogEvent_Landroid_app_AlertDialog_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_RaiseInterceptDialogEvent_Landroid_app_AlertDialog_);
            return cb_raiseInterceptDialogEvent_Landroid_app_AlertDialog_;
        }

        /// <summary>
        /// Java's dialog callback arrives here. It wraps the AlertDialog handle and forwards it to
        /// the obsolete virtual method.
        /// </summary>
        [global::System.ObsoleteAttribute]
        static bool n_RaiseInterceptDialogEvent_Landroid_app_AlertDialog_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dialog)
        {
            global::pdftron.PDF.Tools.ToolManager? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.App.AlertDialog? dialog = global::Java.Lang.Object.GetObject<global::Android.App.AlertDialog>(native_dialog, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.RaiseInterceptDialogEvent(dialog);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Bound to Java's raiseInterceptDialogEvent, which takes an AlertDialog and returns
        /// boolean. The attribute marks it obsolete with the message "deprecated".
        /// </summary>
        [global::Android.Runtime.Register ("raiseInterceptDialogEvent", "(Landroid/app/AlertDialog;)Z", "GetRaiseInterceptDialogEvent_Landroid_app_AlertDialog_Handler")]
        [global::System.ObsoleteAttribute("deprecated")]
        public virtual unsafe bool RaiseInterceptDialogEvent (global::Android.App.AlertDialog? dialog)
        {
            const string __id = "raiseInterceptDialogEvent.(Landroid/app/AlertDialog;)Z";

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null dialog is passed to Java as null. Otherwise the dialog wrapper's Handle
                // is passed.
                __args [0] = new JniArgumentValue ((object) dialog == null ? IntPtr.Zero : ((global::Java.Lang.Object)dialog).Handle);
                bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {
                // Keeps the dialog wrapper alive until the Java call has finished.
                global::System.GC.KeepAlive (dialog);
            }
        }
    }
}
