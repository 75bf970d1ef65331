/*
 * Exposes a Java utility class to .NET over JNI, so managed code can read and set its
 * action-intercept callback, fetch its shared instance, run an action against a view control, and
 * start email, phone or web-page launches. Each managed member builds a small argument array,
 * invokes the Java method through the shared `_members` cache by a "name.signature" key, and wraps
 * any returned Java reference. The static `n_*` methods and their lazily built delegates carry
 * calls the other way, from Java into managed subclasses that override the virtual members. The
 * nested interface mirrors a Java callback type, and its invoker wraps a Java object that
 * implements it, holding that object's class as a global reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools.Utils {
	/// <summary>
	/// DoNotGenerateAcw=true means no Android callable wrapper is emitted for this type, because
	/// the Java class it names already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/pdftron/pdf/utils/ActionUtils", DoNotGenerateAcw=true)]
	public class ActionUtils : global::Java.Lang.Object {

		/// <summary>
		/// One cache of JNI class and method lookups for the whole class; every static and instance
		/// call below resolves its method ID through it by the "name.signature" string it passes.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/utils/ActionUtils", typeof (global::pdftron.PDF.Tools.Utils.ActionUtils));
		/// <summary>
		/// Handle of the Java class held by `_members`; the nested invoker declares an instance
		/// field of the same name that hides this one inside its own body.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// `_members` is returned so the Java.Lang.Object base resolves members against this Java
		/// class; ThresholdClass and ThresholdType below likewise take the Java class and managed
		/// type from the same cache.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Field, property, and method kept for API compatibility.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Field, property, and method kept for API compatibility.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Field, property, and method kept for API compatibility.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; `transfer` says whether
		/// the new wrapper takes over and later frees the incoming reference.
		/// </summary>
		protected ActionUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe ActionUtils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so a handle is present here only if the Java
			// object was set up before this body ran; returning early then keeps a second Java
			// object from being created.
			const string __id = "()V";
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			// The object's real runtime type is passed so that a managed subclass gets a Java
			// instance of its own Java type rather than of the base class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// TransferLocalRef hands the local reference to this wrapper, which turns it into the
			// handle it owns; FinishCreateInstance then runs the Java "()V" constructor on it.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Built at most once, on first request, and reused for every later registration.
		/// </summary>
		static Delegate? cb_getActionInterceptCallback;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the getter's Register attribute, so the runtime calls it when
		/// a managed subclass that overrides ActionInterceptCallback is registered with Java.
		/// </summary>
		static Delegate GetGetActionInterceptCallbackHandler ()
		{
			if (cb_getActionInterceptCallback == null)
				cb_getActionInterceptCallback = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetActionInterceptCallback);
			return cb_getActionInterceptCallback;
		}

		/// <summary>
		/// Java calls this when it reads the property on a managed subclass: it finds the managed
		/// peer without taking ownership, reads the possibly overridden property, and returns a
		/// fresh local handle that belongs to the Java caller.
		/// </summary>
		static IntPtr n_GetActionInterceptCallback (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.ActionUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ActionInterceptCallback);
		}
#pragma warning restore 0169

		static Delegate? cb_setActionInterceptCallback_Lcom_pdftron_pdf_utils_ActionUtils_ActionInterceptCallback_;
#pragma warning disable 0169
		static Delegate GetSetActionInterceptCallback_Lcom_pdftron_pdf_utils_ActionUtils_ActionInterceptCallback_Handler ()
		{
			if (cb_setActionInterceptCallback_Lcom_pdftron_pdf_utils_ActionUtils_ActionInterceptCallback_ == null)
				cb_setActionInterceptCallback_Lcom_pdftron_pdf_utils_ActionUtils_ActionInterceptCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetActionInterceptCallback_Lcom_pdftron_pdf_utils_ActionUtils_ActionInterceptCallback_);
			return cb_setActionInterceptCallback_Lcom_pdftron_pdf_utils_ActionUtils_ActionInterceptCallback_;
		}

		/// <summary>
		/// Unlike the receiver, the incoming callback is not marked non-null, so a zero handle
		/// reaches the setter as null.
		/// </summary>
		static void n_SetActionInterceptCallback_Lcom_pdftron_pdf_utils_ActionUtils_ActionInterceptCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.ActionUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __callback = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.ActionUtils.IActionInterceptCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.ActionInterceptCallback = __callback;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter calls the Java getter and wraps the result with TransferLocalRef, so the wrapper
		/// owns the local reference; a zero handle comes back as null.
		/// </summary>
		public virtual unsafe global::pdftron.PDF.Tools.Utils.ActionUtils.IActionInterceptCallback? ActionInterceptCallback {
			[Register ("getActionInterceptCallback", "()Lcom/pdftron/pdf/utils/ActionUtils$ActionInterceptCallback;", "GetGetActionInterceptCallbackHandler")]
			get {
				return global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.ActionUtils.IActionInterceptCallback> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getActionInterceptCallback.()Lcom/pdftron/pdf/utils/ActionUtils$ActionInterceptCallback;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setActionInterceptCallback", "(Lcom/pdftron/pdf/utils/ActionUtils$ActionInterceptCallback;)V", "GetSetActionInterceptCallback_Lcom_pdftron_pdf_utils_ActionUtils_ActionInterceptCallback_Handler")]
			set {
				const string __id = "setActionInterceptCallback.(Lcom/pdftron/pdf/utils/ActionUtils$ActionInterceptCallback;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null callback is passed as a zero handle, so Java receives null.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed callback reachable until the Java call has returned, so
					// its handle cannot be freed partway through the call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Calls the static Java getInstance on every read; the managed side caches nothing, so it
		/// returns whatever object the Java side hands back.
		/// </summary>
		public static unsafe global::pdftron.PDF.Tools.Utils.ActionUtils? Instance {
			[Register ("getInstance", "()Lcom/pdftron/pdf/utils/ActionUtils;", "")]
			get {
				const string __id = "getInstance.()Lcom/pdftron/pdf/utils/ActionUtils;";
				return global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.ActionUtils> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the ExecuteAction connector, built on first request as above.
		/// </summary>
		static Delegate? cb_executeAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_;
#pragma warning disable 0169
		static Delegate GetExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_Handler ()
		{
			if (cb_executeAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_ == null)
				cb_executeAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_);
			return cb_executeAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_;
		}

		/// <summary>
		/// Entry point when Java calls executeAction on a managed subclass; both arguments are
		/// wrapped without ownership and passed to the override, and a zero handle arrives there as
		/// null despite the '!'.
		/// </summary>
		static void n_ExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_ (IntPtr jnienv, IntPtr native__this, IntPtr native_actionParam, IntPtr native_pdfViewCtrl)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.ActionUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var actionParam = global::Java.Lang.Object.GetObject<pdftronprivate.PDF.ActionParameter> (native_actionParam, JniHandleOwnership.DoNotTransfer)!;
			var pdfViewCtrl = global::Java.Lang.Object.GetObject<pdftronprivate.PDF.PDFViewCtrl> (native_pdfViewCtrl, JniHandleOwnership.DoNotTransfer)!;
			__this.ExecuteAction (actionParam, pdfViewCtrl);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to the Java method through a virtual call; null arguments are passed as zero
		/// handles, and nothing is returned.
		/// </summary>
		[Register ("executeAction", "(Lcom/pdftron/pdf/ActionParameter;Lcom/pdftron/pdf/PDFViewCtrl;)V", "GetExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_Handler")]
		public unsafe virtual void ExecuteAction (global::pdftronprivate.PDF.ActionParameter? actionParam, global::pdftronprivate.PDF.PDFViewCtrl? pdfViewCtrl)
		{
			const string __id = "executeAction.(Lcom/pdftron/pdf/ActionParameter;Lcom/pdftron/pdf/PDFViewCtrl;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((actionParam == null) ? IntPtr.Zero : ((global::Java.Lang.Object) actionParam).Handle);
				__args [1] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both arguments stay reachable until the Java call ends, for the same reason as
				// in the property setter.
				global::System.GC.KeepAlive (actionParam);
				global::System.GC.KeepAlive (pdfViewCtrl);
			}
		}

		/// <summary>
		/// The string argument is copied into a new Java string before the call, as a local
		/// reference that this method owns.
		/// </summary>
		[Register ("launchEmailIntent", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void LaunchEmailIntent (global::Android.Content.Context? context, string? uri)
		{
			const string __id = "launchEmailIntent.(Landroid/content/Context;Ljava/lang/String;)V";
			var native_uri = JNIEnv.NewString (uri);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_uri);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Deleting the local reference in `finally`, even when the call throws, keeps
				// repeated calls on one thread from filling the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_uri);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Same marshalling as LaunchEmailIntent: a new Java string for `uri`, a static void call,
		/// then the string reference is freed and `context` is kept alive.
		/// </summary>
		[Register ("launchPhoneIntent", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void LaunchPhoneIntent (global::Android.Content.Context? context, string? uri)
		{
			const string __id = "launchPhoneIntent.(Landroid/content/Context;Ljava/lang/String;)V";
			var native_uri = JNIEnv.NewString (uri);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_uri);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_uri);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Same marshalling pattern again, aimed at the Java launchWebPageIntent method.
		/// </summary>
		[Register ("launchWebPageIntent", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void LaunchWebPageIntent (global::Android.Content.Context? context, string? uri)
		{
			const string __id = "launchWebPageIntent.(Landroid/content/Context;Ljava/lang/String;)V";
			var native_uri = JNIEnv.NewString (uri);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_uri);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_uri);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// The third Register argument names the invoker class that the runtime uses when a Java
		/// object implementing this interface has to appear in managed code.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/utils/ActionUtils$ActionInterceptCallback", "", "pdftron.PDF.Tools.Utils.ActionUtils/IActionInterceptCallbackInvoker")]
		public interface IActionInterceptCallback : IJavaObject, IDisposable, IJavaPeerable {
			/// <summary>
			/// The connector points at a handler inside the invoker, which Java uses to reach
			/// managed implementations of this method; the Java boolean result is returned
			/// unchanged.
			/// </summary>
			[Register ("onInterceptExecuteAction", "(Lcom/pdftron/pdf/ActionParameter;Lcom/pdftron/pdf/PDFViewCtrl;)Z", "GetOnInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_Handler:pdftron.PDF.Tools.Utils.ActionUtils/IActionInterceptCallbackInvoker, PDFViewCtrlTools")]
			bool OnInterceptExecuteAction (pdftronprivate.PDF.ActionParameter? p0, pdftronprivate.PDF.PDFViewCtrl? p1);
		}

		/// <summary>
		/// Wraps a Java object that implements the callback interface, so managed code can call it
		/// through IActionInterceptCallback.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/utils/ActionUtils$ActionInterceptCallback", DoNotGenerateAcw=true)]
		internal class IActionInterceptCallbackInvoker : global::Java.Lang.Object, IActionInterceptCallback {
			/// <summary>
			/// A lookup cache of its own for the nested Java interface type, separate from the
			/// outer class's cache.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/utils/ActionUtils$ActionInterceptCallback", typeof (IActionInterceptCallbackInvoker));

			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Field, property, and method kept for API compatibility.")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Field, property, and method kept for API compatibility.")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get {
					// Here `class_ref` is the instance field declared below, not the outer static
					// property: it is the wrapped object's concrete class, and it is zero after
					// Dispose.
					return class_ref;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Field, property, and method kept for API compatibility.")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object; created in the
			/// constructor, used for method lookups, released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Hides the base GetObject so callers get the interface type directly; it returns
			/// whatever the runtime wrapper lookup yields for the handle.
			/// </summary>
			public static new global::pdftron.PDF.Tools.Utils.ActionUtils.IActionInterceptCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Utils.ActionUtils.IActionInterceptCallback> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the constructor's base-call arguments, so a handle of the wrong type
			/// throws InvalidCastException before the wrapper takes ownership of it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.utils.ActionUtils.ActionInterceptCallback"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deleting the reference and then zeroing the field means a second Dispose does
				// not delete the same global reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IActionInterceptCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns only a local reference, which is promoted to a global one
				// so it lasts beyond the current JNI frame; the local reference is then deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for the interface method's connector, built once on first request.
			/// </summary>
			static Delegate? cb_onInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_;
#pragma warning disable 0169
			static Delegate GetOnInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_Handler ()
			{
				if (cb_onInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_ == null)
					cb_onInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_);
				return cb_onInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_;
			}

			/// <summary>
			/// Java calls this when a managed class implements the interface: it finds the managed
			/// implementor, wraps both arguments without ownership and passes back its boolean
			/// result.
			/// </summary>
			static bool n_OnInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.ActionUtils.IActionInterceptCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<pdftronprivate.PDF.ActionParameter> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				var p1 = global::Java.Lang.Object.GetObject<pdftronprivate.PDF.PDFViewCtrl> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				bool __ret = __this.OnInterceptExecuteAction (p0, p1);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID looked up lazily on this instance's own class, then reused for later calls
			/// on the same wrapper.
			/// </summary>
			IntPtr id_onInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_;
			public unsafe bool OnInterceptExecuteAction (global::pdftronprivate.PDF.ActionParameter? p0, global::pdftronprivate.PDF.PDFViewCtrl? p1)
			{
				if (id_onInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_ == IntPtr.Zero)
					id_onInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_ = JNIEnv.GetMethodID (class_ref, "onInterceptExecuteAction", "(Lcom/pdftron/pdf/ActionParameter;Lcom/pdftron/pdf/PDFViewCtrl;)Z");
				// Arguments are packed as raw JValues, with null passed as a zero handle, and
				// dispatched virtually on the wrapped Java object.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_onInterceptExecuteAction_Lcom_pdftron_pdf_ActionParameter_Lcom_pdftron_pdf_PDFViewCtrl_, __args);
				return __rm;
			}

		}
	}
}
