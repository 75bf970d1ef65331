/*
 * Exposes a Java text-highlight tool class to managed code so that it can be constructed, asked
 * for its tool mode and asked to create a markup annotation, with every call crossing JNI. Managed
 * calls go through the static _members table, which invokes the Java methods virtually. Calls that
 * start in Java come back through the static n_ methods, whose delegates the Get...Handler methods
 * named in the Register attributes build on first use. Arguments are kept alive until each Java
 * call returns, and the local references that come back are handed to the returned wrappers.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace pdftron.PDF.Tools
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='TextHighlightCreate']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/TextHighlightCreate", DoNotGenerateAcw=true)]
	public partial class TextHighlightCreate : global::pdftron.PDF.Tools.TextMarkupCreate {

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='TextHighlightCreate']/constructor[@name='TextHighlightCreate' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl']]"
		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe TextHighlightCreate (global::pdftronprivate.PDF.PDFViewCtrl ctrl)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached to this instance, the constructor returns without
			// creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/pdftron/pdf/PDFViewCtrl;)V";
			try {
				// One stack slot, matching the single parameter in the JNI signature held in __id.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null control reaches Java as a null reference, not as an error on this side.
				__args [0] = new JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				// The Java object is created for the runtime type of this instance, so a managed
				// subclass gets its own peer.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The instance takes ownership of the new local reference, and the handle must be
				// set before FinishCreateInstance runs.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps ctrl reachable until the Java call has returned, so the raw handle copied
				// into __args stays valid.
				global::System.GC.KeepAlive (ctrl);
			}
		}

		public unsafe override global::pdftron.PDF.Tools.ToolManager.IToolModeBase ToolMode {
			[global::Android.Runtime.Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")]
			get {
				const string __id = "getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
				try {
					// The call is virtual, so a Java override of getToolMode decides the value.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned local reference is given to the wrapper, which releases it.
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='TextHighlightCreate']/method[@name='createMarkup' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.PDFDoc'] and parameter[2][@type='com.pdftron.pdf.Rect']]"
		[Register ("createMarkup", "(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;", "GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler")]
		protected override unsafe global::pdftronprivate.PDF.Annot? CreateMarkup (global::pdftronprivate.PDF.PDFDoc? doc, global::pdftronprivate.PDF.Rect bbox)
		{
			const string __id = "createMarkup.(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((doc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) doc).Handle);
				// As with doc, a null bbox is sent to Java as a null reference.
				__args [1] = new JniArgumentValue ((bbox == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bbox).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both arguments stay reachable until Java is done with their handles.
				global::System.GC.KeepAlive (doc);
				global::System.GC.KeepAlive (bbox);
			}
		}

		/// <summary>
		/// Caches the delegate so that it is built at most once per type and then reused.
		/// </summary>
		static Delegate? cb_getToolMode;
#pragma warning disable 0169
		static Delegate GetGetToolModeHandler ()
		{
			// Builds the delegate on first request, and every later request returns the same one.
			if (cb_getToolMode == null)
				cb_getToolMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetToolMode);
			return cb_getToolMode;
		}

		private static IntPtr n_GetToolMode (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming references with Java and looks up the managed
			// wrapper of the calling object.
			global::pdftron.PDF.Tools.TextHighlightCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.TextHighlightCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the managed result in a new local reference that Java can take as the return
			// value.
			return JNIEnv.ToLocalJniHandle (__this.ToolMode);
		}

		static Delegate? cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler ()
		{
			if (cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ == null)
				cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_);
			return cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
		}

		private static IntPtr n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_doc, IntPtr native_bbox)
		{
			global::pdftron.PDF.Tools.TextHighlightCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.TextHighlightCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The incoming references stay owned by Java, and a null handle gives a null wrapper.
			global::pdftronprivate.PDF.PDFDoc? doc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc> (native_doc, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Rect? bbox = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_bbox, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method, so a managed override handles a call that started in Java.
			return JNIEnv.ToLocalJniHandle (__this.CreateMarkup (doc, bbox));
		}
#pragma warning restore 0169

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// All member lookups and invocations above go through this single table.
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The Java class reference used to tell whether a call reached this exact type or a
			// subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object, and transfer decides who releases javaReference.
		/// </summary>
		protected TextHighlightCreate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds the Java class name to this managed type, and every method ID above is resolved
		/// against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/TextHighlightCreate", typeof (TextHighlightCreate));
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
	}
}
