/*
 * Wraps a Java bookmark dialog fragment so .NET code can create it, set it up and listen for
 * bookmark clicks over JNI. Each managed setter packs its argument into a JNI argument array,
 * calls the Java method of the same name and signature through the shared _members table, and
 * wraps the Java fragment it returns as a managed object. The static n_ methods and their cached
 * delegates serve the other direction, when Java calls a method that a managed subclass may
 * override. The UserBookmarkClicked event rests on an implementor peer whose Handler delegate
 * raises the event with the page number. The invoker class wraps listener objects that were
 * created in Java.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']"
    [global::Android.Runtime.Register ("com/pdftron/pdf/controls/UserBookmarkDialogFragment", DoNotGenerateAcw=true)]
    public class UserBookmarkDialogFragment : global::pdftron.PDF.Controls.NavigationListDialogFragment {

		/// <summary>
		/// Hides the base class_ref, so JNI lookups for this type use the Java class resolved by
		/// _members and not the parent fragment's class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the member table for this class, so instance calls
		/// resolve methods against this Java class.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Tells the peer machinery which Java class this wrapper maps, read from _members.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with the Java class above, also read from _members.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected UserBookmarkDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// One static table binds this managed type to its Java class, and every method lookup and
		/// call in the class goes through it, so the class name must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/pdftron/pdf/controls/UserBookmarkDialogFragment", typeof (UserBookmarkDialogFragment));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/field[@name='BUNDLE_ALLOW_EDITING']"
		[Register ("BUNDLE_ALLOW_EDITING")]
		public const string BundleAllowEditing = "allow_editing";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/field[@name='BUNDLE_BOOKMARK_CREATION_ENABLED']"
		[Register ("BUNDLE_BOOKMARK_CREATION_ENABLED")]
		public const string BundleBookmarkCreationEnabled = "bookmark_creation_enabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/field[@name='BUNDLE_FILE_PATH']"
		[Register ("BUNDLE_FILE_PATH")]
		public const string BundleFilePath = "file_path";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/field[@name='BUNDLE_IS_READ_ONLY']"
		[Register ("BUNDLE_IS_READ_ONLY")]
		public const string BundleIsReadOnly = "is_read_only";
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/constructor[@name='UserBookmarkDialogFragment' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe UserBookmarkDialogFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this wrapper, so a
			// second one is not created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			
			// Creation is split so the new handle is attached to this wrapper between
			// StartCreateInstance and FinishCreateInstance; the runtime type is passed so that a
			// derived managed class is taken into account.
			const string __id = "()V";
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/method[@name='newInstance' and count(parameter)=0]"
		[Register ("newInstance", "()Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment;", "")]
		public static unsafe global::pdftron.PDF.Controls.UserBookmarkDialogFragment NewInstance ()
		{
			// Calls the Java static factory; GetObject takes ownership of the returned local
			// reference and yields the managed wrapper for it.
			const string __id = "newInstance.()Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserBookmarkDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of setAllowEditing; the Register attribute on
		/// SetAllowEditing names GetSetAllowEditing_ZHandler as its source.
		/// </summary>
		static Delegate cb_setAllowEditing_Z;

		static Delegate GetSetAllowEditing_ZHandler ()
		{
			// Built on the first request and reused after that; JNINativeWrapper wraps
			// n_SetAllowEditing_Z so managed exceptions are handled at the JNI boundary.
			if (cb_setAllowEditing_Z == null)
				cb_setAllowEditing_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetAllowEditing_Z);
			return cb_setAllowEditing_Z;
		}

		/// <summary>
		/// Entry point when Java calls setAllowEditing on an object with a managed peer: it finds
		/// the peer without taking Java's reference, runs the managed virtual method and returns
		/// the result as a new local reference for Java.
		/// </summary>
		static IntPtr n_SetAllowEditing_Z (IntPtr jnienv, IntPtr native__this, bool allowEditing)
		{
			global::pdftron.PDF.Controls.UserBookmarkDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserBookmarkDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetAllowEditing (allowEditing));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/method[@name='setAllowEditing' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setAllowEditing", "(Z)Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment;", "GetSetAllowEditing_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Controls.UserBookmarkDialogFragment SetAllowEditing (bool allowEditing)
		{
			// The id pairs the Java method name with its JNI signature: Z is the boolean parameter
			// and the type after the parenthesis is the returned fragment. The call dispatches
			// virtually, so an override in a Java subclass also runs.
			const string __id = "setAllowEditing.(Z)Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (allowEditing);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// GetObject adopts and releases the returned local reference and maps it to a managed
			// wrapper.
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserBookmarkDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_setFilePath_Ljava_lang_String_;

		static Delegate GetSetFilePath_Ljava_lang_String_Handler ()
		{
			if (cb_setFilePath_Ljava_lang_String_ == null)
				cb_setFilePath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetFilePath_Ljava_lang_String_);
			return cb_setFilePath_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string argument to a managed string, leaving Java's reference in
		/// place, before calling the managed override.
		/// </summary>
		static IntPtr n_SetFilePath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filePath)
		{
			global::pdftron.PDF.Controls.UserBookmarkDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserBookmarkDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string filePath = JNIEnv.GetString (native_filePath, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetFilePath (filePath));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/method[@name='setFilePath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setFilePath", "(Ljava/lang/String;)Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment;", "GetSetFilePath_Ljava_lang_String_Handler")]
		public virtual unsafe global::pdftron.PDF.Controls.UserBookmarkDialogFragment SetFilePath (string filePath)
		{
			// Copies the managed string into a new Java string. Its local reference is deleted in
			// the finally block even if the call throws, so repeated calls do not pile up local
			// references.
			IntPtr native_filePath = JNIEnv.NewString (filePath);
			try {
				const string __id = "setFilePath.(Ljava/lang/String;)Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filePath);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserBookmarkDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_filePath);
			}
		}

		static Delegate cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_;

		static Delegate GetSetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_Handler ()
		{
			if (cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ == null)
				cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_);
			return cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_;
		}

		/// <summary>
		/// Resolves both the fragment and the view control argument as managed peers, taking
		/// ownership of neither, before calling the managed override.
		/// </summary>
		static IntPtr n_SetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pdfViewCtrl)
		{
			global::pdftron.PDF.Controls.UserBookmarkDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserBookmarkDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl> (native_pdfViewCtrl, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPdfViewCtrl (pdfViewCtrl));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/method[@name='setPdfViewCtrl' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl']]"
		[Register ("setPdfViewCtrl", "(Lcom/pdftron/pdf/PDFViewCtrl;)Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment;", "GetSetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_Handler")]
		public virtual unsafe global::pdftron.PDF.Controls.UserBookmarkDialogFragment SetPdfViewCtrl (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl)
		{
			try {
				const string __id = "setPdfViewCtrl.(Lcom/pdftron/pdf/PDFViewCtrl;)Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null control is sent to Java as a null reference instead of being
				// dereferenced.
				__args [0] = new JniArgumentValue (pdfViewCtrl == null ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserBookmarkDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed control reachable until the Java call returns, so its handle
				// is not released while Java is still using it.
				GC.KeepAlive (pdfViewCtrl);
			}
		}

		static Delegate cb_setReadOnly_Z;

		static Delegate GetSetReadOnly_ZHandler ()
		{
			if (cb_setReadOnly_Z == null)
				cb_setReadOnly_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetReadOnly_Z);
			return cb_setReadOnly_Z;
		}

		/// <summary>
		/// Same Java-to-managed path as n_SetAllowEditing_Z, here for the read-only flag.
		/// </summary>
		static IntPtr n_SetReadOnly_Z (IntPtr jnienv, IntPtr native__this, bool isReadOnly)
		{
			global::pdftron.PDF.Controls.UserBookmarkDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserBookmarkDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetReadOnly (isReadOnly));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/method[@name='setReadOnly' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setReadOnly", "(Z)Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment;", "GetSetReadOnly_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Controls.UserBookmarkDialogFragment SetReadOnly (bool isReadOnly)
		{
			// Same call shape as SetAllowEditing, with setReadOnly as the Java target.
			const string __id = "setReadOnly.(Z)Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isReadOnly);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserBookmarkDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Holds the listener implementor weakly, so that add and remove share one implementor
		/// while it lives without this field keeping it alive.
		/// </summary>
		WeakReference weak_implementor_SetUserBookmarkListener;

		public event EventHandler<pdftron.PDF.Controls.UserBookmarkDialogFragment.UserBookmarkDialogEventArgs> UserBookmarkClicked {
			add {
				// If no live implementor exists, __CreateIUserBookmarkDialogListenerImplementor
				// makes one and SetUserBookmarkListener installs it on the Java side. The new
				// handler is then added to its Handler delegate, so several subscribers share one
				// Java listener.
				global::Java.Interop.EventHelper.AddEventHandler<pdftron.PDF.Controls.UserBookmarkDialogFragment.IUserBookmarkDialogListener, pdftron.PDF.Controls.UserBookmarkDialogFragment.IUserBookmarkDialogListenerImplementor>(
						ref weak_implementor_SetUserBookmarkListener,
						__CreateIUserBookmarkDialogListenerImplementor,
						SetUserBookmarkListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes the handler from the implementor. Once __IsEmpty reports that no
				// handlers are left, the Java listener is cleared by passing null to
				// SetUserBookmarkListener.
				global::Java.Interop.EventHelper.RemoveEventHandler<pdftron.PDF.Controls.UserBookmarkDialogFragment.IUserBookmarkDialogListener, pdftron.PDF.Controls.UserBookmarkDialogFragment.IUserBookmarkDialogListenerImplementor>(
						ref weak_implementor_SetUserBookmarkListener,
						pdftron.PDF.Controls.UserBookmarkDialogFragment.IUserBookmarkDialogListenerImplementor.__IsEmpty,
						__v => SetUserBookmarkListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls into setUserBookmarkListener; that method returns nothing,
		/// hence the Action delegate type.
		/// </summary>
		static Delegate cb_setUserBookmarkListener_Lcom_pdftron_pdf_controls_UserBookmarkDialogFragment_UserBookmarkDialogListener_;

		static Delegate GetSetUserBookmarkListener_Lcom_pdftron_pdf_controls_UserBookmarkDialogFragment_UserBookmarkDialogListener_Handler ()
		{
			if (cb_setUserBookmarkListener_Lcom_pdftron_pdf_controls_UserBookmarkDialogFragment_UserBookmarkDialogListener_ == null)
				cb_setUserBookmarkListener_Lcom_pdftron_pdf_controls_UserBookmarkDialogFragment_UserBookmarkDialogListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUserBookmarkListener_Lcom_pdftron_pdf_controls_UserBookmarkDialogFragment_UserBookmarkDialogListener_);
			return cb_setUserBookmarkListener_Lcom_pdftron_pdf_controls_UserBookmarkDialogFragment_UserBookmarkDialogListener_;
		}

		/// <summary>
		/// Wraps the Java listener as a managed IUserBookmarkDialogListener, which uses
		/// IUserBookmarkDialogListenerInvoker for a listener implemented in Java, before passing it
		/// to the managed override.
		/// </summary>
		static void n_SetUserBookmarkListener_Lcom_pdftron_pdf_controls_UserBookmarkDialogFragment_UserBookmarkDialogListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Controls.UserBookmarkDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserBookmarkDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Controls.UserBookmarkDialogFragment.IUserBookmarkDialogListener listener = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.UserBookmarkDialogFragment.IUserBookmarkDialogListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetUserBookmarkListener (listener);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/method[@name='setUserBookmarkListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.controls.UserBookmarkDialogFragment.UserBookmarkDialogListener']]"
		[Register ("setUserBookmarkListener", "(Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment$UserBookmarkDialogListener;)V", "GetSetUserBookmarkListener_Lcom_pdftron_pdf_controls_UserBookmarkDialogFragment_UserBookmarkDialogListener_Handler")]
		public virtual unsafe void SetUserBookmarkListener (global::pdftron.PDF.Controls.UserBookmarkDialogFragment.IUserBookmarkDialogListener listener)
		{
			try {
				const string __id = "setUserBookmarkListener.(Lcom/pdftron/pdf/controls/UserBookmarkDialogFragment$UserBookmarkDialogListener;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The listener's Java handle is the only argument, or a null reference when
				// listener is null. The V in the signature marks a void return, so
				// InvokeVirtualVoidMethod is used.
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener's managed peer alive until the Java call completes.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Factory for the UserBookmarkClicked add accessor; passing this makes the fragment the
		/// sender of every raised event.
		/// </summary>
		global::pdftron.PDF.Controls.UserBookmarkDialogFragment.IUserBookmarkDialogListenerImplementor __CreateIUserBookmarkDialogListenerImplementor ()
		{
			return new global::pdftron.PDF.Controls.UserBookmarkDialogFragment.IUserBookmarkDialogListenerImplementor (this);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/interface[@name='UserBookmarkDialogFragment.UserBookmarkDialogListener']"
		[Register ("com/pdftron/pdf/controls/UserBookmarkDialogFragment$UserBookmarkDialogListener", DoNotGenerateAcw=true)]
		internal class IUserBookmarkDialogListenerInvoker : global::Java.Lang.Object, IUserBookmarkDialogListener {

			/// <summary>
			/// Member table for the Java listener interface; java_class_ref resolves the interface
			/// class from it for Validate.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/UserBookmarkDialogFragment$UserBookmarkDialogListener", typeof (IUserBookmarkDialogListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Unlike the outer class, the threshold here is the concrete Java class of the
				// wrapped object, held in class_ref.
				get { return class_ref; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's own Java class. It is set in the
			/// constructor, released in Dispose and used to look up the callback method id.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed view of a Java listener handle, reusing an existing peer when
			/// there is one.
			/// </summary>
			public static IUserBookmarkDialogListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IUserBookmarkDialogListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor sees the handle. A Java object that does not
			/// implement the listener interface then fails with InvalidCastException naming its
			/// actual class, and no wrapper is built around it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.controls.UserBookmarkDialogFragment.UserBookmarkDialogListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Releases the class reference and zeroes the field, so a second Dispose does not
				// delete it again.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IUserBookmarkDialogListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only in the current JNI
				// frame. It is promoted to a global reference for the invoker's lifetime, and the
				// local one is deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onUserBookmarkClicked_I;
#pragma warning disable 0169
			static Delegate GetOnUserBookmarkClicked_IHandler ()
			{
				if (cb_onUserBookmarkClicked_I == null)
					cb_onUserBookmarkClicked_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnUserBookmarkClicked_I);
				return cb_onUserBookmarkClicked_I;
			}

			/// <summary>
			/// Forwards the Java call, with its page number, to the managed object that implements
			/// the interface for that Java object.
			/// </summary>
			static void n_OnUserBookmarkClicked_I (IntPtr jnienv, IntPtr native__this, int pageNum)
			{
				global::Java.Lang.Object.GetObject<UserBookmarkDialogFragment.IUserBookmarkDialogListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnUserBookmarkClicked (pageNum);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method id cached per invoker after the first call. It is looked up on class_ref with
			/// the (I)V signature: one int argument and no result.
			/// </summary>
			IntPtr id_onUserBookmarkClicked_I;
			public unsafe void OnUserBookmarkClicked (int pageNum)
			{
				if (id_onUserBookmarkClicked_I == IntPtr.Zero)
					id_onUserBookmarkClicked_I = JNIEnv.GetMethodID (class_ref, "onUserBookmarkClicked", "(I)V");
				// Passes the page number as the single JNI argument; CallVoidMethod dispatches
				// virtually on the wrapped Java object.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (pageNum);
				JNIEnv.CallVoidMethod  (Handle, id_onUserBookmarkClicked_I, __args);
			}

		}

		/// <summary>
		/// Carries the page number reported by the Java listener to UserBookmarkClicked
		/// subscribers; PageNum cannot change after construction.
		/// </summary>
		public class UserBookmarkDialogEventArgs : global::System.EventArgs {
			public UserBookmarkDialogEventArgs (int pageNum)
			{
				this.pageNum = pageNum;
			}

			int pageNum;
			public int PageNum {
				get { return pageNum; }
			}
		}

		/// <summary>
		/// Managed listener backed by its own Java peer class, so Java can hold it as a
		/// UserBookmarkDialogListener and call back into .NET.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/controls/UserBookmarkDialogFragment_UserBookmarkDialogListenerImplementor")]
		internal sealed class IUserBookmarkDialogListenerImplementor : global::Java.Lang.Object, IUserBookmarkDialogListener {
			/// <summary>
			/// The object reported as sender to subscribers; it is the fragment when created
			/// through __CreateIUserBookmarkDialogListenerImplementor.
			/// </summary>
			object sender;

			/// <summary>
			/// The base constructor allocates the Java peer through its no-argument constructor,
			/// and FinishCreateInstance completes it before sender is stored.
			/// </summary>
			public IUserBookmarkDialogListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/controls/UserBookmarkDialogFragment_UserBookmarkDialogListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}
			
			/// <summary>
			/// Multicast delegate that the event accessors combine and reduce; null means no
			/// subscriber remains.
			/// </summary>
			public EventHandler<UserBookmarkDialogEventArgs> Handler;
			public void OnUserBookmarkClicked (int pageNum)
			{
				// Handler is copied before the null test, so a removal between the test and the
				// call cannot leave a null delegate to invoke. For example, a click reported with
				// pageNum 5 raises one UserBookmarkDialogEventArgs with PageNum 5, passed to every
				// subscriber with the stored sender.
				var __h = Handler;
				if (__h != null)
					__h (sender, new UserBookmarkDialogEventArgs (pageNum));
			}

			/// <summary>
			/// Tells the event remove path when the implementor has no handlers left, so the Java
			/// listener can be cleared.
			/// </summary>
			internal static bool __IsEmpty (IUserBookmarkDialogListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/interface[@name='UserBookmarkDialogFragment.UserBookmarkDialogListener']"
		[Register ("com/pdftron/pdf/controls/UserBookmarkDialogFragment$UserBookmarkDialogListener", "", "pdftron.PDF.Controls.UserBookmarkDialogFragment/IUserBookmarkDialogListenerInvoker")]
		public interface IUserBookmarkDialogListener : IJavaObject, IDisposable, IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserBookmarkDialogFragment']/interface[@name='UserBookmarkDialogFragment.UserBookmarkDialogListener']/method[@name='onUserBookmarkClicked' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("onUserBookmarkClicked", "(I)V", "GetOnUserBookmarkClicked_IHandler:pdftron.PDF.Controls.UserBookmarkDialogFragment/IUserBookmarkDialogListenerInvoker, PDFViewCtrlTools")]
			void OnUserBookmarkClicked (int pageNum);
		}

	}
}
