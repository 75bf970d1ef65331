/*
 * Bridges a Java listener for keystore updates to C# events. A Java peer object is created through
 * JNI, and each Java callback invokes its matching C# handler with the stored sender and a new
 * event-args object wrapping the callback's argument.
 */
using System;

using Android.Runtime;

namespace pdftron.PDF.Interfaces {
	[global::Android.Runtime.RegisterAttribute ("mono/com/pdftron/pdf/interfaces/OnCreateSignatureListener_OnKeystoreUpdatedListenerImplementor")]
	internal sealed class IOnCreateSignatureListenerOnKeystoreUpdatedListenerImplementor : global::Java.Lang.Object, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerOnKeystoreUpdatedListener {
		private object sender;
		public EventHandler<KeystoreFileUpdatedEventArgs> OnKeystoreFileUpdatedHandler;
		public EventHandler<KeystorePasswordUpdatedEventArgs> OnKeystorePasswordUpdatedHandler;
		public IOnCreateSignatureListenerOnKeystoreUpdatedListenerImplementor (object sender) : 
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/interfaces/OnCreateSignatureListener_OnKeystoreUpdatedListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnKeystoreFileUpdated (global::Android.Net.Uri p0)
		{
			// Copying the handler into a local before the null check means a handler removed on
			// another thread between the check and the call cannot cause a null invocation.
			EventHandler<KeystoreFileUpdatedEventArgs> __h = OnKeystoreFileUpdatedHandler;
			if (__h != null)
				__h (sender, new KeystoreFileUpdatedEventArgs (p0));
		}

		public void OnKeystorePasswordUpdated (string p0)
		{
			EventHandler<KeystorePasswordUpdatedEventArgs> __h = OnKeystorePasswordUpdatedHandler;
			if (__h != null)
				__h (sender, new KeystorePasswordUpdatedEventArgs (p0));
		}

		/// <summary>
		/// True when neither handler is attached, so the listener has nothing to forward.
		/// </summary>
		internal static bool __IsEmpty (IOnCreateSignatureListenerOnKeystoreUpdatedListenerImplementor value)
		{
			return value.OnKeystoreFileUpdatedHandler == null && value.OnKeystorePasswordUpdatedHandler == null;
		}
	}
}
