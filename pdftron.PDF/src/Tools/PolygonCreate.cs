/*
 * Lets .NET code drive a Java tool class through JNI, and lets Java call back into .NET overrides.
 * The static _members table links this type to the Java class path in its Register attribute. Each
 * of the four overridden members (CreateAnnotType, ToolMode, CreateMarkup, DrawMarkup) looks up
 * its Java method by a name-and-signature string and invokes it virtually, so a Java override
 * runs. In the other direction, each Register attribute names a static handler getter that lazily
 * builds a delegate to an n_ method. That method turns raw JNI handles into managed objects and
 * calls the managed member, so a .NET subclass override is reached from Java.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools
{
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/PolygonCreate", DoNotGenerateAcw=true)]
	public partial class PolygonCreate : global::pdftron.PDF.Tools.AdvancedShapeCreate {
		/// <summary>
		/// Returns the JNI handle of this Java class, resolved through _members. The `new` modifier
		/// hides the base type's static of the same name, so code here gets this class and not the
		/// base class.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the runtime this type's own member table, so method lookups made through inherited
		/// machinery resolve against this Java class instead of the base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both report this binding's own Java class and managed
		/// type, which the runtime compares with an object's actual type when dispatching.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists and creates no new one. The transfer value
		/// decides whether this peer takes over the JNI reference or leaves it with the caller.
		/// </summary>
		protected PolygonCreate (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java instance tied to the given view control. The base is called with
		/// IntPtr.Zero, so no Java object exists until the body below sets one.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe PolygonCreate (global::pdftronprivate.PDF.PDFViewCtrl? ctrl)
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set here, for example when Java itself constructs the object
			// and the runtime builds this peer. Creating a second Java object would then orphan
			// one, so the constructor stops.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Holds one JNI argument slot on the stack for the control. A null control is sent
				// as a null Java reference.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				// Construction runs in a fixed order. StartCreateInstance returns the new object's
				// local reference, using GetType() so a managed subclass maps to its own Java
				// class. SetHandle then binds that reference to this peer and takes ownership of
				// it. FinishCreateInstance completes construction. The handle must be set before
				// finishing, so that any callback into overridden members during construction
				// finds this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// The argument block holds only the raw handle, which the collector cannot see.
				// KeepAlive stops ctrl from being collected before the JNI call has finished with
				// it.
				global::System.GC.KeepAlive (ctrl);
			}
		}

		/// <summary>
		/// Cached delegate to n_GetCreateAnnotType. It stays null until the runtime first asks for
		/// the handler.
		/// </summary>
		static Delegate? cb_getCreateAnnotType;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this getter through the handler name in the property's Register
		/// attribute. The delegate is built on the first call and the stored one is returned after
		/// that.
		/// </summary>
		static Delegate GetGetCreateAnnotTypeHandler ()
		{
			if (cb_getCreateAnnotType == null)
				cb_getCreateAnnotType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCreateAnnotType);
			return cb_getCreateAnnotType;
		}

		/// <summary>
		/// Entry point when Java calls getCreateAnnotType. It resolves native__this to its managed
		/// peer without taking ownership of the reference. Reading CreateAnnotType then reaches a
		/// managed override if one exists.
		/// </summary>
		static int n_GetCreateAnnotType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.PolygonCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.CreateAnnotType;
		}
#pragma warning restore 0169

		public override unsafe int CreateAnnotType {
			[global::Android.Runtime.Register ("getCreateAnnotType", "()I", "GetGetCreateAnnotTypeHandler")]
			get {
			// The id must match the Java method name and signature exactly. If it doesn't, the
			// lookup fails at run time and not at compile time.
			const string __id = "getCreateAnnotType.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getToolMode;
#pragma warning disable 0169
		static Delegate GetGetToolModeHandler ()
		{
			if (cb_getToolMode == null)
				cb_getToolMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetToolMode);
			return cb_getToolMode;
		}

		/// <summary>
		/// Entry point when Java calls getToolMode. ToLocalJniHandle turns the managed result into
		/// a fresh local reference, which Java receives as the return value.
		/// </summary>
		static IntPtr n_GetToolMode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.PolygonCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ToolMode);
		}
#pragma warning restore 0169

		public override unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase? ToolMode {
			[global::Android.Runtime.Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")]
			get {
			const string __id = "getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
				// The Java result arrives as a local reference. TransferLocalRef hands it to the
				// wrapper that GetObject returns, so the handle is not left behind in the JNI
				// local table.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for createMarkup callbacks from Java, built on first request by the
		/// getter below.
		/// </summary>
		static Delegate? cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Ljava_util_ArrayList_;
#pragma warning disable 0169
		static Delegate GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Ljava_util_ArrayList_Handler ()
		{
			if (cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Ljava_util_ArrayList_ == null)
				cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Ljava_util_ArrayList_);
			return cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Ljava_util_ArrayList_;
		}

		/// <summary>
		/// Entry point when Java calls createMarkup. The document and the ArrayList are wrapped
		/// with DoNotTransfer, so Java keeps its references. The resulting annotation goes back to
		/// Java as a new local reference.
		/// </summary>
		static IntPtr n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_doc, IntPtr native_pagePoints)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.PolygonCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var doc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc> (native_doc, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var pagePoints = global::Android.Runtime.JavaList<global::pdftronprivate.PDF.Point>.FromJniHandle (native_pagePoints, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CreateMarkup (doc, pagePoints));
		}
#pragma warning restore 0169

		/// <summary>
		/// Turns pagePoints into a Java list handle first, because JNI arguments must be Java
		/// references. This method owns that local reference and frees it in the finally block.
		/// </summary>
		[global::Android.Runtime.Register ("createMarkup", "(Lcom/pdftron/pdf/PDFDoc;Ljava/util/ArrayList;)Lcom/pdftron/pdf/Annot;", "GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Ljava_util_ArrayList_Handler")]
		protected unsafe override global::pdftronprivate.PDF.Annot? CreateMarkup (global::pdftronprivate.PDF.PDFDoc doc, global::System.Collections.Generic.IList<global::pdftronprivate.PDF.Point>? pagePoints)
		{
			IntPtr native_pagePoints = global::Android.Runtime.JavaList<global::pdftronprivate.PDF.Point>.ToLocalJniHandle (pagePoints);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// Argument order must follow the signature: document first, then the point list. A
				// null doc is sent as a null reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((doc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) doc).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_pagePoints);
				const string __id = "createMarkup.(Lcom/pdftron/pdf/PDFDoc;Ljava/util/ArrayList;)Lcom/pdftron/pdf/Annot;";
				// A virtual invoke, so a Java subclass override of createMarkup runs. The returned
				// reference is adopted through TransferLocalRef.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// The list's local reference is deleted whether the call returns or throws.
				// Without this, repeated markup creation would pile up local references. KeepAlive
				// keeps doc and pagePoints reachable until Java has finished with their handles.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pagePoints);
				global::System.GC.KeepAlive (doc);
				global::System.GC.KeepAlive (pagePoints);
			}
		}

		/// <summary>
		/// Cached delegate for drawMarkup callbacks from Java, filled lazily by the handler getter.
		/// </summary>
		static Delegate? cb_drawMarkup_Landroid_graphics_Canvas_Landroid_graphics_Matrix_Ljava_util_ArrayList_;
#pragma warning disable 0169
		static Delegate GetDrawMarkup_Landroid_graphics_Canvas_Landroid_graphics_Matrix_Ljava_util_ArrayList_Handler ()
		{
			if (cb_drawMarkup_Landroid_graphics_Canvas_Landroid_graphics_Matrix_Ljava_util_ArrayList_ == null)
				cb_drawMarkup_Landroid_graphics_Canvas_Landroid_graphics_Matrix_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_DrawMarkup_Landroid_graphics_Canvas_Landroid_graphics_Matrix_Ljava_util_ArrayList_);
			return cb_drawMarkup_Landroid_graphics_Canvas_Landroid_graphics_Matrix_Ljava_util_ArrayList_;
		}

		/// <summary>
		/// Entry point when Java calls drawMarkup. The canvas, matrix and point list are wrapped
		/// without ownership and passed to DrawMarkup. The method is void, so nothing is marshaled
		/// back.
		/// </summary>
		static void n_DrawMarkup_Landroid_graphics_Canvas_Landroid_graphics_Matrix_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_canvas, IntPtr native_tfm, IntPtr native_canvasPoints)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.PolygonCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var tfm = global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (native_tfm, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var canvasPoints = global::Android.Runtime.JavaList<global::Android.Graphics.PointF>.FromJniHandle (native_canvasPoints, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.DrawMarkup (canvas, tfm, canvasPoints);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("drawMarkup", "(Landroid/graphics/Canvas;Landroid/graphics/Matrix;Ljava/util/ArrayList;)V", "GetDrawMarkup_Landroid_graphics_Canvas_Landroid_graphics_Matrix_Ljava_util_ArrayList_Handler")]
		protected unsafe override void DrawMarkup (global::Android.Graphics.Canvas canvas, global::Android.Graphics.Matrix tfm, global::System.Collections.Generic.IList<global::Android.Graphics.PointF> canvasPoints)
		{
			// Only the point list needs converting to a fresh Java list handle. The canvas and
			// matrix are already Java objects and are passed by their existing handles.
			IntPtr native_canvasPoints = global::Android.Runtime.JavaList<global::Android.Graphics.PointF>.ToLocalJniHandle (canvasPoints);
			try {
				// Three argument slots, filled in signature order: canvas, tfm, then the canvas
				// points.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((tfm == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tfm).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_canvasPoints);
				const string __id = "drawMarkup.(Landroid/graphics/Canvas;Landroid/graphics/Matrix;Ljava/util/ArrayList;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the temporary list reference on every path. KeepAlive holds canvas, tfm
				// and canvasPoints until the Java call has returned.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_canvasPoints);
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (tfm);
				global::System.GC.KeepAlive (canvasPoints);
			}
		}

		/// <summary>
		/// Binds this type to its Java class path. Every method lookup, the class handle and the
		/// threshold values in this type come from this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/PolygonCreate", typeof (PolygonCreate));
	}
}
