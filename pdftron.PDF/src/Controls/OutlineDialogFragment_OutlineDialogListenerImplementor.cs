/*
 * Managed listener that turns Java outline-click callbacks into OutlineClicked events. Its Java
 * peer class is registered under the mono/ name, so a Java call to onOutlineClicked arrives at
 * OnOutlineClicked. That method wraps both bookmarks in OutlineDialogEventArgs and raises Handler
 * with the stored sender. __IsEmpty tells the event's remove accessor when the last handler is
 * gone.
 */
using System;

using Android.Runtime;

namespace pdftron.PDF.Controls {
	public partial class OutlineDialogFragment
	{
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/controls/OutlineDialogFragment_OutlineDialogListenerImplementor")]
		internal sealed class IOutlineDialogListenerImplementor : Java.Lang.Object, IOutlineDialogListener {

			object sender;

			public IOutlineDialogListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/controls/OutlineDialogFragment_OutlineDialogListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			#pragma warning disable 0169
			public EventHandler<OutlineDialogEventArgs> Handler;
			#pragma warning restore 0169

			#pragma warning disable 3010, 1591
			public void OnOutlineClicked (global::pdftronprivate.PDF.Bookmark parent, global::pdftronprivate.PDF.Bookmark bookmark)
			{
				EventHandler<OutlineDialogEventArgs> inst;
				// Copying the delegate to a local first means that a handler removed on another
				// thread between the null check and the call cannot leave a null to invoke.
				inst = Handler;
				if (inst != null)
					inst(sender, new OutlineDialogEventArgs (parent, bookmark));
			}
			#pragma warning restore 3010, 1591
			
			internal static bool __IsEmpty (IOutlineDialogListenerImplementor value)
			{
				return value.Handler == null;
			}
		}}
}
