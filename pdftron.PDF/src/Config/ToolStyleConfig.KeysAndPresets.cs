/*
 * Exposes methods of the Java ToolStyleConfig class to C# in both directions. Each public virtual
 * method packs its arguments into a stack-allocated JniArgumentValue array and calls the Java
 * method through _members, using its name and JNI signature. Each static n_ method is the entry
 * point Java uses to reach the managed method, so a C# override can answer calls made from Java.
 * The Register attribute on a public method links the Java name and signature to a connector
 * method, which builds the n_ delegate once and caches it in a static cb_ field. Strings cross as
 * JNI local references: the caller creates and deletes them for arguments, and takes ownership of
 * them for results. Context arguments are kept alive with GC.KeepAlive until Java returns, because
 * only their raw handles are passed.
 */
using System;
using Android.Runtime;
namespace pdftron.PDF.Config
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']"
	public partial class ToolStyleConfig : global::Java.Lang.Object {


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getLastSelectedPresetIndex' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getLastSelectedPresetIndex", "(Landroid/content/Context;ILjava/lang/String;)I", "GetGetLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe int GetLastSelectedPresetIndex (global::Android.Content.Context context, int toolbarItemType, string toolbarStyleId)
		{
			// Converts the managed string into a new JNI local reference. It must be created
			// before the try, so that the finally block only ever deletes a reference that was
			// actually made.
			IntPtr native_toolbarStyleId = JNIEnv.NewString (toolbarStyleId);
			// The try/finally makes sure the local string reference is released and the context is
			// kept alive even when the Java call throws.
			try {
				// Three slots, one for each Java parameter, in the order of the signature
				// (Context, int, String). The stackalloc memory lives only for this call, which is
				// enough because the Java invocation is synchronous.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null context is sent as IntPtr.Zero, which Java receives as null. Otherwise
				// the raw handle of the existing Java peer is passed.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (toolbarItemType);
				__args [2] = new JniArgumentValue (native_toolbarStyleId);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getLastSelectedPresetIndex.(Landroid/content/Context;ILjava/lang/String;)I", this, __args);
				return __rm;
			} finally {
				// Frees the local reference created for toolbarStyleId. Without this, each call
				// would hold one more entry in the thread's limited JNI local reference table
				// until the native frame ends.
				JNIEnv.DeleteLocalRef (native_toolbarStyleId);
				// Only the context's Handle was read, so nothing else keeps the managed peer
				// reachable during the call. KeepAlive stops the GC from collecting it, and
				// releasing its handle, before Java has finished using it.
				global::System.GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector is named by the third argument of the Register attribute on
		/// GetOpacityKey. The runtime calls it to get the delegate it binds as the native
		/// implementation for Java callbacks into managed code.
		/// </summary>
		static Delegate GetGetOpacityKey_ILjava_lang_String_Handler ()
		{
			// The delegate is built on the first request and cached in the static field, so later
			// requests return the same instance. JNINativeWrapper.CreateDelegate wraps the n_
			// method so that managed exceptions are handled at the JNI boundary.
			if (cb_getOpacityKey_ILjava_lang_String_ == null)
				cb_getOpacityKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_GetOpacityKey_ILjava_lang_String_);
			return cb_getOpacityKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Java invokes this with the JNI environment, the Java this, and then the Java arguments:
		/// the int annotType and a raw jstring handle for extraTag. The string handle belongs to
		/// the Java caller, so it is only read here.
		/// </summary>
		static IntPtr n_GetOpacityKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			// Finds or creates the managed peer for the Java object. DoNotTransfer leaves the
			// reference owned by Java. The null-forgiving operator assumes that a live Java
			// instance always maps to a peer.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the jstring into a managed string without taking ownership of the handle.
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual GetOpacityKey, so a managed override supplies the answer.
			// The managed result becomes a new Java string handle returned to the Java caller.
			return JNIEnv.NewString (__this.GetOpacityKey (annotType, extraTag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getOpacityKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getOpacityKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetOpacityKey_ILjava_lang_String_Handler")]
		public virtual unsafe string? GetOpacityKey (int annotType, string? extraTag)
		{
			// extraTag may be null, as its nullable type allows. Whatever handle NewString returns
			// is paired with the DeleteLocalRef in the finally block.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				// InvokeVirtualObjectMethod is used because the signature ends in
				// Ljava/lang/String;, an object result. It returns a JNI reference rather than a
				// primitive value.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getOpacityKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				// TransferLocalRef hands ownership of the returned local reference to GetString,
				// which releases it after copying the characters into a managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getPresetColor. Its delegate shape, Func&lt;IntPtr, IntPtr, IntPtr, int,
		/// int, int, int, int&gt;, is the environment, this, the context handle, four ints, and an
		/// int result.
		/// </summary>
		static Delegate GetGetPresetColor_Landroid_content_Context_IIIIHandler ()
		{
			if (cb_getPresetColor_Landroid_content_Context_IIII == null)
				cb_getPresetColor_Landroid_content_Context_IIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, int, int, int>) n_GetPresetColor_Landroid_content_Context_IIII);
			return cb_getPresetColor_Landroid_content_Context_IIII;
		}

		/// <summary>
		/// The four ints come straight from Java without conversion. Only the context handle needs
		/// resolving to a managed object.
		/// </summary>
		static int n_GetPresetColor_Landroid_content_Context_IIII (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int index, int attrRes, int arrayRes, int defaultStyleRes)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Resolves the Java context to its managed peer. The variable is typed as nullable,
			// and the result is passed on as is.
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// The int result goes straight back to Java with no marshalling.
			return __this.GetPresetColor (context, index, attrRes, arrayRes, defaultStyleRes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getPresetColor' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("getPresetColor", "(Landroid/content/Context;IIII)I", "GetGetPresetColor_Landroid_content_Context_IIIIHandler")]
		public virtual unsafe int GetPresetColor (global::Android.Content.Context? context, int index, int attrRes, int arrayRes, int defaultStyleRes)
		{
			// There is no local reference to free here, so the finally block only keeps the
			// context alive.
			try {
				// Five slots, in signature order: Context, then index, attrRes, arrayRes and
				// defaultStyleRes. These values are not checked before they reach Java.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (index);
				__args [2] = new JniArgumentValue (attrRes);
				__args [3] = new JniArgumentValue (arrayRes);
				__args [4] = new JniArgumentValue (defaultStyleRes);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getPresetColor.(Landroid/content/Context;IIII)I", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getPresetsAttr. Func&lt;IntPtr, IntPtr, int, int&gt; is the environment,
		/// this, annotType and the int result.
		/// </summary>
		static Delegate GetGetPresetsAttr_IHandler ()
		{
			if (cb_getPresetsAttr_I == null)
				cb_getPresetsAttr_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_GetPresetsAttr_I);
			return cb_getPresetsAttr_I;
		}

		/// <summary>
		/// Only primitive values cross here, so apart from the peer lookup no handle is resolved or
		/// released.
		/// </summary>
		static int n_GetPresetsAttr_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetPresetsAttr (annotType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getPresetsAttr' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getPresetsAttr", "(I)I", "GetGetPresetsAttr_IHandler")]
		public virtual unsafe int GetPresetsAttr (int annotType)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getPresetsAttr.(I)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getPressureSensitiveKey. It has the same delegate shape as the other key
		/// getters: environment, this, int annotType, string handle in, string handle out.
		/// </summary>
		static Delegate GetGetPressureSensitiveKey_ILjava_lang_String_Handler ()
		{
			if (cb_getPressureSensitiveKey_ILjava_lang_String_ == null)
				cb_getPressureSensitiveKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_GetPressureSensitiveKey_ILjava_lang_String_);
			return cb_getPressureSensitiveKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Same callback pattern as n_GetOpacityKey: resolve the peer, read extraTag, call the
		/// virtual method, return a new Java string.
		/// </summary>
		static IntPtr n_GetPressureSensitiveKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetPressureSensitiveKey (annotType, extraTag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getPressureSensitiveKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getPressureSensitiveKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetPressureSensitiveKey_ILjava_lang_String_Handler")]
		public virtual unsafe string? GetPressureSensitiveKey (int annotType, string? extraTag)
		{
			// Every key getter in this file follows the same pattern: create a local string for
			// extraTag, invoke, read the result with TransferLocalRef, then delete the argument
			// reference.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPressureSensitiveKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getRulerBaseUnitKey. It builds and caches its own delegate in a separate
		/// cb_ field.
		/// </summary>
		static Delegate GetGetRulerBaseUnitKey_ILjava_lang_String_Handler ()
		{
			if (cb_getRulerBaseUnitKey_ILjava_lang_String_ == null)
				cb_getRulerBaseUnitKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_GetRulerBaseUnitKey_ILjava_lang_String_);
			return cb_getRulerBaseUnitKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for getRulerBaseUnitKey. Ownership of the argument handles stays with
		/// Java.
		/// </summary>
		static IntPtr n_GetRulerBaseUnitKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetRulerBaseUnitKey (annotType, extraTag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getRulerBaseUnitKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getRulerBaseUnitKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetRulerBaseUnitKey_ILjava_lang_String_Handler")]
		public virtual unsafe string? GetRulerBaseUnitKey (int annotType, string? extraTag)
		{
			// The local reference for extraTag stays valid until the finally block deletes it.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRulerBaseUnitKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				// A null Java result yields a null managed string, which is why the return type is
				// string?.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getRulerBaseValueKey. On first use it caches the callback delegate in its
		/// own static field.
		/// </summary>
		static Delegate GetGetRulerBaseValueKey_ILjava_lang_String_Handler ()
		{
			if (cb_getRulerBaseValueKey_ILjava_lang_String_ == null)
				cb_getRulerBaseValueKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_GetRulerBaseValueKey_ILjava_lang_String_);
			return cb_getRulerBaseValueKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Resolves the managed peer and arguments, then lets any managed override produce the key.
		/// </summary>
		static IntPtr n_GetRulerBaseValueKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetRulerBaseValueKey (annotType, extraTag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getRulerBaseValueKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getRulerBaseValueKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetRulerBaseValueKey_ILjava_lang_String_Handler")]
		public virtual unsafe string? GetRulerBaseValueKey (int annotType, string? extraTag)
		{
			// The same signature string (ILjava/lang/String;)Ljava/lang/String; is shared by all
			// these key getters. Only the method name part of the key distinguishes them.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRulerBaseValueKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getRulerPrecisionKey.
		/// </summary>
		static Delegate GetGetRulerPrecisionKey_ILjava_lang_String_Handler ()
		{
			if (cb_getRulerPrecisionKey_ILjava_lang_String_ == null)
				cb_getRulerPrecisionKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_GetRulerPrecisionKey_ILjava_lang_String_);
			return cb_getRulerPrecisionKey_ILjava_lang_String_;
		}

		/// <summary>
		/// The annotType value passes through unchanged. extraTag is copied into a managed string
		/// before the override is called.
		/// </summary>
		static IntPtr n_GetRulerPrecisionKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetRulerPrecisionKey (annotType, extraTag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getRulerPrecisionKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getRulerPrecisionKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetRulerPrecisionKey_ILjava_lang_String_Handler")]
		public virtual unsafe string? GetRulerPrecisionKey (int annotType, string? extraTag)
		{
			// The local reference is created before the try, so that DeleteLocalRef only runs on a
			// reference that exists.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRulerPrecisionKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getRulerTranslateUnitKey. It is built lazily and reused for every later
		/// binding request.
		/// </summary>
		static Delegate GetGetRulerTranslateUnitKey_ILjava_lang_String_Handler ()
		{
			if (cb_getRulerTranslateUnitKey_ILjava_lang_String_ == null)
				cb_getRulerTranslateUnitKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_GetRulerTranslateUnitKey_ILjava_lang_String_);
			return cb_getRulerTranslateUnitKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Java entry point for getRulerTranslateUnitKey. It returns a newly created Java string
		/// that holds the managed key.
		/// </summary>
		static IntPtr n_GetRulerTranslateUnitKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetRulerTranslateUnitKey (annotType, extraTag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getRulerTranslateUnitKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getRulerTranslateUnitKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetRulerTranslateUnitKey_ILjava_lang_String_Handler")]
		public virtual unsafe string? GetRulerTranslateUnitKey (int annotType, string? extraTag)
		{
			// Same marshalling as the other ruler key getters. Only the Java method name in the
			// invocation key differs.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRulerTranslateUnitKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getRulerTranslateValueKey.
		/// </summary>
		static Delegate GetGetRulerTranslateValueKey_ILjava_lang_String_Handler ()
		{
			if (cb_getRulerTranslateValueKey_ILjava_lang_String_ == null)
				cb_getRulerTranslateValueKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_GetRulerTranslateValueKey_ILjava_lang_String_);
			return cb_getRulerTranslateValueKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Reads the Java arguments without taking ownership, then wraps the managed result as a
		/// new Java string.
		/// </summary>
		static IntPtr n_GetRulerTranslateValueKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetRulerTranslateValueKey (annotType, extraTag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getRulerTranslateValueKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getRulerTranslateValueKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetRulerTranslateValueKey_ILjava_lang_String_Handler")]
		public virtual unsafe string? GetRulerTranslateValueKey (int annotType, string? extraTag)
		{
			// The argument array has two slots: annotType first, then the extraTag handle, as the
			// signature requires.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRulerTranslateValueKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getTextColorKey.
		/// </summary>
		static Delegate GetGetTextColorKey_ILjava_lang_String_Handler ()
		{
			if (cb_getTextColorKey_ILjava_lang_String_ == null)
				cb_getTextColorKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_GetTextColorKey_ILjava_lang_String_);
			return cb_getTextColorKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Callback for getTextColorKey. As in the other key callbacks, a null managed result is
		/// passed to NewString as is.
		/// </summary>
		static IntPtr n_GetTextColorKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetTextColorKey (annotType, extraTag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getTextColorKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getTextColorKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetTextColorKey_ILjava_lang_String_Handler")]
		public virtual unsafe string? GetTextColorKey (int annotType, string? extraTag)
		{
			// Creates the jstring argument, which is released in the finally block once the call
			// returns or throws.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getTextColorKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getTextMarkupTypeKey.
		/// </summary>
		static Delegate GetGetTextMarkupTypeKey_ILjava_lang_String_Handler ()
		{
			if (cb_getTextMarkupTypeKey_ILjava_lang_String_ == null)
				cb_getTextMarkupTypeKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_GetTextMarkupTypeKey_ILjava_lang_String_);
			return cb_getTextMarkupTypeKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Same peer lookup and dispatch as the other string key callbacks.
		/// </summary>
		static IntPtr n_GetTextMarkupTypeKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetTextMarkupTypeKey (annotType, extraTag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getTextMarkupTypeKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getTextMarkupTypeKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetTextMarkupTypeKey_ILjava_lang_String_Handler")]
		public virtual unsafe string? GetTextMarkupTypeKey (int annotType, string? extraTag)
		{
			// Creates the local reference for extraTag and pairs it with the DeleteLocalRef below.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getTextMarkupTypeKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getTextSizeKey.
		/// </summary>
		static Delegate GetGetTextSizeKey_ILjava_lang_String_Handler ()
		{
			if (cb_getTextSizeKey_ILjava_lang_String_ == null)
				cb_getTextSizeKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_GetTextSizeKey_ILjava_lang_String_);
			return cb_getTextSizeKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Java entry for getTextSizeKey. It dispatches virtually, so a subclass override takes
		/// effect for Java callers.
		/// </summary>
		static IntPtr n_GetTextSizeKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetTextSizeKey (annotType, extraTag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getTextSizeKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getTextSizeKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetTextSizeKey_ILjava_lang_String_Handler")]
		public virtual unsafe string? GetTextSizeKey (int annotType, string? extraTag)
		{
			// The extraTag reference is freed in the finally block, whether or not the Java call
			// throws.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getTextSizeKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for getThicknessKey, the last of the string key getters.
		/// </summary>
		static Delegate GetGetThicknessKey_ILjava_lang_String_Handler ()
		{
			if (cb_getThicknessKey_ILjava_lang_String_ == null)
				cb_getThicknessKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_GetThicknessKey_ILjava_lang_String_);
			return cb_getThicknessKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Callback for getThicknessKey, using the same steps as every other key callback.
		/// </summary>
		static IntPtr n_GetThicknessKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetThicknessKey (annotType, extraTag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getThicknessKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getThicknessKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetThicknessKey_ILjava_lang_String_Handler")]
		public virtual unsafe string? GetThicknessKey (int annotType, string? extraTag)
		{
			// The returned key is copied into a managed string, and the Java reference is released
			// by GetString.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getThicknessKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for numberOfAnnotPresetStyles. Func&lt;IntPtr, IntPtr, IntPtr, int, int&gt; is
		/// the environment, this, the context handle, annotType and the int result.
		/// </summary>
		static Delegate GetNumberOfAnnotPresetStyles_Landroid_content_Context_IHandler ()
		{
			if (cb_numberOfAnnotPresetStyles_Landroid_content_Context_I == null)
				cb_numberOfAnnotPresetStyles_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_NumberOfAnnotPresetStyles_Landroid_content_Context_I);
			return cb_numberOfAnnotPresetStyles_Landroid_content_Context_I;
		}

		/// <summary>
		/// Resolves the context and forwards annotType. The returned int is handed back to Java
		/// directly.
		/// </summary>
		static int n_NumberOfAnnotPresetStyles_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			return __this.NumberOfAnnotPresetStyles (context, annotType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='numberOfAnnotPresetStyles' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[Register ("numberOfAnnotPresetStyles", "(Landroid/content/Context;I)I", "GetNumberOfAnnotPresetStyles_Landroid_content_Context_IHandler")]
		public virtual unsafe int NumberOfAnnotPresetStyles (global::Android.Content.Context? context, int annotType)
		{
			// Like GetPresetColor, it has no string reference to free, so the finally block only
			// keeps the context reachable.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is passed to Java as a null reference, not rejected here.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("numberOfAnnotPresetStyles.(Landroid/content/Context;I)I", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type is Action rather than Func because saveAnnotStyle returns void. Its
		/// five IntPtr parameters are the environment, this, context, annotStyle and extraTag.
		/// </summary>
		static Delegate GetSaveAnnotStyle_Landroid_content_Context_Lcom_pdftron_pdf_model_AnnotStyle_Ljava_lang_String_Handler ()
		{
			if (cb_saveAnnotStyle_Landroid_content_Context_Lcom_pdftron_pdf_model_AnnotStyle_Ljava_lang_String_ == null)
				cb_saveAnnotStyle_Landroid_content_Context_Lcom_pdftron_pdf_model_AnnotStyle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SaveAnnotStyle_Landroid_content_Context_Lcom_pdftron_pdf_model_AnnotStyle_Ljava_lang_String_);
			return cb_saveAnnotStyle_Landroid_content_Context_Lcom_pdftron_pdf_model_AnnotStyle_Ljava_lang_String_;
		}

		/// <summary>
		/// All three Java arguments arrive as raw handles that Java still owns. Each is resolved to
		/// a managed object before the call.
		/// </summary>
		static void n_SaveAnnotStyle_Landroid_content_Context_Lcom_pdftron_pdf_model_AnnotStyle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_annotStyle, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Resolves the AnnotStyle handle to its managed peer. A null handle gives a null
			// annotStyle, which is passed on unchecked.
			global::pdftron.PDF.Model.AnnotStyle? annotStyle = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (native_annotStyle, JniHandleOwnership.DoNotTransfer);
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual SaveAnnotStyle, so a managed override performs the save.
			// Nothing is returned to Java.
			__this.SaveAnnotStyle (context, annotStyle, extraTag);
		}
#pragma warning restore 0169
	}
}
