/*
 * Exposes a group of ToolManager settings and accessors to C# by forwarding each property access
 * across JNI to the Java object this wrapper stands for, and lets Java call back into C# for them.
 * Each C# accessor names a Java method by a "name.signature" key and invokes it virtually through
 * _members, so an override on the Java side takes effect. For calls from Java, the Register
 * attribute on an accessor names a static Get...Handler connector; the connector builds a delegate
 * over an n_ callback once, keeps it in a cb_ field and returns that same delegate afterwards. The
 * n_ callback finds the managed peer for the raw handle and reads or writes the matching C#
 * property, so a C# subclass override is what answers. Object results come back as local JNI
 * references, and ownership of each passes to the wrapper that is returned.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools
{
	public partial class ToolManager
	{


		/// <summary>
		/// Reads and writes the multi-select mode on the Java object; the value type is a wrapper
		/// over a Java object, so it crosses JNI as a reference, not as a number.
		/// </summary>
		public virtual unsafe global::pdftron.PDF.Tools.AnnotEditRectGroup.SelectionMode MultiSelectMode {
			[global::Android.Runtime.Register ("getMultiSelectMode", "()Lcom/pdftron/pdf/tools/AnnotEditRectGroup$SelectionMode;", "GetGetMultiSelectModeHandler")]
			get {
			// The returned JniObjectReference is a local reference; TransferLocalRef on the next
			// line gives it to GetObject, which takes ownership, so this code must not release it
			// separately.
			global::Java.Interop.JniObjectReference __ret = _members.InstanceMethods.InvokeVirtualObjectMethod ("getMultiSelectMode.()Lcom/pdftron/pdf/tools/AnnotEditRectGroup$SelectionMode;", this, null);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEditRectGroup.SelectionMode> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setMultiSelectMode", "(Lcom/pdftron/pdf/tools/AnnotEditRectGroup$SelectionMode;)V", "GetSetMultiSelectMode_Lcom_pdftron_pdf_tools_AnnotEditRectGroup_SelectionMode_Handler")]
			set {
				// The key joins the Java method name and its JNI signature with a dot; "(L...;)V"
				// reads as one object argument of that class and a void return, and it must match
				// the Java method exactly or the lookup fails.
				const string __id = "setMultiSelectMode.(Lcom/pdftron/pdf/tools/AnnotEditRectGroup$SelectionMode;)V";
				try {
					// stackalloc puts the one-element argument buffer on the stack, which is why
					// the property is marked unsafe; the pointer is only valid until this accessor
					// returns.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent as IntPtr.Zero, which Java receives as null; any other
					// value must derive from Java.Lang.Object or the cast throws
					// InvalidCastException before the call is made.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// KeepAlive keeps the managed wrapper reachable until the Java call has
					// returned, so its raw handle, copied into the argument buffer above, cannot
					// be released by finalization while Java is still using it.
					global::System.GC.KeepAlive (value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on the NightMode getter; the runtime looks it
		/// up by that name when Java dispatches isNightMode to C#, and the delegate is created on
		/// the first request and reused on every later one.
		/// </summary>
		static Delegate GetIsNightModeHandler ()
		{
			if (cb_isNightMode == null)
				cb_isNightMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsNightMode);
			return cb_isNightMode;
		}

		/// <summary>
		/// native__this is borrowed from the Java caller, so DoNotTransfer leaves its lifetime with
		/// Java; the answer comes from the C# NightMode property, which means a C# override decides
		/// what Java sees.
		/// </summary>
		static bool n_IsNightMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NightMode;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as GetIsNightModeHandler, but the delegate type takes one extra
		/// boolean argument and returns nothing, matching the "(Z)V" signature of setNightMode.
		/// </summary>
		static Delegate GetSetNightMode_ZHandler ()
		{
			if (cb_setNightMode_Z == null)
				cb_setNightMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetNightMode_Z);
			return cb_setNightMode_Z;
		}

		/// <summary>
		/// The boolean arrives already converted from its JNI form and is assigned through the
		/// property, so an overriding C# setter runs instead of the base one.
		/// </summary>
		static void n_SetNightMode_Z (IntPtr jnienv, IntPtr native__this, bool isNightMode)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NightMode = isNightMode;
		}
#pragma warning restore 0169

		/// <summary>
		/// No managed field backs this flag: each read and each write is a separate JNI call, so
		/// the getter reports whatever the Java object currently holds.
		/// </summary>
		public virtual unsafe bool NightMode {
			[global::Android.Runtime.Register ("isNightMode", "()Z", "GetIsNightModeHandler")]
			get {
				// "()Z" is the JNI signature of a method that takes no arguments and returns a
				// boolean.
				const string __id = "isNightMode.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[global::Android.Runtime.Register ("setNightMode", "(Z)V", "GetSetNightMode_ZHandler")]
			set {
				const string __id = "setNightMode.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A boolean is passed as a primitive argument; there is no object handle to keep
				// alive, which is why this setter has no try/finally unlike the object-typed
				// setters.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}


#pragma warning disable 0169
		/// <summary>
		/// Only a getter is registered for OldTools, so this is the single connector for it; the
		/// cached delegate returns an object handle rather than a primitive.
		/// </summary>
		static Delegate GetGetOldToolsHandler ()
		{
			if (cb_getOldTools == null)
				cb_getOldTools = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOldTools);
			return cb_getOldTools;
		}

		static IntPtr n_GetOldTools (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the C# list from the OldTools property into a Java list
			// handle that Java receives as the method's return value.
			return global::Android.Runtime.JavaList<pdftron.PDF.Tools.ToolManager.ITool>.ToLocalJniHandle (__this.OldTools);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only list of tools; the Java getter's declared return type is java.util.ArrayList,
		/// and the C# side presents it as IList&lt;ITool&gt;.
		/// </summary>
		public virtual global::System.Collections.Generic.IList<pdftron.PDF.Tools.ToolManager.ITool> OldTools {
			[global::Android.Runtime.Register ("getOldTools", "()Ljava/util/ArrayList;", "GetGetOldToolsHandler")]
			get {
				global::Java.Interop.JniObjectReference __ret = _members.InstanceMethods.InvokeVirtualObjectMethod ("getOldTools.()Ljava/util/ArrayList;", this, null);
				// FromJniHandle takes over the local reference under TransferLocalRef and presents
				// the returned ArrayList through IList<ITool>.
				return global::Android.Runtime.JavaList<global::pdftron.PDF.Tools.ToolManager.ITool>.FromJniHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


#pragma warning disable 0169
		/// <summary>
		/// Connector for Java calls to getPDFViewCtrl; as with the others, the delegate is built
		/// only when first asked for.
		/// </summary>
		static Delegate GetGetPDFViewCtrlHandler ()
		{
			if (cb_getPDFViewCtrl == null)
				cb_getPDFViewCtrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPDFViewCtrl);
			return cb_getPDFViewCtrl;
		}

		static IntPtr n_GetPDFViewCtrl (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle produces a local reference to the view control's Java object, which
			// becomes the return value handed back to Java.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.PDFViewCtrl);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only; the getter returns the Java object's view control wrapped in the PDFViewCtrl
		/// type from the pdftronprivate namespace.
		/// </summary>
		public virtual global::pdftronprivate.PDF.PDFViewCtrl PDFViewCtrl {
			[global::Android.Runtime.Register ("getPDFViewCtrl", "()Lcom/pdftron/pdf/PDFViewCtrl;", "GetGetPDFViewCtrlHandler")]
			get {
			// The local reference from this call is handed to GetObject below with
			// TransferLocalRef, so it is released through the returned wrapper rather than here.
			global::Java.Interop.JniObjectReference __ret = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPDFViewCtrl.()Lcom/pdftron/pdf/PDFViewCtrl;", this, null);
			return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isPdfContentEditingEnabled; like every connector here it is static and
		/// keeps one delegate for all ToolManager instances.
		/// </summary>
		static Delegate GetIsPdfContentEditingEnabledHandler ()
		{
			if (cb_isPdfContentEditingEnabled == null)
				cb_isPdfContentEditingEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPdfContentEditingEnabled);
			return cb_isPdfContentEditingEnabled;
		}

		static bool n_IsPdfContentEditingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading through the C# property instead of calling Java directly is what lets a
			// managed override supply the value.
			return __this.PdfContentEditingEnabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetPdfContentEditingEnabled_ZHandler ()
		{
			if (cb_setPdfContentEditingEnabled_Z == null)
				cb_setPdfContentEditingEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetPdfContentEditingEnabled_Z);
			return cb_setPdfContentEditingEnabled_Z;
		}

		/// <summary>
		/// The pdftronContentEditingEnabled value is assigned through the property, so any logic in
		/// a C# override of the setter runs on Java-initiated writes too.
		/// </summary>
		static void n_SetPdfContentEditingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool pdfContentEditingEnabled)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PdfContentEditingEnabled = pdfContentEditingEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean flag stored by the Java object; the getter and setter use the
		/// isPdfContentEditingEnabled and setPdfContentEditingEnabled methods, the usual Java
		/// naming for a boolean property.
		/// </summary>
		public virtual unsafe bool PdfContentEditingEnabled {
			[global::Android.Runtime.Register ("isPdfContentEditingEnabled", "()Z", "GetIsPdfContentEditingEnabledHandler")]
			get {
				const string __id = "isPdfContentEditingEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[global::Android.Runtime.Register ("setPdfContentEditingEnabled", "(Z)V", "GetSetPdfContentEditingEnabled_ZHandler")]
			set {
				const string __id = "setPdfContentEditingEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// InvokeVirtualVoidMethod dispatches on the object's runtime Java class, so an
				// override in a Java subclass receives the new value.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}


#pragma warning disable 0169
		/// <summary>
		/// Connector for getPresetsListener; its delegate returns an object handle, unlike the
		/// boolean connectors above.
		/// </summary>
		static Delegate GetGetPresetsListenerHandler ()
		{
			if (cb_getPresetsListener == null)
				cb_getPresetsListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPresetsListener);
			return cb_getPresetsListener;
		}

		static IntPtr n_GetPresetsListener (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener read from the C# property is turned into a local reference that Java
			// receives as the result.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.PresetsListener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetPresetsListener_Lcom_pdftron_pdf_tools_ToolManager_PresetsListener_Handler ()
		{
			if (cb_setPresetsListener_Lcom_pdftron_pdf_tools_ToolManager_PresetsListener_ == null)
				cb_setPresetsListener_Lcom_pdftron_pdf_tools_ToolManager_PresetsListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPresetsListener_Lcom_pdftron_pdf_tools_ToolManager_PresetsListener_);
			return cb_setPresetsListener_Lcom_pdftron_pdf_tools_ToolManager_PresetsListener_;
		}

		/// <summary>
		/// Both the object handle and the listener handle are borrowed from the Java caller, so
		/// each is wrapped with DoNotTransfer and neither is released here.
		/// </summary>
		static void n_SetPresetsListener_Lcom_pdftron_pdf_tools_ToolManager_PresetsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.IPresetsListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPresetsListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.PresetsListener = listener;
		}
#pragma warning restore 0169

		/// <summary>
		/// Listener stored on the Java side; setting null passes a Java null, and the getter wraps
		/// whatever listener Java currently holds as IPresetsListener.
		/// </summary>
		public virtual unsafe global::pdftron.PDF.Tools.ToolManager.IPresetsListener PresetsListener {
			[global::Android.Runtime.Register ("getPresetsListener", "()Lcom/pdftron/pdf/tools/ToolManager$PresetsListener;", "GetGetPresetsListenerHandler")]
			get {
			global::Java.Interop.JniObjectReference __ret = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPresetsListener.()Lcom/pdftron/pdf/tools/ToolManager$PresetsListener;", this, null);
			// TransferLocalRef hands the returned local reference to the wrapper, so it is not
			// released again in this accessor.
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPresetsListener> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setPresetsListener", "(Lcom/pdftron/pdf/tools/ToolManager$PresetsListener;)V", "GetSetPresetsListener_Lcom_pdftron_pdf_tools_ToolManager_PresetsListener_Handler")]
			set {
				const string __id = "setPresetsListener.(Lcom/pdftron/pdf/tools/ToolManager$PresetsListener;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Reaching Handle needs the Java.Lang.Object cast, so only Java-backed
					// implementations of IPresetsListener can be assigned; a plain C# class
					// implementing the interface fails the cast.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the listener wrapper reachable until setPresetsListener has returned,
					// since only its raw handle was passed into the argument buffer.
					global::System.GC.KeepAlive (value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isQuickMenuJustClosed, used when Java reads this flag on an object with a
		/// C# override.
		/// </summary>
		static Delegate GetIsQuickMenuJustClosedHandler ()
		{
			if (cb_isQuickMenuJustClosed == null)
				cb_isQuickMenuJustClosed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsQuickMenuJustClosed);
			return cb_isQuickMenuJustClosed;
		}

		static bool n_IsQuickMenuJustClosed (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.QuickMenuJustClosed;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetQuickMenuJustClosed_ZHandler ()
		{
			if (cb_setQuickMenuJustClosed_Z == null)
				cb_setQuickMenuJustClosed_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetQuickMenuJustClosed_Z);
			return cb_setQuickMenuJustClosed_Z;
		}

		/// <summary>
		/// The closed argument is the raw boolean from Java; it is stored through the property so a
		/// C# setter override sees every Java-side write.
		/// </summary>
		static void n_SetQuickMenuJustClosed_Z (IntPtr jnienv, IntPtr native__this, bool closed)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.QuickMenuJustClosed = closed;
		}
#pragma warning restore 0169

		/// <summary>
		/// Flag read and written on the Java object; nothing in these accessors resets it, so it
		/// holds the last value written until something sets it again.
		/// </summary>
		public virtual unsafe bool QuickMenuJustClosed {
			[global::Android.Runtime.Register ("isQuickMenuJustClosed", "()Z", "GetIsQuickMenuJustClosedHandler")]
			get {
				const string __id = "isQuickMenuJustClosed.()Z";
				// The boolean result is returned directly; no reference ownership is involved for
				// primitive results.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[global::Android.Runtime.Register ("setQuickMenuJustClosed", "(Z)V", "GetSetQuickMenuJustClosed_ZHandler")]
			set {
				const string __id = "setQuickMenuJustClosed.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isReadOnly; the delegate is made on the first request and the stored one
		/// is returned after that.
		/// </summary>
		static Delegate GetIsReadOnlyHandler ()
		{
			if (cb_isReadOnly == null)
				cb_isReadOnly = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsReadOnly);
			return cb_isReadOnly;
		}

		static bool n_IsReadOnly (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Delegates to the C# ReadOnly property so a managed subclass can answer Java's
			// isReadOnly call.
			return __this.ReadOnly;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetReadOnly_ZHandler ()
		{
			if (cb_setReadOnly_Z == null)
				cb_setReadOnly_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetReadOnly_Z);
			return cb_setReadOnly_Z;
		}

		static void n_SetReadOnly_Z (IntPtr jnienv, IntPtr native__this, bool readOnly)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's setReadOnly argument to the C# property setter unchanged.
			__this.ReadOnly = readOnly;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean kept by the Java object; each access crosses JNI, so reading it in a tight loop
		/// costs one JNI call per read.
		/// </summary>
		public virtual unsafe bool ReadOnly {
			[global::Android.Runtime.Register ("isReadOnly", "()Z", "GetIsReadOnlyHandler")]
			get {
				const string __id = "isReadOnly.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[global::Android.Runtime.Register ("setReadOnly", "(Z)V", "GetSetReadOnly_ZHandler")]
			set {
				const string __id = "setReadOnly.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isRealTimeAnnotEdit, returning the cached delegate over
		/// n_IsRealTimeAnnotEdit.
		/// </summary>
		static Delegate GetIsRealTimeAnnotEditHandler ()
		{
			if (cb_isRealTimeAnnotEdit == null)
				cb_isRealTimeAnnotEdit = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRealTimeAnnotEdit);
			return cb_isRealTimeAnnotEdit;
		}

		static bool n_IsRealTimeAnnotEdit (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RealTimeAnnotEdit;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetRealTimeAnnotEdit_ZHandler ()
		{
			if (cb_setRealTimeAnnotEdit_Z == null)
				cb_setRealTimeAnnotEdit_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetRealTimeAnnotEdit_Z);
			return cb_setRealTimeAnnotEdit_Z;
		}

		static void n_SetRealTimeAnnotEdit_Z (IntPtr jnienv, IntPtr native__this, bool realTimeAnnotEdit)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigning through the property keeps Java-initiated writes on the same path as C#
			// writes, including any C# override.
			__this.RealTimeAnnotEdit = realTimeAnnotEdit;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean stored on the Java side; the getter and setter each make one virtual JNI call
		/// and keep no managed copy.
		/// </summary>
		public virtual unsafe bool RealTimeAnnotEdit {
			[global::Android.Runtime.Register ("isRealTimeAnnotEdit", "()Z", "GetIsRealTimeAnnotEditHandler")]
			get {
				const string __id = "isRealTimeAnnotEdit.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[global::Android.Runtime.Register ("setRealTimeAnnotEdit", "(Z)V", "GetSetRealTimeAnnotEdit_ZHandler")]
			set {
				const string __id = "setRealTimeAnnotEdit.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}


#pragma warning disable 0169
		/// <summary>
		/// Only a getter exists for RedactionManager, so this connector is the one Java uses to
		/// reach a C# override of it.
		/// </summary>
		static Delegate GetGetRedactionManagerHandler ()
		{
			if (cb_getRedactionManager == null)
				cb_getRedactionManager = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRedactionManager);
			return cb_getRedactionManager;
		}

		static IntPtr n_GetRedactionManager (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed RedactionManager wrapper into a local reference for Java to
			// receive as the return value.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.RedactionManager);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only; the Java method's signature places RedactionManager in com.pdftron.pdf.utils,
		/// while the C# wrapper type lives under pdftron.PDF.Tools.Utils.
		/// </summary>
		public virtual global::pdftron.PDF.Tools.Utils.RedactionManager RedactionManager {
			[global::Android.Runtime.Register ("getRedactionManager", "()Lcom/pdftron/pdf/utils/RedactionManager;", "GetGetRedactionManagerHandler")]
			get {
			global::Java.Interop.JniObjectReference __ret = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRedactionManager.()Lcom/pdftron/pdf/utils/RedactionManager;", this, null);
			// The wrapper takes ownership of the local reference through TransferLocalRef.
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Utils.RedactionManager> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isRestrictedTapAnnotCreation; the delegate is created once and returned
		/// from cb_isRestrictedTapAnnotCreation after that.
		/// </summary>
		static Delegate GetIsRestrictedTapAnnotCreationHandler ()
		{
			if (cb_isRestrictedTapAnnotCreation == null)
				cb_isRestrictedTapAnnotCreation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRestrictedTapAnnotCreation);
			return cb_isRestrictedTapAnnotCreation;
		}

		static bool n_IsRestrictedTapAnnotCreation (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RestrictedTapAnnotCreation;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetRestrictedTapAnnotCreation_ZHandler ()
		{
			if (cb_setRestrictedTapAnnotCreation_Z == null)
				cb_setRestrictedTapAnnotCreation_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetRestrictedTapAnnotCreation_Z);
			return cb_setRestrictedTapAnnotCreation_Z;
		}

		static void n_SetRestrictedTapAnnotCreation_Z (IntPtr jnienv, IntPtr native__this, bool restrictedTapAnnotCreation)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is passed straight to the C# property setter, so a managed override
			// sees the value Java sent.
			__this.RestrictedTapAnnotCreation = restrictedTapAnnotCreation;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean held by the Java object and read or written through isRestrictedTapAnnotCreation
		/// and setRestrictedTapAnnotCreation.
		/// </summary>
		public virtual unsafe bool RestrictedTapAnnotCreation {
			[global::Android.Runtime.Register ("isRestrictedTapAnnotCreation", "()Z", "GetIsRestrictedTapAnnotCreationHandler")]
			get {
				const string __id = "isRestrictedTapAnnotCreation.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[global::Android.Runtime.Register ("setRestrictedTapAnnotCreation", "(Z)V", "GetSetRestrictedTapAnnotCreation_ZHandler")]
			set {
				const string __id = "setRestrictedTapAnnotCreation.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isRichContentEnabledForFreeText, used when Java dispatches that call to a
		/// C# override.
		/// </summary>
		static Delegate GetIsRichContentEnabledForFreeTextHandler ()
		{
			if (cb_isRichContentEnabledForFreeText == null)
				cb_isRichContentEnabledForFreeText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRichContentEnabledForFreeText);
			return cb_isRichContentEnabledForFreeText;
		}

		static bool n_IsRichContentEnabledForFreeText (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RichContentEnabledForFreeText;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetRichContentEnabledForFreeText_ZHandler ()
		{
			if (cb_setRichContentEnabledForFreeText_Z == null)
				cb_setRichContentEnabledForFreeText_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetRichContentEnabledForFreeText_Z);
			return cb_setRichContentEnabledForFreeText_Z;
		}

		static void n_SetRichContentEnabledForFreeText_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The enabled flag from Java goes through the C# property, keeping managed and Java
			// writes on one path.
			__this.RichContentEnabledForFreeText = enabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean stored by the Java object; every read and write is one virtual JNI call with no
		/// local caching.
		/// </summary>
		public virtual unsafe bool RichContentEnabledForFreeText {
			[global::Android.Runtime.Register ("isRichContentEnabledForFreeText", "()Z", "GetIsRichContentEnabledForFreeTextHandler")]
			get {
				const string __id = "isRichContentEnabledForFreeText.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[global::Android.Runtime.Register ("setRichContentEnabledForFreeText", "(Z)V", "GetSetRichContentEnabledForFreeText_ZHandler")]
			set {
				const string __id = "setRichContentEnabledForFreeText.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}


#pragma warning disable 0169
		/// <summary>
		/// Connector for getSelectedAnnotId; its delegate returns a string handle to Java.
		/// </summary>
		static Delegate GetGetSelectedAnnotIdHandler ()
		{
			if (cb_getSelectedAnnotId == null)
				cb_getSelectedAnnotId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSelectedAnnotId);
			return cb_getSelectedAnnotId;
		}

		static IntPtr n_GetSelectedAnnotId (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString builds a Java string from the C# SelectedAnnotId value and returns it as a
			// local reference for Java.
			return global::Android.Runtime.JNIEnv.NewString (__this.SelectedAnnotId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only; each read fetches the id from Java again, so two reads can differ if the
		/// selection changes between them.
		/// </summary>
		public virtual unsafe string SelectedAnnotId {
			[global::Android.Runtime.Register ("getSelectedAnnotId", "()Ljava/lang/String;", "GetGetSelectedAnnotIdHandler")]
			get {
				const string __id = "getSelectedAnnotId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString copies the Java string into a managed string and, under
				// TransferLocalRef, releases the local reference afterwards.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getSelectedAnnotPageNum; its delegate returns an int.
		/// </summary>
		static Delegate GetGetSelectedAnnotPageNumHandler ()
		{
			if (cb_getSelectedAnnotPageNum == null)
				cb_getSelectedAnnotPageNum = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSelectedAnnotPageNum);
			return cb_getSelectedAnnotPageNum;
		}

		static int n_GetSelectedAnnotPageNum (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int from the C# property goes back to Java by value, so no reference conversion
			// is needed.
			return __this.SelectedAnnotPageNum;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only page number of the selected annotation as reported by the Java object; "()I"
		/// marks a no-argument method returning int.
		/// </summary>
		public virtual int SelectedAnnotPageNum {
			[global::Android.Runtime.Register ("getSelectedAnnotPageNum", "()I", "GetGetSelectedAnnotPageNumHandler")]
			get {
				const string __id = "getSelectedAnnotPageNum.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getSelectionBoxMargin, returning the cached delegate over
		/// n_GetSelectionBoxMargin.
		/// </summary>
		static Delegate GetGetSelectionBoxMarginHandler ()
		{
			if (cb_getSelectionBoxMargin == null)
				cb_getSelectionBoxMargin = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSelectionBoxMargin);
			return cb_getSelectionBoxMargin;
		}

		static int n_GetSelectionBoxMargin (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectionBoxMargin;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetSelectionBoxMargin_IHandler ()
		{
			if (cb_setSelectionBoxMargin_I == null)
				cb_setSelectionBoxMargin_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetSelectionBoxMargin_I);
			return cb_setSelectionBoxMargin_I;
		}

		/// <summary>
		/// The int crosses JNI unchanged; marginInDp is only the parameter's name, and no unit
		/// conversion happens in this method.
		/// </summary>
		static void n_SetSelectionBoxMargin_I (IntPtr jnienv, IntPtr native__this, int marginInDp)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectionBoxMargin = marginInDp;
		}
#pragma warning restore 0169

		/// <summary>
		/// Integer setting held on the Java object; the setter passes the value as-is, so any range
		/// checking is left to the Java setSelectionBoxMargin method.
		/// </summary>
		public virtual unsafe int SelectionBoxMargin {
			[global::Android.Runtime.Register ("getSelectionBoxMargin", "()I", "GetGetSelectionBoxMarginHandler")]
			get {
				const string __id = "getSelectionBoxMargin.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[global::Android.Runtime.Register ("setSelectionBoxMargin", "(I)V", "GetSetSelectionBoxMargin_IHandler")]
			set {
				const string __id = "setSelectionBoxMargin.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is wrapped directly as a primitive JNI argument, so no handle or
				// KeepAlive is involved.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isShowAnnotIndicators; the delegate is made on the first call and reused
		/// afterwards.
		/// </summary>
		static Delegate GetIsShowAnnotIndicatorsHandler ()
		{
			if (cb_isShowAnnotIndicators == null)
				cb_isShowAnnotIndicators = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowAnnotIndicators);
			return cb_isShowAnnotIndicators;
		}

		static bool n_IsShowAnnotIndicators (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShowAnnotIndicators;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetShowAnnotIndicators_ZHandler ()
		{
			if (cb_setShowAnnotIndicators_Z == null)
				cb_setShowAnnotIndicators_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetShowAnnotIndicators_Z);
			return cb_setShowAnnotIndicators_Z;
		}

		static void n_SetShowAnnotIndicators_Z (IntPtr jnienv, IntPtr native__this, bool showAnnotIndicators)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's boolean to the C# property setter so a managed override handles it.
			__this.ShowAnnotIndicators = showAnnotIndicators;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean stored by the Java object and reached through isShowAnnotIndicators and
		/// setShowAnnotIndicators.
		/// </summary>
		public virtual unsafe bool ShowAnnotIndicators {
			[global::Android.Runtime.Register ("isShowAnnotIndicators", "()Z", "GetIsShowAnnotIndicatorsHandler")]
			get {
				const string __id = "isShowAnnotIndicators.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[global::Android.Runtime.Register ("setShowAnnotIndicators", "(Z)V", "GetSetShowAnnotIndicators_ZHandler")]
			set {
				const string __id = "setShowAnnotIndicators.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isShowAuthorDialog; like the others, it creates the delegate once and
		/// returns the one kept in cb_isShowAuthorDialog after that.
		/// </summary>
		static Delegate GetIsShowAuthorDialogHandler ()
		{
			if (cb_isShowAuthorDialog == null)
				cb_isShowAuthorDialog = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowAuthorDialog);
			return cb_isShowAuthorDialog;
		}

		static bool n_IsShowAuthorDialog (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The value Java receives comes from the C# ShowAuthorDialog property, so a managed
			// subclass can decide it.
			return __this.ShowAuthorDialog;
		}
#pragma warning restore 0169

	}
}
