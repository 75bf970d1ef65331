/*
 * Bridges a Java start-drag listener to a .NET event. The constructor creates the registered Java
 * peer. Each OnStartDrag callback wraps the view holder in StartDragEventArgs and raises Handler
 * with the stored sender.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Java.Interop;
using Java.Lang;

namespace CO.Cyredex.Android.Itemtouchhelperdemo.Helper
{
	[global::Android.Runtime.Register ("mono/co/cyredex/android/itemtouchhelperdemo/helper/OnStartDragListenerImplementor")]
	internal sealed class IOnStartDragListenerImplementor : global::Java.Lang.Object, global::CO.Cyredex.Android.Itemtouchhelperdemo.Helper.IOnStartDragListener {
		object sender;

		public EventHandler<StartDragEventArgs> Handler;

		public IOnStartDragListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/co/cyredex/android/itemtouchhelperdemo/helper/OnStartDragListenerImplementor", "()V"),
				global::Android.Runtime.JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnStartDrag (global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder p0)
		{
			// Handler is copied to a local first, so a handler removed between the null check and
			// the call cannot cause a null invocation.
			var __h = Handler;
			if (__h != null)
				__h (sender, new StartDragEventArgs (p0));
		}

		internal static bool __IsEmpty (IOnStartDragListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
