/*
 * Relays three Java OnSavedSignatureListener callbacks to separate handler fields.
 * OnCreateSignatureClicked passes an empty EventArgs, OnEditModeChanged wraps its bool in
 * EditModeChangedEventArgs, and OnSignatureSelected wraps its string in
 * SignatureSelectedEventArgs. Each call uses the sender captured at construction, and a null field
 * turns its callback into a no-op.
 */
using System;
using Android.Runtime;

namespace pdftron.PDF.Interfaces {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.interfaces']/interface[@name='OnSavedSignatureListener']"
	[global::Android.Runtime.Register ("mono/com/pdftron/pdf/interfaces/OnSavedSignatureListenerImplementor")]
	internal sealed class IOnSavedSignatureListenerImplementor : global::Java.Lang.Object, IOnSavedSignatureListener, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		object sender;

		public EventHandler OnCreateSignatureClickedHandler;
		public EventHandler<EditModeChangedEventArgs> OnEditModeChangedHandler;
		public EventHandler<SignatureSelectedEventArgs> OnSignatureSelectedHandler;

		/// <summary>
		/// The Java object is allocated first and its no-argument constructor finished on Handle
		/// before sender is stored.
		/// </summary>
		public IOnSavedSignatureListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/interfaces/OnSavedSignatureListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}
#pragma warning disable 0169

		public void OnCreateSignatureClicked ()
		{
			var __h = OnCreateSignatureClickedHandler;
			if (__h != null)
				__h (sender, new System.EventArgs ());
		}

		public void OnEditModeChanged (bool p0)
		{
			var __h = OnEditModeChangedHandler;
			if (__h != null)
				__h (sender, new EditModeChangedEventArgs (p0));
		}

		public void OnSignatureSelected (string p0)
		{
			// p0 is passed on as received, so a null string reaches subscribers as a null P0.
			var __h = OnSignatureSelectedHandler;
			if (__h != null)
				__h (sender, new SignatureSelectedEventArgs (p0));
		}

		internal static bool __IsEmpty (IOnSavedSignatureListenerImplementor value)
		{
			// True only when all three handler fields are null; assigning any one makes it false.
			return
				value.OnCreateSignatureClickedHandler == null &&
				value.OnEditModeChangedHandler == null &&
				value.OnSignatureSelectedHandler == null;
		}

#pragma warning restore 0169
	}
}
