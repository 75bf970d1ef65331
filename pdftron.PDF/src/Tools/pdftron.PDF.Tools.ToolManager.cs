/*
 * Binds the Java ToolManager class to C# over JNI, with calls running both ways. Each public
 * virtual method packs its arguments into JniArgumentValue slots and calls the Java method of the
 * same name through _members, so C# callers reach the Java code. Each static Get…Handler and n_…
 * pair runs the other way. The Register attribute names the handler, the handler caches a delegate
 * to the n_ method, and a Java call of that method lands in n_. There n_ finds the managed peer
 * and calls the public virtual method, so a C# subclass override runs. Reference arguments stay
 * reachable with GC.KeepAlive, and Java strings made here are released with DeleteLocalRef after
 * each call.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {

#pragma warning disable 0169
		/// <summary>
		/// Connector for addPdfTextModificationListener, found by its name in the Register
		/// attribute below. It returns one delegate to the n_ method and caches it in a static
		/// field, so later lookups reuse the same instance instead of building a new wrapper. The
		/// marshal type _JniMarshal_PPL_V is the delegate shape: the JNI environment pointer, the
		/// Java this reference, one object reference, and a void return.
		/// </summary>
		static Delegate GetAddPdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_Handler ()
		{
			// The delegate is built only on the first request. While the static field holds it,
			// the delegate stays reachable for as long as native code may call it.
			if (cb_addPdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_ == null)
				cb_addPdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddPdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_);
			return cb_addPdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_;
		}

		/// <summary>
		/// Entry point for calls coming from Java. The three IntPtr values are raw JNI handles: the
		/// environment, the Java object the method was called on, and the listener argument.
		/// </summary>
		static void n_AddPdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			// DoNotTransfer is used because these references belong to the current JNI call frame.
			// The wrapper must not delete them, since Java still owns them after the call returns.
			// The trailing ! only silences the nullability warning and adds no check at run time.
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Kept nullable to match the managed signature, so a null listener from Java passes
			// through unchanged.
			global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener? listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a C# subclass that overrides AddPdfTextModificationListener gets
			// the call rather than this class.
			__this.AddPdfTextModificationListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='addPdfTextModificationListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.PdfTextModificationListener']]"
		[Register ("addPdfTextModificationListener", "(Lcom/pdftron/pdf/tools/ToolManager$PdfTextModificationListener;)V", "GetAddPdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_Handler")]
		public virtual unsafe void AddPdfTextModificationListener (global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener? listener)
		{
			// The id is the Java method name, a dot, then the JNI signature. It must match the
			// Register attribute exactly, or the method lookup on _members fails.
			const string __id = "addPdfTextModificationListener.(Lcom/pdftron/pdf/tools/ToolManager$PdfTextModificationListener;)V";
			try {
				// One stack slot per Java parameter, which is why the method is unsafe. The memory
				// lasts only until this method returns, which is long enough because the Java call
				// is synchronous.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener becomes IntPtr.Zero, which Java sees as null. The cast to
				// Java.Lang.Object throws InvalidCastException for a listener that implements the
				// interface without deriving from Java.Lang.Object, because only such objects
				// carry a JNI handle.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// In finally, so it also runs when the Java call throws. It keeps the listener
				// wrapper reachable until the call has finished, so its handle cannot be released
				// while Java is still using it.
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same connector pattern as above, for addToolChangedListener, with the same PPL_V shape.
		/// </summary>
		static Delegate GetAddToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_Handler ()
		{
			if (cb_addToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ == null)
				cb_addToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_);
			return cb_addToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_;
		}

		static void n_AddToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The parameter is declared non-nullable here, but ! adds no run-time check. If Java
			// passes null, the managed method still receives null.
			global::pdftron.PDF.Tools.ToolManager.IToolChangedListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolChangedListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the virtual AddToolChangedListener, so a C# override receives
			// listeners that Java code registers.
			__this.AddToolChangedListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='addToolChangedListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolChangedListener']]"
		[Register ("addToolChangedListener", "(Lcom/pdftron/pdf/tools/ToolManager$ToolChangedListener;)V", "GetAddToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_Handler")]
		public virtual unsafe void AddToolChangedListener (global::pdftron.PDF.Tools.ToolManager.IToolChangedListener listener)
		{
			// The signature string names the nested Java type with $
			// (ToolManager$ToolChangedListener), matching the JNI form of inner classes.
			const string __id = "addToolChangedListener.(Lcom/pdftron/pdf/tools/ToolManager$ToolChangedListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The parameter type is non-nullable, yet null is still tested for and forwarded
				// to Java as null rather than throwing here.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener alive across the Java call, as in the other add methods.
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for addToolCreatedListener. It takes the same ToolChangedListener type as
		/// AddToolChangedListener but has its own cached delegate field, so the two registrations
		/// never share a handler.
		/// </summary>
		static Delegate GetAddToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_Handler ()
		{
			if (cb_addToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ == null)
				cb_addToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_);
			return cb_addToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_;
		}

		/// <summary>
		/// Java-to-managed entry for addToolCreatedListener. It resolves this object and the
		/// listener without taking ownership of either reference.
		/// </summary>
		static void n_AddToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::pdftron.PDF.Tools.ToolManager.IToolChangedListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolChangedListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			// Routed to AddToolCreatedListener, not AddToolChangedListener, even though the
			// argument type is the same.
			__this.AddToolCreatedListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='addToolCreatedListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolChangedListener']]"
		[Register ("addToolCreatedListener", "(Lcom/pdftron/pdf/tools/ToolManager$ToolChangedListener;)V", "GetAddToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_Handler")]
		public virtual unsafe void AddToolCreatedListener (global::pdftron.PDF.Tools.ToolManager.IToolChangedListener listener)
		{
			// The id differs from the addToolChangedListener id only in the method name, and that
			// name is what selects the Java method.
			const string __id = "addToolCreatedListener.(Lcom/pdftron/pdf/tools/ToolManager$ToolChangedListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null or a Java-backed handle, as in the other listener methods.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for addToolManagerChangedListener, using the same lazy caching of a PPL_V
		/// delegate.
		/// </summary>
		static Delegate GetAddToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_Handler ()
		{
			if (cb_addToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_ == null)
				cb_addToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_);
			return cb_addToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_;
		}

		/// <summary>
		/// Java-to-managed entry. It looks up the managed ToolManager peer and the
		/// ToolManagerChangedListener wrapper for the incoming handles.
		/// </summary>
		static void n_AddToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			// Virtual dispatch lets a C# subclass see this registration.
			__this.AddToolManagerChangedListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='addToolManagerChangedListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolManagerChangedListener']]"
		[Register ("addToolManagerChangedListener", "(Lcom/pdftron/pdf/tools/ToolManager$ToolManagerChangedListener;)V", "GetAddToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_Handler")]
		public virtual unsafe void AddToolManagerChangedListener (global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener listener)
		{
			// Must stay in step with the Register attribute above, because a mismatch breaks the
			// method lookup at call time.
			const string __id = "addToolManagerChangedListener.(Lcom/pdftron/pdf/tools/ToolManager$ToolManagerChangedListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The listener's JNI handle, or IntPtr.Zero for null.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Runs even if the Java call throws.
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for addToolSetListener, built once and then reused.
		/// </summary>
		static Delegate GetAddToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_Handler ()
		{
			if (cb_addToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_ == null)
				cb_addToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_);
			return cb_addToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_;
		}

		/// <summary>
		/// Java-to-managed entry for addToolSetListener.
		/// </summary>
		static void n_AddToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::pdftron.PDF.Tools.ToolManager.IToolSetListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolSetListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			// Forwards the listener to the virtual managed method.
			__this.AddToolSetListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='addToolSetListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolSetListener']]"
		[Register ("addToolSetListener", "(Lcom/pdftron/pdf/tools/ToolManager$ToolSetListener;)V", "GetAddToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_Handler")]
		public virtual unsafe void AddToolSetListener (global::pdftron.PDF.Tools.ToolManager.IToolSetListener listener)
		{
			// Java name and JNI signature for addToolSetListener.
			const string __id = "addToolSetListener.(Lcom/pdftron/pdf/tools/ToolManager$ToolSetListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Dispatches to the Java method through the member table for this class.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for annotationCouldNotBeAdded, whose single argument is a java.lang.String and
		/// whose return is void.
		/// </summary>
		static Delegate GetAnnotationCouldNotBeAdded_Ljava_lang_String_Handler ()
		{
			if (cb_annotationCouldNotBeAdded_Ljava_lang_String_ == null)
				cb_annotationCouldNotBeAdded_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AnnotationCouldNotBeAdded_Ljava_lang_String_);
			return cb_annotationCouldNotBeAdded_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry. The message arrives as a jstring handle, not as a managed string.
		/// </summary>
		static void n_AnnotationCouldNotBeAdded_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_errorMessage)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString copies the Java string into a managed string. DoNotTransfer leaves the
			// jstring reference for Java to release.
			string? errorMessage = global::Android.Runtime.JNIEnv.GetString (native_errorMessage, JniHandleOwnership.DoNotTransfer);
			// The managed override receives the copied text, which may be null.
			__this.AnnotationCouldNotBeAdded (errorMessage);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='annotationCouldNotBeAdded' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("annotationCouldNotBeAdded", "(Ljava/lang/String;)V", "GetAnnotationCouldNotBeAdded_Ljava_lang_String_Handler")]
		public virtual unsafe void AnnotationCouldNotBeAdded (string? errorMessage)
		{
			// The signature takes one java.lang.String and returns void.
			const string __id = "annotationCouldNotBeAdded.(Ljava/lang/String;)V";
			// Creates a new JNI local reference holding the text. This method owns it and must
			// release it.
			IntPtr native_errorMessage = JNIEnv.NewString (errorMessage);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Strings are passed by their local reference handle, not through a
				// Java.Lang.Object wrapper, so no KeepAlive is needed for this argument.
				__args [0] = new JniArgumentValue (native_errorMessage);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference in finally, so it is released on both success and
				// exception. Without it, repeated calls from a long-running native frame would
				// keep piling up local references.
				JNIEnv.DeleteLocalRef (native_errorMessage);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for backToDefaultTool. PP_V means no Java parameters beyond this and a void
		/// return.
		/// </summary>
		static Delegate GetBackToDefaultToolHandler ()
		{
			if (cb_backToDefaultTool == null)
				cb_backToDefaultTool = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_BackToDefaultTool);
			return cb_backToDefaultTool;
		}

		/// <summary>
		/// Only the environment and this handle arrive, since the Java method takes no arguments.
		/// </summary>
		static void n_BackToDefaultTool (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual managed method, so a C# override can change what going back to the
			// default tool does.
			__this.BackToDefaultTool ();
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for canResumePdfDocWithoutReloading. The _Z suffix marks a boolean return.
		/// </summary>
		static Delegate GetCanResumePdfDocWithoutReloadingHandler ()
		{
			if (cb_canResumePdfDocWithoutReloading == null)
				cb_canResumePdfDocWithoutReloading = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CanResumePdfDocWithoutReloading);
			return cb_canResumePdfDocWithoutReloading;
		}

		/// <summary>
		/// The returned bool goes straight back to Java as a JNI boolean, with no reference
		/// handling needed.
		/// </summary>
		static bool n_CanResumePdfDocWithoutReloading (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The answer comes from the virtual managed method, so a C# override decides the value
			// Java sees.
			return __this.CanResumePdfDocWithoutReloading ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='backToDefaultTool' and count(parameter)=0]"
		[Register ("backToDefaultTool", "()V", "GetBackToDefaultToolHandler")]
		public virtual unsafe void BackToDefaultTool ()
		{
			// ()V means no parameters and a void return.
			const string __id = "backToDefaultTool.()V";
			// null takes the place of an argument array because the Java method has no parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='canResumePdfDocWithoutReloading' and count(parameter)=0]"
		[Register ("canResumePdfDocWithoutReloading", "()Z", "GetCanResumePdfDocWithoutReloadingHandler")]
		public virtual unsafe bool CanResumePdfDocWithoutReloading ()
		{
			// ()Z means no parameters and a boolean result.
			const string __id = "canResumePdfDocWithoutReloading.()Z";
			// The Java boolean result is returned directly as a C# bool.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for createDefaultTool. The _L suffix marks an object reference return.
		/// </summary>
		static Delegate GetCreateDefaultToolHandler ()
		{
			if (cb_createDefaultTool == null)
				cb_createDefaultTool = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CreateDefaultTool);
			return cb_createDefaultTool;
		}

		/// <summary>
		/// Returns an IntPtr because Java expects a JNI object reference, not a managed object.
		/// </summary>
		static IntPtr n_CreateDefaultTool (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle hands Java a new local reference to the Pan that the managed method
			// returns. Java's call frame then owns that reference.
			return JNIEnv.ToLocalJniHandle (__this.CreateDefaultTool ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='createDefaultTool' and count(parameter)=0]"
		[Register ("createDefaultTool", "()Lcom/pdftron/pdf/tools/Pan;", "GetCreateDefaultToolHandler")]
		public virtual unsafe global::pdftron.PDF.Tools.Pan? CreateDefaultTool ()
		{
			// The declared Java return type is com/pdftron/pdf/tools/Pan, so the result is wrapped
			// as Pan.
			const string __id = "createDefaultTool.()Lcom/pdftron/pdf/tools/Pan;";
			// __rm holds the JNI reference to the object returned by the Java call.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// TransferLocalRef gives the wrapper ownership of the local reference from the call,
			// so nothing else here deletes it.
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Pan> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the two-argument createTool. PPLL_L means two object parameters and an
		/// object return.
		/// </summary>
		static Delegate GetCreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Handler ()
		{
			if (cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_ == null)
				cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_);
			return cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_;
		}

		/// <summary>
		/// Java-to-managed entry. newTool and currentTool are raw handles that are resolved to
		/// managed wrappers below.
		/// </summary>
		static IntPtr n_CreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_ (IntPtr jnienv, IntPtr native__this, IntPtr native_newTool, IntPtr native_currentTool)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Resolved as nullable, so Java may pass null for the requested tool mode.
			global::pdftron.PDF.Tools.ToolManager.IToolModeBase? newTool = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (native_newTool, JniHandleOwnership.DoNotTransfer);
			// The current tool may also be null, and it is passed on as is.
			global::pdftron.PDF.Tools.ToolManager.ITool? currentTool = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (native_currentTool, JniHandleOwnership.DoNotTransfer);
			// The tool built by the managed CreateTool, which may be overridden, is turned back
			// into a local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.CreateTool (newTool, currentTool));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='createTool' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolModeBase'] and parameter[2][@type='com.pdftron.pdf.tools.ToolManager.Tool']]"
		[Register ("createTool", "(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;Lcom/pdftron/pdf/tools/ToolManager$Tool;)Lcom/pdftron/pdf/tools/ToolManager$Tool;", "GetCreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Handler")]
		public virtual unsafe global::pdftron.PDF.Tools.ToolManager.ITool? CreateTool (global::pdftron.PDF.Tools.ToolManager.IToolModeBase? newTool, global::pdftron.PDF.Tools.ToolManager.ITool? currentTool)
		{
			// The id lists both parameter types and the ToolManager$Tool return type. All three
			// overloads share the name createTool, so the signature alone tells them apart.
			const string __id = "createTool.(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;Lcom/pdftron/pdf/tools/ToolManager$Tool;)Lcom/pdftron/pdf/tools/ToolManager$Tool;";
			try {
				// Two slots, filled in the order the signature lists the parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((newTool == null) ? IntPtr.Zero : ((global::Java.Lang.Object) newTool).Handle);
				// Slot order matters: swapping slots 0 and 1 would hand Java the arguments in the
				// wrong positions.
				__args [1] = new JniArgumentValue ((currentTool == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currentTool).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Tool reference is adopted by its wrapper through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both wrappers stay alive until Java returns, covering the handles placed in the
				// two slots.
				global::System.GC.KeepAlive (newTool);
				global::System.GC.KeepAlive (currentTool);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the createTool overload that adds an android.os.Bundle, shaped PPLLL_L
		/// with three object parameters.
		/// </summary>
		static Delegate GetCreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Landroid_os_Bundle_Handler ()
		{
			if (cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Landroid_os_Bundle_ == null)
				cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_CreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Landroid_os_Bundle_);
			return cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Java-to-managed entry for the Bundle overload, with three object handles.
		/// </summary>
		static IntPtr n_CreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_newTool, IntPtr native_currentTool, IntPtr native_bundle)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::pdftron.PDF.Tools.ToolManager.IToolModeBase? newTool = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (native_newTool, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.ITool? currentTool = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (native_currentTool, JniHandleOwnership.DoNotTransfer);
			// The Bundle is resolved like the other references and may be null.
			global::Android.OS.Bundle? bundle = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_bundle, JniHandleOwnership.DoNotTransfer);
			// Calls the three-argument managed CreateTool that takes a Bundle, not the bool
			// overload.
			return JNIEnv.ToLocalJniHandle (__this.CreateTool (newTool, currentTool, bundle));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='createTool' and count(parameter)=3 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolModeBase'] and parameter[2][@type='com.pdftron.pdf.tools.ToolManager.Tool'] and parameter[3][@type='android.os.Bundle']]"
		[Register ("createTool", "(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;Lcom/pdftron/pdf/tools/ToolManager$Tool;Landroid/os/Bundle;)Lcom/pdftron/pdf/tools/ToolManager$Tool;", "GetCreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Landroid_os_Bundle_Handler")]
		public virtual unsafe global::pdftron.PDF.Tools.ToolManager.ITool? CreateTool (global::pdftron.PDF.Tools.ToolManager.IToolModeBase? newTool, global::pdftron.PDF.Tools.ToolManager.ITool? currentTool, global::Android.OS.Bundle? bundle)
		{
			// Differs from the other three-argument createTool only in its third parameter,
			// Landroid/os/Bundle; rather than Z.
			const string __id = "createTool.(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;Lcom/pdftron/pdf/tools/ToolManager$Tool;Landroid/os/Bundle;)Lcom/pdftron/pdf/tools/ToolManager$Tool;";
			try {
				// Three slots for three object parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((newTool == null) ? IntPtr.Zero : ((global::Java.Lang.Object) newTool).Handle);
				__args [1] = new JniArgumentValue ((currentTool == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currentTool).Handle);
				// A null Bundle is sent as a Java null.
				__args [2] = new JniArgumentValue ((bundle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bundle).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result is wrapped as ITool and owns the returned local reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (newTool);
				global::System.GC.KeepAlive (currentTool);
				// All three reference arguments are kept reachable until the call ends.
				global::System.GC.KeepAlive (bundle);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the createTool overload whose third parameter is a Java boolean. In
		/// PPLLZ_L, Z marks that parameter.
		/// </summary>
		static Delegate GetCreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_ZHandler ()
		{
			if (cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Z == null)
				cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_L) n_CreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Z);
			return cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Z;
		}

		/// <summary>
		/// showPreset arrives as a C# bool already, so it needs no object lookup, unlike the two
		/// handle arguments.
		/// </summary>
		static IntPtr n_CreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_newTool, IntPtr native_currentTool, bool showPreset)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::pdftron.PDF.Tools.ToolManager.IToolModeBase? newTool = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (native_newTool, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.ITool? currentTool = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (native_currentTool, JniHandleOwnership.DoNotTransfer);
			// The bool overload of the managed CreateTool is chosen by the type of showPreset.
			return JNIEnv.ToLocalJniHandle (__this.CreateTool (newTool, currentTool, showPreset));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='createTool' and count(parameter)=3 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolModeBase'] and parameter[2][@type='com.pdftron.pdf.tools.ToolManager.Tool'] and parameter[3][@type='boolean']]"
		[Register ("createTool", "(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;Lcom/pdftron/pdf/tools/ToolManager$Tool;Z)Lcom/pdftron/pdf/tools/ToolManager$Tool;", "GetCreateTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Tools.ToolManager.ITool? CreateTool (global::pdftron.PDF.Tools.ToolManager.IToolModeBase? newTool, global::pdftron.PDF.Tools.ToolManager.ITool? currentTool, bool showPreset)
		{
			// The id ends in Z)…, which selects the boolean overload on the Java side.
			const string __id = "createTool.(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;Lcom/pdftron/pdf/tools/ToolManager$Tool;Z)Lcom/pdftron/pdf/tools/ToolManager$Tool;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((newTool == null) ? IntPtr.Zero : ((global::Java.Lang.Object) newTool).Handle);
				__args [1] = new JniArgumentValue ((currentTool == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currentTool).Handle);
				// A boolean is passed by value in its slot. It has no handle, so only the two
				// object arguments need KeepAlive below.
				__args [2] = new JniArgumentValue (showPreset);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Tool is adopted through TransferLocalRef, as in the other
				// createTool overloads.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only newTool and currentTool are kept alive, because showPreset is a value.
				global::System.GC.KeepAlive (newTool);
				global::System.GC.KeepAlive (currentTool);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for defineTranslateSelected, taking a String, a RectF and a boxed Boolean and
		/// returning void.
		/// </summary>
		static Delegate GetDefineTranslateSelected_Ljava_lang_String_Landroid_graphics_RectF_Ljava_lang_Boolean_Handler ()
		{
			if (cb_defineTranslateSelected_Ljava_lang_String_Landroid_graphics_RectF_Ljava_lang_Boolean_ == null)
				cb_defineTranslateSelected_Ljava_lang_String_Landroid_graphics_RectF_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_DefineTranslateSelected_Ljava_lang_String_Landroid_graphics_RectF_Ljava_lang_Boolean_);
			return cb_defineTranslateSelected_Ljava_lang_String_Landroid_graphics_RectF_Ljava_lang_Boolean_;
		}

		/// <summary>
		/// The three arguments arrive as object handles, including the boolean, because Java
		/// declares it as java.lang.Boolean and not as the primitive.
		/// </summary>
		static void n_DefineTranslateSelected_Ljava_lang_String_Landroid_graphics_RectF_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_text, IntPtr native_anchor, IntPtr native_isDefine)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The text is copied into a managed string and may be null.
			string? text = global::Android.Runtime.JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			// The anchor rectangle is wrapped as an Android.Graphics.RectF without taking
			// ownership of the reference.
			global::Android.Graphics.RectF? anchor = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_anchor, JniHandleOwnership.DoNotTransfer);
			// A boxed Java Boolean, so there are three states: true, false, or null.
			global::Java.Lang.Boolean? isDefine = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_isDefine, JniHandleOwnership.DoNotTransfer);
			// Passes all three values, nulls included, to the virtual managed method.
			__this.DefineTranslateSelected (text, anchor, isDefine);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='defineTranslateSelected' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.graphics.RectF'] and parameter[3][@type='java.lang.Boolean']]"
		[Register ("defineTranslateSelected", "(Ljava/lang/String;Landroid/graphics/RectF;Ljava/lang/Boolean;)V", "GetDefineTranslateSelected_Ljava_lang_String_Landroid_graphics_RectF_Ljava_lang_Boolean_Handler")]
		public virtual unsafe void DefineTranslateSelected (string? text, global::Android.Graphics.RectF? anchor, global::Java.Lang.Boolean? isDefine)
		{
			// The JNI signature uses Ljava/lang/Boolean; for the boxed type, which is why isDefine
			// is a Java.Lang.Boolean rather than a bool.
			const string __id = "defineTranslateSelected.(Ljava/lang/String;Landroid/graphics/RectF;Ljava/lang/Boolean;)V";
			// A new local reference for the text, released in finally below.
			IntPtr native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_text);
				__args [1] = new JniArgumentValue ((anchor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) anchor).Handle);
				// A null isDefine goes to Java as null, which is a third state distinct from
				// Boolean false.
				__args [2] = new JniArgumentValue ((isDefine == null) ? IntPtr.Zero : ((global::Java.Lang.Object) isDefine).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the local string reference created above, on both normal and
				// exceptional exit.
				JNIEnv.DeleteLocalRef (native_text);
				// The anchor wrapper stays reachable until the Java call has returned.
				global::System.GC.KeepAlive (anchor);
				// The isDefine wrapper likewise stays alive across the call.
				global::System.GC.KeepAlive (isDefine);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for deselectAll. PP_V means no parameters and a void return, and the delegate
		/// is created on first request.
		/// </summary>
		static Delegate GetDeselectAllHandler ()
		{
			// Checked before creating, so the first request builds the delegate and later ones
			// reuse it.
			if (cb_deselectAll == null)
				cb_deselectAll = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DeselectAll);
			// Returns the cached delegate to the runtime, which binds it to the Java native
			// method.
			return cb_deselectAll;
		}
#pragma warning restore 0169
	}
}
#pragma warning restore 1591
