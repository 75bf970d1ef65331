/*
 * Relays a Java-side sound-recorded callback into a .NET event: the constructor creates the Java
 * peer through JNI and keeps sender, and each OnSoundRecorded call packs its point, integer and
 * string into SoundRecordedEventArgs and invokes Handler with that sender.
 */
using System;
using Android.Runtime;

namespace pdftron.PDF.Interfaces {
	[global::Android.Runtime.Register ("mono/com/pdftron/pdf/interfaces/OnSoundRecordedListenerImplementor")]
	internal sealed class IOnSoundRecordedListenerImplementor : global::Java.Lang.Object, global::pdftron.PDF.Interfaces.IOnSoundRecordedListener {
		object sender;

		public IOnSoundRecordedListenerImplementor (object sender) : base (global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/interfaces/OnSoundRecordedListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<pdftron.PDF.Interfaces.SoundRecordedEventArgs> Handler;
		public void OnSoundRecorded (global::Android.Graphics.PointF p0, int p1, string p2)
		{
			var __h = Handler;
			if (__h != null)
				__h (sender, new pdftron.PDF.Interfaces.SoundRecordedEventArgs (p0, p1, p2));
		}

		/// <summary>
		/// True while no handler is attached, in which case OnSoundRecorded raises nothing.
		/// </summary>
		internal static bool __IsEmpty (pdftron.PDF.Interfaces.IOnSoundRecordedListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
