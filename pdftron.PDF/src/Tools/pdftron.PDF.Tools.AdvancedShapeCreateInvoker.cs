/*
 * Lets managed code call a Java object whose class is abstract on the managed side, with each
 * override forwarding to the Java method of the same signature through JNI. The static member
 * table resolves method IDs from name-and-signature strings, so those strings must match the Java
 * declarations exactly. List arguments are turned into a temporary Java list handle, which is
 * deleted in a finally block. Each method keeps every managed argument alive until the native call
 * returns, and object results are wrapped as managed peers that take over the returned local
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='AdvancedShapeCreate']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/AdvancedShapeCreate", DoNotGenerateAcw=true)]
	internal class AdvancedShapeCreateInvoker : global::pdftron.PDF.Tools.AdvancedShapeCreate {

		/// <summary>
		/// Wraps an existing Java object handle, and transfer tells the base constructor who owns
		/// that reference and whether it must be released or promoted.
		/// </summary>
		public AdvancedShapeCreateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Shared by all instances and keyed by the Java class name, so method lookups made through
		/// it are cached per class rather than per object.
		/// </summary>
		static readonly JniPeerMembers _members =             new XAPeerMembers ("com/pdftron/pdf/tools/AdvancedShapeCreate", typeof (AdvancedShapeCreateInvoker));
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Gives the base class this managed type to compare against the runtime type when it
			// decides how to dispatch calls on the Java object.
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='AdvancedShapeCreate']/method[@name='createMarkup' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.PDFDoc'] and parameter[2][@type='java.util.ArrayList']]"
		[Register ("createMarkup", "(Lcom/pdftron/pdf/PDFDoc;Ljava/util/ArrayList;)Lcom/pdftron/pdf/Annot;", "GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Ljava_util_ArrayList_Handler")]
		protected override unsafe global::pdftronprivate.PDF.Annot CreateMarkup (global::pdftronprivate.PDF.PDFDoc p0, global::System.Collections.Generic.IList<global::pdftronprivate.PDF.Point> p1)
		{
			// Produces a local Java list reference for p1, which must be freed after the call,
			// hence the finally block below.
			var __id_1 = global::Android.Runtime.JavaList<global::pdftronprivate.PDF.Point>.ToLocalJniHandle (p1);
			try {
				// Holds the two JNI arguments on the stack in declaration order, so no heap
				// allocation is needed for the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null document is sent to Java as a null reference.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (__id_1);
				// Dispatches virtually on the Java object, so the concrete Java subclass's
				// implementation runs.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("createMarkup.(Lcom/pdftron/pdf/PDFDoc;Ljava/util/ArrayList;)Lcom/pdftron/pdf/Annot;", this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which
				// releases it, so it must not be deleted here.
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so the temporary list reference never leaks
				// from the limited local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__id_1);
				// The raw handles passed to JNI do not keep their managed peers reachable, so
				// these calls stop the collector from finalizing them mid-call.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='AdvancedShapeCreate']/method[@name='drawMarkup' and count(parameter)=3 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.graphics.Matrix'] and parameter[3][@type='java.util.ArrayList']]"
		[Register ("drawMarkup", "(Landroid/graphics/Canvas;Landroid/graphics/Matrix;Ljava/util/ArrayList;)V", "GetDrawMarkup_Landroid_graphics_Canvas_Landroid_graphics_Matrix_Ljava_util_ArrayList_Handler")]
		protected override unsafe void DrawMarkup (global::Android.Graphics.Canvas p0, global::Android.Graphics.Matrix p1, global::System.Collections.Generic.IList<global::Android.Graphics.PointF> p2)
		{
			var __id_2 = global::Android.Runtime.JavaList<global::Android.Graphics.PointF>.ToLocalJniHandle (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (__id_2);
				// No result comes back, so the only cleanup is in the finally block.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("drawMarkup.(Landroid/graphics/Canvas;Landroid/graphics/Matrix;Ljava/util/ArrayList;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__id_2);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='AdvancedShapeCreate']/method[@name='getCreateAnnotType' and count(parameter)=0]"
		public override unsafe int CreateAnnotType {
			[Register ("getCreateAnnotType", "()I", "GetGetCreateAnnotTypeHandler")]
			get {
				const string __id = "getCreateAnnotType.()I";
				// The int comes back by value, so there is no reference to release, and null is
				// passed because the getter takes no arguments.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='AdvancedShapeCreate']/method[@name='getToolMode' and count(parameter)=0]"
		public override unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase ToolMode {
			[Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")]
			get {
				const string __id = "getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the returned reference as the interface type, transferring ownership of
				// the local reference in the same way CreateMarkup does.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
