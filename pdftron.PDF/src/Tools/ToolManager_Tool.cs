/*
 * Bridges a Java tool class's methods into .NET so that managed code can call them and managed
 * subclasses can override them. Each registered Java method is served by three pieces. A static
 * connector builds a marshalling delegate on first use and caches it in a cb_ field. A static n_
 * callback is the entry point Java invokes to reach a managed override. A virtual method's default
 * body calls the Java implementation through the shared _members accessor. Object arguments cross
 * as JNI handles, with null sent as a zero handle, and returned objects are wrapped so that the
 * wrapper takes over the returned local reference.
 */
#nullable restore
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace pdftron.PDF.Tools {
	public abstract partial class Tool : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.ITool {

#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute of the ToolMode getter; it hands the runtime a
		/// delegate whose shape, two pointers in and an object reference out, matches a no-argument
		/// method that returns an object.
		/// </summary>
		static Delegate GetGetToolModeHandler ()
		{
			// The delegate is created only on the first request and kept in the static field, so
			// later registrations of this method for any instance reuse the same delegate object.
			if (cb_getToolMode == null)
				cb_getToolMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetToolMode);
			return cb_getToolMode;
		}

		/// <summary>
		/// Entry point Java calls with the JNI environment and the Java object's handle; it finds
		/// the managed peer and reads its possibly overridden ToolMode, so a managed subclass can
		/// supply the mode seen by Java.
		/// </summary>
		static IntPtr n_GetToolMode (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the handle belongs to the calling Java frame; the
			// lookup must not take ownership of it or release it.
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java expects a new local reference it can own, so the managed result is converted
			// with ToLocalJniHandle rather than returning the wrapper's own handle; a null result
			// yields a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.ToolMode);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Same lazy-cache pattern; the _PP_Z delegate shape matches the "()Z" signature, no
		/// arguments and a boolean result.
		/// </summary>
		static Delegate GetAddAnnotViewHandler ()
		{
			if (cb_addAnnotView == null)
				cb_addAnnotView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_AddAnnotView);
			return cb_addAnnotView;
		}

		/// <summary>
		/// Forwards Java's call into the managed AddAnnotView, so an override in a managed subclass
		/// decides the boolean Java receives.
		/// </summary>
		static bool n_AddAnnotView (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.AddAnnotView ();
		}
#pragma warning restore 0169

		/// <summary>
		/// The attribute ties the Java name and JNI signature to the connector method named in the
		/// third argument; the runtime uses that name to register the override path.
		/// </summary>
		[Register ("addAnnotView", "()Z", "GetAddAnnotViewHandler")]
		protected virtual unsafe bool AddAnnotView ()
		{
			// The lookup key is the Java name joined to its signature with a dot. The
			// virtual-invoke helper calls the Java implementation non-virtually when the instance
			// is a managed subclass. This lets base.AddAnnotView() inside an override reach the
			// Java code instead of looping back through n_AddAnnotView.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("addAnnotView.()Z", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Void, no-argument connector; its _PP_V shape mirrors "()V".
		/// </summary>
		static Delegate GetAddOldToolsHandler ()
		{
			if (cb_addOldTools == null)
				cb_addOldTools = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_AddOldTools);
			return cb_addOldTools;
		}

		/// <summary>
		/// Returns nothing to Java, so any exception or side effect of the managed override is the
		/// only visible outcome.
		/// </summary>
		static void n_AddOldTools (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.AddOldTools ();
		}
#pragma warning restore 0169

		[Register ("addOldTools", "()V", "GetAddOldToolsHandler")]
		protected virtual unsafe void AddOldTools ()
		{
			// Passing null for the argument array is valid here because the signature declares no
			// parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("addOldTools.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetAddRotateHandleHandler ()
		{
			if (cb_addRotateHandle == null)
				cb_addRotateHandle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_AddRotateHandle);
			return cb_addRotateHandle;
		}

		/// <summary>
		/// Same forwarding pattern as n_AddAnnotView, for the rotate-handle query.
		/// </summary>
		static bool n_AddRotateHandle (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.AddRotateHandle ();
		}
#pragma warning restore 0169

		[Register ("addRotateHandle", "()Z", "GetAddRotateHandleHandler")]
		protected virtual unsafe bool AddRotateHandle ()
		{
			// Boolean result comes straight back from the JNI call with no wrapping.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("addRotateHandle.()Z", this, null);
		}

#pragma warning disable 0169
		static Delegate GetBackToDefaultToolHandler ()
		{
			if (cb_backToDefaultTool == null)
				cb_backToDefaultTool = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_BackToDefaultTool);
			return cb_backToDefaultTool;
		}

		/// <summary>
		/// Public override path; a managed subclass overriding BackToDefaultTool is reached from
		/// Java through this callback.
		/// </summary>
		static void n_BackToDefaultTool (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.BackToDefaultTool ();
		}
#pragma warning restore 0169

		[Register ("backToDefaultTool", "()V", "GetBackToDefaultToolHandler")]
		public virtual unsafe void BackToDefaultTool ()
		{
			// Void call with no arguments; the Java side determines what the default tool is.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("backToDefaultTool.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetBuildAnnotBBoxHandler ()
		{
			if (cb_buildAnnotBBox == null)
				cb_buildAnnotBBox = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_BuildAnnotBBox);
			return cb_buildAnnotBBox;
		}

		/// <summary>
		/// Forwards to the managed BuildAnnotBBox; the method takes and returns nothing, so it can
		/// only act on state held by the tool.
		/// </summary>
		static void n_BuildAnnotBBox (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.BuildAnnotBBox ();
		}
#pragma warning restore 0169

		[Register ("buildAnnotBBox", "()V", "GetBuildAnnotBBoxHandler")]
		protected virtual unsafe void BuildAnnotBBox ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("buildAnnotBBox.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate shape _PPL_L fits one object argument and an object result, matching the
		/// RectF-to-RectF signature.
		/// </summary>
		static Delegate GetCalculateQMAnchor_Landroid_graphics_RectF_Handler ()
		{
			if (cb_calculateQMAnchor_Landroid_graphics_RectF_ == null)
				cb_calculateQMAnchor_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CalculateQMAnchor_Landroid_graphics_RectF_);
			return cb_calculateQMAnchor_Landroid_graphics_RectF_;
		}

		/// <summary>
		/// Java passes the anchor rectangle as a raw handle; it is wrapped without ownership, and
		/// the managed result is returned as a fresh local reference.
		/// </summary>
		static IntPtr n_CalculateQMAnchor_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_anchorRect)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// If Java passes null, GetObject yields null here, and the null-forgiving mark on the
			// next line only silences nullability analysis without guarding against it.
			global::Android.Graphics.RectF? anchorRect = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_anchorRect, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CalculateQMAnchor (anchorRect!));
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature reads as one android.graphics.RectF argument returning a RectF.
		/// </summary>
		[Register ("calculateQMAnchor", "(Landroid/graphics/RectF;)Landroid/graphics/RectF;", "GetCalculateQMAnchor_Landroid_graphics_RectF_Handler")]
		protected virtual unsafe global::Android.Graphics.RectF? CalculateQMAnchor (global::Android.Graphics.RectF? anchorRect)
		{
			try {
				// stackalloc keeps the one-slot argument array on the stack, which is why the
				// method is unsafe; the slot count must equal the parameter count in the
				// signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null rectangle is sent to Java as a zero handle, which JNI treats as Java
				// null.
				__args [0] = new JniArgumentValue ((anchorRect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) anchorRect).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("calculateQMAnchor.(Landroid/graphics/RectF;)Landroid/graphics/RectF;", this, __args);
				// TransferLocalRef lets the wrapper take the local reference returned by the call
				// and release it, so the reference is not leaked inside the caller's frame.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed wrapper reachable until the JNI call returns, so its handle
				// cannot be collected while Java is still using it.
				GC.KeepAlive (anchorRect);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the two-object boolean query; _PPLL_Z matches an Annot and an AnnotStyle
		/// in and a boolean out.
		/// </summary>
		static Delegate GetCanAddAnnotView_Lcom_pdftron_pdf_Annot_Lcom_pdftron_pdf_model_AnnotStyle_Handler ()
		{
			if (cb_canAddAnnotView_Lcom_pdftron_pdf_Annot_Lcom_pdftron_pdf_model_AnnotStyle_ == null)
				cb_canAddAnnotView_Lcom_pdftron_pdf_Annot_Lcom_pdftron_pdf_model_AnnotStyle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_CanAddAnnotView_Lcom_pdftron_pdf_Annot_Lcom_pdftron_pdf_model_AnnotStyle_);
			return cb_canAddAnnotView_Lcom_pdftron_pdf_Annot_Lcom_pdftron_pdf_model_AnnotStyle_;
		}

		/// <summary>
		/// Both Java arguments are wrapped without ownership before the managed override decides
		/// whether an annotation view can be added.
		/// </summary>
		static bool n_CanAddAnnotView_Lcom_pdftron_pdf_Annot_Lcom_pdftron_pdf_model_AnnotStyle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, IntPtr native_annotStyle)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Model.AnnotStyle? annotStyle = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (native_annotStyle, JniHandleOwnership.DoNotTransfer);
			return __this.CanAddAnnotView (annot!, annotStyle!);
		}
#pragma warning restore 0169

		[Register ("canAddAnnotView", "(Lcom/pdftron/pdf/Annot;Lcom/pdftron/pdf/model/AnnotStyle;)Z", "GetCanAddAnnotView_Lcom_pdftron_pdf_Annot_Lcom_pdftron_pdf_model_AnnotStyle_Handler")]
		protected virtual unsafe bool CanAddAnnotView (global::pdftronprivate.PDF.Annot? annot, global::pdftron.PDF.Model.AnnotStyle? annotStyle)
		{
			try {
				// Two slots, one per parameter, filled in the order of the JNI signature; swapping
				// them would send an AnnotStyle where Java expects an Annot.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				// Unlike the other arguments, annotStyle is not cast to Java.Lang.Object before
				// reading Handle, but a null still becomes a zero handle.
				__args [1] = new JniArgumentValue ((annotStyle == null) ? IntPtr.Zero : annotStyle.Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("canAddAnnotView.(Lcom/pdftron/pdf/Annot;Lcom/pdftron/pdf/model/AnnotStyle;)Z", this, __args);
			} finally {
				// Both wrappers are kept alive until the call returns, one KeepAlive for each
				// object argument.
				GC.KeepAlive (annot);
				GC.KeepAlive (annotStyle);
			}
		}

#pragma warning disable 0169
		static Delegate GetCanAddRotateView_Lcom_pdftron_pdf_Annot_Handler ()
		{
			if (cb_canAddRotateView_Lcom_pdftron_pdf_Annot_ == null)
				cb_canAddRotateView_Lcom_pdftron_pdf_Annot_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_CanAddRotateView_Lcom_pdftron_pdf_Annot_);
			return cb_canAddRotateView_Lcom_pdftron_pdf_Annot_;
		}

		/// <summary>
		/// Wraps the annotation handle and lets the managed override decide whether a rotate view
		/// applies.
		/// </summary>
		static bool n_CanAddRotateView_Lcom_pdftron_pdf_Annot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			return __this.CanAddRotateView (annot!);
		}
#pragma warning restore 0169

		[Register ("canAddRotateView", "(Lcom/pdftron/pdf/Annot;)Z", "GetCanAddRotateView_Lcom_pdftron_pdf_Annot_Handler")]
		protected virtual unsafe bool CanAddRotateView (global::pdftronprivate.PDF.Annot? annot)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null annotation becomes Java null instead of throwing on the managed side.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("canAddRotateView.(Lcom/pdftron/pdf/Annot;)Z", this, __args);
			} finally {
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// The empty connector string means no override path is registered; being static, this
		/// method always runs the Java implementation.
		/// </summary>
		[Register ("canSelectGroupAnnot", "(Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/Annot;I)Landroid/util/Pair;", "")]
		public static unsafe global::Android.Util.Pair? CanSelectGroupAnnot (global::pdftronprivate.PDF.PDFViewCtrl? pdfViewCtrl, global::pdftronprivate.PDF.Annot? annot, int pageNum)
		{
			try {
				// Three slots for the view control, the annotation and the page number; the int is
				// stored by value, so it needs no KeepAlive.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				__args [1] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [2] = new JniArgumentValue (pageNum);
				// Uses the static-method accessor with no instance argument, because the Java
				// method is static.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("canSelectGroupAnnot.(Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/Annot;I)Landroid/util/Pair;", __args);
				// The returned android.util.Pair is wrapped taking ownership of the local
				// reference; a Java null result gives a managed null.
				return global::Java.Lang.Object.GetObject<global::Android.Util.Pair> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (pdfViewCtrl);
				GC.KeepAlive (annot);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Void, no-argument connector, cached the same way as the others.
		/// </summary>
		static Delegate GetClearTargetPointHandler ()
		{
			if (cb_clearTargetPoint == null)
				cb_clearTargetPoint = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearTargetPoint);
			return cb_clearTargetPoint;
		}

		/// <summary>
		/// Lets Java reach a managed ClearTargetPoint override.
		/// </summary>
		static void n_ClearTargetPoint (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ClearTargetPoint ();
		}
#pragma warning restore 0169

		[Register ("clearTargetPoint", "()V", "GetClearTargetPointHandler")]
		public virtual unsafe void ClearTargetPoint ()
		{
			// Public and virtual, so outside callers and subclasses can both trigger the Java-side
			// clear.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("clearTargetPoint.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetCloseQuickMenuHandler ()
		{
			if (cb_closeQuickMenu == null)
				cb_closeQuickMenu = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CloseQuickMenu);
			return cb_closeQuickMenu;
		}

		/// <summary>
		/// Lets Java reach a managed CloseQuickMenu override.
		/// </summary>
		static void n_CloseQuickMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CloseQuickMenu ();
		}
#pragma warning restore 0169

		[Register ("closeQuickMenu", "()V", "GetCloseQuickMenuHandler")]
		public virtual unsafe void CloseQuickMenu ()
		{
			// Invokes the Java implementation; overrides that call base still reach it.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("closeQuickMenu.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// The _PPF_F shape carries one float in and one float out, matching "(F)F".
		/// </summary>
		static Delegate GetConvDp2Pix_FHandler ()
		{
			if (cb_convDp2Pix_F == null)
				cb_convDp2Pix_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_F) n_ConvDp2Pix_F);
			return cb_convDp2Pix_F;
		}

		/// <summary>
		/// Floats cross JNI by value, so unlike the object-taking callbacks no wrapping or handle
		/// conversion is needed.
		/// </summary>
		static float n_ConvDp2Pix_F (IntPtr jnienv, IntPtr native__this, float dp)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ConvDp2Pix (dp);
		}
#pragma warning restore 0169

		[Register ("convDp2Pix", "(F)F", "GetConvDp2Pix_FHandler")]
		protected virtual unsafe float ConvDp2Pix (float dp)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The float goes into the single argument slot as is; for example, 2.5 passed here
			// reaches Java as 2.5, and the Java method's float result is returned unchanged.
			__args [0] = new JniArgumentValue (dp);
			return _members.InstanceMethods.InvokeVirtualSingleMethod ("convDp2Pix.(F)F", this, __args);
		}

#pragma warning disable 0169
		static Delegate GetConvPix2Dp_FHandler ()
		{
			if (cb_convPix2Dp_F == null)
				cb_convPix2Dp_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_F) n_ConvPix2Dp_F);
			return cb_convPix2Dp_F;
		}

		/// <summary>
		/// Reverse of the dp-to-pixel callback, with the same by-value float marshalling.
		/// </summary>
		static float n_ConvPix2Dp_F (IntPtr jnienv, IntPtr native__this, float pix)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ConvPix2Dp (pix);
		}
#pragma warning restore 0169

		[Register ("convPix2Dp", "(F)F", "GetConvPix2Dp_FHandler")]
		protected virtual unsafe float ConvPix2Dp (float pix)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (pix);
			// No try/finally is needed because there is no object argument to keep alive.
			return _members.InstanceMethods.InvokeVirtualSingleMethod ("convPix2Dp.(F)F", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// _PPLI_L describes an object and an int in and an object out, matching the Rect-and-page
		/// signature.
		/// </summary>
		static Delegate GetConvertFromPageRectToScreenRect_Lcom_pdftron_pdf_Rect_IHandler ()
		{
			if (cb_convertFromPageRectToScreenRect_Lcom_pdftron_pdf_Rect_I == null)
				cb_convertFromPageRectToScreenRect_Lcom_pdftron_pdf_Rect_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_ConvertFromPageRectToScreenRect_Lcom_pdftron_pdf_Rect_I);
			return cb_convertFromPageRectToScreenRect_Lcom_pdftron_pdf_Rect_I;
		}

		/// <summary>
		/// The page number arrives as a plain int; only the rectangle needs wrapping.
		/// </summary>
		static IntPtr n_ConvertFromPageRectToScreenRect_Lcom_pdftron_pdf_Rect_I (IntPtr jnienv, IntPtr native__this, IntPtr native_pageRect, int page)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::pdftronprivate.PDF.Rect? pageRect = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_pageRect, JniHandleOwnership.DoNotTransfer);
			// The converted rectangle returned by the override is handed back to Java as a new
			// local reference.
			return JNIEnv.ToLocalJniHandle (__this.ConvertFromPageRectToScreenRect (pageRect!, page));
		}
#pragma warning restore 0169

		[Register ("convertFromPageRectToScreenRect", "(Lcom/pdftron/pdf/Rect;I)Lcom/pdftron/pdf/Rect;", "GetConvertFromPageRectToScreenRect_Lcom_pdftron_pdf_Rect_IHandler")]
		protected virtual unsafe global::pdftronprivate.PDF.Rect? ConvertFromPageRectToScreenRect (global::pdftronprivate.PDF.Rect? pageRect, int page)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The Rect handle fills slot 0 and the page fills slot 1, following the order in
				// "(Lcom/pdftron/pdf/Rect;I)".
				__args [0] = new JniArgumentValue ((pageRect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pageRect).Handle);
				__args [1] = new JniArgumentValue (page);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("convertFromPageRectToScreenRect.(Lcom/pdftron/pdf/Rect;I)Lcom/pdftron/pdf/Rect;", this, __args);
				// The resulting Rect is wrapped taking ownership of the returned local reference.
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (pageRect);
			}
		}

#pragma warning disable 0169
		static Delegate GetCreateQuickMenuHandler ()
		{
			if (cb_createQuickMenu == null)
				cb_createQuickMenu = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CreateQuickMenu);
			return cb_createQuickMenu;
		}

		/// <summary>
		/// Forwards to a managed CreateQuickMenu, letting a subclass supply its own QuickMenu
		/// instance to Java.
		/// </summary>
		static IntPtr n_CreateQuickMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CreateQuickMenu ());
		}
#pragma warning restore 0169

		[Register ("createQuickMenu", "()Lcom/pdftron/pdf/tools/QuickMenu;", "GetCreateQuickMenuHandler")]
		protected virtual unsafe global::pdftron.PDF.Tools.QuickMenu? CreateQuickMenu ()
		{
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createQuickMenu.()Lcom/pdftron/pdf/tools/QuickMenu;", this, null);
			// A null QuickMenu from Java becomes a managed null, so callers must handle the
			// no-menu case.
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.QuickMenu> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		static Delegate GetCustomizeQuickMenuItems_Lcom_pdftron_pdf_tools_QuickMenu_Handler ()
		{
			if (cb_customizeQuickMenuItems_Lcom_pdftron_pdf_tools_QuickMenu_ == null)
				cb_customizeQuickMenuItems_Lcom_pdftron_pdf_tools_QuickMenu_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CustomizeQuickMenuItems_Lcom_pdftron_pdf_tools_QuickMenu_);
			return cb_customizeQuickMenuItems_Lcom_pdftron_pdf_tools_QuickMenu_;
		}

		/// <summary>
		/// Wraps the menu handle and gives it to the managed override, which can change the menu's
		/// items.
		/// </summary>
		static void n_CustomizeQuickMenuItems_Lcom_pdftron_pdf_tools_QuickMenu_ (IntPtr jnienv, IntPtr native__this, IntPtr native_quickMenu)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::pdftron.PDF.Tools.QuickMenu? quickMenu = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.QuickMenu> (native_quickMenu, JniHandleOwnership.DoNotTransfer);
			__this.CustomizeQuickMenuItems (quickMenu!);
		}
#pragma warning restore 0169

		[Register ("customizeQuickMenuItems", "(Lcom/pdftron/pdf/tools/QuickMenu;)V", "GetCustomizeQuickMenuItems_Lcom_pdftron_pdf_tools_QuickMenu_Handler")]
		protected virtual unsafe void CustomizeQuickMenuItems (global::pdftron.PDF.Tools.QuickMenu? quickMenu)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The menu is passed by handle, so any changes the Java method makes act on the
				// same Java object the caller holds.
				__args [0] = new JniArgumentValue ((quickMenu == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quickMenu).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("customizeQuickMenuItems.(Lcom/pdftron/pdf/tools/QuickMenu;)V", this, __args);
			} finally {
				GC.KeepAlive (quickMenu);
			}
		}

#pragma warning disable 0169
		static Delegate GetDeleteAnnotHandler ()
		{
			if (cb_deleteAnnot == null)
				cb_deleteAnnot = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DeleteAnnot);
			return cb_deleteAnnot;
		}

		/// <summary>
		/// Forwards Java's delete request to the managed DeleteAnnot; no annotation is passed, so
		/// the target comes from the tool's own state.
		/// </summary>
		static void n_DeleteAnnot (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DeleteAnnot ();
		}
#pragma warning restore 0169

		[Register ("deleteAnnot", "()V", "GetDeleteAnnotHandler")]
		protected virtual unsafe void DeleteAnnot ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("deleteAnnot.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetDidTapOnSameTypeAnnot_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_didTapOnSameTypeAnnot_Landroid_view_MotionEvent_ == null)
				cb_didTapOnSameTypeAnnot_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_DidTapOnSameTypeAnnot_Landroid_view_MotionEvent_);
			return cb_didTapOnSameTypeAnnot_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Wraps the Java MotionEvent and returns the annotation chosen by the managed override, or
		/// a zero handle when it returns null.
		/// </summary>
		static IntPtr n_DidTapOnSameTypeAnnot_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.MotionEvent? e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DidTapOnSameTypeAnnot (e!));
		}
#pragma warning restore 0169

		[Register ("didTapOnSameTypeAnnot", "(Landroid/view/MotionEvent;)Lcom/pdftron/pdf/Annot;", "GetDidTapOnSameTypeAnnot_Landroid_view_MotionEvent_Handler")]
		protected virtual unsafe global::pdftronprivate.PDF.Annot? DidTapOnSameTypeAnnot (global::Android.Views.MotionEvent? e)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null event is sent as Java null.
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("didTapOnSameTypeAnnot.(Landroid/view/MotionEvent;)Lcom/pdftron/pdf/Annot;", this, __args);
				// The returned annotation is wrapped taking ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (e);
			}
		}

#pragma warning disable 0169
		static Delegate GetDoneOneFingerScrollingWithStylusHandler ()
		{
			if (cb_doneOneFingerScrollingWithStylus == null)
				cb_doneOneFingerScrollingWithStylus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DoneOneFingerScrollingWithStylus);
			return cb_doneOneFingerScrollingWithStylus;
		}

		/// <summary>
		/// Notification callback with no arguments or result, letting managed code react when
		/// stylus-based one-finger scrolling ends.
		/// </summary>
		static void n_DoneOneFingerScrollingWithStylus (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DoneOneFingerScrollingWithStylus ();
		}
#pragma warning restore 0169

		[Register ("doneOneFingerScrollingWithStylus", "()V", "GetDoneOneFingerScrollingWithStylusHandler")]
		protected virtual unsafe void DoneOneFingerScrollingWithStylus ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("doneOneFingerScrollingWithStylus.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetDoneTwoFingerScrollingHandler ()
		{
			if (cb_doneTwoFingerScrolling == null)
				cb_doneTwoFingerScrolling = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DoneTwoFingerScrolling);
			return cb_doneTwoFingerScrolling;
		}

		/// <summary>
		/// Same notification pattern, for the end of two-finger scrolling.
		/// </summary>
		static void n_DoneTwoFingerScrolling (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DoneTwoFingerScrolling ();
		}
#pragma warning restore 0169

		[Register ("doneTwoFingerScrolling", "()V", "GetDoneTwoFingerScrollingHandler")]
		protected virtual unsafe void DoneTwoFingerScrolling ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("doneTwoFingerScrolling.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetExecuteAction_Lcom_pdftron_pdf_ActionParameter_Handler ()
		{
			if (cb_executeAction_Lcom_pdftron_pdf_ActionParameter_ == null)
				cb_executeAction_Lcom_pdftron_pdf_ActionParameter_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ExecuteAction_Lcom_pdftron_pdf_ActionParameter_);
			return cb_executeAction_Lcom_pdftron_pdf_ActionParameter_;
		}

		/// <summary>
		/// Wraps the action parameter handle without ownership and passes it to the public managed
		/// ExecuteAction.
		/// </summary>
		static void n_ExecuteAction_Lcom_pdftron_pdf_ActionParameter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_actionParam)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::pdftronprivate.PDF.ActionParameter? actionParam = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.ActionParameter> (native_actionParam, JniHandleOwnership.DoNotTransfer);
			__this.ExecuteAction (actionParam!);
		}
#pragma warning restore 0169

		[Register ("executeAction", "(Lcom/pdftron/pdf/ActionParameter;)V", "GetExecuteAction_Lcom_pdftron_pdf_ActionParameter_Handler")]
		public virtual unsafe void ExecuteAction (global::pdftronprivate.PDF.ActionParameter? actionParam)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null action parameter reaches Java as null instead of raising on the managed
				// side.
				__args [0] = new JniArgumentValue ((actionParam == null) ? IntPtr.Zero : ((global::Java.Lang.Object) actionParam).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("executeAction.(Lcom/pdftron/pdf/ActionParameter;)V", this, __args);
			} finally {
				// The parameter wrapper stays reachable until the void call returns, the same
				// guarantee given to the other object arguments.
				GC.KeepAlive (actionParam);
			}
		}

	}
}
