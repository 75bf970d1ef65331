/*
 * Wraps a Java object that implements the tagsoup Scanner interface so that managed code can call
 * its resetDocumentLocator, scan and startCDATA methods through JNI. The constructor checks the
 * handle's type and pins the object's concrete Java class as a global reference, which each
 * managed method uses on its first call to look up and cache a method ID. The static n_ methods
 * run in the other direction: when Java calls into a managed implementation, they find the managed
 * peer and forward the converted arguments to it. Dispose releases the pinned class reference.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Org.Ccil.Cowan.Tagsoup {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='Scanner']"
	[global::Android.Runtime.Register ("org/ccil/cowan/tagsoup/Scanner", DoNotGenerateAcw=true)]
	internal class IScannerInvoker : global::Java.Lang.Object, global::Org.Ccil.Cowan.Tagsoup.IScanner {
		/// <summary>
		/// Global reference to the wrapped object's own runtime class, not the interface class. It
		/// is set in the constructor, used for method ID lookup and as ThresholdClass, and freed in
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		public static new IScanner GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Org.Ccil.Cowan.Tagsoup.IScanner> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle, so a wrong type fails with
		/// InvalidCastException before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "org.ccil.cowan.tagsoup.Scanner"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after deletion means a second Dispose call skips DeleteGlobalRef instead of
			// freeing the same reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IScannerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class reference is promoted to a global one so it stays valid past the current
			// JNI frame, and the local one is then deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_resetDocumentLocator_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Static and per-type, unlike class_ref, so Validate can use it before any instance
		/// exists.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Builds the JNI callback delegate on first request and returns the cached one afterwards.
		/// </summary>
		static Delegate GetResetDocumentLocator_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_resetDocumentLocator_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_resetDocumentLocator_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ResetDocumentLocator_Ljava_lang_String_Ljava_lang_String_);
			return cb_resetDocumentLocator_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java calls; the strings are read as copies without taking ownership of
		/// the Java references.
		/// </summary>
		static void n_ResetDocumentLocator_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Ccil.Cowan.Tagsoup.IScanner __this = global::Java.Lang.Object.GetObject<global::Org.Ccil.Cowan.Tagsoup.IScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ResetDocumentLocator (p0, p1);
		}

		/// <summary>
		/// Per-instance cache; it stays IntPtr.Zero until the first call resolves it against
		/// class_ref.
		/// </summary>
		IntPtr id_resetDocumentLocator_Ljava_lang_String_Ljava_lang_String_;
		public unsafe void ResetDocumentLocator (string p0, string p1)
		{
			if (id_resetDocumentLocator_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_resetDocumentLocator_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "resetDocumentLocator", "(Ljava/lang/String;Ljava/lang/String;)V");
			// These local string references are needed only for the duration of the call and are
			// deleted right after it returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod  (Handle, id_resetDocumentLocator_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_scan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_;
		static Delegate GetScan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_Handler ()
		{
			if (cb_scan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_ == null)
				cb_scan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Scan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_);
			return cb_scan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_;
		}

		/// <summary>
		/// Wraps the reader and handler references without taking ownership, so the Java side keeps
		/// control of their lifetime.
		/// </summary>
		static void n_Scan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Ccil.Cowan.Tagsoup.IScanner __this = global::Java.Lang.Object.GetObject<global::Org.Ccil.Cowan.Tagsoup.IScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Reader p0 = global::Java.Lang.Object.GetObject<global::Java.IO.Reader> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Ccil.Cowan.Tagsoup.IScanHandler p1 = global::Java.Lang.Object.GetObject<global::Org.Ccil.Cowan.Tagsoup.IScanHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Scan (p0, p1);
		}

		IntPtr id_scan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_;
		public unsafe void Scan (global::Java.IO.Reader p0, global::Org.Ccil.Cowan.Tagsoup.IScanHandler p1)
		{
			if (id_scan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_ == IntPtr.Zero)
				id_scan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_ = JNIEnv.GetMethodID (class_ref, "scan", "(Ljava/io/Reader;Lorg/ccil/cowan/tagsoup/ScanHandler;)V");
			JValue* __args = stackalloc JValue [2];
			// A null managed argument is passed to Java as a null reference (IntPtr.Zero).
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_scan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_, __args);
		}

		static Delegate cb_startCDATA;
		static Delegate GetStartCDATAHandler ()
		{
			if (cb_startCDATA == null)
				cb_startCDATA = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartCDATA);
			return cb_startCDATA;
		}

		static void n_StartCDATA (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ccil.Cowan.Tagsoup.IScanner __this = global::Java.Lang.Object.GetObject<global::Org.Ccil.Cowan.Tagsoup.IScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartCDATA ();
		}

		IntPtr id_startCDATA;
		/// <summary>
		/// Takes no arguments, so no argument array is built and the call passes only the handle
		/// and method ID.
		/// </summary>
		public unsafe void StartCDATA ()
		{
			if (id_startCDATA == IntPtr.Zero)
				id_startCDATA = JNIEnv.GetMethodID (class_ref, "startCDATA", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_startCDATA);
		}
		/// <summary>
		/// Binds this type to the Java interface name, and java_class_ref and ThresholdType are
		/// both derived from it.
		/// </summary>
		private static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/ccil/cowan/tagsoup/Scanner", typeof (IScannerInvoker));
	}
}
