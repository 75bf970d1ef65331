/*
 * Bridges gesture, scroll, rendering, document and annotation-event callbacks between a Java tool
 * class and its managed Tool peer, in both directions. Each callback is a set of three members. A
 * static Get...Handler builds a marshalling delegate once and caches it. A static n_ entry point
 * is what Java invokes through that delegate. A public or protected virtual method forwards the
 * call into Java through _members. The Register attribute on each virtual method ties the Java
 * name and JNI signature to its Get...Handler, so a managed subclass that overrides the method
 * receives Java's calls through n_. Arguments go to Java in JniArgumentValue buffers on the stack.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools
{
	public abstract partial class Tool : global::Java.Lang.Object, ToolManager.ITool {

		/// <summary>
		/// Connector named in the Register attribute below. It creates the delegate once and
		/// returns the same instance afterwards, so the runtime gets one stable delegate per Java
		/// method. _JniMarshal_PP_V matches n_OnReleaseEdgeEffects: an env pointer and a this
		/// pointer, with a void return.
		/// </summary>
		static Delegate GetOnReleaseEdgeEffectsHandler ()
		{
			// This lazy init takes no lock, so two threads racing here could each build a
			// delegate. Either one wraps the same static n_ method, so the result is equivalent.
			if (cb_onReleaseEdgeEffects == null)
				cb_onReleaseEdgeEffects = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnReleaseEdgeEffects);
			return cb_onReleaseEdgeEffects;
		}

		/// <summary>
		/// Entry point Java reaches for onReleaseEdgeEffects. jnienv is the calling thread's JNI
		/// environment and native__this is the Java object the call was made on.
		/// </summary>
		static void n_OnReleaseEdgeEffects (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of the incoming reference with the caller. GetObject
			// looks up or creates the managed Tool peer for that Java object.
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch sends this to a managed override when a subclass defines one.
			__this.OnReleaseEdgeEffects ();
		}

		/// <summary>
		/// Binds this method to Java's onReleaseEdgeEffects with signature ()V (no arguments, void
		/// return) and names the connector that supplies the callback delegate.
		/// </summary>
		[Register ("onReleaseEdgeEffects", "()V", "GetOnReleaseEdgeEffectsHandler")]
		public virtual unsafe void OnReleaseEdgeEffects ()
		{
			// Lookup key made of the Java name, a dot, then the JNI signature, so overloads that
			// share a name still get distinct ids.
			const string __id = "onReleaseEdgeEffects.()V";
			try {
				// Passes null as the argument pointer because the signature has no parameters.
				// When the instance's runtime type is a managed subclass, the call reaches the
				// Java base implementation non-virtually, so an override that calls base does not
				// loop back into itself.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Same connector pattern for onRenderingFinished, also a no-argument void callback with
		/// its own cached delegate.
		/// </summary>
		static Delegate GetOnRenderingFinishedHandler ()
		{
			if (cb_onRenderingFinished == null)
				cb_onRenderingFinished = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRenderingFinished);
			return cb_onRenderingFinished;
		}

		static void n_OnRenderingFinished (IntPtr jnienv, IntPtr native__this)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRenderingFinished ();
		}

		[Register ("onRenderingFinished", "()V", "GetOnRenderingFinishedHandler")]
		public virtual unsafe void OnRenderingFinished ()
		{
			const string __id = "onRenderingFinished.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Connector for onScale. _JniMarshal_PPFF_Z adds two float parameters and a boolean result
		/// to the env/this pair, matching n_OnScale_FF.
		/// </summary>
		static Delegate GetOnScale_FFHandler ()
		{
			if (cb_onScale_FF == null)
				cb_onScale_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_Z) n_OnScale_FF);
			return cb_onScale_FF;
		}

		/// <summary>
		/// x and y arrive as JNI floats and pass straight through. The bool from the managed
		/// handler goes back to Java as the jboolean result.
		/// </summary>
		static bool n_OnScale_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnScale (x, y);
		}

		/// <summary>
		/// (FF)Z means two floats in and a boolean out.
		/// </summary>
		[Register ("onScale", "(FF)Z", "GetOnScale_FFHandler")]
		public virtual unsafe bool OnScale (float x, float y)
		{
			const string __id = "onScale.(FF)Z";
			try {
				// Two slots, one per float in (FF). The stack buffer only has to last for this
				// call. For OnScale(1.5f, 2f), slot 0 holds 1.5 and slot 1 holds 2, and the
				// boolean from Java's onScale(1.5, 2) is returned.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				// Returns whatever boolean the Java onScale produces; this wrapper adds no logic
				// of its own.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Same shape as the onScale connector; only the Java name onScaleBegin and the cached
		/// delegate differ.
		/// </summary>
		static Delegate GetOnScaleBegin_FFHandler ()
		{
			if (cb_onScaleBegin_FF == null)
				cb_onScaleBegin_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_Z) n_OnScaleBegin_FF);
			return cb_onScaleBegin_FF;
		}

		static bool n_OnScaleBegin_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnScaleBegin (x, y);
		}

		[Register ("onScaleBegin", "(FF)Z", "GetOnScaleBegin_FFHandler")]
		public virtual unsafe bool OnScaleBegin (float x, float y)
		{
			const string __id = "onScaleBegin.(FF)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Third of the scale callbacks, again two floats in and a boolean out, with its own cached
		/// delegate.
		/// </summary>
		static Delegate GetOnScaleEnd_FFHandler ()
		{
			if (cb_onScaleEnd_FF == null)
				cb_onScaleEnd_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_Z) n_OnScaleEnd_FF);
			return cb_onScaleEnd_FF;
		}

		static bool n_OnScaleEnd_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnScaleEnd (x, y);
		}

		[Register ("onScaleEnd", "(FF)Z", "GetOnScaleEnd_FFHandler")]
		public virtual unsafe bool OnScaleEnd (float x, float y)
		{
			const string __id = "onScaleEnd.(FF)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Connector for the four-int scroll callback. _JniMarshal_PPIIII_V carries four ints and
		/// returns nothing.
		/// </summary>
		static Delegate GetOnScrollChanged_IIIIHandler ()
		{
			if (cb_onScrollChanged_IIII == null)
				cb_onScrollChanged_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIII_V) n_OnScrollChanged_IIII);
			return cb_onScrollChanged_IIII;
		}

		/// <summary>
		/// The four ints keep the order Java passes them in and are handed to the managed method
		/// unchanged.
		/// </summary>
		static void n_OnScrollChanged_IIII (IntPtr jnienv, IntPtr native__this, int l, int t, int oldl, int oldt)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnScrollChanged (l, t, oldl, oldt);
		}

		[Register ("onScrollChanged", "(IIII)V", "GetOnScrollChanged_IIIIHandler")]
		public virtual unsafe void OnScrollChanged (int l, int t, int oldl, int oldt)
		{
			const string __id = "onScrollChanged.(IIII)V";
			try {
				// Slot order must follow (IIII). All four share one type, so swapping two
				// assignments would send Java the wrong values without any error. For example,
				// OnScrollChanged(0, 120, 0, 80) fills slots 0 to 3 with 0, 120, 0 and 80.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (l);
				__args [1] = new JniArgumentValue (t);
				__args [2] = new JniArgumentValue (oldl);
				__args [3] = new JniArgumentValue (oldt);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// A no-argument void callback again; its connector, entry point and wrapper mirror
		/// onReleaseEdgeEffects.
		/// </summary>
		static Delegate GetOnSetDocHandler ()
		{
			if (cb_onSetDoc == null)
				cb_onSetDoc = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSetDoc);
			return cb_onSetDoc;
		}

		static void n_OnSetDoc (IntPtr jnienv, IntPtr native__this)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnSetDoc ();
		}

		[Register ("onSetDoc", "()V", "GetOnSetDocHandler")]
		public virtual unsafe void OnSetDoc ()
		{
			const string __id = "onSetDoc.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Connector for onShowPress. _JniMarshal_PPL_Z adds one object reference (the L) and a
		/// boolean result.
		/// </summary>
		static Delegate GetOnShowPress_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onShowPress_Landroid_view_MotionEvent_ == null)
				cb_onShowPress_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnShowPress_Landroid_view_MotionEvent_);
			return cb_onShowPress_Landroid_view_MotionEvent_;
		}

		static bool n_OnShowPress_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming MotionEvent reference without taking ownership. A zero handle
			// yields a null e, which the managed handler then receives.
			global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return __this.OnShowPress (e);
		}

		[Register ("onShowPress", "(Landroid/view/MotionEvent;)Z", "GetOnShowPress_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnShowPress (global::Android.Views.MotionEvent e)
		{
			const string __id = "onShowPress.(Landroid/view/MotionEvent;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null event is sent as IntPtr.Zero, which Java sees as null. Otherwise the
				// wrapper's existing handle is passed, so this call creates and frees no
				// reference.
				__args [0] = new JniArgumentValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps e reachable until the Java call returns. This stops the managed wrapper
				// from being collected and its handle released while Java still uses the raw
				// handle taken from it.
				GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// Same pattern as onShowPress: one MotionEvent in, a boolean out, with its own delegate.
		/// </summary>
		static Delegate GetOnSingleTapConfirmed_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onSingleTapConfirmed_Landroid_view_MotionEvent_ == null)
				cb_onSingleTapConfirmed_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnSingleTapConfirmed_Landroid_view_MotionEvent_);
			return cb_onSingleTapConfirmed_Landroid_view_MotionEvent_;
		}

		static bool n_OnSingleTapConfirmed_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return __this.OnSingleTapConfirmed (e);
		}

		[Register ("onSingleTapConfirmed", "(Landroid/view/MotionEvent;)Z", "GetOnSingleTapConfirmed_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnSingleTapConfirmed (global::Android.Views.MotionEvent e)
		{
			const string __id = "onSingleTapConfirmed.(Landroid/view/MotionEvent;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// onSingleTapUp repeats the one-event, boolean-result pattern, again with its own cached
		/// delegate.
		/// </summary>
		static Delegate GetOnSingleTapUp_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onSingleTapUp_Landroid_view_MotionEvent_ == null)
				cb_onSingleTapUp_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnSingleTapUp_Landroid_view_MotionEvent_);
			return cb_onSingleTapUp_Landroid_view_MotionEvent_;
		}

		static bool n_OnSingleTapUp_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return __this.OnSingleTapUp (e);
		}

		[Register ("onSingleTapUp", "(Landroid/view/MotionEvent;)Z", "GetOnSingleTapUp_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnSingleTapUp (global::Android.Views.MotionEvent e)
		{
			const string __id = "onSingleTapUp.(Landroid/view/MotionEvent;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// Connector for onUp, which takes two object references. _JniMarshal_PPLL_Z has two L
		/// slots and a boolean result.
		/// </summary>
		static Delegate GetOnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_Handler ()
		{
			if (cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ == null)
				cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_OnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_);
			return cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_;
		}

		static bool n_OnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e, IntPtr native_priorEventMode)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			// The Java class the signature calls PDFViewCtrl$PriorEventMode (the $ marks a nested
			// class) is surfaced here as PriorEventType, wrapped without taking ownership.
			global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType priorEventMode = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType> (native_priorEventMode, JniHandleOwnership.DoNotTransfer);
			return __this.OnUp (e, priorEventMode);
		}

		[Register ("onUp", "(Landroid/view/MotionEvent;Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z", "GetOnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_Handler")]
		public virtual unsafe bool OnUp (global::Android.Views.MotionEvent e, global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType priorEventMode)
		{
			// The id must match the Register signature character for character, including the
			// nested-class $, or the method lookup will not find it.
			const string __id = "onUp.(Landroid/view/MotionEvent;Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// Each object argument is mapped to a handle or zero on its own, so either one may
				// be null without affecting the other.
				__args [1] = new JniArgumentValue (priorEventMode == null ? IntPtr.Zero : ((global::Java.Lang.Object) priorEventMode).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// One KeepAlive for each object argument passed by raw handle, so both wrappers
				// outlive the Java call.
				GC.KeepAlive (e);
				GC.KeepAlive (priorEventMode);
			}
		}
		/// <summary>
		/// Connector for the parameterless raiseAnnotationActionEvent.
		/// </summary>
		static Delegate GetRaiseAnnotationActionEventHandler ()
		{
			if (cb_raiseAnnotationActionEvent == null)
				cb_raiseAnnotationActionEvent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RaiseAnnotationActionEvent);
			return cb_raiseAnnotationActionEvent;
		}

		static void n_RaiseAnnotationActionEvent (IntPtr jnienv, IntPtr native__this)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RaiseAnnotationActionEvent ();
		}

		/// <summary>
		/// Protected, so from managed code only Tool and its subclasses can call it. Java still
		/// reaches managed overrides through the n_ entry point.
		/// </summary>
		[Register ("raiseAnnotationActionEvent", "()V", "GetRaiseAnnotationActionEventHandler")]
		protected virtual unsafe void RaiseAnnotationActionEvent ()
		{
			const string __id = "raiseAnnotationActionEvent.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Connector for the (Annot, int) overload of raiseAnnotationAddedEvent; _JniMarshal_PPLI_V
		/// carries an object reference and then an int. The Map overload has its own connector and
		/// cached delegate, because registration is per JNI signature.
		/// </summary>
		static Delegate GetRaiseAnnotationAddedEvent_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_raiseAnnotationAddedEvent_Lcom_pdftron_pdf_Annot_I == null)
				cb_raiseAnnotationAddedEvent_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_RaiseAnnotationAddedEvent_Lcom_pdftron_pdf_Annot_I);
			return cb_raiseAnnotationAddedEvent_Lcom_pdftron_pdf_Annot_I;
		}

		/// <summary>
		/// page is a plain int and passes through unchanged; only the Annot reference needs
		/// wrapping.
		/// </summary>
		static void n_RaiseAnnotationAddedEvent_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int page)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.RaiseAnnotationAddedEvent (annot, page);
		}

		[Register ("raiseAnnotationAddedEvent", "(Lcom/pdftron/pdf/Annot;I)V", "GetRaiseAnnotationAddedEvent_Lcom_pdftron_pdf_Annot_IHandler")]
		protected virtual unsafe void RaiseAnnotationAddedEvent (global::pdftronprivate.PDF.Annot annot, int page)
		{
			const string __id = "raiseAnnotationAddedEvent.(Lcom/pdftron/pdf/Annot;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot 0 holds the Annot handle, or zero for null. Slot 1 holds the page, matching
				// the Annot-then-int signature.
				__args [0] = new JniArgumentValue (annot == null ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (page);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only annot needs KeepAlive; page is a value type copied into its slot.
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Connector for the Map overload; _JniMarshal_PPL_V carries one reference and returns
		/// nothing.
		/// </summary>
		static Delegate GetRaiseAnnotationAddedEvent_Ljava_util_Map_Handler ()
		{
			if (cb_raiseAnnotationAddedEvent_Ljava_util_Map_ == null)
				cb_raiseAnnotationAddedEvent_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RaiseAnnotationAddedEvent_Ljava_util_Map_);
			return cb_raiseAnnotationAddedEvent_Ljava_util_Map_;
		}

		static void n_RaiseAnnotationAddedEvent_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle exposes the incoming java.util.Map as an IDictionary keyed by Annot
			// with Integer values. DoNotTransfer leaves the reference owned by the caller.
			global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
			__this.RaiseAnnotationAddedEvent (annots);
		}

		/// <summary>
		/// (Ljava/util/Map;)V means one Map in and a void return.
		/// </summary>
		[Register ("raiseAnnotationAddedEvent", "(Ljava/util/Map;)V", "GetRaiseAnnotationAddedEvent_Ljava_util_Map_Handler")]
		protected virtual unsafe void RaiseAnnotationAddedEvent (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
		{
			const string __id = "raiseAnnotationAddedEvent.(Ljava/util/Map;)V";
			// Turns annots into a local JNI reference to a java.util.Map. It is taken before the
			// try so the finally block always has a reference to free.
			IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_annots);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the local reference made above, even if the call throws. Without this,
				// each call would use up a slot in the thread's finite local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
				// Keeps annots alive through the call, so the handle of a Java-backed dictionary
				// stays valid.
				GC.KeepAlive (annots);
			}
		}

		/// <summary>
		/// Connector for the (Annot, int) overload of raiseAnnotationModifiedEvent, the same shape
		/// as the added-event one.
		/// </summary>
		static Delegate GetRaiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_raiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_I == null)
				cb_raiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_RaiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_I);
			return cb_raiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_I;
		}

		static void n_RaiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int page)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.RaiseAnnotationModifiedEvent (annot, page);
		}

		[Register ("raiseAnnotationModifiedEvent", "(Lcom/pdftron/pdf/Annot;I)V", "GetRaiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_IHandler")]
		protected virtual unsafe void RaiseAnnotationModifiedEvent (global::pdftronprivate.PDF.Annot annot, int page)
		{
			const string __id = "raiseAnnotationModifiedEvent.(Lcom/pdftron/pdf/Annot;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annot == null ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (page);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Connector for the three-argument overload; _JniMarshal_PPLIL_V means reference, int,
		/// reference, with a void return.
		/// </summary>
		static Delegate GetRaiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_Handler ()
		{
			if (cb_raiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_ == null)
				cb_raiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_RaiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_);
			return cb_raiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_;
		}

		static void n_RaiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int page, IntPtr native_bundle)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			// The Bundle reference is wrapped like the Annot, and a zero handle becomes a null
			// bundle.
			global::Android.OS.Bundle bundle = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_bundle, JniHandleOwnership.DoNotTransfer);
			__this.RaiseAnnotationModifiedEvent (annot, page, bundle);
		}

		[Register ("raiseAnnotationModifiedEvent", "(Lcom/pdftron/pdf/Annot;ILandroid/os/Bundle;)V", "GetRaiseAnnotationModifiedEvent_Lcom_pdftron_pdf_Annot_ILandroid_os_Bundle_Handler")]
		protected virtual unsafe void RaiseAnnotationModifiedEvent (global::pdftronprivate.PDF.Annot annot, int page, global::Android.OS.Bundle bundle)
		{
			const string __id = "raiseAnnotationModifiedEvent.(Lcom/pdftron/pdf/Annot;ILandroid/os/Bundle;)V";
			try {
				// Three slots in signature order: the Annot handle, the page, then the Bundle
				// handle. Each reference is zero when its argument is null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (annot == null ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (bundle == null ? IntPtr.Zero : ((global::Java.Lang.Object) bundle).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both reference arguments get a KeepAlive; page needs none.
				GC.KeepAlive (annot);
				GC.KeepAlive (bundle);
			}
		}

		/// <summary>
		/// Map overload of the modified event; it follows the added-event Map path, apart from the
		/// Java name.
		/// </summary>
		static Delegate GetRaiseAnnotationModifiedEvent_Ljava_util_Map_Handler ()
		{
			if (cb_raiseAnnotationModifiedEvent_Ljava_util_Map_ == null)
				cb_raiseAnnotationModifiedEvent_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RaiseAnnotationModifiedEvent_Ljava_util_Map_);
			return cb_raiseAnnotationModifiedEvent_Ljava_util_Map_;
		}

		static void n_RaiseAnnotationModifiedEvent_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
			__this.RaiseAnnotationModifiedEvent (annots);
		}

		[Register ("raiseAnnotationModifiedEvent", "(Ljava/util/Map;)V", "GetRaiseAnnotationModifiedEvent_Ljava_util_Map_Handler")]
		protected virtual unsafe void RaiseAnnotationModifiedEvent (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
		{
			const string __id = "raiseAnnotationModifiedEvent.(Ljava/util/Map;)V";
			// Local reference for the map, released in the finally below on every path.
			IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_annots);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
				GC.KeepAlive (annots);
			}
		}

		/// <summary>
		/// Connector for raiseAnnotationPreModifyEvent, the (Annot, int) shape once more.
		/// </summary>
		static Delegate GetRaiseAnnotationPreModifyEvent_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_raiseAnnotationPreModifyEvent_Lcom_pdftron_pdf_Annot_I == null)
				cb_raiseAnnotationPreModifyEvent_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_RaiseAnnotationPreModifyEvent_Lcom_pdftron_pdf_Annot_I);
			return cb_raiseAnnotationPreModifyEvent_Lcom_pdftron_pdf_Annot_I;
		}

		static void n_RaiseAnnotationPreModifyEvent_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int page)
		{
			Tool __this = global::Java.Lang.Object.GetObject<Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.RaiseAnnotationPreModifyEvent (annot, page);
		}

		/// <summary>
		/// Registered like the other raise methods. Java's calls land on a managed override, if one
		/// exists, through its n_ entry point.
		/// </summary>
		[Register ("raiseAnnotationPreModifyEvent", "(Lcom/pdftron/pdf/Annot;I)V", "GetRaiseAnnotationPreModifyEvent_Lcom_pdftron_pdf_Annot_IHandler")]
		protected virtual unsafe void RaiseAnnotationPreModifyEvent (global::pdftronprivate.PDF.Annot annot, int page)
		{
			const string __id = "raiseAnnotationPreModifyEvent.(Lcom/pdftron/pdf/Annot;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annot == null ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (page);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// As in the other annotation wrappers, annot is kept alive until the Java call has
				// returned.
				GC.KeepAlive (annot);
			}
		}

	}
}
