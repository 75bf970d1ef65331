/*
 * Lets managed code call a Java signature-creation listener through the IOnCreateSignatureListener
 * interface, and lets Java call back into a managed implementation. A Java handle is checked
 * against the listener's Java interface and then wrapped. The wrapper keeps a global reference to
 * the object's concrete class, and method IDs are looked up against that class once and then
 * cached. Managed calls are packed into JValue arrays and sent with CallVoidMethod, while the
 * static n_ methods take calls coming from Java and forward them to managed code.
 * SignatureCreatedEventArgs carries the two values of a signature-created callback.
 */
using System;
using System.Text;
using Android.Runtime;

namespace pdftron.PDF.Interfaces {
	using Android.App;
	using Android.Content;
	using Android.OS;
	using Android.Runtime;
	using Android.Views;
	using Android.Widget;
	using Java.Lang;
	using pdftron.PDF.Controls;

	/// <summary>
	/// Wraps a Java object that implements the listener so managed code can call it;
	/// DoNotGenerateAcw stops the build from emitting a Java-side class, since the object already
	/// exists in Java.
	/// </summary>
	[global::Android.Runtime.Register ("com/pdftron/pdf/interfaces/OnCreateSignatureListener", DoNotGenerateAcw=true)]
	internal class IOnCreateSignatureListenerInvoker : global::Java.Lang.Object, IOnCreateSignatureListener {

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/interfaces/OnCreateSignatureListener", typeof (IOnCreateSignatureListenerInvoker));

		/// <summary>
		/// Handle of the Java interface class, owned by _members and used only by Validate; unlike
		/// class_ref, this wrapper never frees it.
		/// </summary>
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
		/// Global reference to the wrapped object's concrete Java class, made in the constructor
		/// and freed in Dispose; every GetMethodID lookup and ThresholdClass read it, so they need
		/// a wrapper that has not been disposed.
		/// </summary>
		IntPtr class_ref;

		public static IOnCreateSignatureListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IOnCreateSignatureListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose object does not implement the Java listener interface is rejected
			// here with an InvalidCastException naming its actual class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.interfaces.OnCreateSignatureListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The reference is zeroed after deletion, so a second Dispose skips DeleteGlobalRef.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs inside the base call, so an incompatible handle throws before the base
		/// wrapper takes it over.
		/// </summary>
		public IOnCreateSignatureListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current native
			// frame, so it is promoted to a global one and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		// onAnnotStyleDialogFragmentDismissed(AnnotStyleDialogFragment styleDialog)
		private static Delegate cb_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_;


		/// <summary>
		/// Entry point for calls from Java: both handles are wrapped with DoNotTransfer because the
		/// references belong to the calling frame, and the call is forwarded to the managed
		/// listener behind native__this.
		/// </summary>
		private static void n_OnAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_styleDialog)
		{
			IOnCreateSignatureListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Controls.AnnotStyleDialogFragment styleDialog = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.AnnotStyleDialogFragment> (native_styleDialog, JniHandleOwnership.DoNotTransfer);
			__this.OnAnnotStyleDialogFragmentDismissed (styleDialog);
		}

		/// <summary>
		/// The delegate is built on first request and the cached one is returned afterwards; the
		/// cast picks a delegate type whose parameters match the n_ method.
		/// </summary>
		static Delegate GetOnAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_Handler ()
		{
			if (cb_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_ == null)
				cb_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_);
			return cb_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_;
		}


		/// <summary>
		/// Per-instance cache of the Java method ID; IntPtr.Zero means it has not been looked up
		/// yet.
		/// </summary>
		IntPtr id_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_;

		public unsafe void OnAnnotStyleDialogFragmentDismissed (global::pdftron.PDF.Controls.AnnotStyleDialogFragment styleDialog)
		{
			// The descriptor names one AnnotStyleDialogFragment argument and a void return; it
			// must match the Java method exactly for the lookup to succeed.
			if (id_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_ == IntPtr.Zero)
				id_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_ = JNIEnv.GetMethodID (class_ref, "onAnnotStyleDialogFragmentDismissed", "(Lcom/pdftron/pdf/controls/AnnotStyleDialogFragment;)V");
			// The argument buffer is stack-allocated for this call only, and the fragment is
			// passed as its existing handle, so no local reference is left to delete.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (styleDialog);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_, __args);
		}


		// onSignatureCreated(java.lang.String filepath, boolean p1)
		private static Delegate cb_onSignatureCreated_Ljava_lang_String_Z;


		private static void n_OnSignatureCreated_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_filepath, bool p1)
		{
			IOnCreateSignatureListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string; the JNI reference stays with the
			// caller.
			string filepath = Android.Runtime.JNIEnv.GetString (native_filepath, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnSignatureCreated (filepath, p1);
		}

		static Delegate GetOnSignatureCreated_Ljava_lang_String_ZHandler ()
		{
			if (cb_onSignatureCreated_Ljava_lang_String_Z == null)
				cb_onSignatureCreated_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_OnSignatureCreated_Ljava_lang_String_Z);
			return cb_onSignatureCreated_Ljava_lang_String_Z;
		}


		IntPtr id_onSignatureCreated_Ljava_lang_String_Z;

		public unsafe void OnSignatureCreated (string filepath, bool p1)
		{
			if (id_onSignatureCreated_Ljava_lang_String_Z == IntPtr.Zero)
				id_onSignatureCreated_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "onSignatureCreated", "(Ljava/lang/String;Z)V");
			// NewString makes a local reference owned by this method, deleted once CallVoidMethod
			// returns; p1 is passed by value and needs no cleanup.
			IntPtr native_filepath = JNIEnv.NewString (filepath);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_filepath);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onSignatureCreated_Ljava_lang_String_Z, __args);
			JNIEnv.DeleteLocalRef (native_filepath);
		}


		// onSignatureFromImage(android.graphics.PointF targetPoint, int targetPage, java.lang.Long widget)
		private static Delegate cb_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_;


		private static void n_OnSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_targetPoint, int targetPage, IntPtr native_widget)
		{
			IOnCreateSignatureListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.PointF targetPoint = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_targetPoint, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Long widget = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_widget, JniHandleOwnership.DoNotTransfer);
			__this.OnSignatureFromImage (targetPoint, targetPage, widget);
		}

		static Delegate GetOnSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_Handler ()
		{
			if (cb_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_ == null)
				cb_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_);
			return cb_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_;
		}


		IntPtr id_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_;

		public unsafe void OnSignatureFromImage (global::Android.Graphics.PointF targetPoint, int targetPage, global::Java.Lang.Long widget)
		{
			if (id_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_ == IntPtr.Zero)
				id_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "onSignatureFromImage", "(Landroid/graphics/PointF;ILjava/lang/Long;)V");
			// Slots follow the descriptor order PointF, int, Long: for page 3 the int 3 goes in
			// slot 1 between the two object handles, and none of the three needs a reference
			// deleted afterwards.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (targetPoint);
			__args [1] = new JValue (targetPage);
			__args [2] = new JValue (widget);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_, __args);
		}

	}

	/// <summary>
	/// Immutable holder for the two values of a signature-created callback; both are set once in
	/// the constructor and exposed read-only.
	/// </summary>
	public class SignatureCreatedEventArgs : EventArgs
	{
		private string filepath;
		private bool p1;

		public SignatureCreatedEventArgs(string filepath, bool p1)
		{
			this.filepath = filepath;
			this.p1 = p1;
		}

		public string Filepath
		{
			get { return filepath; }

		}

		public bool P1
		{
			get { return p1; }
		}

	}

}
