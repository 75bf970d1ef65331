/*
 * Relays a Java-side show-toolbar-menu callback into a .NET event: the constructor creates the
 * Java peer through JNI and keeps sender, and each OnShowToolbarMenu call wraps its flag in
 * ShowToolbarMenuEventArgs and invokes Handler with that sender, doing nothing while Handler is
 * null.
 */
using System;
using Android.Runtime;

namespace pdftron.PDF.Interfaces {
	[global::Android.Runtime.Register ("mono/com/pdftron/pdf/interfaces/OnShowToolbarMenuListenerImplementor")]
	internal sealed class IOnShowToolbarMenuListenerImplementor : global::Java.Lang.Object, global::pdftron.PDF.Interfaces.IOnShowToolbarMenuListener {
		object sender;

		public IOnShowToolbarMenuListenerImplementor (object sender) : base (global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/interfaces/OnShowToolbarMenuListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<pdftron.PDF.Interfaces.ShowToolbarMenuEventArgs> Handler;
		public void OnShowToolbarMenu (bool p0)
		{
			// Reading Handler once keeps the null check and the call on the same delegate, even if
			// Handler is reassigned in between.
			var __h = Handler;
			if (__h != null)
				__h (sender, new pdftron.PDF.Interfaces.ShowToolbarMenuEventArgs (p0));
		}

		internal static bool __IsEmpty (pdftron.PDF.Interfaces.IOnShowToolbarMenuListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
