/*
 * Exposes a Java go-to-page dialog class to managed code through JNI. The constructor creates the
 * Java peer object, and the two Show overloads forward to the Java `show` methods through the
 * shared `_members` table. The static `n_` callbacks and their lazily cached delegates let Java
 * call back into managed overrides of Show. The nested listener interface has two wrappers: an
 * Invoker that calls `onPageSet` on an existing Java listener object, and an Implementor that is
 * itself a Java object and routes `onPageSet` into a managed `EventHandler` carrying
 * `DialogGoToPageEventArgs`.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools.Utils {
	[global::Android.Runtime.Register ("com/pdftron/pdf/utils/DialogGoToPage", DoNotGenerateAcw=true)]
	public class DialogGoToPage : global::Java.Lang.Object {


		/// <summary>
		/// Delegates are built once, on first request by their handler getters, and reused on every
		/// later request.
		/// </summary>
		static Delegate cb_show;
		static Delegate cb_show_IILjava_lang_String_;

		/// <summary>
		/// Handle of the Java class reference held by `_members`, looked up through the class's JNI
		/// name.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the `Java.Lang.Object` base which Java class and
		/// managed type this wrapper corresponds to, so instances of managed subclasses can be told
		/// apart from plain instances.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; `transfer` decides whether this wrapper takes
		/// ownership of that reference or leaves it with the caller.
		/// </summary>
		protected DialogGoToPage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/package[@name='com.pdftron.pdf.utils']/class[@name='DialogGoToPage']/constructor[@name='DialogGoToPage' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[3][@type='com.pdftron.pdf.utils.DialogGoToPage.DialogGoToPageListener']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/utils/DialogGoToPage$DialogGoToPageListener;)V", "")]
		public unsafe DialogGoToPage (global::Android.Content.Context context, global::pdftronprivate.PDF.PDFViewCtrl ctrl, global::pdftron.PDF.Tools.Utils.DialogGoToPage.IDialogGoToPageListener listener) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already bound, for example when Java itself
			// created the object, so a second Java instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null managed argument is passed to the Java constructor as a null JNI
				// reference.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				__args [2] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// StartCreateInstance allocates the Java object, and SetHandle binds it to this
				// wrapper and takes over its local reference. FinishCreateInstance then runs the
				// Java constructor with the three arguments. The handle must be set before the
				// constructor runs so that callbacks made during construction find this managed
				// peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/utils/DialogGoToPage$DialogGoToPageListener;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/utils/DialogGoToPage$DialogGoToPageListener;)V", this, __args);
			} finally {
				// Only raw handles went into the argument buffer, so the managed wrappers are kept
				// reachable until the JNI calls have returned.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (ctrl);
				global::System.GC.KeepAlive (listener);
			}
		}

		static Delegate GetShowHandler ()
		{
			if (cb_show == null)
				cb_show = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Show);
			return cb_show;
		}

		/// <summary>
		/// Entry point when Java calls `show()` on an object that has a managed peer. It looks the
		/// peer up without taking ownership and then calls the virtual Show, so a managed override
		/// runs.
		/// </summary>
		static void n_Show (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Utils.DialogGoToPage __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Utils.DialogGoToPage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Show ();
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.pdftron.pdf.utils']/class[@name='DialogGoToPage']/method[@name='show' and count(parameter)=0]"
		[Register ("show", "()V", "GetShowHandler")]
		public virtual unsafe void Show ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("show.()V", this, null);
		}

		static Delegate GetShow_IILjava_lang_String_Handler ()
		{
			if (cb_show_IILjava_lang_String_ == null)
				cb_show_IILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIL_V) n_Show_IILjava_lang_String_);
			return cb_show_IILjava_lang_String_;
		}

		/// <summary>
		/// A null Java string arrives as a zero handle and becomes a null `initialValue` before
		/// Show is called.
		/// </summary>
		static void n_Show_IILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int titleRes, int posRes, IntPtr native_initialValue)
		{
			global::pdftron.PDF.Tools.Utils.DialogGoToPage __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Utils.DialogGoToPage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? initialValue = JNIEnv.GetString (native_initialValue, JniHandleOwnership.DoNotTransfer);
			__this.Show (titleRes, posRes, initialValue);
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.pdftron.pdf.utils']/class[@name='DialogGoToPage']/method[@name='show' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("show", "(IILjava/lang/String;)V", "GetShow_IILjava_lang_String_Handler")]
		public virtual unsafe void Show (int titleRes, int posRes, string? initialValue)
		{
			// NewString creates a local JNI reference for `initialValue`, which is null when the
			// string is null. The finally block deletes that reference even if the Java call
			// throws, so repeated calls do not pile up local references.
			IntPtr native_initialValue = JNIEnv.NewString (initialValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The two resource ids are passed through unchanged as Java ints.
				__args [0] = new JniArgumentValue (titleRes);
				__args [1] = new JniArgumentValue (posRes);
				__args [2] = new JniArgumentValue (native_initialValue);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("show.(IILjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_initialValue);
			}
		}

		/// <summary>
		/// Shared by every member of this class for the class lookup and for calls by JNI name and
		/// signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/utils/DialogGoToPage", typeof (DialogGoToPage));

		/// <summary>
		/// Wraps a Java listener object that reaches managed code without a managed implementation,
		/// so that calls to OnPageSet go straight to Java.
		/// </summary>
		[Register ("com/pdftron/pdf/utils/DialogGoToPage$DialogGoToPageListener", DoNotGenerateAcw=true)]
		internal class IDialogGoToPageListenerInvoker : global::Java.Lang.Object, IDialogGoToPageListener {

			/// <summary>
			/// Per-instance global reference to the wrapped object's own runtime class. Method IDs
			/// are resolved against it, so a subclass's `onPageSet` is found.
			/// </summary>
			IntPtr class_ref;
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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
		
			public static  global::pdftron.PDF.Tools.Utils.DialogGoToPage.IDialogGoToPageListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Utils.DialogGoToPage.IDialogGoToPageListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor stores the handle, so a handle of the wrong type is
			/// rejected with InvalidCastException and no wrapper is bound to it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.utils.DialogGoToPage.DialogGoToPageListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The global class reference is freed, then zeroed, so a second Dispose does not
				// delete it twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IDialogGoToPageListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is only valid in the current JNI
				// frame. It is promoted to a global reference kept for this wrapper's lifetime,
				// and the local reference is released straight away.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onPageSet_I;
			static Delegate GetOnPageSet_IHandler ()
			{
				if (cb_onPageSet_I == null)
					cb_onPageSet_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnPageSet_I);
				return cb_onPageSet_I;
			}

			static void n_OnPageSet_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::pdftron.PDF.Tools.Utils.DialogGoToPage.IDialogGoToPageListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Utils.DialogGoToPage.IDialogGoToPageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnPageSet (p0);
			}

			IntPtr id_onPageSet_I;
			public unsafe void OnPageSet (int p0)
			{
				// The method ID is looked up on the first call and cached per instance for later
				// calls.
				if (id_onPageSet_I == IntPtr.Zero)
					id_onPageSet_I = JNIEnv.GetMethodID (class_ref, "onPageSet", "(I)V");
				// One-slot stack buffer that carries the page number to the Java `onPageSet(int)`
				// call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onPageSet_I, __args);
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/utils/DialogGoToPage$DialogGoToPageListener", typeof (IDialogGoToPageListenerInvoker));
		}

		//
		// Declare the arg holder for "OnPageSet".
		//
		public class DialogGoToPageEventArgs : global::System.EventArgs {
			/// <summary>
			/// Holds the page number passed to `onPageSet`, which is exposed read-only through
			/// `P0`.
			/// </summary>
			public DialogGoToPageEventArgs (int p0) : base ()
			{
				this.p0 = p0;
			}

			int p0;
			public int P0 {
				get { return p0; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/utils/DialogGoToPage_DialogGoToPageListenerImplementor")]
		internal sealed class IDialogGoToPageListenerImplementor : global::Java.Lang.Object, IDialogGoToPageListener {
			
			/// <summary>
			/// Object passed as the sender to Handler on each callback.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java side of this implementor with its no-argument constructor and takes
			/// ownership of the returned local reference. FinishCreateInstance then runs that
			/// constructor on the bound handle.
			/// </summary>
			public IDialogGoToPageListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/utils/DialogGoToPage_DialogGoToPageListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}
			
#pragma warning disable 0649
			public EventHandler<DialogGoToPageEventArgs> Handler;
#pragma warning restore 0649

			public void OnPageSet (int p0)
			{
				// Copying Handler to a local before the null check means an unsubscribe made
				// between the check and the call cannot cause a null invocation.
				var __h = Handler;
				if (__h != null)
					__h (sender, new DialogGoToPageEventArgs (p0));
			}

			/// <summary>
			/// Reports whether no handler is attached, which is the case before one is assigned and
			/// after it is cleared.
			/// </summary>
			internal static bool __IsEmpty (IDialogGoToPageListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
		
		// Metadata.xml XPath interface reference: path="/package[@name='com.pdftron.pdf.utils']/class[@name='DialogGoToPage']/interface[@name='DialogGoToPageListener']"
		[Register ("com/pdftron/pdf/utils/DialogGoToPage$DialogGoToPageListener", "", "pdftron.PDF.Tools.Utils.DialogGoToPage/IDialogGoToPageListenerInvoker")]
		public interface IDialogGoToPageListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/package[@name='com.pdftron.pdf.utils']/class[@name='DialogGoToPage.DialogGoToPageListener']/method[@name='onPageSet' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("onPageSet", "(I)V", "GetOnPageSet_IHandler:pdftron.PDF.Tools.Utils.DialogGoToPage/IDialogGoToPageListenerInvoker, PDFViewCtrlTools")]
			void OnPageSet (int p0);
		}
		
	}
}
