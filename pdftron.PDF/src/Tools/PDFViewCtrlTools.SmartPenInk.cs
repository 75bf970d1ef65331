/*
 * Binds the Java SmartPenInk tool, a FreehandCreate subclass, to managed code. It exposes two
 * float constants registered against Java fields and two constructors: one wraps an existing Java
 * object, the other creates a new one for a given PDFViewCtrl. All other behaviour is inherited
 * from FreehandCreate.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SmartPenInk']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/SmartPenInk", DoNotGenerateAcw=true)]
	public class SmartPenInk : global::pdftron.PDF.Tools.FreehandCreate {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SmartPenInk']/field[@name='sHORIZONTAL_THRESHOLD']"
		[Register ("sHORIZONTAL_THRESHOLD")]
		public const float SHORIZONTALTHRESHOLD = (float) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SmartPenInk']/field[@name='sVERTICAL_THRESHOLD']"
		[Register ("sVERTICAL_THRESHOLD")]
		public const float SVERTICALTHRESHOLD = (float) 12;
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Method and field lookups for this class resolve through this table, keyed by the Java
		/// class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/SmartPenInk", typeof (SmartPenInk));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected SmartPenInk (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SmartPenInk']/constructor[@name='SmartPenInk' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl']]"
		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe SmartPenInk (global::pdftronprivate.PDF.PDFViewCtrl ctrl) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already bound, so only one Java object backs
			// this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", GetType (), __args);
				// Ownership of the new local reference moves to this wrapper before
				// FinishCreateInstance uses its handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Keeps ctrl alive through the Java constructor call.
				GC.KeepAlive (ctrl);
			}
		}

	}
}
