/*
 * Exposes a Java dialog fragment to .NET by forwarding each member over JNI through the shared
 * _members table, which finds Java methods by name and signature. Calls in the other direction
 * reach managed overrides through the n_ callbacks, whose delegates the Get...Handler methods
 * build once and cache. The listener interface has two managed sides. The invoker wraps a listener
 * implemented in Java and calls into it. The implementor is a Java-visible object that turns the
 * dismiss callback into the MenuEditorDialogDismiss event. Adding a handler registers an
 * implementor through SetMenuEditorDialogFragmentListener, and removing the last handler sets the
 * Java listener back to null.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace pdftron.PDF.Dialog.MenuEditor {
	[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment", DoNotGenerateAcw=true)]
	public class MenuEditorDialogFragment : global::pdftron.PDF.Controls.CustomSizeDialogFragment {
		/// <summary>
		/// JNI class handle of this fragment's Java type, resolved through _members; new hides the
		/// base fragment's class_ref so callers get this subclass's class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's own table makes member lookups resolve against this Java class
		/// rather than the base fragment's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares against this class and type to tell an exact instance of the bound
		/// type from a managed subclass, which decides how calls are dispatched.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java object; transfer tells the wrapper whether it takes over
		/// the given reference.
		/// </summary>
		protected MenuEditorDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]

		public MenuEditorDialogFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base is given IntPtr.Zero, so no Java object exists yet unless one was already
			// attached; a non-zero Handle means one is, and this constructor then returns without
			// making a second.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Start and Finish are split so the new local reference can be bound to this
				// wrapper in between; GetType() lets a managed subclass get an instance of its own
				// Java counterpart class.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate, built on first request, that Java uses to reach a managed override of
		/// HasModifiedToolbar.
		/// </summary>
		static Delegate? cb_hasModifiedToolbar;
#pragma warning disable 0169
		static Delegate GetHasModifiedToolbarHandler ()
		{
			if (cb_hasModifiedToolbar == null)
				cb_hasModifiedToolbar = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasModifiedToolbar);
			return cb_hasModifiedToolbar;
		}

		/// <summary>
		/// Java-to-managed entry: finds the wrapper for the Java object without taking its
		/// reference, then reads the managed property so an override in a subclass is honored.
		/// </summary>
		static bool n_HasModifiedToolbar (IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.HasModifiedToolbar;
			return __ret;
		}
#pragma warning restore 0169

		public virtual unsafe bool HasModifiedToolbar {
			[global::Android.Runtime.Register ("hasModifiedToolbar", "()Z", "GetHasModifiedToolbarHandler")]
			get {
				const string __id = "hasModifiedToolbar.()Z";
				try {
					// Called virtually on the Java side, so an override in a Java subclass also
					// applies.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Static Java factory; the returned local reference passes to the resulting wrapper, and a
		/// null Java result yields null.
		/// </summary>
		[global::Android.Runtime.Register ("newInstance", "()Lcom/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment;", "")]
		public static unsafe global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment? NewInstance ()
		{
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newInstance.()Lcom/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment;", null);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("newInstance", "(Ljava/lang/String;)Lcom/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment;", "")]
		public static unsafe global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment? NewInstance (string? toolbarTitle)
		{
			// The title is copied into a new Java string whose local reference is deleted in
			// finally, after the call, whether or not it throws.
			IntPtr native_toolbarTitle = JNIEnv.NewString (toolbarTitle);
			try {
				// One-slot argument array on the stack, valid only during this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_toolbarTitle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newInstance.(Ljava/lang/String;)Lcom/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment;", __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_toolbarTitle);
			}
		}

		/// <summary>
		/// Cached delegate through which Java reaches a managed override of
		/// SetMenuEditorDialogFragmentListener.
		/// </summary>
		static Delegate? cb_setMenuEditorDialogFragmentListener_Lcom_pdftron_pdf_dialog_menueditor_MenuEditorDialogFragment_MenuEditorDialogFragmentListener_;
#pragma warning disable 0169
		static Delegate GetSetMenuEditorDialogFragmentListener_Lcom_pdftron_pdf_dialog_menueditor_MenuEditorDialogFragment_MenuEditorDialogFragmentListener_Handler ()
		{
			if (cb_setMenuEditorDialogFragmentListener_Lcom_pdftron_pdf_dialog_menueditor_MenuEditorDialogFragment_MenuEditorDialogFragmentListener_ == null)
				cb_setMenuEditorDialogFragmentListener_Lcom_pdftron_pdf_dialog_menueditor_MenuEditorDialogFragment_MenuEditorDialogFragmentListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMenuEditorDialogFragmentListener_Lcom_pdftron_pdf_dialog_menueditor_MenuEditorDialogFragment_MenuEditorDialogFragmentListener_);
			return cb_setMenuEditorDialogFragmentListener_Lcom_pdftron_pdf_dialog_menueditor_MenuEditorDialogFragment_MenuEditorDialogFragmentListener_;
		}

		/// <summary>
		/// Both the fragment and the listener are wrapped without taking their references before
		/// the managed virtual method is called.
		/// </summary>
		static void n_SetMenuEditorDialogFragmentListener_Lcom_pdftron_pdf_dialog_menueditor_MenuEditorDialogFragment_MenuEditorDialogFragmentListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = GetObject<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = GetObject<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			__this.SetMenuEditorDialogFragmentListener (listener);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("setMenuEditorDialogFragmentListener", "(Lcom/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment$MenuEditorDialogFragmentListener;)V", "GetSetMenuEditorDialogFragmentListener_Lcom_pdftron_pdf_dialog_menueditor_MenuEditorDialogFragment_MenuEditorDialogFragmentListener_Handler")]
		public virtual unsafe void SetMenuEditorDialogFragmentListener (global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListener? listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as a null reference; a non-null one must be a
				// Java.Lang.Object, or the cast throws.
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setMenuEditorDialogFragmentListener.(Lcom/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment$MenuEditorDialogFragmentListener;)V", this, __args);
			} finally {
				// Keeps the listener wrapper reachable until the Java call has returned, so its
				// handle is not released while Java is still using it.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Implementor shared by the event's add and remove accessors; held weakly, so this field
		/// alone does not keep it alive.
		/// </summary>
		WeakReference? weak_implementor_SetMenuEditorDialogFragmentListener;

		public event global::System.EventHandler? MenuEditorDialogDismiss {
			add {
				// Reuses the live implementor or creates one through
				// __CreateIMenuEditorDialogFragmentListenerImplementor and registers it as the
				// Java listener, then appends the handler to its delegate.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListener, global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListenerImplementor> (
						ref weak_implementor_SetMenuEditorDialogFragmentListener,
						__CreateIMenuEditorDialogFragmentListenerImplementor,
						SetMenuEditorDialogFragmentListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes the handler; once __IsEmpty reports none left, the Java listener is
				// cleared by passing null.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListener, global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListenerImplementor> (
						ref weak_implementor_SetMenuEditorDialogFragmentListener,
						global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListenerImplementor.__IsEmpty,
						__v => SetMenuEditorDialogFragmentListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// The fragment is passed as sender, so event handlers receive the fragment rather than the
		/// implementor.
		/// </summary>
		global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListenerImplementor __CreateIMenuEditorDialogFragmentListenerImplementor ()
		{
			return new global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListenerImplementor (this);
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuEditorDialogFragment']"
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment", typeof (global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuEditorDialogFragment']/interface[@name='MenuEditorDialogFragmentListener']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment$MenuEditorDialogFragmentListener", DoNotGenerateAcw=true)]
		internal class IMenuEditorDialogFragmentListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListener {
			/// <summary>
			/// Global reference to the wrapped object's own Java class, used for method-ID lookups
			/// and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the existing or a new managed wrapper for the handle, typed as the listener
			/// interface.
			/// </summary>
			public static new global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle whose object is not a Java listener
			/// throws InvalidCastException instead of being wrapped.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.dialog.menueditor.MenuEditorDialogFragment.MenuEditorDialogFragmentListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Zeroing after the delete means a repeated Dispose does not free the global
				// reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IMenuEditorDialogFragmentListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The class comes from the object, not the interface, so later GetMethodID calls
				// resolve against the concrete implementation; the local reference is promoted to
				// global, then freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onMenuEditorDialogDismiss;
#pragma warning disable 0169
			static Delegate GetOnMenuEditorDialogDismissHandler ()
			{
				if (cb_onMenuEditorDialogDismiss == null)
					cb_onMenuEditorDialogDismiss = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnMenuEditorDialogDismiss);
				return cb_onMenuEditorDialogDismiss;
			}

			/// <summary>
			/// Reached from Java when a managed type implements the listener; forwards to that
			/// type's method.
			/// </summary>
			static void n_OnMenuEditorDialogDismiss (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnMenuEditorDialogDismiss ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Looked up once per invoker on the first call and reused; needs class_ref, set in the
			/// constructor.
			/// </summary>
			IntPtr id_onMenuEditorDialogDismiss;
			public unsafe void OnMenuEditorDialogDismiss ()
			{
				if (id_onMenuEditorDialogDismiss == IntPtr.Zero)
					id_onMenuEditorDialogDismiss = JNIEnv.GetMethodID (class_ref, "onMenuEditorDialogDismiss", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onMenuEditorDialogDismiss);
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment$MenuEditorDialogFragmentListener", typeof (IMenuEditorDialogFragmentListenerInvoker));
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming doesn't currently support Java.Interop.JniPeerMembers.JniPeerType.get")]
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Unlike the outer class, the threshold is the concrete class held in class_ref.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

		}

		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment_MenuEditorDialogFragmentListenerImplementor")]
		internal sealed class IMenuEditorDialogFragmentListenerImplementor : global::Java.Lang.Object, global::pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment.IMenuEditorDialogFragmentListener {

			object sender;

			/// <summary>
			/// Multicast delegate that the event's accessors add to and remove from; null means no
			/// subscribers.
			/// </summary>
			public global::System.EventHandler? Handler;

			/// <summary>
			/// Creates the Java-side counterpart through its no-argument constructor, then keeps
			/// the sender handed to every handler.
			/// </summary>
			public IMenuEditorDialogFragmentListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment_MenuEditorDialogFragmentListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnMenuEditorDialogDismiss ()
			{
				// Reading Handler into a local once means a handler removed between the null check
				// and the call does not leave a null invocation.
				global::System.EventHandler? h = Handler;
				if (h != null)
					h  (sender, new global::System.EventArgs ());
			}

			/// <summary>
			/// Lets the event's remove accessor tell when the Java listener can be cleared.
			/// </summary>
			internal static bool __IsEmpty (IMenuEditorDialogFragmentListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuEditorDialogFragment']/interface[@name='MenuEditorDialogFragmentListener']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment$MenuEditorDialogFragmentListener", "", "pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment/IMenuEditorDialogFragmentListenerInvoker")]
		public interface IMenuEditorDialogFragmentListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
			/// <summary>
			/// Routes Java calls of this method through the invoker's cached handler.
			/// </summary>
			[global::Android.Runtime.Register ("onMenuEditorDialogDismiss", "()V", "GetOnMenuEditorDialogDismissHandler:pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment/IMenuEditorDialogFragmentListenerInvoker, PDFViewCtrlTools")]
			void OnMenuEditorDialogDismiss ();
		}
	}
}
