/*
 * Exposes a set of Java ToolManager setters, actions and one boolean query to C#, and lets Java
 * reach managed overrides of them. Each member comes in up to three parts. A public virtual method
 * packs its arguments into JNI values and calls the Java method named in its Register attribute. A
 * static n_ callback is what Java calls; it looks up the managed objects and re-enters the virtual
 * method. A Get…Handler connector creates that callback's delegate once and caches it in a static
 * field. The three events at the end share one listener implementor, which is registered with Java
 * on first subscribe and removed once it has no handlers left.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Graphics;
using pdftron.PDF.Model;
using pdftron.PDF.Tools.Utils;

namespace pdftron.PDF.Tools
{
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {

		/// <summary>
		/// The Register attribute gives the Java method name, its JNI signature and the name of the
		/// connector. That connector supplies the native callback when a managed subclass overrides
		/// this method.
		/// </summary>
		[Register ("setExternalAnnotationManagerListener", "(Lcom/pdftron/pdf/tools/ToolManager$ExternalAnnotationManagerListener;)V", "GetSetExternalAnnotationManagerListener_Lcom_pdftron_pdf_tools_ToolManager_ExternalAnnotationManagerListener_Handler")]
		public virtual unsafe void SetExternalAnnotationManagerListener (global::pdftron.PDF.Tools.ToolManager.IExternalAnnotationManagerListener externalAnnotationManagerListener)
		{
			// Null becomes IntPtr.Zero, so Java receives null. A non-null listener must derive
			// from Java.Lang.Object, or this cast throws InvalidCastException before any JNI call
			// is made.
			IntPtr native_externalAnnotationManagerListener = externalAnnotationManagerListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) externalAnnotationManagerListener).Handle;
			try {
				// The one-slot argument array lives on the stack and is released when the method
				// returns, so the call makes no heap allocation.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_externalAnnotationManagerListener);
				// The key is the Java name joined to its JNI signature by a dot. It must match the
				// Register attribute exactly for the lookup to find the Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setExternalAnnotationManagerListener.(Lcom/pdftron/pdf/tools/ToolManager$ExternalAnnotationManagerListener;)V", this, __args);
			} finally {
				// Runs even if the JNI call throws. It keeps the managed listener reachable until
				// the call returns, so its Java handle cannot be released while Java is still
				// using it.
				global::System.GC.KeepAlive (externalAnnotationManagerListener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Java calls this connector when the native method is bound. It builds the delegate on
		/// first use and returns the cached one afterwards, which keeps the delegate referenced for
		/// as long as the static field holds it.
		/// </summary>
		static Delegate GetSetOnGenericMotionEventListener_Lcom_pdftron_pdf_tools_ToolManager_OnGenericMotionEventListener_Handler ()
		{
			// The cache is static, so every ToolManager instance shares one delegate per method.
			if (cb_setOnGenericMotionEventListener_Lcom_pdftron_pdf_tools_ToolManager_OnGenericMotionEventListener_ == null)
				cb_setOnGenericMotionEventListener_Lcom_pdftron_pdf_tools_ToolManager_OnGenericMotionEventListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnGenericMotionEventListener_Lcom_pdftron_pdf_tools_ToolManager_OnGenericMotionEventListener_);
			// The delegate wraps n_SetOnGenericMotionEventListener… and has the same parameter
			// list as that method.
			return cb_setOnGenericMotionEventListener_Lcom_pdftron_pdf_tools_ToolManager_OnGenericMotionEventListener_;
		}

		/// <summary>
		/// Java invokes this with the JNI environment, the handle of the Java ToolManager and the
		/// listener handle. It turns both handles into managed objects and forwards them to the
		/// virtual method.
		/// </summary>
		static void n_SetOnGenericMotionEventListener_Lcom_pdftron_pdf_tools_ToolManager_OnGenericMotionEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onGenericMotionEventListener)
		{
			// DoNotTransfer leaves ownership of the incoming reference with JNI. The lookup
			// returns the managed peer already bound to that Java object.
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A zero handle comes back as a null listener, so a Java call that clears the listener
			// reaches managed code as null.
			global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener onGenericMotionEventListener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener> (native_onGenericMotionEventListener, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual method, so a managed override runs. Without an override,
			// the base method calls straight back into Java.
			__this.SetOnGenericMotionEventListener (onGenericMotionEventListener);
		}
#pragma warning restore 0169

		/// <summary>
		/// The connector named here is the one defined just above, and it wires Java's
		/// setOnGenericMotionEventListener to the managed override.
		/// </summary>
		[Register ("setOnGenericMotionEventListener", "(Lcom/pdftron/pdf/tools/ToolManager$OnGenericMotionEventListener;)V", "GetSetOnGenericMotionEventListener_Lcom_pdftron_pdf_tools_ToolManager_OnGenericMotionEventListener_Handler")]
		public virtual unsafe void SetOnGenericMotionEventListener (global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener onGenericMotionEventListener)
		{
			// Same conversion as the other listener setters: null becomes a zero handle, and
			// anything else must be a Java.Lang.Object.
			IntPtr native_onGenericMotionEventListener = onGenericMotionEventListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) onGenericMotionEventListener).Handle;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_onGenericMotionEventListener);
				// The handle is copied into a JniArgumentValue, and only that copy goes to Java.
				// The KeepAlive below is what keeps it valid.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setOnGenericMotionEventListener.(Lcom/pdftron/pdf/tools/ToolManager$OnGenericMotionEventListener;)V", this, __args);
			} finally {
				// Keeps the listener alive through the JNI call.
				global::System.GC.KeepAlive (onGenericMotionEventListener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the pre-fling listener setter. It follows the same create-once,
		/// cache-in-static-field pattern.
		/// </summary>
		static Delegate GetSetPreFlingListener_Lcom_pdftron_pdf_tools_ToolManager_PreFlingListener_Handler ()
		{
			if (cb_setPreFlingListener_Lcom_pdftron_pdf_tools_ToolManager_PreFlingListener_ == null)
				cb_setPreFlingListener_Lcom_pdftron_pdf_tools_ToolManager_PreFlingListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPreFlingListener_Lcom_pdftron_pdf_tools_ToolManager_PreFlingListener_);
			return cb_setPreFlingListener_Lcom_pdftron_pdf_tools_ToolManager_PreFlingListener_;
		}

		/// <summary>
		/// Callback for Java calls to setPreFlingListener. It resolves the ToolManager peer and the
		/// IPreFlingListener, then forwards them.
		/// </summary>
		static void n_SetPreFlingListener_Lcom_pdftron_pdf_tools_ToolManager_PreFlingListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.IPreFlingListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPreFlingListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetPreFlingListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Marshals one object argument with the same null, cast and KeepAlive rules as
		/// SetExternalAnnotationManagerListener.
		/// </summary>
		[Register ("setPreFlingListener", "(Lcom/pdftron/pdf/tools/ToolManager$PreFlingListener;)V", "GetSetPreFlingListener_Lcom_pdftron_pdf_tools_ToolManager_PreFlingListener_Handler")]
		public virtual unsafe void SetPreFlingListener (global::pdftron.PDF.Tools.ToolManager.IPreFlingListener listener)
		{
			IntPtr native_listener = listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_listener);
				// Calls Java's setPreFlingListener on the peer of this instance.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setPreFlingListener.(Lcom/pdftron/pdf/tools/ToolManager$PreFlingListener;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setPreToolManagerListener. Its delegate is cached after the first request.
		/// </summary>
		static Delegate GetSetPreToolManagerListener_Lcom_pdftron_pdf_tools_ToolManager_PreToolManagerListener_Handler ()
		{
			if (cb_setPreToolManagerListener_Lcom_pdftron_pdf_tools_ToolManager_PreToolManagerListener_ == null)
				cb_setPreToolManagerListener_Lcom_pdftron_pdf_tools_ToolManager_PreToolManagerListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPreToolManagerListener_Lcom_pdftron_pdf_tools_ToolManager_PreToolManagerListener_);
			return cb_setPreToolManagerListener_Lcom_pdftron_pdf_tools_ToolManager_PreToolManagerListener_;
		}

		/// <summary>
		/// Converts the Java listener handle to an IPreToolManagerListener. A zero handle gives
		/// null.
		/// </summary>
		static void n_SetPreToolManagerListener_Lcom_pdftron_pdf_tools_ToolManager_PreToolManagerListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetPreToolManagerListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds setPreToolManagerListener with one listener argument and no return value.
		/// </summary>
		[Register ("setPreToolManagerListener", "(Lcom/pdftron/pdf/tools/ToolManager$PreToolManagerListener;)V", "GetSetPreToolManagerListener_Lcom_pdftron_pdf_tools_ToolManager_PreToolManagerListener_Handler")]
		public virtual unsafe void SetPreToolManagerListener (global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener listener)
		{
			IntPtr native_listener = listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_listener);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setPreToolManagerListener.(Lcom/pdftron/pdf/tools/ToolManager$PreToolManagerListener;)V", this, __args);
			} finally {
				// Keeps the listener alive until Java has received its handle.
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the quick-menu listener setter, using the same lazy cache pattern.
		/// </summary>
		static Delegate GetSetQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_Handler ()
		{
			if (cb_setQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_ == null)
				cb_setQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_);
			return cb_setQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_;
		}

		/// <summary>
		/// Entry point from Java for setQuickMenuListener, forwarding to the managed virtual.
		/// </summary>
		static void n_SetQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetQuickMenuListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Marshals an IQuickMenuListener the same way as the other listener setters.
		/// </summary>
		[Register ("setQuickMenuListener", "(Lcom/pdftron/pdf/tools/ToolManager$QuickMenuListener;)V", "GetSetQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_Handler")]
		public virtual unsafe void SetQuickMenuListener (global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener listener)
		{
			IntPtr native_listener = listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_listener);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setQuickMenuListener.(Lcom/pdftron/pdf/tools/ToolManager$QuickMenuListener;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setSelectedAnnot. Its delegate type differs from the listener setters
		/// because the callback also takes an int page number.
		/// </summary>
		static Delegate GetSetSelectedAnnot_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_setSelectedAnnot_Lcom_pdftron_pdf_Annot_I == null)
				cb_setSelectedAnnot_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetSelectedAnnot_Lcom_pdftron_pdf_Annot_I);
			return cb_setSelectedAnnot_Lcom_pdftron_pdf_Annot_I;
		}

		/// <summary>
		/// Receives the annotation handle and the page number from Java. The int arrives as a plain
		/// value and needs no conversion.
		/// </summary>
		static void n_SetSelectedAnnot_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The annotation is looked up as a pdftronprivate.PDF.Annot. A zero handle gives a
			// null annotation.
			global::pdftronprivate.PDF.Annot annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.SetSelectedAnnot (annot, pageNum);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends two arguments in the order of the JNI signature (Lcom/pdftron/pdf/Annot;I): the
		/// annotation handle first, then the page number.
		/// </summary>
		[Register ("setSelectedAnnot", "(Lcom/pdftron/pdf/Annot;I)V", "GetSetSelectedAnnot_Lcom_pdftron_pdf_Annot_IHandler")]
		public virtual unsafe void SetSelectedAnnot (global::pdftronprivate.PDF.Annot annot, int pageNum)
		{
			// Null annotations pass as a zero handle. The page number is forwarded unchecked, so
			// any int, including 0 or negative, reaches Java as is.
			IntPtr native_annot = annot == null ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle;
			try {
				// Two slots on the stack, one for each JNI argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_annot);
				__args [1] = new JniArgumentValue (pageNum);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setSelectedAnnot.(Lcom/pdftron/pdf/Annot;I)V", this, __args);
			} finally {
				// Only the annotation needs to be kept alive. The page number is a value copied
				// into the argument array.
				global::System.GC.KeepAlive (annot);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setShowSavedSignatures. Its delegate takes a bool after the two handles.
		/// </summary>
		static Delegate GetSetShowSavedSignatures_ZHandler ()
		{
			if (cb_setShowSavedSignatures_Z == null)
				cb_setShowSavedSignatures_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetShowSavedSignatures_Z);
			return cb_setShowSavedSignatures_Z;
		}

		/// <summary>
		/// Forwards Java's boolean straight to the managed virtual, with no object lookup except
		/// for the ToolManager itself.
		/// </summary>
		static void n_SetShowSavedSignatures_Z (IntPtr jnienv, IntPtr native__this, bool showSavedSignature)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetShowSavedSignatures (showSavedSignature);
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean setters hold no managed object across the call, so they need no try/finally or
		/// KeepAlive.
		/// </summary>
		[Register ("setShowSavedSignatures", "(Z)V", "GetSetShowSavedSignatures_ZHandler")]
		public virtual unsafe void SetShowSavedSignatures (bool showSavedSignature)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is wrapped directly as a JNI boolean argument.
			__args [0] = new JniArgumentValue (showSavedSignature);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setShowSavedSignatures.(Z)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the setter half of the read-only check pair. The getter is
		/// SkipReadOnlyCheck further down.
		/// </summary>
		static Delegate GetSetSkipReadOnlyCheck_ZHandler ()
		{
			if (cb_setSkipReadOnlyCheck_Z == null)
				cb_setSkipReadOnlyCheck_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSkipReadOnlyCheck_Z);
			return cb_setSkipReadOnlyCheck_Z;
		}

		/// <summary>
		/// Called from Java for setSkipReadOnlyCheck. It passes the flag to the managed virtual.
		/// </summary>
		static void n_SetSkipReadOnlyCheck_Z (IntPtr jnienv, IntPtr native__this, bool skipReadOnlyCheck)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSkipReadOnlyCheck (skipReadOnlyCheck);
		}
#pragma warning restore 0169

		/// <summary>
		/// Writes the flag that Java's skipReadOnlyCheck reports. This binding caches nothing, so a
		/// later SkipReadOnlyCheck call asks Java again.
		/// </summary>
		[Register ("setSkipReadOnlyCheck", "(Z)V", "GetSetSkipReadOnlyCheck_ZHandler")]
		public virtual unsafe void SetSkipReadOnlyCheck (bool skipReadOnlyCheck)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (skipReadOnlyCheck);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setSkipReadOnlyCheck.(Z)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setSkipSameToolCreation, cached like the others.
		/// </summary>
		static Delegate GetSetSkipSameToolCreation_ZHandler ()
		{
			if (cb_setSkipSameToolCreation_Z == null)
				cb_setSkipSameToolCreation_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSkipSameToolCreation_Z);
			return cb_setSkipSameToolCreation_Z;
		}

		/// <summary>
		/// Re-enters SetSkipSameToolCreation with the flag from Java.
		/// </summary>
		static void n_SetSkipSameToolCreation_Z (IntPtr jnienv, IntPtr native__this, bool skipSameToolCreation)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSkipSameToolCreation (skipSameToolCreation);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes the flag to Java's setSkipSameToolCreation. No managed state is kept here.
		/// </summary>
		[Register ("setSkipSameToolCreation", "(Z)V", "GetSetSkipSameToolCreation_ZHandler")]
		public virtual unsafe void SetSkipSameToolCreation (bool skipSameToolCreation)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (skipSameToolCreation);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setSkipSameToolCreation.(Z)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the special-annotation listener setter.
		/// </summary>
		static Delegate GetSetSpecialAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_SpecialAnnotationListener_Handler ()
		{
			if (cb_setSpecialAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_SpecialAnnotationListener_ == null)
				cb_setSpecialAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_SpecialAnnotationListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSpecialAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_SpecialAnnotationListener_);
			return cb_setSpecialAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_SpecialAnnotationListener_;
		}

		/// <summary>
		/// Resolves the ToolManager peer and an ISpecialAnnotationListener from Java handles, then
		/// forwards them.
		/// </summary>
		static void n_SetSpecialAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_SpecialAnnotationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.ISpecialAnnotationListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ISpecialAnnotationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetSpecialAnnotationListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same one-object marshalling as the other listener setters.
		/// </summary>
		[Register ("setSpecialAnnotationListener", "(Lcom/pdftron/pdf/tools/ToolManager$SpecialAnnotationListener;)V", "GetSetSpecialAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_SpecialAnnotationListener_Handler")]
		public virtual unsafe void SetSpecialAnnotationListener (global::pdftron.PDF.Tools.ToolManager.ISpecialAnnotationListener listener)
		{
			IntPtr native_listener = listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_listener);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setSpecialAnnotationListener.(Lcom/pdftron/pdf/tools/ToolManager$SpecialAnnotationListener;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setThemeProvider. Its callback takes one object handle, like the listener
		/// setters.
		/// </summary>
		static Delegate GetSetThemeProvider_Lcom_pdftron_pdf_utils_ThemeProvider_Handler ()
		{
			if (cb_setThemeProvider_Lcom_pdftron_pdf_utils_ThemeProvider_ == null)
				cb_setThemeProvider_Lcom_pdftron_pdf_utils_ThemeProvider_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetThemeProvider_Lcom_pdftron_pdf_utils_ThemeProvider_);
			return cb_setThemeProvider_Lcom_pdftron_pdf_utils_ThemeProvider_;
		}

		/// <summary>
		/// ThemeProvider is a concrete binding class rather than a listener interface, and the
		/// lookup produces an instance of that class.
		/// </summary>
		static void n_SetThemeProvider_Lcom_pdftron_pdf_utils_ThemeProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_themeProvider)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.Utils.ThemeProvider themeProvider = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Utils.ThemeProvider> (native_themeProvider, JniHandleOwnership.DoNotTransfer);
			__this.SetThemeProvider (themeProvider);
		}
#pragma warning restore 0169

		/// <summary>
		/// The parameter is already a Java-bound type, so the cast below only reaches its Handle,
		/// and a null provider passes as a zero handle.
		/// </summary>
		[Register ("setThemeProvider", "(Lcom/pdftron/pdf/utils/ThemeProvider;)V", "GetSetThemeProvider_Lcom_pdftron_pdf_utils_ThemeProvider_Handler")]
		public virtual unsafe void SetThemeProvider (global::pdftron.PDF.Tools.Utils.ThemeProvider themeProvider)
		{
			IntPtr native_themeProvider = themeProvider == null ? IntPtr.Zero : ((global::Java.Lang.Object) themeProvider).Handle;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_themeProvider);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setThemeProvider.(Lcom/pdftron/pdf/utils/ThemeProvider;)V", this, __args);
			} finally {
				// Keeps the provider alive until Java has its handle.
				global::System.GC.KeepAlive (themeProvider);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setUsePressureSensitiveSignatures, taking one bool.
		/// </summary>
		static Delegate GetSetUsePressureSensitiveSignatures_ZHandler ()
		{
			if (cb_setUsePressureSensitiveSignatures_Z == null)
				cb_setUsePressureSensitiveSignatures_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetUsePressureSensitiveSignatures_Z);
			return cb_setUsePressureSensitiveSignatures_Z;
		}

		/// <summary>
		/// Forwards the flag from Java to the managed virtual.
		/// </summary>
		static void n_SetUsePressureSensitiveSignatures_Z (IntPtr jnienv, IntPtr native__this, bool usePressureSensitiveSignatures)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetUsePressureSensitiveSignatures (usePressureSensitiveSignatures);
		}
#pragma warning restore 0169

		/// <summary>
		/// A boolean setter: the stack slot holds the flag, and no KeepAlive is needed.
		/// </summary>
		[Register ("setUsePressureSensitiveSignatures", "(Z)V", "GetSetUsePressureSensitiveSignatures_ZHandler")]
		public virtual unsafe void SetUsePressureSensitiveSignatures (bool usePressureSensitiveSignatures)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (usePressureSensitiveSignatures);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setUsePressureSensitiveSignatures.(Z)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for showBuiltInPageNumber. The callback has only the environment and this
		/// handles.
		/// </summary>
		static Delegate GetShowBuiltInPageNumberHandler ()
		{
			if (cb_showBuiltInPageNumber == null)
				cb_showBuiltInPageNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ShowBuiltInPageNumber);
			return cb_showBuiltInPageNumber;
		}

		/// <summary>
		/// Called from Java with no arguments besides the object, and it re-enters the managed
		/// virtual.
		/// </summary>
		static void n_ShowBuiltInPageNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowBuiltInPageNumber ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes no arguments, so null is passed instead of an argument array.
		/// </summary>
		[Register ("showBuiltInPageNumber", "()V", "GetShowBuiltInPageNumberHandler")]
		public virtual unsafe void ShowBuiltInPageNumber ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("showBuiltInPageNumber.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for skipNextTapEvent, built and cached once.
		/// </summary>
		static Delegate GetSkipNextTapEventHandler ()
		{
			if (cb_skipNextTapEvent == null)
				cb_skipNextTapEvent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SkipNextTapEvent);
			return cb_skipNextTapEvent;
		}

		/// <summary>
		/// Forwards Java's skipNextTapEvent call to the managed virtual.
		/// </summary>
		static void n_SkipNextTapEvent (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SkipNextTapEvent ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks the Java side to skip its next tap event. No arguments are sent.
		/// </summary>
		[Register ("skipNextTapEvent", "()V", "GetSkipNextTapEventHandler")]
		public virtual unsafe void SkipNextTapEvent ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("skipNextTapEvent.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the skipReadOnlyCheck getter. Its delegate returns a bool instead of void.
		/// </summary>
		static Delegate GetSkipReadOnlyCheckHandler ()
		{
			if (cb_skipReadOnlyCheck == null)
				cb_skipReadOnlyCheck = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_SkipReadOnlyCheck);
			return cb_skipReadOnlyCheck;
		}

		/// <summary>
		/// Returns the managed method's result to Java, so an override's answer is what Java sees.
		/// </summary>
		static bool n_SkipReadOnlyCheck (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SkipReadOnlyCheck ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the flag from Java each time and caches nothing, so it reflects any earlier
		/// SetSkipReadOnlyCheck from either side.
		/// </summary>
		[Register ("skipReadOnlyCheck", "()Z", "GetSkipReadOnlyCheckHandler")]
		public virtual unsafe bool SkipReadOnlyCheck ()
		{
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("skipReadOnlyCheck.()Z", this, null);
		}

		/// <summary>
		/// All three events share the implementor held in
		/// weak_implementor_AddAnnotationModificationListener. One Java listener serves every
		/// handler, however many events they subscribe to.
		/// </summary>
		public event EventHandler<AnnotationsCouldNotBeAddedEventArgs> AnnotationsCouldNotBeAdded {
			add {
				// If no implementor is held, this creates one with
				// __CreateIAnnotationModificationListenerImplementor and registers it through
				// AddAnnotationModificationListener. It then adds the handler to the implementor's
				// AnnotationsCouldNotBeAdded delegate.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						__CreateIAnnotationModificationListenerImplementor,
						AddAnnotationModificationListener,
						__h => __h.AnnotationsCouldNotBeAddedHandler += value);
			}
			remove {
				// Detaches the handler. Only when __IsEmpty reports that the shared implementor
				// has no handlers for any of the three events is it passed to
				// RemoveAnnotationModificationListener.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor.__IsEmpty,
						v => RemoveAnnotationModificationListener (v),
						__h => __h.AnnotationsCouldNotBeAddedHandler -= value);
			}
		}

		/// <summary>
		/// Uses the same implementor as AnnotationsCouldNotBeAdded, so subscribing here reuses the
		/// listener already registered with Java.
		/// </summary>
		public event EventHandler<AnnotationsAddedEventArgs> AnnotationsAdded {
			add {
				// Attaches to OnAnnotationsAddedHandler. A new implementor is created and
				// registered only if none is held yet.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						__CreateIAnnotationModificationListenerImplementor,
						AddAnnotationModificationListener,
						__h => __h.OnAnnotationsAddedHandler += value);
			}
			remove {
				// Removing the last AnnotationsAdded handler keeps the Java listener registered
				// while the other two events still have subscribers.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor.__IsEmpty,
						v => RemoveAnnotationModificationListener (v),
						__h => __h.OnAnnotationsAddedHandler -= value);
			}
		}

		/// <summary>
		/// The third event on the shared annotation-modification listener. It follows the same add
		/// and remove rules as the two above.
		/// </summary>
		public event EventHandler<AnnotationsModifiedEventArgs> AnnotationsModified {
			add {
				// Attaches to OnAnnotationsModifiedHandler and creates and registers the
				// implementor only when none exists.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						__CreateIAnnotationModificationListenerImplementor,
						AddAnnotationModificationListener,
						__h => __h.OnAnnotationsModifiedHandler += value);
			}
			remove {
				// Detaches from OnAnnotationsModifiedHandler. The listener is unregistered from
				// Java only once the implementor is empty across all three events.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor.__IsEmpty,
						v => RemoveAnnotationModificationListener (v),
						__h => __h.OnAnnotationsModifiedHandler -= value);
			}
		}
	}
}
