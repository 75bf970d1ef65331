/*
 * Gives managed code access to the Java TextUnderlineCreate tool: constructing it, reading its
 * tool mode and having it create a markup annotation, with every call relayed over JNI to the Java
 * object. Calls go in both directions. ToolMode and CreateMarkup reach Java through the shared
 * _members table. The static n_ methods route Java's getToolMode and createMarkup back to managed
 * overrides via delegates that the handler methods named in the Register attributes build on first
 * use. The public constructor must create the Java peer before anything else, because the instance
 * calls pass this object's handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace pdftron.PDF.Tools {
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/TextUnderlineCreate", DoNotGenerateAcw=true)]
	public class TextUnderlineCreate : pdftron.PDF.Tools.TextMarkupCreate {
		/// <summary>
		/// Caches the Java class and method IDs for this type; because it is bound to this managed
		/// type, lookups and dispatch resolve to this subclass rather than TextMarkupCreate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/TextUnderlineCreate", typeof (TextUnderlineCreate));

		/// <summary>
		/// Hides the inherited class_ref so the handle of this class itself is returned.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// Wraps a Java object that already exists; transfer controls whether this wrapper takes
		/// over the JNI reference.
		/// </summary>
		protected TextUnderlineCreate (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each remains null until its handler method first runs, then keeps the one delegate
		/// passed to the runtime.
		/// </summary>
		static Delegate cb_getToolMode;
		static Delegate cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='TextUnderlineCreate']/constructor[@name='TextUnderlineCreate' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl']]"
		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe TextUnderlineCreate (pdftronprivate.PDF.PDFViewCtrl ctrl)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// With a nonzero handle a Java peer already exists, so no further Java instance is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				// Allocating for this.GetType() gives a managed subclass its matching Java type.
				// The handle is set, taking ownership of the local reference, before
				// FinishCreateInstance runs the Java constructor with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Keeps ctrl alive while the JNI call uses only its raw handle.
				GC.KeepAlive (ctrl);
			}
		}

		static Delegate GetGetToolModeHandler ()
		{
			if (cb_getToolMode == null)
				cb_getToolMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetToolMode);
			return cb_getToolMode;
		}

		static IntPtr n_GetToolMode (IntPtr jnienv, IntPtr native__this)
		{
			// Gets the managed object for the Java caller without taking its reference, so a
			// managed ToolMode override is used; the result is handed back as a new local handle.
			global::pdftron.PDF.Tools.TextUnderlineCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.TextUnderlineCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ToolMode);
		}

		public override unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase ToolMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='TextUnderlineCreate']/method[@name='getToolMode' and count(parameter)=0]"
			[Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")]
			get {
				const string __id = "getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
				// Invokes getToolMode virtually with no arguments; the returned local reference is
				// owned and released by the wrapper.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler ()
		{
			if (cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ == null)
				cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_);
			return cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
		}

		static IntPtr n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_doc, IntPtr native_bbox)
		{
			global::pdftron.PDF.Tools.TextUnderlineCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.TextUnderlineCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFDoc? doc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc> (native_doc, JniHandleOwnership.DoNotTransfer);
			// Java keeps ownership of these argument references, so they are wrapped without
			// transfer; a null doc stays null.
			global::pdftronprivate.PDF.Rect bbox = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_bbox, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CreateMarkup (doc, bbox));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='TextUnderlineCreate']/method[@name='createMarkup' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.PDFDoc'] and parameter[2][@type='com.pdftron.pdf.Rect']]"
		[Register ("createMarkup", "(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;", "GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler")]
		protected override unsafe global::pdftronprivate.PDF.Annot CreateMarkup (global::pdftronprivate.PDF.PDFDoc? doc, global::pdftronprivate.PDF.Rect bbox)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Null arguments are passed on as null Java references rather than failing here.
				__args [0] = new JniArgumentValue ((doc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) doc).Handle);
				__args [1] = new JniArgumentValue ((bbox == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bbox).Handle);
				var __id = "createMarkup.(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned local reference becomes owned by the Annot wrapper.
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Both arguments stay reachable until the Java call finishes, since only their raw
				// handles were passed.
				GC.KeepAlive (doc);
				GC.KeepAlive (bbox);
			}
		}

	}
}
