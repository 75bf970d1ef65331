/*
 * Wraps a Java object that implements AnalyticsEventListener so C# can call onEventAction on it.
 * The constructor rejects handles that are not instances of the interface, then holds the object's
 * actual class in a global reference that Dispose releases. OnEventAction resolves the method ID
 * against that class once and calls it through JNI. The static n_OnEventAction works in the other
 * direction, forwarding a Java call to the managed object implementing the interface.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace pdftron.PDF.Controls
{

	public partial class NavigationListDialogFragment
	{
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='NavigationListDialogFragment']/interface[@name='NavigationListDialogFragment.AnalyticsEventListener']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/NavigationListDialogFragment$AnalyticsEventListener", DoNotGenerateAcw=true)]
		internal partial class IAnalyticsEventListenerInvoker : global::Java.Lang.Object, IAnalyticsEventListener {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/NavigationListDialogFragment$AnalyticsEventListener", typeof (IAnalyticsEventListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Returns the object's concrete class held in class_ref, not the interface class
				// stored in _members.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			IntPtr class_ref;

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android conventions.")]
			public static new IAnalyticsEventListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IAnalyticsEventListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs before the base constructor stores the handle. For example, a handle to an
				// unrelated Java object throws InvalidCastException naming that object's class.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.controls.NavigationListDialogFragment.AnalyticsEventListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the global class reference at most once; zeroing it makes a second
				// Dispose skip the deletion.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IAnalyticsEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The local reference from GetObjectClass is only valid in the current JNI frame,
				// so it is promoted to a global reference kept in class_ref, and the local one is
				// freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onEventAction;
#pragma warning disable 0169
			static Delegate GetOnEventActionHandler ()
			{
				if (cb_onEventAction == null)
					cb_onEventAction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnEventAction);
				return cb_onEventAction;
			}

			static void n_OnEventAction (IntPtr jnienv, IntPtr native__this)
			{
				// Gets the managed object for the Java reference without taking ownership; the
				// trailing ! asserts the result is not null before the call.
				global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnEventAction ();
			}
#pragma warning restore 0169

			IntPtr id_onEventAction;
			public void OnEventAction ()
			{
				// The method ID is looked up on the first call and cached per instance; it stays
				// usable while class_ref keeps the class referenced.
				if (id_onEventAction == IntPtr.Zero)
					id_onEventAction = JNIEnv.GetMethodID (class_ref, "onEventAction", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onEventAction);
			}

		}
	}
}
