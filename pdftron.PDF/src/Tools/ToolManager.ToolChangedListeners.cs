/*
 * Connects the Java tool interfaces of a PDF viewer's tool manager to .NET objects, carrying calls
 * in both directions through JNI. Calls from Java enter through static callbacks that find the
 * managed peer for the Java object and call its interface method. Calls from .NET go through
 * invoker methods that look up a Java method ID once, pack the arguments into JValue slots and
 * call the Java object's method. Callback delegates are cached in static fields, and method IDs
 * are cached in fields after their first lookup. The tool-changed listener can also be exposed as
 * a .NET event: an implementor object wraps each Java notification in ToolChangedEventArgs and
 * passes it to its Handler.
 */
using System;
using Android.Runtime;
using Android.Views;
using Java.Interop;
using pdftronprivate.PDF;
namespace pdftron.PDF.Tools {
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.tools']/interface[@name='ToolManager.Tool']"
		internal partial class IToolInvoker : global::Java.Lang.Object, ToolManager.ITool {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/interface[@name='ToolManager.Tool']/method[@name='onPointerDown' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Android.Types.ExportFieldsMustBeProperties", "*")]
			static bool n_OnPointerDown_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Java enters here when it calls onPointerDown on a managed tool. DoNotTransfer
				// leaves the JNI reference owned by the caller, so wrapping it does not release
				// it. The `!` asserts that a managed peer exists for the handle.
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// A zero handle gives a null event, and that null is passed on as it is.
				global::Android.Views.MotionEvent? p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The managed result goes back to Java unchanged as the JNI boolean return value.
				bool __ret = __this.OnPointerDown (p0);
				return __ret;
			}

			/// <summary>
			/// Calls the Java onPointerDown of the wrapped object. The descriptor
			/// "(Landroid/view/MotionEvent;)Z" means one MotionEvent argument and a boolean result,
			/// and it must match the Java declaration exactly or the method lookup fails.
			/// </summary>
			public unsafe bool OnPointerDown (global::Android.Views.MotionEvent? p0)
			{
				// IntPtr.Zero means the method ID has not been looked up yet. The first call
				// resolves it against class_ref, and every later call reuses the cached value.
				if (id_onPointerDown_Landroid_view_MotionEvent_ == IntPtr.Zero)
					id_onPointerDown_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onPointerDown", "(Landroid/view/MotionEvent;)Z");
				// The argument block lives on the stack for this call only, and its size of one
				// matches the single parameter in the descriptor.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The call is dispatched on Handle, the Java object behind this invoker. Its
				// boolean result is returned directly.
				var __rm = JNIEnv.CallBooleanMethod (Handle, id_onPointerDown_Landroid_view_MotionEvent_, __args);
				return __rm;
			}

#pragma warning disable 0169
			/// <summary>
			/// Creates the callback delegate on the first request and stores it in a static field,
			/// so later requests return the same instance. The cast selects the marshalling shape:
			/// PP for the environment and object pointers, and V for a void return.
			/// </summary>
			static Delegate GetOnPostSingleTapConfirmedHandler ()
			{
				if (cb_onPostSingleTapConfirmed == null)
					cb_onPostSingleTapConfirmed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnPostSingleTapConfirmed);
				return cb_onPostSingleTapConfirmed;
			}

			/// <summary>
			/// Entry from Java for onPostSingleTapConfirmed. There are no arguments beyond the
			/// environment and object pointers, so only the peer lookup is needed.
			/// </summary>
			static void n_OnPostSingleTapConfirmed (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnPostSingleTapConfirmed ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onPostSingleTapConfirmed with descriptor "()V", which means no
			/// parameters and no result.
			/// </summary>
			public unsafe void OnPostSingleTapConfirmed ()
			{
				if (id_onPostSingleTapConfirmed == IntPtr.Zero)
					id_onPostSingleTapConfirmed = JNIEnv.GetMethodID (class_ref, "onPostSingleTapConfirmed", "()V");
				// No argument block is built because the Java method takes no parameters.
				JNIEnv.CallVoidMethod (Handle, id_onPostSingleTapConfirmed);
			}

#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PPIF_V describes the environment and object pointers followed by an int
			/// and a float, with no result. This matches the parameter order of
			/// n_OnPullEdgeEffects_IF.
			/// </summary>
			static Delegate GetOnPullEdgeEffects_IFHandler ()
			{
				if (cb_onPullEdgeEffects_IF == null)
					cb_onPullEdgeEffects_IF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIF_V) n_OnPullEdgeEffects_IF);
				return cb_onPullEdgeEffects_IF;
			}

			/// <summary>
			/// Primitive int and float values arrive by value and need no peer lookup, so they are
			/// passed straight to the managed method.
			/// </summary>
			static void n_OnPullEdgeEffects_IF (IntPtr jnienv, IntPtr native__this, int p0, float p1)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnPullEdgeEffects (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onPullEdgeEffects with descriptor "(IF)V": one int, then one float,
			/// with no result.
			/// </summary>
			public unsafe void OnPullEdgeEffects (int p0, float p1)
			{
				if (id_onPullEdgeEffects_IF == IntPtr.Zero)
					id_onPullEdgeEffects_IF = JNIEnv.GetMethodID (class_ref, "onPullEdgeEffects", "(IF)V");
				JValue* __args = stackalloc JValue [2];
				// Slot order must follow the descriptor: p0 goes in slot 0 as the I, and p1 goes
				// in slot 1 as the F. Swapping them would misread both values on the Java side.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onPullEdgeEffects_IF, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the no-argument void delegate used by Java's onReleaseEdgeEffects, built the
			/// same way as the other handler getters.
			/// </summary>
			static Delegate GetOnReleaseEdgeEffectsHandler ()
			{
				if (cb_onReleaseEdgeEffects == null)
					cb_onReleaseEdgeEffects = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnReleaseEdgeEffects);
				return cb_onReleaseEdgeEffects;
			}

			/// <summary>
			/// Entry from Java for onReleaseEdgeEffects, forwarding to the managed peer.
			/// </summary>
			static void n_OnReleaseEdgeEffects (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnReleaseEdgeEffects ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onReleaseEdgeEffects with no arguments. The method ID is resolved on
			/// the first call only.
			/// </summary>
			public unsafe void OnReleaseEdgeEffects ()
			{
				if (id_onReleaseEdgeEffects == IntPtr.Zero)
					id_onReleaseEdgeEffects = JNIEnv.GetMethodID (class_ref, "onReleaseEdgeEffects", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onReleaseEdgeEffects);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate through which Java reaches OnRenderingFinished on a managed
			/// tool.
			/// </summary>
			static Delegate GetOnRenderingFinishedHandler ()
			{
				if (cb_onRenderingFinished == null)
					cb_onRenderingFinished = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRenderingFinished);
				return cb_onRenderingFinished;
			}

			/// <summary>
			/// Entry from Java for onRenderingFinished, which has no arguments and no result.
			/// </summary>
			static void n_OnRenderingFinished (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnRenderingFinished ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onRenderingFinished ("()V") on the wrapped object.
			/// </summary>
			public unsafe void OnRenderingFinished ()
			{
				if (id_onRenderingFinished == IntPtr.Zero)
					id_onRenderingFinished = JNIEnv.GetMethodID (class_ref, "onRenderingFinished", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onRenderingFinished);
			}

#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PPFF_Z describes two float arguments after the pointers and a boolean
			/// result, matching n_OnScale_FF.
			/// </summary>
			static Delegate GetOnScale_FFHandler ()
			{
				if (cb_onScale_FF == null)
					cb_onScale_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_Z) n_OnScale_FF);
				return cb_onScale_FF;
			}

			/// <summary>
			/// Entry from Java for onScale. The two floats are forwarded and the boolean answer is
			/// returned to Java.
			/// </summary>
			static bool n_OnScale_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				bool __ret = __this.OnScale (x, y);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onScale with descriptor "(FF)Z". For example, OnScale(10f, 20f) puts
			/// 10 in slot 0 as x and 20 in slot 1 as y.
			/// </summary>
			public unsafe bool OnScale (float x, float y)
			{
				if (id_onScale_FF == IntPtr.Zero)
					id_onScale_FF = JNIEnv.GetMethodID (class_ref, "onScale", "(FF)Z");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (x);
				__args [1] = new JValue (y);
				var __rm = JNIEnv.CallBooleanMethod (Handle, id_onScale_FF, __args);
				return __rm;
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for onScaleBegin, which has the same two-float, boolean shape as
			/// onScale.
			/// </summary>
			static Delegate GetOnScaleBegin_FFHandler ()
			{
				if (cb_onScaleBegin_FF == null)
					cb_onScaleBegin_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_Z) n_OnScaleBegin_FF);
				return cb_onScaleBegin_FF;
			}

			/// <summary>
			/// Entry from Java for onScaleBegin, forwarding x and y to the managed tool.
			/// </summary>
			static bool n_OnScaleBegin_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				bool __ret = __this.OnScaleBegin (x, y);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onScaleBegin ("(FF)Z"), with x in slot 0 and y in slot 1.
			/// </summary>
			public unsafe bool OnScaleBegin (float x, float y)
			{
				if (id_onScaleBegin_FF == IntPtr.Zero)
					id_onScaleBegin_FF = JNIEnv.GetMethodID (class_ref, "onScaleBegin", "(FF)Z");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (x);
				__args [1] = new JValue (y);
				var __rm = JNIEnv.CallBooleanMethod (Handle, id_onScaleBegin_FF, __args);
				return __rm;
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for onScaleEnd, again of the two-float, boolean shape.
			/// </summary>
			static Delegate GetOnScaleEnd_FFHandler ()
			{
				if (cb_onScaleEnd_FF == null)
					cb_onScaleEnd_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_Z) n_OnScaleEnd_FF);
				return cb_onScaleEnd_FF;
			}

			/// <summary>
			/// Entry from Java for onScaleEnd. The managed boolean is returned as the result of the
			/// Java call.
			/// </summary>
			static bool n_OnScaleEnd_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				bool __ret = __this.OnScaleEnd (x, y);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onScaleEnd ("(FF)Z") on the wrapped object, with the ID looked up
			/// once.
			/// </summary>
			public unsafe bool OnScaleEnd (float x, float y)
			{
				if (id_onScaleEnd_FF == IntPtr.Zero)
					id_onScaleEnd_FF = JNIEnv.GetMethodID (class_ref, "onScaleEnd", "(FF)Z");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (x);
				__args [1] = new JValue (y);
				var __rm = JNIEnv.CallBooleanMethod (Handle, id_onScaleEnd_FF, __args);
				return __rm;
			}

#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PPIIII_V describes four int arguments after the pointers and no result.
			/// </summary>
			static Delegate GetOnScrollChanged_IIIIHandler ()
			{
				if (cb_onScrollChanged_IIII == null)
					cb_onScrollChanged_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIII_V) n_OnScrollChanged_IIII);
				return cb_onScrollChanged_IIII;
			}

			/// <summary>
			/// Parameters arrive as left, top, oldLeft, oldTop, in the order of the Java signature,
			/// and are forwarded in that order.
			/// </summary>
			static void n_OnScrollChanged_IIII (IntPtr jnienv, IntPtr native__this, int left, int top, int oldLeft, int oldTop)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnScrollChanged (left, top, oldLeft, oldTop);
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onScrollChanged with descriptor "(IIII)V": the new position first,
			/// then the old one.
			/// </summary>
			public unsafe void OnScrollChanged (int left, int top, int oldLeft, int oldTop)
			{
				if (id_onScrollChanged_IIII == IntPtr.Zero)
					id_onScrollChanged_IIII = JNIEnv.GetMethodID (class_ref, "onScrollChanged", "(IIII)V");
				// For example, a scroll from (0, 0) to (0, 120) fills the slots with 0, 120, 0, 0.
				// Slots 0 and 1 hold the new position, and slots 2 and 3 hold the previous one.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (left);
				__args [1] = new JValue (top);
				__args [2] = new JValue (oldLeft);
				__args [3] = new JValue (oldTop);
				JNIEnv.CallVoidMethod (Handle, id_onScrollChanged_IIII, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the no-argument delegate for Java's onSetDoc.
			/// </summary>
			static Delegate GetOnSetDocHandler ()
			{
				if (cb_onSetDoc == null)
					cb_onSetDoc = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSetDoc);
				return cb_onSetDoc;
			}

			/// <summary>
			/// Entry from Java for onSetDoc, forwarding to the managed tool.
			/// </summary>
			static void n_OnSetDoc (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnSetDoc ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onSetDoc ("()V") on the wrapped object.
			/// </summary>
			public unsafe void OnSetDoc ()
			{
				if (id_onSetDoc == IntPtr.Zero)
					id_onSetDoc = JNIEnv.GetMethodID (class_ref, "onSetDoc", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onSetDoc);
			}

#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PPL_Z describes one object handle after the pointers and a boolean
			/// result, as used for the MotionEvent callbacks.
			/// </summary>
			static Delegate GetOnShowPress_Landroid_view_MotionEvent_Handler ()
			{
				if (cb_onShowPress_Landroid_view_MotionEvent_ == null)
					cb_onShowPress_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnShowPress_Landroid_view_MotionEvent_);
				return cb_onShowPress_Landroid_view_MotionEvent_;
			}

			/// <summary>
			/// Entry from Java for onShowPress. The event handle may be zero, which gives null
			/// here.
			/// </summary>
			static bool n_OnShowPress_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Views.MotionEvent? e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.OnShowPress (e);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onShowPress with descriptor "(Landroid/view/MotionEvent;)Z", which
			/// returns a boolean.
			/// </summary>
			public unsafe bool OnShowPress (global::Android.Views.MotionEvent? e)
			{
				if (id_onShowPress_Landroid_view_MotionEvent_ == IntPtr.Zero)
					id_onShowPress_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onShowPress", "(Landroid/view/MotionEvent;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (e);
				var __rm = JNIEnv.CallBooleanMethod (Handle, id_onShowPress_Landroid_view_MotionEvent_, __args);
				return __rm;
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the one-object, boolean delegate for onSingleTapConfirmed.
			/// </summary>
			static Delegate GetOnSingleTapConfirmed_Landroid_view_MotionEvent_Handler ()
			{
				if (cb_onSingleTapConfirmed_Landroid_view_MotionEvent_ == null)
					cb_onSingleTapConfirmed_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnSingleTapConfirmed_Landroid_view_MotionEvent_);
				return cb_onSingleTapConfirmed_Landroid_view_MotionEvent_;
			}

			/// <summary>
			/// Entry from Java for onSingleTapConfirmed. It wraps the event without taking
			/// ownership of it and returns the managed answer.
			/// </summary>
			static bool n_OnSingleTapConfirmed_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Views.MotionEvent? p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.OnSingleTapConfirmed (p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onSingleTapConfirmed, passing the event, or null, in slot 0.
			/// </summary>
			public unsafe bool OnSingleTapConfirmed (global::Android.Views.MotionEvent? p0)
			{
				if (id_onSingleTapConfirmed_Landroid_view_MotionEvent_ == IntPtr.Zero)
					id_onSingleTapConfirmed_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onSingleTapConfirmed", "(Landroid/view/MotionEvent;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				var __rm = JNIEnv.CallBooleanMethod (Handle, id_onSingleTapConfirmed_Landroid_view_MotionEvent_, __args);
				return __rm;
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the one-object, boolean delegate for onSingleTapUp.
			/// </summary>
			static Delegate GetOnSingleTapUp_Landroid_view_MotionEvent_Handler ()
			{
				if (cb_onSingleTapUp_Landroid_view_MotionEvent_ == null)
					cb_onSingleTapUp_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnSingleTapUp_Landroid_view_MotionEvent_);
				return cb_onSingleTapUp_Landroid_view_MotionEvent_;
			}

			/// <summary>
			/// Entry from Java for onSingleTapUp, forwarding the wrapped event.
			/// </summary>
			static bool n_OnSingleTapUp_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Views.MotionEvent? e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.OnSingleTapUp (e);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onSingleTapUp ("(Landroid/view/MotionEvent;)Z") on the wrapped
			/// object.
			/// </summary>
			public unsafe bool OnSingleTapUp (global::Android.Views.MotionEvent? e)
			{
				if (id_onSingleTapUp_Landroid_view_MotionEvent_ == IntPtr.Zero)
					id_onSingleTapUp_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onSingleTapUp", "(Landroid/view/MotionEvent;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (e);
				var __rm = JNIEnv.CallBooleanMethod (Handle, id_onSingleTapUp_Landroid_view_MotionEvent_, __args);
				return __rm;
			}

#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PPLL_Z describes two object handles after the pointers and a boolean
			/// result. Here those handles are the event and the prior-event value.
			/// </summary>
			static Delegate GetOnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_Handler ()
			{
				if (cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ == null)
					cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_OnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_);
				return cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_;
			}

			/// <summary>
			/// Entry from Java for onUp. Both object handles are wrapped without taking ownership
			/// before the managed method is called.
			/// </summary>
			static bool n_OnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e, IntPtr native_priorEventMode)
			{
				global::pdftron.PDF.Tools.ToolManager.ITool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Views.MotionEvent? e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
				// The second handle is wrapped as a PriorEventType peer, and the `!` asserts that
				// the lookup gives an object.
				global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType? priorEventMode = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType> (native_priorEventMode, JniHandleOwnership.DoNotTransfer)!;
				bool __ret = __this.OnUp (e, priorEventMode);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java onUp. In the descriptor, `$` names the nested Java type
			/// PDFViewCtrl$PriorEventMode, and the slots hold the event first and the mode second.
			/// </summary>
			public unsafe bool OnUp (global::Android.Views.MotionEvent? e, global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType? priorEventMode)
			{
				if (id_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ == IntPtr.Zero)
					id_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ = JNIEnv.GetMethodID (class_ref, "onUp", "(Landroid/view/MotionEvent;Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (e);
				__args [1] = new JValue (priorEventMode);
				var __rm = JNIEnv.CallBooleanMethod (Handle, id_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_, __args);
				return __rm;
			}

			/// <summary>
			/// Links the Java type name com/pdftron/pdf/tools/ToolManager$Tool to IToolInvoker for
			/// peer lookups.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$Tool", typeof (IToolInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.tools']/interface[@name='ToolManager.ToolChangedListener']"
		[Register ("com/pdftron/pdf/tools/ToolManager$ToolChangedListener", DoNotGenerateAcw=true)]
		internal class IToolChangedListenerInvoker : global::Java.Lang.Object, ToolManager.IToolChangedListener {

			/// <summary>
			/// Shared table that ties this invoker to the Java ToolChangedListener interface. It is
			/// read by JniPeerMembers, ThresholdType and java_class_ref.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$ToolChangedListener", typeof (IToolChangedListenerInvoker));

			/// <summary>
			/// Handle of the Java interface class itself. Validate uses it to test handles, unlike
			/// class_ref, which is the concrete class of one instance.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Reports the shared peer-member table to the Java.Lang.Object base.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Gives the base the instance's concrete Java class, which the constructor stores in
			/// class_ref.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Reports the managed peer type registered in _members.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class. The constructor sets it, the
			/// method lookups use it, and Dispose releases it and sets it back to zero.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed ToolChangedListener for a handle. `new` hides the base
			/// GetObject, and transfer states who owns the reference.
			/// </summary>
			public static new ToolManager.IToolChangedListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.IToolChangedListener> (handle, transfer);
			}

			/// <summary>
			/// Checks that the handle is an instance of the Java interface. On failure it throws
			/// InvalidCastException, naming the actual class of the instance and the expected
			/// interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.tools.ToolManager.ToolChangedListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference before the base disposes the peer.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				// The zero check and the reset below make a second Dispose skip the release
				// instead of deleting the same global reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				// The base runs last, so the class reference is already released when the peer
				// itself goes away.
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs in the base initializer, so a handle of the wrong type fails before
			/// any peer is created.
			/// </summary>
			public IToolChangedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass gives a local reference, which JNI keeps valid only within the
				// current native call. It is promoted to a global reference so it lasts as long as
				// the invoker.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local reference is freed at once, because the global one now keeps the class
				// reachable.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Static cache for the delegate through which Java reaches a managed listener. One
			/// delegate serves all instances.
			/// </summary>
			static Delegate cb_toolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_;
#pragma warning disable 0169
			/// <summary>
			/// Creates the two-object, void delegate on first use and returns the cached delegate
			/// after that.
			/// </summary>
			static Delegate GetToolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_Handler ()
			{
				if (cb_toolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_ == null)
					cb_toolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ToolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_);
				return cb_toolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_;
			}

			/// <summary>
			/// Entry from Java for toolChanged. The new and old tool handles are each wrapped as
			/// ITool, and both are asserted non-null with `!` before they are forwarded.
			/// </summary>
			static void n_ToolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_ (IntPtr jnienv, IntPtr native__this, IntPtr native_newTool, IntPtr native_oldTool)
			{
				var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var newTool = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (native_newTool, JniHandleOwnership.DoNotTransfer)!;
				var oldTool = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (native_oldTool, JniHandleOwnership.DoNotTransfer)!;
				__this.ToolChanged (newTool, oldTool);
			}
#pragma warning restore 0169

			/// <summary>
			/// Unlike the static delegate cache, this method ID is kept per invoker instance, so
			/// each invoker resolves it once against its own class_ref.
			/// </summary>
			IntPtr id_toolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_;
			/// <summary>
			/// Calls the Java toolChanged, with the descriptor taking two ToolManager$Tool
			/// arguments and returning nothing.
			/// </summary>
			public unsafe void ToolChanged (global::pdftron.PDF.Tools.ToolManager.ITool newTool, global::pdftron.PDF.Tools.ToolManager.ITool oldTool)
			{
				if (id_toolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_ == IntPtr.Zero)
					id_toolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_ = JNIEnv.GetMethodID (class_ref, "toolChanged", "(Lcom/pdftron/pdf/tools/ToolManager$Tool;Lcom/pdftron/pdf/tools/ToolManager$Tool;)V");
				JValue* __args = stackalloc JValue [2];
				// The new tool goes in slot 0 and the old tool in slot 1. Swapping them would
				// reverse the meaning for the Java listener.
				__args [0] = new JValue (newTool);
				__args [1] = new JValue (oldTool);
				JNIEnv.CallVoidMethod (Handle, id_toolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_, __args);
			}
		}

		/// <summary>
		/// Holds the pair of tools from one change notification for event handlers. The values are
		/// set once in the constructor and then only read.
		/// </summary>
		public class ToolChangedEventArgs : global::System.EventArgs {

			global::pdftron.PDF.Tools.ToolManager.ITool newTool;
			global::pdftron.PDF.Tools.ToolManager.ITool oldTool;

			/// <summary>
			/// Stores whatever ToolChanged passes, including null references.
			/// </summary>
			public ToolChangedEventArgs (global::pdftron.PDF.Tools.ToolManager.ITool newTool, global::pdftron.PDF.Tools.ToolManager.ITool oldTool)
			{
				this.newTool = newTool;
				this.oldTool = oldTool;
			}

			public global::pdftron.PDF.Tools.ToolManager.ITool NewTool {
				get { return newTool; }
			}

			public global::pdftron.PDF.Tools.ToolManager.ITool OldTool {
				get { return oldTool; }
			}
		}

		/// <summary>
		/// Registers the Java-side class name through which Java listener calls reach this object.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/tools/ToolManager_ToolChangedListenerImplementor")]
		internal sealed class IToolChangedListenerImplementor : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener {

			/// <summary>
			/// Object reported as the sender of every event raised by this implementor.
			/// </summary>
			object sender;

			/// <summary>
			/// StartCreateInstance makes the Java object for the no-argument "()V" constructor, and
			/// TransferLocalRef hands its local reference to the base. FinishCreateInstance then
			/// completes construction once the managed peer exists.
			/// </summary>
			public IToolChangedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/tools/ToolManager_ToolChangedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Multicast handler that receives ToolChanged notifications. It is null when nothing
			/// is subscribed.
			/// </summary>
			public EventHandler<global::pdftron.PDF.Tools.ToolManager.ToolChangedEventArgs> Handler;

			/// <summary>
			/// Called when Java reports a tool change. It wraps the new and old tools in fresh
			/// event args and invokes the handler with the stored sender.
			/// </summary>
			public void ToolChanged (global::pdftron.PDF.Tools.ToolManager.ITool? newTool, global::pdftron.PDF.Tools.ToolManager.ITool? oldTool)
			{
				// The handler is read once into a local, so a change to the field between the null
				// check and the call cannot cause a null invocation.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.ToolChangedEventArgs (newTool, oldTool));
			}

			/// <summary>
			/// Returns true when no handler remains on the implementor.
			/// </summary>
			internal static bool __IsEmpty (global::pdftron.PDF.Tools.ToolManager.IToolChangedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.tools']/interface[@name='ToolManager.ToolManagerChangedListener']"
		[Register ("com/pdftron/pdf/tools/ToolManager$ToolManagerChangedListener", DoNotGenerateAcw=true)]
		internal partial class IToolManagerChangedListenerInvoker : global::Java.Lang.Object, ToolManager.IToolManagerChangedListener {
#pragma warning disable 0169
			/// <summary>
			/// Static cache for the delegate behind onDisabledToolModeChanged, which takes a
			/// java.util.Set. It is nullable until first created.
			/// </summary>
			static   Delegate? cb_onDisabledToolModeChanged_Ljava_util_Set_;
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cached ID for the Java onDisabledToolModeChanged. Zero means it has not
			/// been looked up yet.
			/// </summary>
			IntPtr id_onDisabledToolModeChanged_Ljava_util_Set_;

#pragma warning disable 0169
			/// <summary>
			/// Static cache for the delegate behind onUndoRedoShownChanged, whose argument is a
			/// boxed java.lang.Boolean.
			/// </summary>
			static   Delegate? cb_onUndoRedoShownChanged_Ljava_lang_Boolean_;
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cached ID for the Java onUndoRedoShownChanged. Zero means it has not
			/// been looked up yet.
			/// </summary>
			IntPtr id_onUndoRedoShownChanged_Ljava_lang_Boolean_;

			/// <summary>
			/// Reference to the wrapped object's runtime class, which ThresholdClass returns.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Handle of the ToolManagerChangedListener interface class, read from _members and
			/// used by Validate.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the managed ToolManagerChangedListener for a handle, hiding the base
			/// GetObject.
			/// </summary>
			public static new ToolManager.IToolManagerChangedListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener> (handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException when the handle is not an instance of the
			/// ToolManagerChangedListener interface. Otherwise it returns the handle unchanged.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.tools.ToolManager.ToolManagerChangedListener"));
				return handle;
			}
		}
	}
}
