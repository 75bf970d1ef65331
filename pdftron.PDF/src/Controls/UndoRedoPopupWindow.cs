/*
 * Wraps a Java undo/redo popup window class so managed code can create it with a context, an
 * undo/redo manager and a listener. Each constructor packs its arguments into a JNI argument
 * array, asks the runtime to create the Java instance, and adopts the returned handle. A nested
 * listener interface carries the callback: the invoker type wraps a Java-side listener and
 * forwards managed calls to its onUndoRedoCalled method. The implementor type is a Java-visible
 * object that raises a managed EventHandler when Java calls it. The static _members table, keyed
 * by the Java class name, supplies the class handle and method lookups that the constructors and
 * properties share.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls {

	/// <summary>
	///  UndoRedoPopupWindow is a helper class to create a popup window for users to perform undo and redo functions.
	/// </summary>
	[global::Android.Runtime.Register ("com/pdftron/pdf/controls/UndoRedoPopupWindow", DoNotGenerateAcw=true)]
	public class UndoRedoPopupWindow : global::Android.Widget.PopupWindow {
		/// <summary>
		/// Returns the JNI handle of the Java class that _members resolves from its registered
		/// name.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return global::pdftron.PDF.Controls.UndoRedoPopupWindow._members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base object this type's static member table, so member lookups go against
			// this Java class rather than the base PopupWindow class.
			get { return _members; }
		}
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute ("CodeQuality", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Part of the public contract.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Gives the base type this class's Java class handle, matching the managed type that
			// ThresholdType reports.
			get { return global::pdftron.PDF.Controls.UndoRedoPopupWindow._members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute ("CodeQuality", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Part of the public contract.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; the handle is taken under the given ownership
		/// and no new Java instance is created.
		/// </summary>
		protected UndoRedoPopupWindow (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/pdftron/pdf/tools/UndoRedoManager;Lcom/pdftron/pdf/controls/UndoRedoPopupWindow$OnUndoRedoListener;)V", "")]
		public UndoRedoPopupWindow (global::Android.Content.Context context, global::pdftron.PDF.Tools.UndoRedoManager undoRedoManager, global::pdftron.PDF.Controls.UndoRedoPopupWindow.IOnUndoRedoListener listener) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer is already attached, so this object never gets a
			// second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				unsafe {
					// JNI signature of the Java constructor taking a Context, an UndoRedoManager
					// and an OnUndoRedoListener and returning void; it must match the Java
					// overload exactly for the lookup to succeed.
					const string __id = "(Landroid/content/Context;Lcom/pdftron/pdf/tools/UndoRedoManager;Lcom/pdftron/pdf/controls/UndoRedoPopupWindow$OnUndoRedoListener;)V";
					var __args = stackalloc JniArgumentValue [3];
					// A null argument becomes IntPtr.Zero and reaches Java as null; a non-null one
					// is cast to Java.Lang.Object to read its handle, so each argument must be
					// backed by a Java object.
					__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					__args [1] = new JniArgumentValue (undoRedoManager == null ? IntPtr.Zero : ((global::Java.Lang.Object) undoRedoManager).Handle);
					__args [2] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
					// Passes GetType() so that the runtime can use the Java class registered for a
					// managed subclass instead of this class.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
					// TransferLocalRef hands the returned local reference to this wrapper, which
					// takes over releasing it.
					SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					// Completes construction with the same signature and arguments once the handle
					// is set, so this managed object already owns the new Java instance.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				}
			} finally {
				// Keeps the managed wrappers reachable until the JNI calls return, so the handles
				// copied into the argument array stay valid throughout.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (undoRedoManager);
				global::System.GC.KeepAlive (listener);
			}
		}

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/pdftron/pdf/tools/UndoRedoManager;Lcom/pdftron/pdf/controls/UndoRedoPopupWindow$OnUndoRedoListener;I)V", "")]
		public unsafe UndoRedoPopupWindow (global::Android.Content.Context context, global::pdftron.PDF.Tools.UndoRedoManager undoRedoManager, global::pdftron.PDF.Controls.UndoRedoPopupWindow.IOnUndoRedoListener listener, int locationId) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {

				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (undoRedoManager == null ? IntPtr.Zero : ((global::Java.Lang.Object) undoRedoManager).Handle);
				__args [2] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Integers go to JNI by value, so they need no null mapping and no KeepAlive in
				// the finally block.
				__args [3] = new JniArgumentValue (locationId);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/pdftron/pdf/tools/UndoRedoManager;Lcom/pdftron/pdf/controls/UndoRedoPopupWindow$OnUndoRedoListener;I)V", GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/pdftron/pdf/tools/UndoRedoManager;Lcom/pdftron/pdf/controls/UndoRedoPopupWindow$OnUndoRedoListener;I)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (undoRedoManager);
				global::System.GC.KeepAlive (listener);
			}
		}

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/pdftron/pdf/tools/UndoRedoManager;Lcom/pdftron/pdf/controls/UndoRedoPopupWindow$OnUndoRedoListener;II)V", "")]
		protected unsafe UndoRedoPopupWindow (global::Android.Content.Context context, global::pdftron.PDF.Tools.UndoRedoManager undoRedoManager, global::pdftron.PDF.Controls.UndoRedoPopupWindow.IOnUndoRedoListener listener, int layoutResource, int locationId) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// The layoutResource slot must come before locationId because the two int slots follow
			// the order of the II suffix in the signature; swapping them would pass each value
			// into the other parameter.
			if (Handle != IntPtr.Zero)
				return;

			try {

				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (undoRedoManager == null ? IntPtr.Zero : ((global::Java.Lang.Object) undoRedoManager).Handle);
				__args [2] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				__args [3] = new JniArgumentValue (layoutResource);
				__args [4] = new JniArgumentValue (locationId);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/pdftron/pdf/tools/UndoRedoManager;Lcom/pdftron/pdf/controls/UndoRedoPopupWindow$OnUndoRedoListener;II)V", GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/pdftron/pdf/tools/UndoRedoManager;Lcom/pdftron/pdf/controls/UndoRedoPopupWindow$OnUndoRedoListener;II)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (undoRedoManager);
				global::System.GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Created once for the type from the Java class name and the managed type; the class
		/// handle, the threshold properties and every constructor read it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/UndoRedoPopupWindow", typeof (UndoRedoPopupWindow));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UndoRedoPopupWindow']/interface[@name='OnUndoRedoListener']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/UndoRedoPopupWindow$OnUndoRedoListener", DoNotGenerateAcw=true)]
		internal class IOnUndoRedoListenerInvoker : global::Java.Lang.Object, IOnUndoRedoListener {

			/// <summary>
			/// Global reference to the runtime class of the wrapped Java object, which may be a
			/// concrete implementing class rather than the interface; method IDs are looked up on
			/// it.
			/// </summary>
			IntPtr class_ref;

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

			[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute ("CodeQuality", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Part of the public contract.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute ("CodeQuality", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Part of the public contract.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static IOnUndoRedoListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				// Returns a managed listener for the handle, applying the given ownership
				// transfer.
				return global::Java.Lang.Object.GetObject<IOnUndoRedoListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs before the base constructor, so a Java object that does not implement the
				// listener interface raises InvalidCastException and no wrapper is built for it.
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.controls.UndoRedoPopupWindow.OnUndoRedoListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the global class reference at most once; zeroing it afterwards makes a
				// repeated Dispose skip the deletion.
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnUndoRedoListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is promoted to a global one so
				// it outlives the current JNI frame, and then the local one is freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate cached across calls so one instance serves every registration.
			/// </summary>
			static Delegate cb_onUndoRedoCalled;
#pragma warning disable 0169
			/// <summary>
			/// Located by the name given in the interface method's Register attribute; it creates
			/// the native delegate on first use and returns the cached one afterwards.
			/// </summary>
			static Delegate GetOnUndoRedoCalledHandler ()
			{
				if (cb_onUndoRedoCalled == null)
					cb_onUndoRedoCalled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnUndoRedoCalled);
				return cb_onUndoRedoCalled;
			}

			static void n_OnUndoRedoCalled (IntPtr jnienv, IntPtr native__this)
			{
				// Entry point Java calls; it finds the managed listener for the Java object
				// without taking ownership of the handle and forwards the call.
				global::pdftron.PDF.Controls.UndoRedoPopupWindow.IOnUndoRedoListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.UndoRedoPopupWindow.IOnUndoRedoListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.OnUndoRedoCalled ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached after the first lookup; it is resolved on class_ref, so it belongs
			/// to the wrapped object's own class.
			/// </summary>
			IntPtr id_onUndoRedoCalled;
			public void OnUndoRedoCalled ()
			{
				if (id_onUndoRedoCalled == IntPtr.Zero)
					id_onUndoRedoCalled = JNIEnv.GetMethodID (class_ref, "onUndoRedoCalled", "()V");
				// Invokes the Java onUndoRedoCalled method on the wrapped listener with no
				// arguments.
				JNIEnv.CallVoidMethod  (Handle, id_onUndoRedoCalled);
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/UndoRedoPopupWindow$OnUndoRedoListener", typeof (IOnUndoRedoListenerInvoker));
		}

		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/controls/UndoRedoPopupWindow_OnUndoRedoListenerImplementor")]
		internal sealed class IOnUndoRedoListenerImplementor : global::Java.Lang.Object, IOnUndoRedoListener {
			/// <summary>
			/// Passed as the sender argument to every handler the callback raises.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates a Java instance of the implementor class through its no-argument constructor
			/// before storing the sender.
			/// </summary>
			public IOnUndoRedoListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/controls/UndoRedoPopupWindow_OnUndoRedoListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Subscribers added here receive the callback; a null value means nobody is listening
			/// and the call does nothing.
			/// </summary>
			public global::System.EventHandler Handler;
			public void OnUndoRedoCalled ()
			{
				// Copies the handler to a local first, so a handler removed between the null check
				// and the call cannot cause a null invocation.
				global::System.EventHandler __h = Handler;
				if (__h != null)
					__h (sender, new global::System.EventArgs ());
			}

			internal static bool __IsEmpty (IOnUndoRedoListenerImplementor value)
			{
				// Returns true once no handlers remain; passing a null value throws
				// NullReferenceException rather than returning true.
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='UndoRedoPopupWindow']/interface[@name='OnUndoRedoListener']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/UndoRedoPopupWindow$OnUndoRedoListener", "", "pdftron.PDF.Controls.UndoRedoPopupWindow/IOnUndoRedoListenerInvoker")]
		public interface IOnUndoRedoListener : IJavaObject {

			/// <summary>
			/// Ties the Java method onUndoRedoCalled with signature ()V to
			/// GetOnUndoRedoCalledHandler in the invoker type, so renaming either side breaks the
			/// callback from Java.
			/// </summary>
			[global::Android.Runtime.Register ("onUndoRedoCalled", "()V", "GetOnUndoRedoCalledHandler:pdftron.PDF.Controls.UndoRedoPopupWindow/IOnUndoRedoListenerInvoker, PDFViewCtrlTools")]
			void OnUndoRedoCalled ();
		}

	}
}
