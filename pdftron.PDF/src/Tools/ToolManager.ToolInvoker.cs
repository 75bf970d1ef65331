/*
 * Bridges a Java tool object and the managed ToolManager.ITool interface in both directions, for
 * callbacks such as gestures, drawing, layout, keys, page turns, night mode and document
 * downloads. For calls from Java, each callback has a cached static delegate, a handler getter
 * that builds it on first use, and a static n_ method that turns raw JNI handles into managed
 * objects and forwards the call to the ITool implementation. For calls from managed code, each
 * public method finds the Java method ID once, packs its arguments into a JValue array and invokes
 * the Java method on this object's Handle. Both directions share one naming scheme: a Java method
 * name followed by its parameter types spelled out, so the cb_, Get…Handler, n_ and id_ members of
 * one callback can be matched up by name.
 */
using System;
using System.Text;

using Android.Runtime;
using Android.Views;
using Android.Graphics;

using pdftron.PDF;
using Object =  Java.Lang.Object;
using String =  Java.Lang.String;

namespace pdftron.PDF.Tools {
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager", DoNotGenerateAcw=true)]
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager
	{

		[global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$Tool", DoNotGenerateAcw=true)]
		internal partial class IToolInvoker : global::Java.Lang.Object, ToolManager.ITool {

			/// <summary>
			/// Static, so one delegate per callback serves every invoker instance; it stays null
			/// until the handler getter first runs.
			/// </summary>
			static Delegate? cb_onCustomEvent_Ljava_lang_Object_;
#pragma warning disable 0169
			/// <summary>
			/// Builds the delegate lazily and returns the cached one on every later call, so the
			/// wrapping work is done once per process rather than once per call.
			/// </summary>
			static Delegate GetOnCustomEvent_Ljava_lang_Object_Handler ()
			{
				// The null test is the only guard; if two threads race here each may build a
				// delegate, and whichever assignment lands last is the one kept.
				if (cb_onCustomEvent_Ljava_lang_Object_ is null)
					cb_onCustomEvent_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnCustomEvent_Ljava_lang_Object_));
				return cb_onCustomEvent_Ljava_lang_Object_;
			}

			/// <summary>
			/// Entry point for calls coming from Java: jnienv is the JNI environment, native__this
			/// the handle of the Java object receiving the call and native_p0 the handle of its
			/// argument.
			/// </summary>
			static void n_OnCustomEvent_Ljava_lang_Object_ (nint jnienv, nint native__this, nint native_p0)
			{
				// Finds or creates the managed peer for the Java receiver; DoNotTransfer leaves
				// the JNI reference owned by the caller, so nothing here deletes it.
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// A zero handle from Java yields a null object here; the ! only silences the
				// nullable warning and does not stop a null reaching OnCustomEvent.
				var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnCustomEvent (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache of the Java method ID; IntPtr.Zero means it has not been looked
			/// up yet for this invoker.
			/// </summary>
			IntPtr id_onCustomEvent_Ljava_lang_Object_;
			public unsafe void OnCustomEvent (global::Java.Lang.Object p0)
			{
				// The lookup uses the Java name plus its JNI signature, where
				// (Ljava/lang/Object;)V reads as one java.lang.Object argument and a void result;
				// the signature must match the Java declaration exactly or no method is found.
				if (id_onCustomEvent_Ljava_lang_Object_ == IntPtr.Zero)
					id_onCustomEvent_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onCustomEvent", "(Ljava/lang/Object;)V");
				// The argument block lives on the stack, so it needs no freeing and is gone when
				// the method returns.
				JValue* __args = stackalloc JValue [1];
				// A managed null is sent as IntPtr.Zero, which Java sees as null; otherwise the
				// peer's Handle passes the existing Java object.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
				// Invokes the Java method on this object's own Handle, so whatever Java
				// implementation backs this tool receives the call.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onCustomEvent_Ljava_lang_Object_, __args);
			}

			/// <summary>
			/// Cache for the download-event delegate, filled by the getter below.
			/// </summary>
			static Delegate? cb_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_Handler ()
			{
				if (cb_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_ is null)
					cb_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLIIIL_V (n_OnDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_));
				return cb_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_;
			}

			/// <summary>
			/// The three ints arrive as plain values and need no conversion; only the state and
			/// message handles have to be turned into managed objects.
			/// </summary>
			static void n_OnDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_ (nint jnienv, nint native__this, nint native_state, int pageNum, int pageDownloaded, int pageCount, nint native_message)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var state = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.DownloadState> (native_state, JniHandleOwnership.DoNotTransfer)!;
				// Copies the Java string into a managed string without taking ownership of
				// native_message; the ! again only quiets the compiler and passes the converted
				// value on unchanged.
				string? message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
				__this.OnDocumentDownloadEvent (state, pageNum, pageDownloaded, pageCount, message!);
			}
#pragma warning restore 0169

			IntPtr id_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_;
			public unsafe void OnDocumentDownloadEvent (global::pdftronprivate.PDF.PDFViewCtrl.DownloadState state, int pageNum, int pageDownloaded, int pageCount, string message)
			{
				if (id_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_ == IntPtr.Zero)
					id_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onDocumentDownloadEvent", "(Lcom/pdftron/pdf/PDFViewCtrl$DownloadState;IIILjava/lang/String;)V");
				// Creates a new Java string as a local reference that this method owns, so it has
				// to be released after the call.
				IntPtr native_message = JNIEnv.NewString (message);
				// Five slots, filled in the same order as the JNI signature: state, pageNum,
				// pageDownloaded, pageCount, message; swapping any two would hand Java wrong
				// values.
				JValue* __args = stackalloc JValue [5];
				// The state is cast to Java.Lang.Object only to reach its Handle; a null state is
				// sent as Java null.
				__args [0] = new JValue (state == null ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
				__args [1] = new JValue (pageNum);
				__args [2] = new JValue (pageDownloaded);
				__args [3] = new JValue (pageCount);
				__args [4] = new JValue (native_message);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_, __args);
				// Releases the local reference made by NewString; local references are held in a
				// limited per-thread table, so repeated calls from a long-running native frame
				// would otherwise accumulate them.
				JNIEnv.DeleteLocalRef (native_message);
			}

			static Delegate? cb_onDoubleTap_Landroid_view_MotionEvent_;
#pragma warning disable 0169
			static Delegate GetOnDoubleTap_Landroid_view_MotionEvent_Handler ()
			{
				// PPL_Z is the same shape as the custom-event delegate but with a Z, so the
				// callback returns a boolean to Java.
				if (cb_onDoubleTap_Landroid_view_MotionEvent_ is null)
					cb_onDoubleTap_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_OnDoubleTap_Landroid_view_MotionEvent_));
				return cb_onDoubleTap_Landroid_view_MotionEvent_;
			}

			static bool n_OnDoubleTap_Landroid_view_MotionEvent_ (nint jnienv, nint native__this, nint native_e)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer)!;
				// The boolean returned by the ITool implementation goes straight back to Java as
				// this callback's result.
				return __this.OnDoubleTap (e);
			}
#pragma warning restore 0169

			IntPtr id_onDoubleTap_Landroid_view_MotionEvent_;
			public unsafe bool OnDoubleTap (global::Android.Views.MotionEvent e)
			{
				if (id_onDoubleTap_Landroid_view_MotionEvent_ == IntPtr.Zero)
					id_onDoubleTap_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onDoubleTap", "(Landroid/view/MotionEvent;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// CallBooleanMethod is used because the signature ends in Z; calling the void
				// variant would discard the Java result.
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onDoubleTap_Landroid_view_MotionEvent_, __args);
			}

			static Delegate? cb_onDoubleTapEnd_Landroid_view_MotionEvent_;
#pragma warning disable 0169
			static Delegate GetOnDoubleTapEnd_Landroid_view_MotionEvent_Handler ()
			{
				// Same one-object shape as the double-tap delegate, but with a V result, since
				// onDoubleTapEnd returns nothing.
				if (cb_onDoubleTapEnd_Landroid_view_MotionEvent_ is null)
					cb_onDoubleTapEnd_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnDoubleTapEnd_Landroid_view_MotionEvent_));
				return cb_onDoubleTapEnd_Landroid_view_MotionEvent_;
			}

			static void n_OnDoubleTapEnd_Landroid_view_MotionEvent_ (nint jnienv, nint native__this, nint native_e)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer)!;
				__this.OnDoubleTapEnd (e);
			}
#pragma warning restore 0169

			IntPtr id_onDoubleTapEnd_Landroid_view_MotionEvent_;
			public unsafe void OnDoubleTapEnd (global::Android.Views.MotionEvent e)
			{
				if (id_onDoubleTapEnd_Landroid_view_MotionEvent_ == IntPtr.Zero)
					id_onDoubleTapEnd_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onDoubleTapEnd", "(Landroid/view/MotionEvent;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onDoubleTapEnd_Landroid_view_MotionEvent_, __args);
			}

			static Delegate? cb_onDoubleTapEvent_Landroid_view_MotionEvent_;
#pragma warning disable 0169
			static Delegate GetOnDoubleTapEvent_Landroid_view_MotionEvent_Handler ()
			{
				if (cb_onDoubleTapEvent_Landroid_view_MotionEvent_ is null)
					cb_onDoubleTapEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_OnDoubleTapEvent_Landroid_view_MotionEvent_));
				return cb_onDoubleTapEvent_Landroid_view_MotionEvent_;
			}

			static bool n_OnDoubleTapEvent_Landroid_view_MotionEvent_ (nint jnienv, nint native__this, nint native_e)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer)!;
				return __this.OnDoubleTapEvent (e);
			}
#pragma warning restore 0169

			IntPtr id_onDoubleTapEvent_Landroid_view_MotionEvent_;
			public unsafe bool OnDoubleTapEvent (global::Android.Views.MotionEvent e)
			{
				if (id_onDoubleTapEvent_Landroid_view_MotionEvent_ == IntPtr.Zero)
					id_onDoubleTapEvent_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onDoubleTapEvent", "(Landroid/view/MotionEvent;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onDoubleTapEvent_Landroid_view_MotionEvent_, __args);
			}

			static Delegate? cb_onDoubleTapZoomAnimationBegin;
#pragma warning disable 0169
			static Delegate GetOnDoubleTapZoomAnimationBeginHandler ()
			{
				// PP_V has only the environment and this pointer, as the zoom-animation callbacks
				// take no arguments and return nothing.
				if (cb_onDoubleTapZoomAnimationBegin is null)
					cb_onDoubleTapZoomAnimationBegin = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnDoubleTapZoomAnimationBegin));
				return cb_onDoubleTapZoomAnimationBegin;
			}

			static void n_OnDoubleTapZoomAnimationBegin (nint jnienv, nint native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// With no arguments there is nothing to convert; only the receiver is resolved
				// before forwarding.
				__this.OnDoubleTapZoomAnimationBegin ();
			}
#pragma warning restore 0169

			IntPtr id_onDoubleTapZoomAnimationBegin;
			/// <summary>
			/// No unsafe block is needed here, since no argument array is built.
			/// </summary>
			public void OnDoubleTapZoomAnimationBegin ()
			{
				if (id_onDoubleTapZoomAnimationBegin == IntPtr.Zero)
					id_onDoubleTapZoomAnimationBegin = JNIEnv.GetMethodID (class_ref, "onDoubleTapZoomAnimationBegin", "()V");
				// Uses the overload without an argument array, matching the ()V signature.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onDoubleTapZoomAnimationBegin);
			}

			static Delegate? cb_onDoubleTapZoomAnimationEnd;
#pragma warning disable 0169
			static Delegate GetOnDoubleTapZoomAnimationEndHandler ()
			{
				if (cb_onDoubleTapZoomAnimationEnd is null)
					cb_onDoubleTapZoomAnimationEnd = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnDoubleTapZoomAnimationEnd));
				return cb_onDoubleTapZoomAnimationEnd;
			}

			static void n_OnDoubleTapZoomAnimationEnd (nint jnienv, nint native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnDoubleTapZoomAnimationEnd ();
			}
#pragma warning restore 0169

			IntPtr id_onDoubleTapZoomAnimationEnd;
			public void OnDoubleTapZoomAnimationEnd ()
			{
				if (id_onDoubleTapZoomAnimationEnd == IntPtr.Zero)
					id_onDoubleTapZoomAnimationEnd = JNIEnv.GetMethodID (class_ref, "onDoubleTapZoomAnimationEnd", "()V");
				// Same pattern as the animation-begin call, against the Java method looked up as
				// onDoubleTapZoomAnimationEnd.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onDoubleTapZoomAnimationEnd);
			}

			static Delegate? cb_onDown_Landroid_view_MotionEvent_;
#pragma warning disable 0169
			static Delegate GetOnDown_Landroid_view_MotionEvent_Handler ()
			{
				if (cb_onDown_Landroid_view_MotionEvent_ is null)
					cb_onDown_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_OnDown_Landroid_view_MotionEvent_));
				return cb_onDown_Landroid_view_MotionEvent_;
			}

			static bool n_OnDown_Landroid_view_MotionEvent_ (nint jnienv, nint native__this, nint native_e)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer)!;
				return __this.OnDown (e);
			}
#pragma warning restore 0169

			IntPtr id_onDown_Landroid_view_MotionEvent_;
			public unsafe bool OnDown (global::Android.Views.MotionEvent e)
			{
				if (id_onDown_Landroid_view_MotionEvent_ == IntPtr.Zero)
					id_onDown_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onDown", "(Landroid/view/MotionEvent;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onDown_Landroid_view_MotionEvent_, __args);
			}

			static Delegate? cb_onDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_;
#pragma warning disable 0169
			static Delegate GetOnDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_Handler ()
			{
				if (cb_onDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_ is null)
					cb_onDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_OnDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_));
				return cb_onDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_;
			}

			static void n_OnDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_ (nint jnienv, nint native__this, nint native_canvas, nint native_tfm)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer)!;
				// Each handle is resolved separately, so a null matrix arrives as null even when
				// the canvas is present.
				var tfm = global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (native_tfm, JniHandleOwnership.DoNotTransfer)!;
				__this.OnDraw (canvas, tfm);
			}
#pragma warning restore 0169

			IntPtr id_onDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_;
			public unsafe void OnDraw (global::Android.Graphics.Canvas canvas, global::Android.Graphics.Matrix tfm)
			{
				if (id_onDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_ == IntPtr.Zero)
					id_onDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_ = JNIEnv.GetMethodID (class_ref, "onDraw", "(Landroid/graphics/Canvas;Landroid/graphics/Matrix;)V");
				JValue* __args = stackalloc JValue [2];
				// Canvas and matrix are null-checked independently, so either may be sent to Java
				// as null.
				__args [0] = new JValue (canvas == null ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [1] = new JValue (tfm == null ? IntPtr.Zero : ((global::Java.Lang.Object) tfm).Handle);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_, __args);
			}

			static Delegate? cb_onDrawEdgeEffects_Landroid_graphics_Canvas_II;
#pragma warning disable 0169
			static Delegate GetOnDrawEdgeEffects_Landroid_graphics_Canvas_IIHandler ()
			{
				if (cb_onDrawEdgeEffects_Landroid_graphics_Canvas_II is null)
					cb_onDrawEdgeEffects_Landroid_graphics_Canvas_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_Z (n_OnDrawEdgeEffects_Landroid_graphics_Canvas_II));
				return cb_onDrawEdgeEffects_Landroid_graphics_Canvas_II;
			}

			static bool n_OnDrawEdgeEffects_Landroid_graphics_Canvas_II (nint jnienv, nint native__this, nint native_p0, int p1, int p2)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// p1 and p2 are forwarded unchanged; no range is checked on this side.
				return __this.OnDrawEdgeEffects (p0, p1, p2);
			}
#pragma warning restore 0169

			IntPtr id_onDrawEdgeEffects_Landroid_graphics_Canvas_II;
			public unsafe bool OnDrawEdgeEffects (global::Android.Graphics.Canvas p0, int p1, int p2)
			{
				if (id_onDrawEdgeEffects_Landroid_graphics_Canvas_II == IntPtr.Zero)
					id_onDrawEdgeEffects_Landroid_graphics_Canvas_II = JNIEnv.GetMethodID (class_ref, "onDrawEdgeEffects", "(Landroid/graphics/Canvas;II)Z");
				// Three slots in signature order: the canvas handle first, then the two ints.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onDrawEdgeEffects_Landroid_graphics_Canvas_II, __args);
			}

			static Delegate? cb_onFlingStop;
#pragma warning disable 0169
			static Delegate GetOnFlingStopHandler ()
			{
				if (cb_onFlingStop is null)
					cb_onFlingStop = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_OnFlingStop));
				return cb_onFlingStop;
			}

			static bool n_OnFlingStop (nint jnienv, nint native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.OnFlingStop ();
			}
#pragma warning restore 0169

			IntPtr id_onFlingStop;
			public bool OnFlingStop ()
			{
				if (id_onFlingStop == IntPtr.Zero)
					id_onFlingStop = JNIEnv.GetMethodID (class_ref, "onFlingStop", "()Z");
				// The no-argument CallBooleanMethod overload is used, matching the ()Z signature.
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onFlingStop);
			}

			static Delegate? cb_onKeyUp_ILandroid_view_KeyEvent_;
#pragma warning disable 0169
			static Delegate GetOnKeyUp_ILandroid_view_KeyEvent_Handler ()
			{
				if (cb_onKeyUp_ILandroid_view_KeyEvent_ is null)
					cb_onKeyUp_ILandroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_Z (n_OnKeyUp_ILandroid_view_KeyEvent_));
				return cb_onKeyUp_ILandroid_view_KeyEvent_;
			}

			static bool n_OnKeyUp_ILandroid_view_KeyEvent_ (nint jnienv, nint native__this, int keyCode, nint native_event)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The trailing underscore in event_ exists because event is a C# keyword and
				// cannot name a local.
				var event_ = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_event, JniHandleOwnership.DoNotTransfer)!;
				return __this.OnKeyUp (keyCode, event_);
			}
#pragma warning restore 0169

			IntPtr id_onKeyUp_ILandroid_view_KeyEvent_;
			public unsafe bool OnKeyUp (int keyCode, global::Android.Views.KeyEvent event_)
			{
				if (id_onKeyUp_ILandroid_view_KeyEvent_ == IntPtr.Zero)
					id_onKeyUp_ILandroid_view_KeyEvent_ = JNIEnv.GetMethodID (class_ref, "onKeyUp", "(ILandroid/view/KeyEvent;)Z");
				JValue* __args = stackalloc JValue [2];
				// Slot 0 is the key code and slot 1 the event, in the order the Java signature
				// declares them.
				__args [0] = new JValue (keyCode);
				__args [1] = new JValue (event_ == null ? IntPtr.Zero : ((global::Java.Lang.Object) event_).Handle);
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onKeyUp_ILandroid_view_KeyEvent_, __args);
			}

			static Delegate? cb_onLayout_ZIIII;
#pragma warning disable 0169
			static Delegate GetOnLayout_ZIIIIHandler ()
			{
				if (cb_onLayout_ZIIII is null)
					cb_onLayout_ZIIII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZIIII_V (n_OnLayout_ZIIII));
				return cb_onLayout_ZIIII;
			}

			static void n_OnLayout_ZIIII (nint jnienv, nint native__this, bool changed, int left, int top, int right, int bottom)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The changed flag and the four edges are passed straight through without
				// conversion.
				__this.OnLayout (changed, left, top, right, bottom);
			}
#pragma warning restore 0169

			IntPtr id_onLayout_ZIIII;
			public unsafe void OnLayout (bool changed, int left, int top, int right, int bottom)
			{
				if (id_onLayout_ZIIII == IntPtr.Zero)
					id_onLayout_ZIIII = JNIEnv.GetMethodID (class_ref, "onLayout", "(ZIIII)V");
				JValue* __args = stackalloc JValue [5];
				// The bool is packed as a JNI boolean; the four ints that follow keep the order
				// left, top, right, bottom.
				__args [0] = new JValue (changed);
				__args [1] = new JValue (left);
				__args [2] = new JValue (top);
				__args [3] = new JValue (right);
				__args [4] = new JValue (bottom);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onLayout_ZIIII, __args);
			}

			static Delegate? cb_onLongPress_Landroid_view_MotionEvent_;
#pragma warning disable 0169
			static Delegate GetOnLongPress_Landroid_view_MotionEvent_Handler ()
			{
				if (cb_onLongPress_Landroid_view_MotionEvent_ is null)
					cb_onLongPress_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_OnLongPress_Landroid_view_MotionEvent_));
				return cb_onLongPress_Landroid_view_MotionEvent_;
			}

			static bool n_OnLongPress_Landroid_view_MotionEvent_ (nint jnienv, nint native__this, nint native_e)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer)!;
				return __this.OnLongPress (e);
			}
#pragma warning restore 0169

			IntPtr id_onLongPress_Landroid_view_MotionEvent_;
			public unsafe bool OnLongPress (global::Android.Views.MotionEvent e)
			{
				if (id_onLongPress_Landroid_view_MotionEvent_ == IntPtr.Zero)
					id_onLongPress_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onLongPress", "(Landroid/view/MotionEvent;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onLongPress_Landroid_view_MotionEvent_, __args);
			}

			static Delegate? cb_onMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF;
#pragma warning disable 0169
			static Delegate GetOnMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FFHandler ()
			{
				if (cb_onMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF is null)
					cb_onMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLFF_Z (n_OnMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF));
				return cb_onMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF;
			}

			static bool n_OnMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF (nint jnienv, nint native__this, nint native_e1, nint native_e2, float xDist, float yDist)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The two events are resolved separately; either may come through as null if Java
				// passed null.
				var e1 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e1, JniHandleOwnership.DoNotTransfer)!;
				var e2 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e2, JniHandleOwnership.DoNotTransfer)!;
				// xDist and yDist are handed over exactly as Java sent them.
				return __this.OnMove (e1, e2, xDist, yDist);
			}
#pragma warning restore 0169

			IntPtr id_onMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF;
			public unsafe bool OnMove (global::Android.Views.MotionEvent e1, global::Android.Views.MotionEvent e2, float xDist, float yDist)
			{
				if (id_onMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF == IntPtr.Zero)
					id_onMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF = JNIEnv.GetMethodID (class_ref, "onMove", "(Landroid/view/MotionEvent;Landroid/view/MotionEvent;FF)Z");
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (e1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) e1).Handle);
				__args [1] = new JValue (e2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) e2).Handle);
				// The floats are packed as JNI floats after the two event handles, following the
				// order in the signature.
				__args [2] = new JValue (xDist);
				__args [3] = new JValue (yDist);
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF, __args);
			}

			static Delegate? cb_onNightModeUpdated_Z;
#pragma warning disable 0169
			static Delegate GetOnNightModeUpdated_ZHandler ()
			{
				if (cb_onNightModeUpdated_Z is null)
					cb_onNightModeUpdated_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_OnNightModeUpdated_Z));
				return cb_onNightModeUpdated_Z;
			}

			static void n_OnNightModeUpdated_Z (nint jnienv, nint native__this, bool isNightMode)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnNightModeUpdated (isNightMode);
			}
#pragma warning restore 0169

			IntPtr id_onNightModeUpdated_Z;
			public unsafe void OnNightModeUpdated (bool isNightMode)
			{
				if (id_onNightModeUpdated_Z == IntPtr.Zero)
					id_onNightModeUpdated_Z = JNIEnv.GetMethodID (class_ref, "onNightModeUpdated", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				// The night-mode flag is the only argument, packed as a JNI boolean.
				__args [0] = new JValue (isNightMode);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onNightModeUpdated_Z, __args);
			}

			static Delegate? cb_onPageTurning_II;
#pragma warning disable 0169
			static Delegate GetOnPageTurning_IIHandler ()
			{
				if (cb_onPageTurning_II is null)
					cb_onPageTurning_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_V (n_OnPageTurning_II));
				return cb_onPageTurning_II;
			}

			static void n_OnPageTurning_II (nint jnienv, nint native__this, int oldPage, int curPage)
			{
				var __this = global::Java.Lang.Object.GetObject<ToolManager.ITool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Page numbers are forwarded as given; no check that they differ or lie in any
				// range is made here.
				__this.OnPageTurning (oldPage, curPage);
			}
#pragma warning restore 0169

			IntPtr id_onPageTurning_II;
			public unsafe void OnPageTurning (int oldPage, int curPage)
			{
				if (id_onPageTurning_II == IntPtr.Zero)
					id_onPageTurning_II = JNIEnv.GetMethodID (class_ref, "onPageTurning", "(II)V");
				JValue* __args = stackalloc JValue [2];
				// oldPage fills slot 0 and curPage slot 1, in the order of the (II)V signature.
				__args [0] = new JValue (oldPage);
				__args [1] = new JValue (curPage);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onPageTurning_II, __args);
			}

			/// <summary>
			/// Cache for the pointer-down delegate, null until the getter below first runs.
			/// </summary>
			static Delegate? cb_onPointerDown_Landroid_view_MotionEvent_;
#pragma warning disable 0169
			static Delegate GetOnPointerDown_Landroid_view_MotionEvent_Handler ()
			{
				if (cb_onPointerDown_Landroid_view_MotionEvent_ is null)
					cb_onPointerDown_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_OnPointerDown_Landroid_view_MotionEvent_));
				return cb_onPointerDown_Landroid_view_MotionEvent_;
			}
#pragma warning restore 0169
		}
	}
}
