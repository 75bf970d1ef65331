/*
 * Exposes the Java UserCropDialogFragment class to managed code, so callers can create it, give it
 * a bitmap and a PDFViewCtrl, and learn when it is dismissed. Every call is routed over JNI
 * through the shared _members table, which looks up Java methods by their name-and-signature key.
 * Calls from Java back into overridable managed methods arrive through static n_ callbacks, whose
 * delegates are built on first use and cached in static fields. A dismiss listener can be passed
 * directly as an interface object, or set up by subscribing to the UserCropDialogDismiss event.
 * The event path keeps one implementor object, held weakly, whose Handler delegate collects
 * subscribers and which is registered through SetOnUserCropDialogDismissListener. Listeners
 * written in Java are wrapped by the invoker class, which forwards calls back into Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls {
	/// <summary>
	/// Dialog fragment that provides an user interface for user to crop an image
	/// </summary>
	[Register ("com/pdftron/pdf/controls/UserCropDialogFragment", DoNotGenerateAcw=true)]
	public partial class UserCropDialogFragment : global::AndroidX.Fragment.App.DialogFragment {


		/// <summary>
		/// Handle of the bound Java class, read from the shared _members table; ThresholdClass
		/// below returns the same value.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base constructor how to treat
		/// javaReference, for example whether it takes over and releases a local reference.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0060:Remove unused parameter", Justification = "This parameter is used by the JNI marshalers.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected UserCropDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Per-type table that resolves and caches Java method IDs by their key strings; every
		/// member call below looks up through it, so the class path must match the Java class
		/// exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/UserCropDialogFragment", typeof (UserCropDialogFragment));
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropDialogFragment']/constructor[@name='UserCropDialogFragment' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe UserCropDialogFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this instance, so
			// creating a second one here would leave one of them unused; return early instead.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// GetType() is passed so that a managed subclass creates an instance of its own
			// matching Java class rather than the base one. The returned local reference is
			// adopted by SetHandle, and FinishCreateInstance then runs the no-argument Java
			// constructor.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropDialogFragment']/method[@name='newInstance' and count(parameter)=0]"
		[Register ("newInstance", "()Lcom/pdftron/pdf/controls/UserCropDialogFragment;", "")]
		public static unsafe global::pdftron.PDF.Controls.UserCropDialogFragment NewInstance ()
		{
			// Key made of the method name plus its JNI signature: no arguments, returning the
			// fragment type.
			const string __id = "newInstance.()Lcom/pdftron/pdf/controls/UserCropDialogFragment;";
			try {
				// Calls the static Java factory; GetObject takes ownership of the returned local
				// reference (TransferLocalRef) and yields a managed wrapper for it.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserCropDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropDialogFragment']/method[@name='newInstance' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='boolean']]"
		[Register ("newInstance", "(ZZ)Lcom/pdftron/pdf/controls/UserCropDialogFragment;", "")]
		public static unsafe global::pdftron.PDF.Controls.UserCropDialogFragment NewInstance (bool removeCropHelperMode, bool imageCropMode)
		{
			const string __id = "newInstance.(ZZ)Lcom/pdftron/pdf/controls/UserCropDialogFragment;";
			try {
				// Arguments are placed in the order of the "(ZZ)" signature: removeCropHelperMode
				// first, imageCropMode second. Both are booleans, so swapping them would compile
				// but swap the two flags.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (removeCropHelperMode);
				__args [1] = new JniArgumentValue (imageCropMode);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserCropDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Cached delegate that Java uses to reach n_SetImageToCropBitmap; it is named as the
		/// handler in the Register attribute of SetImageToCropBitmap.
		/// </summary>
		static Delegate cb_setImageToCropBitmap_Landroid_graphics_Bitmap_;
#pragma warning restore 0169

		static Delegate GetSetImageToCropBitmap_Landroid_graphics_Bitmap_Handler ()
		{
			// The wrapper delegate is built on the first request and reused for every later one.
			if (cb_setImageToCropBitmap_Landroid_graphics_Bitmap_ == null)
				cb_setImageToCropBitmap_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetImageToCropBitmap_Landroid_graphics_Bitmap_);
			return cb_setImageToCropBitmap_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Entry point from Java. Both handles are borrowed (DoNotTransfer), so neither is released
		/// here; they are wrapped and the virtual method is called, which reaches any managed
		/// override.
		/// </summary>
		static void n_SetImageToCropBitmap_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmap)
		{
			global::pdftron.PDF.Controls.UserCropDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserCropDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap bitmap = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bitmap, JniHandleOwnership.DoNotTransfer);
			__this.SetImageToCropBitmap (bitmap);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropDialogFragment']/method[@name='setImageToCropBitmap' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
		[Register ("setImageToCropBitmap", "(Landroid/graphics/Bitmap;)V", "GetSetImageToCropBitmap_Landroid_graphics_Bitmap_Handler")]
		public virtual unsafe void SetImageToCropBitmap (global::Android.Graphics.Bitmap? bitmap)
		{
			const string __id = "setImageToCropBitmap.(Landroid/graphics/Bitmap;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null bitmap is sent to Java as a null reference (IntPtr.Zero) instead of
				// throwing.
				__args [0] = new JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps bitmap reachable until the Java call returns, so the collector cannot
				// finalize it and drop its handle while the call is still using it.
				GC.KeepAlive (bitmap);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Same lazily cached callback delegate as above, here for the listener setter.
		/// </summary>
		static Delegate cb_setOnUserCropDialogDismissListener_Lcom_pdftron_pdf_controls_UserCropDialogFragment_OnUserCropDialogDismissListener_;
#pragma warning restore 0169

		static Delegate GetSetOnUserCropDialogDismissListener_Lcom_pdftron_pdf_controls_UserCropDialogFragment_OnUserCropDialogDismissListener_Handler ()
		{
			if (cb_setOnUserCropDialogDismissListener_Lcom_pdftron_pdf_controls_UserCropDialogFragment_OnUserCropDialogDismissListener_ == null)
				cb_setOnUserCropDialogDismissListener_Lcom_pdftron_pdf_controls_UserCropDialogFragment_OnUserCropDialogDismissListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnUserCropDialogDismissListener_Lcom_pdftron_pdf_controls_UserCropDialogFragment_OnUserCropDialogDismissListener_);
			return cb_setOnUserCropDialogDismissListener_Lcom_pdftron_pdf_controls_UserCropDialogFragment_OnUserCropDialogDismissListener_;
		}

		/// <summary>
		/// The listener handle from Java is wrapped as the managed interface; for a Java
		/// implementation, the invoker class registered on the interface supplies that wrapper.
		/// </summary>
		static void n_SetOnUserCropDialogDismissListener_Lcom_pdftron_pdf_controls_UserCropDialogFragment_OnUserCropDialogDismissListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Controls.UserCropDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserCropDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListener? listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnUserCropDialogDismissListener (listener);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropDialogFragment']/method[@name='setOnUserCropDialogDismissListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.controls.UserCropDialogFragment.OnUserCropDialogDismissListener']]"
		[Register ("setOnUserCropDialogDismissListener", "(Lcom/pdftron/pdf/controls/UserCropDialogFragment$OnUserCropDialogDismissListener;)V", "GetSetOnUserCropDialogDismissListener_Lcom_pdftron_pdf_controls_UserCropDialogFragment_OnUserCropDialogDismissListener_Handler")]
		public virtual unsafe void SetOnUserCropDialogDismissListener (global::pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListener? listener)
		{
			const string __id = "setOnUserCropDialogDismissListener.(Lcom/pdftron/pdf/controls/UserCropDialogFragment$OnUserCropDialogDismissListener;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// Null is passed through as a null Java reference; the event's remove accessor
				// below relies on this to unregister the listener.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}
#pragma warning disable 0169
		static Delegate cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_;
#pragma warning restore 0169

		static Delegate GetSetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_Handler ()
		{
			// Uses the PPL_L marshaller type, unlike the setters above, because this method
			// returns an object reference.
			if (cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ == null)
				cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_);
			return cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_;
		}

		static IntPtr n_SetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pdfViewCtrl)
		{
			global::pdftron.PDF.Controls.UserCropDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserCropDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl> (native_pdfViewCtrl, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned back into a new local JNI handle so that Java receives
			// it as the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.SetPdfViewCtrl (pdfViewCtrl));
		}

		[Register ("setPdfViewCtrl", "(Lcom/pdftron/pdf/PDFViewCtrl;)Lcom/pdftron/pdf/controls/UserCropDialogFragment;", "GetSetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_Handler")]
		public virtual unsafe global::pdftron.PDF.Controls.UserCropDialogFragment SetPdfViewCtrl (global::pdftronprivate.PDF.PDFViewCtrl? pdfViewCtrl)
		{
			const string __id = "setPdfViewCtrl.(Lcom/pdftron/pdf/PDFViewCtrl;)Lcom/pdftron/pdf/controls/UserCropDialogFragment;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				// Uses the object-returning virtual call because the Java method returns a
				// fragment; that result is wrapped and returned.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserCropDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (pdfViewCtrl);
			}
		}

		/// <summary>
		/// Set the dismiss listener object
		/// </summary>
		public event EventHandler<UserCropDialogDismissEventArgs> UserCropDialogDismiss {
			add {
				// Reuses the implementor held in
				// weak_implementor_SetOnUserCropDialogDismissListener if it is still alive.
				// Otherwise it creates one with
				// __CreateIOnUserCropDialogDismissListenerImplementor and registers it through
				// SetOnUserCropDialogDismissListener. In both cases value is then appended to its
				// Handler.
				EventHelper.AddEventHandler<global::pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListener, global::pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListenerImplementor> (ref weak_implementor_SetOnUserCropDialogDismissListener,
					__CreateIOnUserCropDialogDismissListenerImplementor,
					SetOnUserCropDialogDismissListener,
					__h => __h.Handler += value
				);
			}
			remove {
				// Removes value from the implementor's Handler; once __IsEmpty reports no
				// subscribers are left, the Java listener is cleared by passing null.
				EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListener, global::pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListenerImplementor> (ref weak_implementor_SetOnUserCropDialogDismissListener,
					global::pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListenerImplementor.__IsEmpty,
					__v => SetOnUserCropDialogDismissListener (null),
					__h => __h.Handler -= value
				);
			}
		}

		/// <summary>
		/// Weak reference to the implementor created for the event; if it has been collected, the
		/// next subscription creates and registers a new one.
		/// </summary>
		System.WeakReference? weak_implementor_SetOnUserCropDialogDismissListener;

		global::pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListenerImplementor __CreateIOnUserCropDialogDismissListenerImplementor ()
		{
			// Passes this fragment as the sender, so event handlers receive the fragment as their
			// sender argument.
			return new global::pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListenerImplementor (this);
		}

		[Register ("com/pdftron/pdf/controls/UserCropDialogFragment$OnUserCropDialogDismissListener", DoNotGenerateAcw=true)]
		internal partial class IOnUserCropDialogDismissListenerInvoker : global::Java.Lang.Object, IOnUserCropDialogDismissListener {

			/// <summary>
			/// Global reference to the wrapped object's runtime class, used for method ID lookups;
			/// it is created in the constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static new IOnUserCropDialogDismissListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnUserCropDialogDismissListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs before the base constructor stores the handle; an object that does not
				// implement the listener interface causes an InvalidCastException naming both
				// types.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.controls.UserCropDialogFragment.OnUserCropDialogDismissListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Global references are not released automatically, so this one is deleted here;
				// zeroing the field means a second Dispose does not delete it twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnUserCropDialogDismissListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is only valid in the current JNI
				// frame; it is promoted to a global reference and the local one is then deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/UserCropDialogFragment$OnUserCropDialogDismissListener", typeof (IOnUserCropDialogDismissListenerInvoker));

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "We're just caching the value returned by the implementation.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0051:Remove unused member", Justification = "Used by the JniPeerMembers instance above")]
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				// Returns the runtime class of the wrapped object rather than the interface class.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Cached delegate that routes Java's onUserCropDialogDismiss calls to
			/// n_OnUserCropDialogDismiss_I; it is named as the handler in the Register attribute of
			/// the interface method.
			/// </summary>
			static Delegate cb_onUserCropDialogDismiss_I;
#pragma warning disable 0169
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per instance; it is looked up against class_ref on the first
			/// OnUserCropDialogDismiss call and reused after that.
			/// </summary>
			IntPtr id_onUserCropDialogDismiss_I;
			static Delegate GetOnUserCropDialogDismiss_IHandler ()
			{
				if (cb_onUserCropDialogDismiss_I == null)
					cb_onUserCropDialogDismiss_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnUserCropDialogDismiss_I);
				return cb_onUserCropDialogDismiss_I;
			}

			static void n_OnUserCropDialogDismiss_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// Wraps the borrowed Java handle and calls the managed implementation; the !
				// asserts that GetObject does not return null here.
				global::pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListener __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.UserCropDialogFragment.IOnUserCropDialogDismissListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnUserCropDialogDismiss (p0);
			}

			public unsafe void OnUserCropDialogDismiss (int p0)
			{
				if (id_onUserCropDialogDismiss_I == IntPtr.Zero)
					id_onUserCropDialogDismiss_I = JNIEnv.GetMethodID (class_ref, "onUserCropDialogDismiss", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Calls the Java object's own implementation with p0 as its only argument.
				JNIEnv.CallVoidMethod  (Handle, id_onUserCropDialogDismiss_I, __args);
			}

		}

		public partial class UserCropDialogDismissEventArgs : global::System.EventArgs {

			/// <summary>
			/// Carries the single int that the listener received, exposed read-only through P0.
			/// </summary>
			public UserCropDialogDismissEventArgs (int p0)
			{
				this.p0 = p0;
			}

			int p0;
			public int P0 {
				get { return p0; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/controls/UserCropDialogFragment_OnUserCropDialogDismissListenerImplementor")]
		internal sealed partial class IOnUserCropDialogDismissListenerImplementor : global::Java.Lang.Object, IOnUserCropDialogDismissListener {

			/// <summary>
			/// Object reported as the sender to every handler; it is set once in the constructor.
			/// </summary>
			object sender;

			/// <summary>
			/// Multicast delegate that collects the subscribers of UserCropDialogDismiss; it is
			/// null when there are none.
			/// </summary>
			public EventHandler<UserCropDialogDismissEventArgs>? Handler;

			/// <summary>
			/// Creates its own Java peer of the registered mono/... class through its no-argument
			/// constructor, which gives Java an object it can call back into.
			/// </summary>
			public IOnUserCropDialogDismissListenerImplementor (object sender) : base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/controls/UserCropDialogFragment_OnUserCropDialogDismissListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			public void OnUserCropDialogDismiss (int p0)
			{
				// Copies Handler to a local first, so a removal between the null check and the
				// call cannot cause a NullReferenceException.
				var __h = Handler;
				if (__h != null)
					__h (sender, new UserCropDialogDismissEventArgs (p0));
			}

			/// <summary>
			/// Used by the event's remove accessor to decide when the Java listener can be cleared.
			/// </summary>
			internal static bool __IsEmpty (IOnUserCropDialogDismissListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		[Register ("com/pdftron/pdf/controls/UserCropDialogFragment$OnUserCropDialogDismissListener", "", "pdftron.PDF.Controls.UserCropDialogFragment/IOnUserCropDialogDismissListenerInvoker")]
		public partial interface IOnUserCropDialogDismissListener : IJavaObject, IJavaPeerable {

			/// <summary>
			/// The Register attribute points Java callbacks at the invoker's
			/// GetOnUserCropDialogDismiss_IHandler in the PDFViewCtrlTools assembly.
			/// </summary>
			[Register ("onUserCropDialogDismiss", "(I)V", "GetOnUserCropDialogDismiss_IHandler:pdftron.PDF.Controls.UserCropDialogFragment/IOnUserCropDialogDismissListenerInvoker, PDFViewCtrlTools")]
			void OnUserCropDialogDismiss (int p0);
		}
	}
}
