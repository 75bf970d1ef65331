/*
 * Wraps a Java keystore-update listener as the managed
 * IOnCreateSignatureListenerOnKeystoreUpdatedListener and lets Java call back into a managed
 * implementation. Handles are checked against the nested Java interface. The wrapper then keeps a
 * global reference to the object's concrete class for method lookups. Managed calls that report a
 * new keystore Uri or password are sent to Java through CallVoidMethod with method IDs cached on
 * first use, and the static n_ methods carry calls from Java to the managed listener.
 */
using System;
using System.Text;
using Android.Runtime;

namespace pdftron.PDF.Interfaces {
	using Android.App;
	using Android.Runtime;
	using Android.Net;

	[global::Android.Runtime.Register ("com/pdftron/pdf/interfaces/OnCreateSignatureListener$OnKeystoreUpdatedListener", DoNotGenerateAcw=true)]
	internal class IOnCreateSignatureListenerOnKeystoreUpdatedListenerInvoker : global::Java.Lang.Object, IOnCreateSignatureListenerOnKeystoreUpdatedListener
	{
		/// <summary>
		/// The $ in the class name is the JNI spelling of an interface nested inside
		/// OnCreateSignatureListener; the error message in Validate writes it with a dot instead.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/interfaces/OnCreateSignatureListener$OnKeystoreUpdatedListener", typeof (IOnCreateSignatureListenerOnKeystoreUpdatedListenerInvoker));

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
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's own Java class, taken in the constructor and
		/// released in Dispose; both method lookups below resolve against it.
		/// </summary>
		IntPtr class_ref;

		public static IOnCreateSignatureListenerOnKeystoreUpdatedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IOnCreateSignatureListenerOnKeystoreUpdatedListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Throws InvalidCastException before the base constructor stores a handle whose object
			// does not implement the keystore listener interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.interfaces.OnCreateSignatureListener.OnKeystoreUpdatedListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete lets a repeated Dispose pass without freeing the reference
			// twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnCreateSignatureListenerOnKeystoreUpdatedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes back as a local reference, so it is promoted to a global one before
			// the local one is deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		// onKeystoreFileUpdated(Android.Net.Uri)
		private static Delegate cb_onKeystoreFileUpdated_Landroid_net_Uri_;


		/// <summary>
		/// Called from Java with borrowed references, hence DoNotTransfer: the Uri handle is
		/// wrapped and passed to the managed implementation behind native__this.
		/// </summary>
		private static void n_OnKeystoreFileUpdated_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IOnCreateSignatureListenerOnKeystoreUpdatedListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerOnKeystoreUpdatedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Net.Uri p0 = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnKeystoreFileUpdated (p0);
		}

		/// <summary>
		/// Created on first request; later requests return the cached delegate.
		/// </summary>
		static Delegate GetOnKeystoreFileUpdated_Landroid_net_Uri_Handler ()
		{
			if (cb_onKeystoreFileUpdated_Landroid_net_Uri_ == null)
				cb_onKeystoreFileUpdated_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnKeystoreFileUpdated_Landroid_net_Uri_);
			return cb_onKeystoreFileUpdated_Landroid_net_Uri_;
		}


		IntPtr id_onKeystoreFileUpdated_Landroid_net_Uri_;
		public unsafe void OnKeystoreFileUpdated (global::Android.Net.Uri p0)
		{
			// The method ID is looked up once per wrapper and kept for later calls; the descriptor
			// (Landroid/net/Uri;)V is one Uri argument with no result.
			if (id_onKeystoreFileUpdated_Landroid_net_Uri_ == IntPtr.Zero)
				id_onKeystoreFileUpdated_Landroid_net_Uri_ = JNIEnv.GetMethodID (class_ref, "onKeystoreFileUpdated", "(Landroid/net/Uri;)V");
			JValue* __args = stackalloc JValue [1];
			// The Uri is passed as its existing handle, so no local reference is created or freed
			// here.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onKeystoreFileUpdated_Landroid_net_Uri_, __args);
		}

		// onKeystorePasswordUpdated(java.lang.String)
		private static Delegate cb_onKeystorePasswordUpdated_Ljava_lang_String_;


		private static void n_OnKeystorePasswordUpdated_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IOnCreateSignatureListenerOnKeystoreUpdatedListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerOnKeystoreUpdatedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string, leaving the reference with the
			// caller.
			string p0 = Android.Runtime.JNIEnv.GetString (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnKeystorePasswordUpdated (p0);
		}

		static Delegate GetOnKeystorePasswordUpdated_Ljava_lang_String_Handler ()
		{
			if (cb_onKeystorePasswordUpdated_Ljava_lang_String_ == null)
				cb_onKeystorePasswordUpdated_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnKeystorePasswordUpdated_Ljava_lang_String_);
			return cb_onKeystorePasswordUpdated_Ljava_lang_String_;
		}


		IntPtr id_onKeystorePasswordUpdated_Ljava_lang_String_;
		public unsafe void OnKeystorePasswordUpdated (string p0)
		{
			if (id_onKeystorePasswordUpdated_Ljava_lang_String_ == IntPtr.Zero)
				id_onKeystorePasswordUpdated_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onKeystorePasswordUpdated", "(Ljava/lang/String;)V");
			// The managed string becomes a new Java string held by a local reference, which is
			// deleted after the call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onKeystorePasswordUpdated_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}
}
