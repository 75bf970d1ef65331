/*
 * Managed peer for the Java class com/pdftron/pdf/tools/CheckboxFieldCreate, derived from the
 * RectCreate peer. Class handle, peer members and threshold type all come from this type's static
 * _members, not the base's. The public constructor hands a PDFViewCtrl to the Java constructor
 * through JNI.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools
{
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/CheckboxFieldCreate", DoNotGenerateAcw=true)]
	public class CheckboxFieldCreate : global::pdftron.PDF.Tools.RectCreate {
		/// <summary>
		/// Hides RectCreate's class_ref with this class's own JNI handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// Used when a Java object already exists. The ownership mode decides whether the peer
		/// releases the reference.
		/// </summary>
		protected CheckboxFieldCreate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/CheckboxFieldCreate", typeof (CheckboxFieldCreate));

		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe CheckboxFieldCreate (global::pdftronprivate.PDF.PDFViewCtrl ctrl) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the base constructor has already bound a handle.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The control's JNI handle is the sole argument; a null control becomes a zero
				// handle.
				__args [0] = new JniArgumentValue ((ctrl == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this.GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Prevents ctrl from being collected before the constructor call has finished with
				// its handle.
				global::System.GC.KeepAlive (ctrl);
			}
		}

	}
}
