/*
 * Wraps a Java dialog fragment class so managed code can create it, set its listener, and
 * subscribe to the listener's two callbacks as .NET events. Managed calls reach Java through the
 * shared _members table, which is keyed by method name plus JNI signature. Calls from Java land in
 * the static n_ methods, which look up the managed peer and forward to it. Both events share one
 * weakly held implementor: the first subscription creates it and registers it through
 * SetUserCropSelectionDialogFragmentListener, and removing the last handler of both events passes
 * null instead. The nested invoker covers the reverse case, where Java supplies a listener object
 * with no managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropSelectionDialogFragment']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/controls/UserCropSelectionDialogFragment", DoNotGenerateAcw=true)]
	public class UserCropSelectionDialogFragment : global::AndroidX.Fragment.App.DialogFragment {
		/// <summary>
		/// Holds the Java class reference and the cache of resolved method ids for this class;
		/// every Java call in the outer class goes through it, identified by strings such as
		/// "name.(signature)".
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/UserCropSelectionDialogFragment", typeof (UserCropSelectionDialogFragment));

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.JniPeerType.PeerReference.Handle is fine.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static new IntPtr class_ref {
			get {
				// Hides the base class's class_ref with this class's own Java class handle, so
				// code that asks this type for its class gets the fragment class rather than
				// DialogFragment.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.JniPeerType.PeerReference.Handle is fine.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Overriding this makes calls inherited from the base wrapper resolve against this
			// class's member table instead of DialogFragment's.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.JniPeerType.PeerReference.Handle is fine.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Paired with ThresholdType, this lets the binding runtime tell whether an instance is
			// exactly this wrapper type or a managed subclass when dispatching virtual calls.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.ManagedPeerType is fine.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer states whether this
		/// wrapper takes over the given JNI reference.
		/// </summary>
		protected UserCropSelectionDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropSelectionDialogFragment']/constructor[@name='UserCropSelectionDialogFragment' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe UserCropSelectionDialogFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set at this point when a subclass's construction has bound a
			// Java object; returning keeps a second Java instance from being created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Passing the managed runtime type lets a managed subclass get its own Java peer class
			// instead of the plain fragment class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The wrapper takes ownership of the new local reference and is bound to it before
			// FinishCreateInstance receives this.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Cached once so every lookup returns the same delegate instead of building a new native
		/// wrapper.
		/// </summary>
		static Delegate? cb_setUserCropSelectionDialogFragmentListener_Lcom_pdftron_pdf_controls_UserCropSelectionDialogFragment_UserCropSelectionDialogFragmentListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of SetUserCropSelectionDialogFragmentListener; the
		/// runtime asks for it when Java must be able to call into a managed override of that
		/// method.
		/// </summary>
		static Delegate GetSetUserCropSelectionDialogFragmentListener_Lcom_pdftron_pdf_controls_UserCropSelectionDialogFragment_UserCropSelectionDialogFragmentListener_Handler ()
		{
			if (cb_setUserCropSelectionDialogFragmentListener_Lcom_pdftron_pdf_controls_UserCropSelectionDialogFragment_UserCropSelectionDialogFragmentListener_ == null)
				cb_setUserCropSelectionDialogFragmentListener_Lcom_pdftron_pdf_controls_UserCropSelectionDialogFragment_UserCropSelectionDialogFragmentListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetUserCropSelectionDialogFragmentListener_Lcom_pdftron_pdf_controls_UserCropSelectionDialogFragment_UserCropSelectionDialogFragmentListener_);
			return cb_setUserCropSelectionDialogFragmentListener_Lcom_pdftron_pdf_controls_UserCropSelectionDialogFragment_UserCropSelectionDialogFragmentListener_;
		}

		/// <summary>
		/// Entry point from Java: it maps both raw handles to managed objects without taking
		/// ownership of them, then makes a virtual call so any managed override runs.
		/// </summary>
		static void n_SetUserCropSelectionDialogFragmentListener_Lcom_pdftron_pdf_controls_UserCropSelectionDialogFragment_UserCropSelectionDialogFragmentListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.UserCropSelectionDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			__this.SetUserCropSelectionDialogFragmentListener (listener);
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod(...) is fine.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::Android.Runtime.Register ("setUserCropSelectionDialogFragmentListener", "(Lcom/pdftron/pdf/controls/UserCropSelectionDialogFragment$UserCropSelectionDialogFragmentListener;)V", "GetSetUserCropSelectionDialogFragmentListener_Lcom_pdftron_pdf_controls_UserCropSelectionDialogFragment_UserCropSelectionDialogFragmentListener_Handler")]
		public virtual unsafe void SetUserCropSelectionDialogFragmentListener (global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListener? listener)
		{
			// The same string identifies the method on every call, so the method id is resolved
			// once and then reused from the cache.
			const string __id = "setUserCropSelectionDialogFragmentListener.(Lcom/pdftron/pdf/controls/UserCropSelectionDialogFragment$UserCropSelectionDialogFragmentListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as IntPtr.Zero, the Java null; the event remove
				// accessors depend on this to detach the implementor.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper, and with it its JNI handle, from being collected
				// while the Java call is still using the handle.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Shared by both events, so subscribing to both registers only one listener object with
		/// the fragment. It is held weakly, so once the implementor has been collected the next add
		/// builds and registers a fresh one.
		/// </summary>
		private WeakReference? weak_implementor_SetUserCropSelectionDialogFragmentListener;

		public event global::System.EventHandler<global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.UserCropMethodSelectedEventArgs> UserCropMethodSelected {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.ManagedPeerType is fine.")]
			add {
				// The first add, or the first after the implementor has been collected, creates
				// the implementor and passes it to SetUserCropSelectionDialogFragmentListener;
				// later adds only append value to its delegate field.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListener, global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListenerImplementor> (
						ref weak_implementor_SetUserCropSelectionDialogFragmentListener,
						__CreateIUserCropSelectionDialogFragmentListenerImplementor,
						SetUserCropSelectionDialogFragmentListener,
						__h => __h.OnUserCropMethodSelectedHandler += value);
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.ManagedPeerType is fine.")]
			remove {
				// After value is removed, __IsEmpty checks both delegate fields, and the listener
				// is cleared with null only when neither event has handlers left, so removing
				// these handlers leaves dismiss subscribers working.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListener, global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListenerImplementor> (
						ref weak_implementor_SetUserCropSelectionDialogFragmentListener,
						global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListenerImplementor.__IsEmpty,
						v => SetUserCropSelectionDialogFragmentListener (null),
						__h => __h.OnUserCropMethodSelectedHandler -= value);
			}
		}

		public event global::System.EventHandler UserCropSelectionDialogFragmentDismiss {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.ManagedPeerType is fine.")]
			add {
				// Uses the same weak reference as UserCropMethodSelected, so if that event already
				// created the implementor, this only adds to its dismiss delegate.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListener, global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListenerImplementor> (
						ref weak_implementor_SetUserCropSelectionDialogFragmentListener,
						__CreateIUserCropSelectionDialogFragmentListenerImplementor,
						SetUserCropSelectionDialogFragmentListener,
						__h => __h.OnUserCropSelectionDialogFragmentDismissHandler += value);
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.ManagedPeerType is fine.")]
			remove {
				// As with the other event, the Java listener is set to null only once both
				// delegate fields of the shared implementor are empty.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListener, global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListenerImplementor> (
						ref weak_implementor_SetUserCropSelectionDialogFragmentListener,
						global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListenerImplementor.__IsEmpty,
						v => SetUserCropSelectionDialogFragmentListener (null),
						__h => __h.OnUserCropSelectionDialogFragmentDismissHandler -= value);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The constructor is marked with preserve.")]
		global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListenerImplementor __CreateIUserCropSelectionDialogFragmentListenerImplementor ()
		{
			// Passing this makes every raised event report the fragment wrapper as its sender.
			return new global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListenerImplementor (this);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropSelectionDialogFragment']/field[@name='MODE_AUTO_CROP']"
		[Register ("MODE_AUTO_CROP")]
		public const int ModeAutoCrop = 0;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropSelectionDialogFragment']/field[@name='MODE_MANUAL_CROP']"
		[Register ("MODE_MANUAL_CROP")]
		public const int ModeManualCrop = 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropSelectionDialogFragment']/field[@name='MODE_RESET_CROP']"
		[Register ("MODE_RESET_CROP")]
		public const int ModeResetCrop = 2;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropSelectionDialogFragment']/method[@name='newInstance' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Types preserved by the JavaInterop Generator")]
		[global::Android.Runtime.Register ("newInstance", "()Lcom/pdftron/pdf/controls/UserCropSelectionDialogFragment;", "")]
		public static unsafe global::pdftron.PDF.Controls.UserCropSelectionDialogFragment NewInstance ()
		{
			// Calls the Java static factory instead of a constructor.
			const string __id = "newInstance.()Lcom/pdftron/pdf/controls/UserCropSelectionDialogFragment;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// TransferLocalRef hands the returned local reference to the wrapper, which becomes
			// responsible for releasing it.
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserCropSelectionDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropSelectionDialogFragment']/interface[@name='UserCropSelectionDialogFragmentListener']"
		[Register ("com/pdftron/pdf/controls/UserCropSelectionDialogFragment$UserCropSelectionDialogFragmentListener", "", "pdftron.PDF.Controls.UserCropSelectionDialogFragment/IUserCropSelectionDialogFragmentListenerInvoker")]
		public interface IUserCropSelectionDialogFragmentListener : IJavaObject {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropSelectionDialogFragment']/interface[@name='UserCropSelectionDialogFragmentListener']/method[@name='onUserCropMethodSelected' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("onUserCropMethodSelected", "(I)V", "GetOnUserCropMethodSelected_IHandler:pdftron.PDF.Controls.UserCropSelectionDialogFragment/IUserCropSelectionDialogFragmentListenerInvoker, PDFViewCtrlTools")]
			void OnUserCropMethodSelected (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UserCropSelectionDialogFragment']/interface[@name='UserCropSelectionDialogFragmentListener']/method[@name='onUserCropSelectionDialogFragmentDismiss' and count(parameter)=0]"
			[Register ("onUserCropSelectionDialogFragmentDismiss", "()V", "GetOnUserCropSelectionDialogFragmentDismissHandler:pdftron.PDF.Controls.UserCropSelectionDialogFragment/IUserCropSelectionDialogFragmentListenerInvoker, PDFViewCtrlTools")]
			void OnUserCropSelectionDialogFragmentDismiss ();
		}

		/// <summary>
		/// Used when Java passes in a listener object that was not created from managed code:
		/// managed calls on it are forwarded back to Java by method id.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/UserCropSelectionDialogFragment$UserCropSelectionDialogFragmentListener", DoNotGenerateAcw=true)]
		internal class IUserCropSelectionDialogFragmentListenerInvoker : global::Java.Lang.Object, IUserCropSelectionDialogFragmentListener {
			/// <summary>
			/// This table's class is the listener interface; the per-instance class_ref below is
			/// the concrete class of the wrapped object.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/UserCropSelectionDialogFragment$UserCropSelectionDialogFragmentListener", typeof (IUserCropSelectionDialogFragmentListenerInvoker));

			/// <summary>
			/// A global reference to the wrapped object's own class, created in the constructor and
			/// released in Dispose; the method ids below are looked up on it.
			/// </summary>
			IntPtr class_ref;

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.JniPeerType.PeerReference.Handle is fine.")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			static IntPtr java_class_ref {
				// The interface class, used only by Validate to type-check incoming handles.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.JniPeerType.PeerReference.Handle is fine.")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.JniPeerType.PeerReference.Handle is fine.")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				// Returns the concrete class of the wrapped object rather than the interface
				// class.
				get { return class_ref; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "instance.JniPeerMembers.ManagedPeerType is fine.")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// Lets callers get a managed view of a Java listener handle, with transfer
				// controlling who releases the reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs as the base constructor's argument, so a handle whose object does not
				// implement the interface throws InvalidCastException before any wrapper state
				// exists.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.controls.UserCropSelectionDialogFragment.UserCropSelectionDialogFragmentListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Releases the global class reference; resetting it to zero makes a repeated
				// Dispose skip the delete.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IUserCropSelectionDialogFragmentListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference that is only valid in the current JNI
				// frame, so it is promoted to a global reference and the local one is freed at
				// once.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for Java-to-managed calls of OnUserCropMethodSelected, built on
			/// first request.
			/// </summary>
			static Delegate? cb_onUserCropMethodSelected_I;
#pragma warning disable 0169
			static Delegate GetOnUserCropMethodSelected_IHandler ()
			{
				if (cb_onUserCropMethodSelected_I == null)
					cb_onUserCropMethodSelected_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnUserCropMethodSelected_I);
				return cb_onUserCropMethodSelected_I;
			}

			/// <summary>
			/// Called from Java on an object whose managed side implements the interface; finds
			/// that managed object without owning the handle and forwards p0 unchanged.
			/// </summary>
			static void n_OnUserCropMethodSelected_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnUserCropMethodSelected (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache, because the id comes from this instance's concrete class; zero
			/// means not yet looked up.
			/// </summary>
			IntPtr id_onUserCropMethodSelected_I;
			public unsafe void OnUserCropMethodSelected (int p0)
			{
				if (id_onUserCropMethodSelected_I == IntPtr.Zero)
					id_onUserCropMethodSelected_I = JNIEnv.GetMethodID (class_ref, "onUserCropMethodSelected", "(I)V");
				JValue* __args = stackalloc JValue [1];
				// The single int argument is packed into a one-element JValue array on the stack,
				// matching the (I)V signature.
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onUserCropMethodSelected_I, __args);
			}

			/// <summary>
			/// Cached delegate for Java-to-managed calls of the dismiss callback, built on first
			/// request.
			/// </summary>
			static Delegate? cb_onUserCropSelectionDialogFragmentDismiss;
#pragma warning disable 0169
			static Delegate GetOnUserCropSelectionDialogFragmentDismissHandler ()
			{
				if (cb_onUserCropSelectionDialogFragmentDismiss == null)
					cb_onUserCropSelectionDialogFragmentDismiss = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnUserCropSelectionDialogFragmentDismiss);
				return cb_onUserCropSelectionDialogFragmentDismiss;
			}

			/// <summary>
			/// Forwards a dismiss call from Java to the managed implementation found for
			/// native__this.
			/// </summary>
			static void n_OnUserCropSelectionDialogFragmentDismiss (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.UserCropSelectionDialogFragment.IUserCropSelectionDialogFragmentListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnUserCropSelectionDialogFragmentDismiss ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached per instance on first call, like id_onUserCropMethodSelected_I.
			/// </summary>
			IntPtr id_onUserCropSelectionDialogFragmentDismiss;
			public void OnUserCropSelectionDialogFragmentDismiss ()
			{
				if (id_onUserCropSelectionDialogFragmentDismiss == IntPtr.Zero)
					id_onUserCropSelectionDialogFragmentDismiss = JNIEnv.GetMethodID (class_ref, "onUserCropSelectionDialogFragmentDismiss", "()V");
				// The method takes no arguments, so no argument array is built.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onUserCropSelectionDialogFragmentDismiss);
			}

		}

		/// <summary>
		/// Carries the int passed to OnUserCropMethodSelected to event handlers as P0, without
		/// checking or converting it.
		/// </summary>
		public class UserCropMethodSelectedEventArgs : global::System.EventArgs {

			public UserCropMethodSelectedEventArgs (int p0)
			{
				this.p0 = p0;
			}
			int p0;
			public int P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// A Java-visible object registered under its own class name, so the fragment can call it
		/// as its listener; each callback is forwarded to one of the delegate fields below.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/controls/UserCropSelectionDialogFragment_UserCropSelectionDialogFragmentListenerImplementor")]
		internal sealed class IUserCropSelectionDialogFragmentListenerImplementor : global::Java.Lang.Object, IUserCropSelectionDialogFragmentListener {

			/// <summary>
			/// The object reported as sender for every event; the fragment's factory method passes
			/// the fragment wrapper.
			/// </summary>
			object sender;

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The constructor is explicitly preserved.")]
			public IUserCropSelectionDialogFragmentListenerImplementor (object sender) :
				base (
					JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/controls/UserCropSelectionDialogFragment_UserCropSelectionDialogFragmentListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// The base constructor takes ownership of the local reference from
				// StartCreateInstance; FinishCreateInstance then runs the Java no-argument
				// constructor on that handle.
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnUserCropMethodSelected (int p0)
			{
				// Copying the field to a local before the null check means a handler removed
				// between the check and the call cannot cause a null invocation; with no handlers
				// the callback does nothing.
				var __h = OnUserCropMethodSelectedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.UserCropMethodSelectedEventArgs (p0));
			}

			public void OnUserCropSelectionDialogFragmentDismiss ()
			{
				// Same pattern as above; each dismiss call raises the event with a new, empty
				// EventArgs.
				var __h = OnUserCropSelectionDialogFragmentDismissHandler;
				if (__h != null)
					__h (sender, new global::System.EventArgs ());
			}

			/// <summary>
			/// Public fields rather than events, so the event accessors in the outer class can add
			/// and remove delegates directly.
			/// </summary>
			public System.EventHandler<global::pdftron.PDF.Controls.UserCropSelectionDialogFragment.UserCropMethodSelectedEventArgs>? OnUserCropMethodSelectedHandler;
			public System.EventHandler? OnUserCropSelectionDialogFragmentDismissHandler;
			internal static bool __IsEmpty (IUserCropSelectionDialogFragmentListenerImplementor value)
			{
				// True only when both delegate fields are null; the outer class's remove accessors
				// use this to decide when to detach the listener from the fragment.
				return value.OnUserCropMethodSelectedHandler == null && value.OnUserCropSelectionDialogFragmentDismissHandler == null;
			}
		}
	}
}
