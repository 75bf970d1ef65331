/*
 * Binds the Java fragment com/pdftron/pdf/dialog/StandardRubberStampPickerFragment, an AndroidX
 * Fragment, to C#. Apart from the peer plumbing and the default constructor, the one call is
 * NewInstance. It converts a managed array of stamp previews into a Java array, calls the Java
 * static factory, and wraps the returned fragment. Before returning it copies the Java array back
 * into the managed one and frees the Java array.
 */
using System;
using Android.Runtime;
using AndroidX.Fragment.App;
using Java.Interop;

namespace pdftron.PDF.Dialog
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.dialog']/class[@name='StandardRubberStampPickerFragment']"
	[global::Android.Runtime.Register("com/pdftron/pdf/dialog/StandardRubberStampPickerFragment", DoNotGenerateAcw=true)]
	public partial class StandardRubberStampPickerFragment : global::AndroidX.Fragment.App.Fragment
	{
		/// <summary>
		/// JNI class handle of the Java type, read from the shared peer-members table.
		/// </summary>
		internal static IntPtr class_ref {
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
		/// Wraps an existing Java fragment; transfer decides whether this peer owns the given
		/// reference.
		/// </summary>
		protected StandardRubberStampPickerFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Lookup table keyed by the Java class name, used to find the constructor and the
		/// newInstance factory.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/dialog/StandardRubberStampPickerFragment", typeof (global::pdftron.PDF.Dialog.StandardRubberStampPickerFragment));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.dialog']/class[@name='StandardRubberStampPickerFragment']/constructor[@name='StandardRubberStampPickerFragment' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe StandardRubberStampPickerFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already-set handle means the Java object exists, so no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog']/class[@name='StandardRubberStampPickerFragment']/method[@name='newInstance' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.model.StandardStampPreviewAppearance[]']]"
		[Register ("newInstance", "([Lcom/pdftron/pdf/model/StandardStampPreviewAppearance;)Lcom/pdftron/pdf/dialog/StandardRubberStampPickerFragment;", "")]
		public static unsafe global::pdftron.PDF.Dialog.StandardRubberStampPickerFragment NewInstance (global::pdftron.PDF.Model.StandardStampPreviewAppearance[] standardStampPreviewAppearances)
		{
			// Builds a Java array holding each element's handle; a null managed array gives
			// IntPtr.Zero, which Java receives as null.
			IntPtr native_standardStampPreviewAppearances = JNIEnv.NewArray (standardStampPreviewAppearances);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_standardStampPreviewAppearances);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newInstance.([Lcom/pdftron/pdf/model/StandardStampPreviewAppearance;)Lcom/pdftron/pdf/dialog/StandardRubberStampPickerFragment;", __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.StandardRubberStampPickerFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Copy-back runs only when both arrays exist, so any element Java replaced appears
				// in the caller's array; with a null input, both the copy and the delete are
				// skipped.
				if (standardStampPreviewAppearances != null) {
					if (native_standardStampPreviewAppearances != IntPtr.Zero) {
						JNIEnv.CopyArray (native_standardStampPreviewAppearances, standardStampPreviewAppearances);
						JNIEnv.DeleteLocalRef (native_standardStampPreviewAppearances);
					}
				}
				// Keeps the managed array and its elements reachable until the Java call and the
				// copy-back are done.
				GC.KeepAlive (standardStampPreviewAppearances);
			}
		}
	}
}
