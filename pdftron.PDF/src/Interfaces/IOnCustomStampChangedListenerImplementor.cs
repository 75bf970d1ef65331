/*
 * Turns calls from a Java OnCustomStampChangedListener into .NET events. Each callback wraps its
 * arguments in the matching event-args type and invokes the corresponding handler field with the
 * sender stored at construction. A null field makes that callback a no-op, and __IsEmpty is true
 * only when both fields are null.
 */
using System;
using Android.Runtime;

namespace pdftron.PDF.Interfaces {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.interfaces']/interface[@name='OnCustomStampChangedListener']"
	[global::Android.Runtime.Register ("mono/com/pdftron/pdf/interfaces/OnCustomStampChangedListenerImplementor")]
	internal sealed class IOnCustomStampChangedListenerImplementor : global::Java.Lang.Object, IOnCustomStampChangedListener, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		object sender;

		public EventHandler<CustomStampCreatedEventArgs> OnCustomStampCreatedHandler;
		public EventHandler<CustomStampUpdatedEventArgs> OnCustomStampUpdatedHandler;

		/// <summary>
		/// The Java peer is built in two steps: StartCreateInstance allocates the object for the
		/// "()V" signature, then FinishCreateInstance runs that constructor on Handle.
		/// </summary>
		public IOnCustomStampChangedListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/interfaces/OnCustomStampChangedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}
#pragma warning disable 0169

		public void OnCustomStampCreated (global::Android.Graphics.Bitmap p0)
		{
			// Reading the field into a local once keeps the null check and the call on the same
			// delegate.
			var __h = OnCustomStampCreatedHandler;
			if (__h != null)
				__h (sender, new CustomStampCreatedEventArgs (p0));
		}

		public void OnCustomStampUpdated (global::Android.Graphics.Bitmap p0, int p1)
		{
			var __h = OnCustomStampUpdatedHandler;
			if (__h != null)
				__h (sender, new CustomStampUpdatedEventArgs (p0, p1));
		}

		internal static bool __IsEmpty (IOnCustomStampChangedListenerImplementor value)
		{
			return
				value.OnCustomStampCreatedHandler == null &&
				value.OnCustomStampUpdatedHandler == null;
		}

#pragma warning restore 0169
	}
}
