/*
 * Exposes a Java freehand-highlighter tool class to .NET, so managed code can construct it, read
 * its annotation type and tool mode, create markup, and override those members. Managed calls go
 * through _members, which looks up and invokes the Java methods by their JNI signatures. Calls
 * from Java into overridden members arrive through the static n_ callbacks. The Get...Handler
 * methods named in the Register attributes build the delegates for those callbacks. Each callback
 * finds the managed peer for the native handle and calls the managed member, so a C# subclass's
 * override runs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace pdftron.PDF.Tools
{
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/FreeHighlighterCreate", DoNotGenerateAcw=true)]
	public class FreeHighlighterCreate : global::pdftron.PDF.Tools.SimpleShapeCreate {

		[Register ("BLEND_OPACITY")]
		public const float BlendOpacity = 0.8f;

		/// <summary>
		/// Cached on the first handler request and reused for every later lookup.
		/// </summary>
		static Delegate cb_getCreateAnnotType;
#pragma warning disable 0169
		static Delegate GetGetCreateAnnotTypeHandler ()
		{
			if (cb_getCreateAnnotType == null)
				cb_getCreateAnnotType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCreateAnnotType);
			return cb_getCreateAnnotType;
		}

		/// <summary>
		/// The handle belongs to the Java caller, so DoNotTransfer leaves its ownership with JNI.
		/// </summary>
		static int n_GetCreateAnnotType (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreeHighlighterCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreeHighlighterCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreateAnnotType;
		}
#pragma warning restore 0169

		static Delegate cb_getToolMode;
#pragma warning disable 0169
		static Delegate GetGetToolModeHandler ()
		{
			if (cb_getToolMode == null)
				cb_getToolMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetToolMode);
			return cb_getToolMode;
		}

		static IntPtr n_GetToolMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreeHighlighterCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreeHighlighterCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference, which the Java side receives as the method result.
			return JNIEnv.ToLocalJniHandle (__this.ToolMode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Hides the base class_ref so this type reports its own Java class handle from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping an existing Java object; transfer states whether this wrapper takes
		/// ownership of javaReference.
		/// </summary>
		protected FreeHighlighterCreate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe FreeHighlighterCreate (global::pdftronprivate.PDF.PDFViewCtrl ctrl)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached to this instance, so no
			// second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null ctrl is passed as IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", GetType (), __args);
				// FinishCreateInstance runs the Java constructor against this instance's handle,
				// so the handle must be set first.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Keeps ctrl reachable until the call is done, so its raw handle stays valid while
				// Java uses it.
				GC.KeepAlive (ctrl);
			}
		}


		public override unsafe int CreateAnnotType {
			[Register ("getCreateAnnotType", "()I", "GetGetCreateAnnotTypeHandler")]
			get {
				// A virtual call, so an override in a Java subclass is the one that answers; the
				// method takes no arguments.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getCreateAnnotType.()I", this, null);
			}
		}

		public override unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase ToolMode {
			[Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")]
			get {
				// TransferLocalRef gives the returned local reference to the wrapper, which then
				// owns releasing it.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
#pragma warning disable 0169
		static Delegate GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler ()
		{
			if (cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ == null)
				cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_);
			return cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
		}

		/// <summary>
		/// A zero doc or bbox handle becomes null, because each is wrapped with DoNotTransfer and
		/// Java keeps ownership.
		/// </summary>
		static IntPtr n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_doc, IntPtr native_bbox)
		{
			global::pdftron.PDF.Tools.FreeHighlighterCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreeHighlighterCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFDoc doc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc> (native_doc, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Rect bbox = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_bbox, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateMarkup (doc, bbox));
		}
#pragma warning restore 0169

		[Register ("createMarkup", "(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;", "GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler")]
		unsafe protected override global::pdftronprivate.PDF.Annot CreateMarkup (global::pdftronprivate.PDF.PDFDoc doc, global::pdftronprivate.PDF.Rect bbox)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Null arguments go to Java as null references.
				__args [0] = new JniArgumentValue ((doc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) doc).Handle);
				__args [1] = new JniArgumentValue ((bbox == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bbox).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createMarkup.(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;", this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (doc);
				GC.KeepAlive (bbox);
			}
		}

		/// <summary>
		/// Static, so it needs no instance and passes the flag straight to the Java static method.
		/// </summary>
		[Register ("setDebug", "(Z)V", "")]
		public unsafe static void SetDebug (bool debug)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (debug);
			_members.StaticMethods.InvokeVoidMethod ("setDebug.(Z)V", __args);
		}
		/// <summary>
		/// Binds this type to its Java class name; every member above resolves its Java methods and
		/// constructors through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/FreeHighlighterCreate", typeof (FreeHighlighterCreate));
	}
}
