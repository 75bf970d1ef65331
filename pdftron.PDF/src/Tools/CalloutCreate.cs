/*
 * Managed peer for the Java class com/pdftron/pdf/tools/CalloutCreate, built on the FreeTextCreate
 * peer. Its own static _members replaces the base class's lookups, so JNI calls resolve against
 * CalloutCreate. The public constructor forwards a PDFViewCtrl to the matching Java constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools
{
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/CalloutCreate", DoNotGenerateAcw=true)]
	public class CalloutCreate : global::pdftron.PDF.Tools.FreeTextCreate {
		/// <summary>
		/// `new` hides the base class's class_ref, so this type reports its own Java class handle.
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
		/// Wraps an existing Java reference. `transfer` decides whether this peer takes ownership
		/// of that reference.
		/// </summary>
		protected CalloutCreate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/CalloutCreate", typeof (CalloutCreate));

		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe CalloutCreate (global::pdftronprivate.PDF.PDFViewCtrl ctrl) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// One stack slot, matching the single parameter in the constructor signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null ctrl is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((ctrl == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this.GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Keeps ctrl reachable until the JNI calls return, so its handle stays valid while
				// they use it.
				global::System.GC.KeepAlive (ctrl);
			}
		}

	}
}
