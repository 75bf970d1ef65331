/*
 * Exposes a Java signature-creation fragment to .NET by forwarding each call across JNI. Each
 * constructor, static factory and instance method looks up its Java member by name and signature
 * in the shared _members table, packs its arguments into a stack-allocated JNI argument array, and
 * invokes it. Java calls back into the overridable methods through static n_ functions, whose
 * delegates are built lazily by the Get…Handler methods named in the Register attributes. All
 * three events share one listener implementor held by a weak reference: adding the first handler
 * registers it through SetOnCreateSignatureListener, and removing the last one clears the listener
 * with null.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Dialog.Signature
{
	[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/signature/CreateSignatureFragment", DoNotGenerateAcw=true)]
	public class CreateSignatureFragment : global::AndroidX.Fragment.App.Fragment {
		
		/// <summary>
		/// Cached callback delegates, null until the matching Get…Handler first runs; being static,
		/// one delegate serves every instance.
		/// </summary>
		static Delegate cb_resetToolbar_Landroid_content_Context_;
		static Delegate cb_setOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_;
		static Delegate cb_setToolbar_Landroidx_appcompat_widget_Toolbar_;
		/// <summary>
		/// Reads and writes the Java field itself through JNI, so a value set here is what the Java
		/// fragment sees, and each get wraps whatever the field holds at that moment.
		/// </summary>
		[global::Android.Runtime.Register ("mStoreSignatureSwitch")]
		protected unsafe global::AndroidX.AppCompat.Widget.SwitchCompat MStoreSignatureSwitch {
			get {
				const string __id = "mStoreSignatureSwitch.Landroidx/appcompat/widget/SwitchCompat;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// TransferLocalRef hands the local reference returned by GetObjectValue to the
				// wrapper, so it is not leaked; a null field gives a zero handle and the getter
				// returns null.
				return global::Java.Lang.Object.GetObject<global::AndroidX.AppCompat.Widget.SwitchCompat> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mStoreSignatureSwitch.Landroidx/appcompat/widget/SwitchCompat;";
				// A null value becomes a zero handle, which stores Java null in the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// SetValue keeps its own reference in the field, so the temporary local
					// reference is freed here even if the store throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// InvokeVirtualVoidMethod compares the instance's type with these thresholds to choose
			// between a virtual and a non-virtual Java call, so a managed override that calls the
			// base method reaches the Java code instead of recursing into itself.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes ownership of the
		/// reference or leaves it with the caller.
		/// </summary>
		protected CreateSignatureFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/dialog/signature/CreateSignatureFragment", typeof (CreateSignatureFragment));
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CreateSignatureFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java peer is already attached when construction started on the Java side, so
			// returning here avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// The instance is created for GetType() rather than this class, so a managed subclass
			// gets its own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is bound before the Java constructor runs in FinishCreateInstance, so
			// callbacks made during that constructor find this wrapper.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.RegisterAttribute ("getStoreSignature", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool GetStoreSignature (global::Android.Content.Context context)
		{
			const string __id = "getStoreSignature.(Landroid/content/Context;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed as Java null; any other context must be backed by a
				// Java object because of the cast.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				// Keeps the context reachable until the Java call returns, so its handle stays
				// valid during the call.
				GC.KeepAlive (context);
			}
		}

		[global::Android.Runtime.Register ("newInstance", "(IFZZZZLjava/util/HashMap;)Lcom/pdftron/pdf/dialog/signature/CreateSignatureFragment;", "")]
		public static unsafe global::pdftron.PDF.Dialog.Signature.CreateSignatureFragment NewInstance (int color, float strokeWidth, bool showSignatureFromImage, bool showSignaturePresets, bool showSavedSignatures, bool isPressureSensitive, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, global::pdftron.PDF.Model.AnnotStyleProperty>? annotStyleProperties)
		{
			const string __id = "newInstance.(IFZZZZLjava/util/HashMap;)Lcom/pdftron/pdf/dialog/signature/CreateSignatureFragment;";
			// Converts the dictionary into a Java map local reference, which the finally block
			// deletes whether or not the call throws.
			var native_annotStyleProperties = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, global::pdftron.PDF.Model.AnnotStyleProperty>.ToLocalJniHandle (annotStyleProperties);
			try {
				// The slots must follow the signature (IFZZZZ then HashMap): int color, float
				// width, four booleans, then the map. Swapping two of the booleans still compiles
				// but switches on the wrong option, for example hiding presets instead of saved
				// signatures.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (color);
				__args [1] = new JniArgumentValue (strokeWidth);
				__args [2] = new JniArgumentValue (showSignatureFromImage);
				__args [3] = new JniArgumentValue (showSignaturePresets);
				__args [4] = new JniArgumentValue (showSavedSignatures);
				__args [5] = new JniArgumentValue (isPressureSensitive);
				__args [6] = new JniArgumentValue (native_annotStyleProperties);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned local reference is owned by the new wrapper, so nothing else
				// deletes it.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.CreateSignatureFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_annotStyleProperties);
				global::System.GC.KeepAlive (annotStyleProperties);
			}
		}

		/// <summary>
		/// The runtime calls this by the name given in the Register attribute when it binds the
		/// native method; the delegate is created once and then reused.
		/// </summary>
		static Delegate GetResetToolbar_Landroid_content_Context_Handler ()
		{
			if (cb_resetToolbar_Landroid_content_Context_ == null)
				cb_resetToolbar_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ResetToolbar_Landroid_content_Context_);
			return cb_resetToolbar_Landroid_content_Context_;
		}

		/// <summary>
		/// JNI owns the references passed to a native method, so wrappers are looked up with
		/// DoNotTransfer; the call then dispatches virtually so a managed override runs.
		/// </summary>
		static void n_ResetToolbar_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Dialog.Signature.CreateSignatureFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer)!;
			__this.ResetToolbar (context);
		}

		[global::Android.Runtime.Register ("resetToolbar", "(Landroid/content/Context;)V", "GetResetToolbar_Landroid_content_Context_Handler")]
		public virtual unsafe void ResetToolbar (global::Android.Content.Context? context)
		{
			const string __id = "resetToolbar.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent as Java null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (context);
			}
		}

		static Delegate GetSetOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Handler ()
		{
			if (cb_setOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_ == null)
				cb_setOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_);
			return cb_setOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_;
		}

		static void n_SetOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Dialog.Signature.CreateSignatureFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<pdftron.PDF.Interfaces.IOnCreateSignatureListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOnCreateSignatureListener (listener);
		}

		/// <summary>
		/// Holds the single implementor shared by all three events, so they register only one Java
		/// listener; being weak, it does not by itself keep the implementor alive.
		/// </summary>
		WeakReference? weak_implementor_SetOnCreateSignatureListener;

		public event global::System.EventHandler<global::pdftron.PDF.Interfaces.AnnotStyleDialogFragmentDismissedEventArgs> AnnotStyleDialogFragmentDismissed {
			add {
				// Reuses the live implementor if there is one; otherwise creates one with
				// __CreateIOnCreateSignatureListenerImplementor and registers it with
				// SetOnCreateSignatureListener before attaching the handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor> (
						ref weak_implementor_SetOnCreateSignatureListener,
						__CreateIOnCreateSignatureListenerImplementor,
						SetOnCreateSignatureListener,
						(h) => h.OnAnnotStyleDialogFragmentDismissedHandler += value);
			}
			remove {
				// Detaches the handler, and once the implementor has no handlers left for any
				// event, clears the Java listener with null, which also affects the other two
				// events.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor> (
						ref weak_implementor_SetOnCreateSignatureListener,
						global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor.__IsEmpty,
						__v => SetOnCreateSignatureListener (null),
						(h) => h.OnAnnotStyleDialogFragmentDismissedHandler -= value);
			}
		}

		/// <summary>
		/// Shares the implementor with the other events, so calling SetOnCreateSignatureListener
		/// directly with a different listener replaces it on the Java side and these handlers stop
		/// firing.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Interfaces.SignatureCreatedEventArgs> SignatureCreated {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor> (
						ref weak_implementor_SetOnCreateSignatureListener,
						__CreateIOnCreateSignatureListenerImplementor,
						SetOnCreateSignatureListener,
						(h) => h.OnSignatureCreatedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor> (
						ref weak_implementor_SetOnCreateSignatureListener,
						global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor.__IsEmpty,
						__v => SetOnCreateSignatureListener (null),
						(h) => h.OnSignatureCreatedHandler -= value);
			}
		}

		/// <summary>
		/// Added through the same shared implementor as the other two events.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Interfaces.SignatureFromImageEventArgs> SignatureFromImage {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor> (
						ref weak_implementor_SetOnCreateSignatureListener,
						__CreateIOnCreateSignatureListenerImplementor,
						SetOnCreateSignatureListener,
						(h) => h.OnSignatureFromImageHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor> (
						ref weak_implementor_SetOnCreateSignatureListener,
						global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor.__IsEmpty,
						__v => SetOnCreateSignatureListener (null),
						(h) => h.OnSignatureFromImageHandler -= value);
			}
		}

		static Delegate GetSetToolbar_Landroidx_appcompat_widget_Toolbar_Handler ()
		{
			if (cb_setToolbar_Landroidx_appcompat_widget_Toolbar_ == null)
				cb_setToolbar_Landroidx_appcompat_widget_Toolbar_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetToolbar_Landroidx_appcompat_widget_Toolbar_);
			return cb_setToolbar_Landroidx_appcompat_widget_Toolbar_;
		}

		static void n_SetToolbar_Landroidx_appcompat_widget_Toolbar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_toolbar)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Dialog.Signature.CreateSignatureFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var toolbar = global::Java.Lang.Object.GetObject<global::AndroidX.AppCompat.Widget.Toolbar> (native_toolbar, JniHandleOwnership.DoNotTransfer)!;
			__this.SetToolbar (toolbar);
		}

		/// <summary>
		/// The listener must be backed by a Java object because of the cast; passing null clears
		/// the Java listener.
		/// </summary>
		[global::Android.Runtime.Register ("setOnCreateSignatureListener", "(Lcom/pdftron/pdf/interfaces/OnCreateSignatureListener;)V", "GetSetOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Handler")]
		public virtual unsafe void SetOnCreateSignatureListener (global::pdftron.PDF.Interfaces.IOnCreateSignatureListener listener)
		{
			const string __id = "setOnCreateSignatureListener.(Lcom/pdftron/pdf/interfaces/OnCreateSignatureListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

		[global::Android.Runtime.Register ("setToolbar", "(Landroidx/appcompat/widget/Toolbar;)V", "GetSetToolbar_Landroidx_appcompat_widget_Toolbar_Handler")]
		public virtual unsafe void SetToolbar (global::AndroidX.AppCompat.Widget.Toolbar toolbar)
		{
			const string __id = "setToolbar.(Landroidx/appcompat/widget/Toolbar;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null toolbar is sent as Java null.
				__args [0] = new JniArgumentValue ((toolbar == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolbar).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (toolbar);
			}
		}

		/// <summary>
		/// The implementor receives this fragment, which the event handlers get as the sender.
		/// </summary>
		private global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor __CreateIOnCreateSignatureListenerImplementor ()
		{
			return new global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor (this);
		}

	}
}
