/*
 * Relays a Java OnDialogDismissListener callback to one EventHandler field, passing the stored
 * sender and a new empty EventArgs on each dismissal.
 */
using System;
using Android.Runtime;

namespace pdftron.PDF.Interfaces {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.interfaces']/interface[@name='OnDialogDismissListener']"
	[global::Android.Runtime.Register ("mono/com/pdftron/pdf/interfaces/OnDialogDismissListenerImplementor")]
	internal sealed class IOnDialogDismissListenerImplementor : global::Java.Lang.Object, IOnDialogDismissListener, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		object sender;

		public EventHandler Handler;

		/// <summary>
		/// StartCreateInstance allocates the Java object and FinishCreateInstance then runs its
		/// no-argument constructor; sender is kept for every later Handler call.
		/// </summary>
		public IOnDialogDismissListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/interfaces/OnDialogDismissListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}
#pragma warning disable 0169

		public void OnDialogDismiss ()
		{
			var __h = Handler;
			if (__h != null)
				__h (sender, new System.EventArgs ());
		}

		internal static bool __IsEmpty (IOnDialogDismissListenerImplementor value)
		{
			// True when no handler is assigned, so a dismissal would reach no subscriber.
			return
				value.Handler == null;
		}

#pragma warning restore 0169
	}
}
