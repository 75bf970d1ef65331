/*
 * Binds the Java SmartPenMarkup tool, a TextMarkupCreate subclass, and opens two of its members,
 * ToolMode and CreateMarkup, to managed overrides. Reads and calls from managed code go to Java
 * through _members. Calls from Java come back through n_GetToolMode and
 * n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_. Each is found through a cached
 * delegate named in its [Register] attribute and is then dispatched virtually to any managed
 * override. Construction either wraps an existing Java object or creates a new one bound to a
 * PDFViewCtrl.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SmartPenMarkup']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/SmartPenMarkup", DoNotGenerateAcw=true)]
	public class SmartPenMarkup : global::pdftron.PDF.Tools.TextMarkupCreate {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/SmartPenMarkup", typeof (SmartPenMarkup));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object without creating one.
		/// </summary>
		protected SmartPenMarkup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SmartPenMarkup']/constructor[@name='SmartPenMarkup' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl']]"
		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe SmartPenMarkup (global::pdftronprivate.PDF.PDFViewCtrl ctrl) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				GC.KeepAlive (ctrl);
			}
		}

		static Delegate cb_getToolMode;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on the first request and caches it; later requests reuse the cached
		/// one.
		/// </summary>
		static Delegate GetGetToolModeHandler ()
		{
			if (cb_getToolMode == null)
				cb_getToolMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetToolMode);
			return cb_getToolMode;
		}

		static IntPtr n_GetToolMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.SmartPenMarkup __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.SmartPenMarkup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads ToolMode through its virtual getter, so a managed override supplies the value.
			// ToLocalJniHandle gives Java its own local reference, or a null reference for a null
			// result.
			return JNIEnv.ToLocalJniHandle (__this.ToolMode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SmartPenMarkup']/method[@name='getToolMode' and count(parameter)=0]"
		public override unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase ToolMode {
			[Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")]
			get {
				// Calls Java getToolMode virtually for this exact type and non-virtually for a
				// managed subclass, so an override can call base.ToolMode without recursing. The
				// new wrapper owns the returned local reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase>(_members.InstanceMethods.InvokeVirtualObjectMethod ("getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
#pragma warning disable 0169
		static Delegate GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler ()
		{
			if (cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ == null)
				cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_);
			return cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
		}

		static IntPtr n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_doc, IntPtr native_bbox)
		{
			global::pdftron.PDF.Tools.SmartPenMarkup __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.SmartPenMarkup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both arguments are references borrowed from the JNI call, hence DoNotTransfer; a
			// null doc or bbox reaches CreateMarkup as null.
			global::pdftronprivate.PDF.PDFDoc? doc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc>(native_doc, JniHandleOwnership.DoNotTransfer)!;
			global::pdftronprivate.PDF.Rect? bbox = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect>(native_bbox, JniHandleOwnership.DoNotTransfer)!;
			// The Annot returned by the managed CreateMarkup goes back to Java as a fresh local
			// reference, which Java then owns.
			return JNIEnv.ToLocalJniHandle (__this.CreateMarkup (doc, bbox));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SmartPenMarkup']/method[@name='createMarkup' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.PDFDoc'] and parameter[2][@type='com.pdftron.pdf.Rect']]"
		[Register ("createMarkup", "(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;", "GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler")]
		protected override unsafe global::pdftronprivate.PDF.Annot CreateMarkup (global::pdftronprivate.PDF.PDFDoc doc, global::pdftronprivate.PDF.Rect bbox)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null doc or bbox is sent to Java as a null reference and does not fail here.
				__args [0] = new JniArgumentValue ((doc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) doc).Handle);
				__args [1] = new JniArgumentValue ((bbox == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bbox).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createMarkup.(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;", this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (doc);
				// Keeps the doc and bbox wrappers alive until Java returns, so their references
				// stay valid during the call.
				GC.KeepAlive (bbox);
			}
		}

	}
}
