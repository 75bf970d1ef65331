/*
 * Exposes a set of the Java ToolManager's settings and state flags as managed properties, and lets
 * Java call back into managed overrides of them. Each managed getter or setter builds a JNI method
 * id string of the form "name.signature", calls the Java method virtually through _members, and
 * converts the result or argument between a JNI handle and a managed value. In the other
 * direction, each static Get…Handler method is named in a Register attribute and creates the
 * delegate that the runtime binds to the Java method. That delegate enters the matching n_…
 * method, which finds the managed peer for the Java object and reads or writes the same managed
 * property. Because these properties are virtual, a managed subclass override is reached both from
 * managed code and from Java.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools
{
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, pdftronprivate.PDF.PDFViewCtrl.IToolManager {
#pragma warning disable 0169
		/// <summary>
		/// Connector for getDisabledToolModes. It creates the JNI delegate around
		/// n_GetDisabledToolModes the first time it is asked for and caches it, so each later
		/// request returns the same delegate instance.
		/// </summary>
		static Delegate GetGetDisabledToolModesHandler ()
		{
			// The null check makes creation lazy. A race between two threads can at most build two
			// equal delegates, and the last one written is kept.
			if (cb_getDisabledToolModes == null)
				cb_getDisabledToolModes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDisabledToolModes);
			return cb_getDisabledToolModes;
		}

		/// <summary>
		/// Entry point that Java calls. jnienv is the calling thread's JNI environment and
		/// native__this is the Java object the call was made on.
		/// </summary>
		static IntPtr n_GetDisabledToolModes (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the caller still owns the incoming reference. The
			// lookup returns the managed peer, so a subclass override of DisabledToolModes is the
			// code that runs.
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the managed collection as a java.util.Set and returns a new local reference.
			// Java owns that reference once the native call returns.
			return JavaSet<global::pdftron.PDF.Tools.ToolManager.ToolMode>.ToLocalJniHandle (__this.DisabledToolModes);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only view of the tool modes that Java reports as disabled. Every read calls into
		/// Java again and wraps a new result, so the value is not cached on the managed side.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::pdftron.PDF.Tools.ToolManager.ToolMode> DisabledToolModes {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='getDisabledToolModes' and count(parameter)=0]"
			[Register ("getDisabledToolModes", "()Ljava/util/Set;", "GetGetDisabledToolModesHandler")]
			get {
				// The id joins the Java method name and its JNI signature. "()Ljava/util/Set;"
				// means no arguments and a Set result, and _members uses the id to look up and
				// cache the method.
				const string __id = "getDisabledToolModes.()Ljava/util/Set;";
				
				// A null argument pointer is passed because the Java method takes no parameters.
				// The call is virtual, so a Java subclass override is the one that runs.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, which
				// releases it, so this getter leaks no JNI local reference.
				return JavaSet<global::pdftron.PDF.Tools.ToolManager.ToolMode>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the isDoubleTapToZoom override. It caches a delegate whose signature takes
		/// the environment and object handles and returns a bool.
		/// </summary>
		static Delegate GetIsDoubleTapToZoomHandler ()
		{
			if (cb_isDoubleTapToZoom == null)
				cb_isDoubleTapToZoom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDoubleTapToZoom);
			return cb_isDoubleTapToZoom;
		}

		/// <summary>
		/// Java calls this when it invokes isDoubleTapToZoom on an object whose managed class
		/// overrides DoubleTapToZoom. It returns whatever that override yields.
		/// </summary>
		static bool n_IsDoubleTapToZoom (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DoubleTapToZoom;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setDoubleTapToZoom. The _Z suffix follows the JNI code for a single
		/// boolean parameter, and the cached delegate is an Action because the Java method returns
		/// void.
		/// </summary>
		static Delegate GetSetDoubleTapToZoom_ZHandler ()
		{
			if (cb_setDoubleTapToZoom_Z == null)
				cb_setDoubleTapToZoom_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDoubleTapToZoom_Z);
			return cb_setDoubleTapToZoom_Z;
		}

		/// <summary>
		/// Receives the new flag from Java and assigns it through the managed property setter, so a
		/// managed override sees the value Java passed.
		/// </summary>
		static void n_SetDoubleTapToZoom_Z (IntPtr jnienv, IntPtr native__this, bool doubleTapToZoom)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DoubleTapToZoom = doubleTapToZoom;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write flag stored on the Java side. The getter maps to isDoubleTapToZoom and the
		/// setter to setDoubleTapToZoom, and neither keeps a managed copy.
		/// </summary>
		public virtual unsafe bool DoubleTapToZoom {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isDoubleTapToZoom' and count(parameter)=0]"
			[Register ("isDoubleTapToZoom", "()Z", "GetIsDoubleTapToZoomHandler")]
			get {
				const string __id = "isDoubleTapToZoom.()Z";
				
				// The result comes straight from the Java boolean return value, so no handle
				// conversion or release is needed.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='setDoubleTapToZoom' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setDoubleTapToZoom", "(Z)V", "GetSetDoubleTapToZoom_ZHandler")]
			set {
				const string __id = "setDoubleTapToZoom.(Z)V";
				// The argument array is stack-allocated with room for exactly one entry, to match
				// the one parameter in "(Z)V". This is why the accessor is unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A bool is passed by value as a JNI boolean, so nothing needs to be kept alive
				// after the call, unlike the object-typed setters below.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getEdgeEffectListener. It caches a delegate that returns a raw object
		/// handle (IntPtr) to Java.
		/// </summary>
		static Delegate GetGetEdgeEffectListenerHandler ()
		{
			if (cb_getEdgeEffectListener == null)
				cb_getEdgeEffectListener = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEdgeEffectListener);
			return cb_getEdgeEffectListener;
		}

		/// <summary>
		/// Java reaches this when a managed override supplies the listener. The managed listener
		/// object is turned back into a Java reference for the caller.
		/// </summary>
		static IntPtr n_GetEdgeEffectListener (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a new local reference to the listener's Java peer, which Java
			// receives as the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.EdgeEffectListener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setEdgeEffectListener. The long suffix spells out the JNI parameter type
		/// so that this handler cannot clash with other overloads.
		/// </summary>
		static Delegate GetSetEdgeEffectListener_Lcom_pdftron_pdf_tools_ToolManager_EdgeEffectListener_Handler ()
		{
			if (cb_setEdgeEffectListener_Lcom_pdftron_pdf_tools_ToolManager_EdgeEffectListener_ == null)
				cb_setEdgeEffectListener_Lcom_pdftron_pdf_tools_ToolManager_EdgeEffectListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEdgeEffectListener_Lcom_pdftron_pdf_tools_ToolManager_EdgeEffectListener_);
			return cb_setEdgeEffectListener_Lcom_pdftron_pdf_tools_ToolManager_EdgeEffectListener_;
		}

		/// <summary>
		/// Turns the Java listener handle into a managed IEdgeEffectListener and stores it through
		/// the managed setter.
		/// </summary>
		static void n_SetEdgeEffectListener_Lcom_pdftron_pdf_tools_ToolManager_EdgeEffectListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_edgeEffectListner)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject finds or creates the managed wrapper for the listener reference.
			// DoNotTransfer again leaves ownership of the incoming handle with Java.
			global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener edgeEffectListner = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener> (native_edgeEffectListner, JniHandleOwnership.DoNotTransfer);
			__this.EdgeEffectListener = edgeEffectListner;
		}
#pragma warning restore 0169

		/// <summary>
		/// Listener held by the Java ToolManager. Setting it replaces the Java-side listener with
		/// the Java peer of the given managed object, or clears it when the value is null.
		/// </summary>
		public virtual unsafe global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener EdgeEffectListener {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='getEdgeEffectListener' and count(parameter)=0]"
			[Register ("getEdgeEffectListener", "()Lcom/pdftron/pdf/tools/ToolManager$EdgeEffectListener;", "GetGetEdgeEffectListenerHandler")]
			get {
				const string __id = "getEdgeEffectListener.()Lcom/pdftron/pdf/tools/ToolManager$EdgeEffectListener;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned reference is wrapped as IEdgeEffectListener and handed over with
				// TransferLocalRef. A null Java result gives a null managed value.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='setEdgeEffectListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.EdgeEffectListener']]"
			[Register ("setEdgeEffectListener", "(Lcom/pdftron/pdf/tools/ToolManager$EdgeEffectListener;)V", "GetSetEdgeEffectListener_Lcom_pdftron_pdf_tools_ToolManager_EdgeEffectListener_Handler")]
			set {
				const string __id = "setEdgeEffectListener.(Lcom/pdftron/pdf/tools/ToolManager$EdgeEffectListener;)V";
				// try/finally makes sure the KeepAlive below runs even if the Java call throws.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The listener is cast to Java.Lang.Object to reach its JNI Handle, so the
					// value must be a Java-bound object. A null listener is sent to Java as a null
					// reference (IntPtr.Zero).
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed wrapper reachable until the Java call has returned, so the
					// handle passed in the argument stays valid for the whole call.
					GC.KeepAlive (value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isEditFreeTextOnTap. It caches the bool-returning delegate used when Java
		/// calls a managed override.
		/// </summary>
		static Delegate GetIsEditFreeTextOnTapHandler ()
		{
			if (cb_isEditFreeTextOnTap == null)
				cb_isEditFreeTextOnTap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEditFreeTextOnTap);
			return cb_isEditFreeTextOnTap;
		}

		/// <summary>
		/// Reads EditFreeTextOnTap from the managed peer so that Java gets the value of any managed
		/// override.
		/// </summary>
		static bool n_IsEditFreeTextOnTap (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EditFreeTextOnTap;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setEditFreeTextOnTap. The cached delegate takes a single boolean and
		/// returns nothing.
		/// </summary>
		static Delegate GetSetEditFreeTextOnTap_ZHandler ()
		{
			if (cb_setEditFreeTextOnTap_Z == null)
				cb_setEditFreeTextOnTap_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEditFreeTextOnTap_Z);
			return cb_setEditFreeTextOnTap_Z;
		}

		/// <summary>
		/// Passes the boolean from Java into the managed setter on the peer object.
		/// </summary>
		static void n_SetEditFreeTextOnTap_Z (IntPtr jnienv, IntPtr native__this, bool editFreeTextOnTap)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EditFreeTextOnTap = editFreeTextOnTap;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write flag backed by isEditFreeTextOnTap and setEditFreeTextOnTap. Like
		/// DoubleTapToZoom, each get and set is a direct JNI call with no managed cache.
		/// </summary>
		public virtual unsafe bool EditFreeTextOnTap {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isEditFreeTextOnTap' and count(parameter)=0]"
			[Register ("isEditFreeTextOnTap", "()Z", "GetIsEditFreeTextOnTapHandler")]
			get {
				const string __id = "isEditFreeTextOnTap.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='setEditFreeTextOnTap' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setEditFreeTextOnTap", "(Z)V", "GetSetEditFreeTextOnTap_ZHandler")]
			set {
				const string __id = "setEditFreeTextOnTap.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getEraserType. Its delegate returns the eraser type as an object handle,
		/// because the type is a Java object and not a primitive.
		/// </summary>
		static Delegate GetGetEraserTypeHandler ()
		{
			if (cb_getEraserType == null)
				cb_getEraserType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEraserType);
			return cb_getEraserType;
		}

		/// <summary>
		/// Java calls this to get the eraser type from a managed override. The result is converted
		/// to a local reference for Java.
		/// </summary>
		static IntPtr n_GetEraserType (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle yields a new local reference that Java takes as the return value.
			return JNIEnv.ToLocalJniHandle (__this.EraserType);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setEraserType. It caches the delegate that accepts one Eraser.EraserType
		/// handle.
		/// </summary>
		static Delegate GetSetEraserType_Lcom_pdftron_pdf_tools_Eraser_EraserType_Handler ()
		{
			if (cb_setEraserType_Lcom_pdftron_pdf_tools_Eraser_EraserType_ == null)
				cb_setEraserType_Lcom_pdftron_pdf_tools_Eraser_EraserType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEraserType_Lcom_pdftron_pdf_tools_Eraser_EraserType_);
			return cb_setEraserType_Lcom_pdftron_pdf_tools_Eraser_EraserType_;
		}

		/// <summary>
		/// Wraps the incoming Java EraserType handle and assigns it through the managed property.
		/// </summary>
		static void n_SetEraserType_Lcom_pdftron_pdf_tools_Eraser_EraserType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_type)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed EraserType value comes from GetObject on the Java reference. The caller
			// keeps ownership of that handle.
			global::pdftron.PDF.Tools.Eraser.EraserType type = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Eraser.EraserType> (native_type, JniHandleOwnership.DoNotTransfer);
			__this.EraserType = type;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='getEraserType' and count(parameter)=0]"
		public virtual unsafe global::pdftron.PDF.Tools.Eraser.EraserType EraserType {
			// Getter of the EraserType property, bound to getEraserType. The value lives in Java
			// and is wrapped again on each read.
			[Register ("getEraserType", "()Lcom/pdftron/pdf/tools/Eraser$EraserType;", "GetGetEraserTypeHandler")]
			get {
				// The id's signature "()Lcom/pdftron/pdf/tools/Eraser$EraserType;" names the
				// nested Java type with a $ separator, as JNI requires.
				const string __id = "getEraserType.()Lcom/pdftron/pdf/tools/Eraser$EraserType;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef means the wrapper takes over and releases the local reference
				// that Java returned.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Eraser.EraserType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='setEraserType' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.Eraser.EraserType']]"
			[Register ("setEraserType", "(Lcom/pdftron/pdf/tools/Eraser$EraserType;)V", "GetSetEraserType_Lcom_pdftron_pdf_tools_Eraser_EraserType_Handler")]
			set {
				const string __id = "setEraserType.(Lcom/pdftron/pdf/tools/Eraser$EraserType;)V";
				// The finally block guards GC.KeepAlive, as in the listener setter.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent as a null reference. Otherwise the value's Java handle
					// is passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Stops the collector from finalizing the wrapper, and with it the handle,
					// before setEraserType returns.
					global::System.GC.KeepAlive (value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getFreeTextCacheFileName. Its delegate returns a Java string handle.
		/// </summary>
		static Delegate GetGetFreeTextCacheFileNameHandler ()
		{
			if (cb_getFreeTextCacheFileName == null)
				cb_getFreeTextCacheFileName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFreeTextCacheFileName);
			return cb_getFreeTextCacheFileName;
		}

		/// <summary>
		/// Java reaches this for a managed override. The managed string is copied into a new Java
		/// string.
		/// </summary>
		static IntPtr n_GetFreeTextCacheFileName (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewString allocates a java.lang.String from the managed string and returns a
			// local reference to it.
			return JNIEnv.NewString (__this.FreeTextCacheFileName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only name that Java reports for the free-text cache. Each read converts the Java
		/// string into a managed string.
		/// </summary>
		public virtual unsafe string FreeTextCacheFileName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='getFreeTextCacheFileName' and count(parameter)=0]"
			[Register ("getFreeTextCacheFileName", "()Ljava/lang/String;", "GetGetFreeTextCacheFileNameHandler")]
			get {
				const string __id = "getFreeTextCacheFileName.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// JNIEnv.GetString copies the Java characters into a managed string and takes
				// ownership of the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getFreeTextFonts. The delegate returns a Set handle built from the managed
		/// collection.
		/// </summary>
		static Delegate GetGetFreeTextFontsHandler ()
		{
			if (cb_getFreeTextFonts == null)
				cb_getFreeTextFonts = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFreeTextFonts);
			return cb_getFreeTextFonts;
		}

		/// <summary>
		/// Returns the managed FreeTextFonts collection to Java as a java.util.Set.
		/// </summary>
		static IntPtr n_GetFreeTextFonts (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle wraps the collection as a Java Set and gives back a new local
			// reference, which Java owns.
			return JavaSet<string>.ToLocalJniHandle (__this.FreeTextFonts);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setFreeTextFonts. The suffix encodes a java.util.Set parameter.
		/// </summary>
		static Delegate GetSetFreeTextFonts_Ljava_util_Set_Handler ()
		{
			if (cb_setFreeTextFonts_Ljava_util_Set_ == null)
				cb_setFreeTextFonts_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFreeTextFonts_Ljava_util_Set_);
			return cb_setFreeTextFonts_Ljava_util_Set_;
		}

		/// <summary>
		/// Wraps the Java Set as a managed ICollection&lt;string&gt; and stores it through the
		/// managed setter.
		/// </summary>
		static void n_SetFreeTextFonts_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_freeTextFonts)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer because the Set reference still belongs to the Java caller. The
			// managed collection is a view over that Java Set.
			global::System.Collections.Generic.ICollection<string> freeTextFonts = JavaSet<string>.FromJniHandle (native_freeTextFonts, JniHandleOwnership.DoNotTransfer);
			__this.FreeTextFonts = freeTextFonts;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='getFreeTextFonts' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.ICollection<string> FreeTextFonts {
			// Getter of FreeTextFonts. It maps to getFreeTextFonts and returns the Java Set as an
			// ICollection<string>.
			[Register ("getFreeTextFonts", "()Ljava/util/Set;", "GetGetFreeTextFontsHandler")]
			get {
				const string __id = "getFreeTextFonts.()Ljava/util/Set;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned Set is wrapped with TransferLocalRef, so the local reference Java
				// returned is released by the wrapper.
				return JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='setFreeTextFonts' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
			[Register ("setFreeTextFonts", "(Ljava/util/Set;)V", "GetSetFreeTextFonts_Ljava_util_Set_Handler")]
			set {
				const string __id = "setFreeTextFonts.(Ljava/util/Set;)V";
				// The managed collection is converted to a Java Set before the call. This step
				// creates a local reference that this method owns.
				IntPtr native_value = JavaSet<string>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The converted Set handle is the single argument that "(Ljava/util/Set;)V"
					// expects.
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Frees the local reference made above. Without this, repeated sets in one
					// native frame would fill up the JNI local reference table.
					JNIEnv.DeleteLocalRef (native_value);
					// Keeps the managed collection alive until the reference made from it has been
					// used and freed.
					GC.KeepAlive (value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for hasAnnotToolbarPrecedence. It caches a bool-returning delegate for managed
		/// overrides of the read-only flag.
		/// </summary>
		static Delegate GetHasAnnotToolbarPrecedenceHandler ()
		{
			if (cb_hasAnnotToolbarPrecedence == null)
				cb_hasAnnotToolbarPrecedence = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasAnnotToolbarPrecedence);
			return cb_hasAnnotToolbarPrecedence;
		}

		static bool n_HasAnnotToolbarPrecedence (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasAnnotToolbarPrecedence;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only flag that is queried from Java on every access. There is no setter, so only
		/// Java-side logic changes it.
		/// </summary>
		public virtual unsafe bool HasAnnotToolbarPrecedence {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='hasAnnotToolbarPrecedence' and count(parameter)=0]"
			[Register ("hasAnnotToolbarPrecedence", "()Z", "GetHasAnnotToolbarPrecedenceHandler")]
			get {
				const string __id = "hasAnnotToolbarPrecedence.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for hasCurrentActivity. It follows the same lazy, cached delegate pattern as
		/// the other boolean getters.
		/// </summary>
		static Delegate GetHasCurrentActivityHandler ()
		{
			if (cb_hasCurrentActivity == null)
				cb_hasCurrentActivity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasCurrentActivity);
			return cb_hasCurrentActivity;
		}

		static bool n_HasCurrentActivity (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasCurrentActivity;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only flag reporting whether Java currently has an activity. It is re-read over JNI
		/// on each access, so the result can differ between calls.
		/// </summary>
		public virtual unsafe bool HasCurrentActivity {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='hasCurrentActivity' and count(parameter)=0]"
			[Register ("hasCurrentActivity", "()Z", "GetHasCurrentActivityHandler")]
			get {
				const string __id = "hasCurrentActivity.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isInkSmoothingEnabled. It caches the bool delegate for managed overrides.
		/// </summary>
		static Delegate GetIsInkSmoothingEnabledHandler ()
		{
			if (cb_isInkSmoothingEnabled == null)
				cb_isInkSmoothingEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInkSmoothingEnabled);
			return cb_isInkSmoothingEnabled;
		}

		static bool n_IsInkSmoothingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InkSmoothingEnabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setInkSmoothingEnabled. The cached delegate takes one boolean.
		/// </summary>
		static Delegate GetSetInkSmoothingEnabled_ZHandler ()
		{
			if (cb_setInkSmoothingEnabled_Z == null)
				cb_setInkSmoothingEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetInkSmoothingEnabled_Z);
			return cb_setInkSmoothingEnabled_Z;
		}

		/// <summary>
		/// Forwards the enable flag from Java to the managed InkSmoothingEnabled setter.
		/// </summary>
		static void n_SetInkSmoothingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enable)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.InkSmoothingEnabled = enable;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write ink smoothing switch stored in Java. Setting the value calls
		/// setInkSmoothingEnabled at once, and reading it calls isInkSmoothingEnabled.
		/// </summary>
		public virtual unsafe bool InkSmoothingEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isInkSmoothingEnabled' and count(parameter)=0]"
			[Register ("isInkSmoothingEnabled", "()Z", "GetIsInkSmoothingEnabledHandler")]
			get {
				const string __id = "isInkSmoothingEnabled.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='setInkSmoothingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setInkSmoothingEnabled", "(Z)V", "GetSetInkSmoothingEnabled_ZHandler")]
			set {
				const string __id = "setInkSmoothingEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isCreatingAnnotation. Only the getter direction exists for this state
		/// flag.
		/// </summary>
		static Delegate GetIsCreatingAnnotationHandler ()
		{
			if (cb_isCreatingAnnotation == null)
				cb_isCreatingAnnotation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCreatingAnnotation);
			return cb_isCreatingAnnotation;
		}

		static bool n_IsCreatingAnnotation (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCreatingAnnotation;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only state flag that Java reports while an annotation is being created. Because it
		/// is fetched live, it reflects the Java state at the moment of the call.
		/// </summary>
		public virtual unsafe bool IsCreatingAnnotation {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isCreatingAnnotation' and count(parameter)=0]"
			[Register ("isCreatingAnnotation", "()Z", "GetIsCreatingAnnotationHandler")]
			get {
				const string __id = "isCreatingAnnotation.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isOpenEditToolbarFromPan. It caches the bool delegate.
		/// </summary>
		static Delegate GetIsOpenEditToolbarFromPanHandler ()
		{
			if (cb_isOpenEditToolbarFromPan == null)
				cb_isOpenEditToolbarFromPan = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOpenEditToolbarFromPan);
			return cb_isOpenEditToolbarFromPan;
		}

		static bool n_IsOpenEditToolbarFromPan (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsOpenEditToolbarFromPan;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only flag read through isOpenEditToolbarFromPan. The managed side cannot change it
		/// through this property.
		/// </summary>
		public virtual unsafe bool IsOpenEditToolbarFromPan {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isOpenEditToolbarFromPan' and count(parameter)=0]"
			[Register ("isOpenEditToolbarFromPan", "()Z", "GetIsOpenEditToolbarFromPanHandler")]
			get {
				const string __id = "isOpenEditToolbarFromPan.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isPaused. It caches the delegate used when Java calls a managed override
		/// of IsPaused.
		/// </summary>
		static Delegate GetIsPausedHandler ()
		{
			if (cb_isPaused == null)
				cb_isPaused = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPaused);
			return cb_isPaused;
		}

		static bool n_IsPaused (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPaused;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only paused state from the Java ToolManager, fetched again each time it is read.
		/// </summary>
		public virtual unsafe bool IsPaused {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isPaused' and count(parameter)=0]"
			[Register ("isPaused", "()Z", "GetIsPausedHandler")]
			get {
				const string __id = "isPaused.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isQuickMenuDisabled. It caches a bool-returning delegate.
		/// </summary>
		static Delegate GetIsQuickMenuDisabledHandler ()
		{
			if (cb_isQuickMenuDisabled == null)
				cb_isQuickMenuDisabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsQuickMenuDisabled);
			return cb_isQuickMenuDisabled;
		}

		static bool n_IsQuickMenuDisabled (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsQuickMenuDisabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only flag from isQuickMenuDisabled. A managed subclass can override it, and Java
		/// then sees the override through n_IsQuickMenuDisabled.
		/// </summary>
		public virtual unsafe bool IsQuickMenuDisabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isQuickMenuDisabled' and count(parameter)=0]"
			[Register ("isQuickMenuDisabled", "()Z", "GetIsQuickMenuDisabledHandler")]
			get {
				const string __id = "isQuickMenuDisabled.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isShowSavedSignature. It caches the bool delegate.
		/// </summary>
		static Delegate GetIsShowSavedSignatureHandler ()
		{
			if (cb_isShowSavedSignature == null)
				cb_isShowSavedSignature = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsShowSavedSignature);
			return cb_isShowSavedSignature;
		}

		static bool n_IsShowSavedSignature (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsShowSavedSignature;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only flag read live from isShowSavedSignature on each access.
		/// </summary>
		public virtual unsafe bool IsShowSavedSignature {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isShowSavedSignature' and count(parameter)=0]"
			[Register ("isShowSavedSignature", "()Z", "GetIsShowSavedSignatureHandler")]
			get {
				const string __id = "isShowSavedSignature.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isSkipNextTapEvent. It caches the bool delegate.
		/// </summary>
		static Delegate GetIsSkipNextTapEventHandler ()
		{
			if (cb_isSkipNextTapEvent == null)
				cb_isSkipNextTapEvent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSkipNextTapEvent);
			return cb_isSkipNextTapEvent;
		}

		static bool n_IsSkipNextTapEvent (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSkipNextTapEvent;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only flag from isSkipNextTapEvent. Since Java may change it between taps, callers
		/// should read it when they need it and not keep the value.
		/// </summary>
		public virtual unsafe bool IsSkipNextTapEvent {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isSkipNextTapEvent' and count(parameter)=0]"
			[Register ("isSkipNextTapEvent", "()Z", "GetIsSkipNextTapEventHandler")]
			get {
				const string __id = "isSkipNextTapEvent.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isUsingPressureSensitiveSignatures. It caches the bool delegate.
		/// </summary>
		static Delegate GetIsUsingPressureSensitiveSignaturesHandler ()
		{
			if (cb_isUsingPressureSensitiveSignatures == null)
				cb_isUsingPressureSensitiveSignatures = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUsingPressureSensitiveSignatures);
			return cb_isUsingPressureSensitiveSignatures;
		}

		static bool n_IsUsingPressureSensitiveSignatures (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsUsingPressureSensitiveSignatures;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only flag obtained from isUsingPressureSensitiveSignatures through a virtual JNI
		/// boolean call.
		/// </summary>
		public virtual unsafe bool IsUsingPressureSensitiveSignatures {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isUsingPressureSensitiveSignatures' and count(parameter)=0]"
			[Register ("isUsingPressureSensitiveSignatures", "()Z", "GetIsUsingPressureSensitiveSignaturesHandler")]
			get {
				const string __id = "isUsingPressureSensitiveSignatures.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getMultiSelectMode. It caches a delegate that returns the selection mode
		/// as an object handle.
		/// </summary>
		static Delegate GetGetMultiSelectModeHandler ()
		{
			if (cb_getMultiSelectMode == null)
				cb_getMultiSelectMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMultiSelectMode);
			return cb_getMultiSelectMode;
		}

		/// <summary>
		/// Java calls this to get the multi-select mode from the managed MultiSelectMode property
		/// of the peer.
		/// </summary>
		static IntPtr n_GetMultiSelectMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed AnnotEditRectGroup.SelectionMode value is returned to Java as a new
			// local reference.
			return JNIEnv.ToLocalJniHandle (__this.MultiSelectMode);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setMultiSelectMode. Its suffix encodes the
		/// AnnotEditRectGroup.SelectionMode parameter type.
		/// </summary>
		static Delegate GetSetMultiSelectMode_Lcom_pdftron_pdf_tools_AnnotEditRectGroup_SelectionMode_Handler ()
		{
			if (cb_setMultiSelectMode_Lcom_pdftron_pdf_tools_AnnotEditRectGroup_SelectionMode_ == null)
				cb_setMultiSelectMode_Lcom_pdftron_pdf_tools_AnnotEditRectGroup_SelectionMode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMultiSelectMode_Lcom_pdftron_pdf_tools_AnnotEditRectGroup_SelectionMode_);
			return cb_setMultiSelectMode_Lcom_pdftron_pdf_tools_AnnotEditRectGroup_SelectionMode_;
		}

		/// <summary>
		/// Receives the selection mode handle from Java and applies it to the managed peer.
		/// </summary>
		static void n_SetMultiSelectMode_Lcom_pdftron_pdf_tools_AnnotEditRectGroup_SelectionMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mode)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming handle as a SelectionMode without taking ownership, since Java
			// still holds the reference.
			global::pdftron.PDF.Tools.AnnotEditRectGroup.SelectionMode mode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEditRectGroup.SelectionMode> (native_mode, JniHandleOwnership.DoNotTransfer);
			// Assigns through the managed MultiSelectMode setter, so a managed override receives
			// the mode Java passed.
			__this.MultiSelectMode = mode;
		}
#pragma warning restore 0169

	}
}
