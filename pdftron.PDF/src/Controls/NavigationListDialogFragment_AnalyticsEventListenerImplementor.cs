/*
 * Implements the Java listener interface on the managed side so C# event handlers receive
 * onEventAction calls. The constructor creates the Java peer, and each call raises Handler with
 * the stored sender and new EventArgs. __IsEmpty tells EventHelper when the last handler has been
 * removed.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace pdftron.PDF.Controls
{
	public partial class NavigationListDialogFragment
	{
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/controls/NavigationListDialogFragment_AnalyticsEventListenerImplementor")]
		internal sealed partial class IAnalyticsEventListenerImplementor : global::Java.Lang.Object, IAnalyticsEventListener {
			object sender;

			public IAnalyticsEventListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/controls/NavigationListDialogFragment_AnalyticsEventListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			public EventHandler? Handler;

			public void OnEventAction ()
			{
				// Copying Handler to a local first means a handler removed concurrently cannot
				// null it between the check and the call.
				var __h = Handler;
				if (__h != null)
					__h.Invoke (sender, new EventArgs ());
			}

			internal static bool __IsEmpty (IAnalyticsEventListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}
