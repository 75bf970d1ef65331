/*
 * Lets managed code call a Java SimpleShapeCreate object whose concrete class has no managed
 * counterpart. The invoker wraps an existing Java reference and sends each abstract member over
 * JNI to the Java object's own implementation. All instances share the static _members table,
 * which finds each method by its JNI name and signature.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleShapeCreate']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/SimpleShapeCreate", DoNotGenerateAcw=true)]
	internal class SimpleShapeCreateInvoker : global::pdftron.PDF.Tools.SimpleShapeCreate {

		/// <summary>
		/// Binds this wrapper to a Java object that already exists. transfer says whether the
		/// wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		public SimpleShapeCreateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleShapeCreate']/method[@name='getCreateAnnotType' and count(parameter)=0]"
		public override unsafe int CreateAnnotType {
			[Register ("getCreateAnnotType", "()I", "GetGetCreateAnnotTypeHandler")]
			get {
				// The abstract invoke always dispatches virtually, so the implementation in the
				// Java object's concrete class supplies the answer.
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getCreateAnnotType.()I", this, null);
			}
		}

		/// <summary>
		/// Keyed by the Java class name and this invoker type, and shared by every instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/SimpleShapeCreate", typeof (SimpleShapeCreateInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleShapeCreate']/method[@name='getToolMode' and count(parameter)=0]"
		public override unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase ToolMode {
			[Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")]
			get {
				// GetObject takes ownership of the returned local reference through
				// TransferLocalRef, so the wrapper releases it and no separate delete is needed.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase>(_members.InstanceMethods.InvokeAbstractObjectMethod ("getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleShapeCreate']/method[@name='createMarkup' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.PDFDoc'] and parameter[2][@type='com.pdftron.pdf.Rect']]"
		[Register ("createMarkup", "(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;", "GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler")]
		protected override unsafe global::pdftronprivate.PDF.Annot CreateMarkup (global::pdftronprivate.PDF.PDFDoc p0, global::pdftronprivate.PDF.Rect p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument goes to Java as a null reference (IntPtr.Zero) and does not
				// throw here.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("createMarkup.(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;", this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps both argument wrappers alive until the Java call returns, so their
				// references stay valid while Java uses them.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

	}
}
