/*
 * Binds Java style-configuration queries to managed code, so C# can call them and C# subclasses
 * can override them. Outward calls go through the public virtual methods, which pack their
 * arguments into a stack-allocated JNI argument array. They then invoke the Java method through
 * the shared _members accessor, keyed by a name-and-signature string, and convert the result back.
 * Inward calls arrive at the static n_ callbacks, which rebuild managed objects from raw JNI
 * handles and dispatch to the virtual method, so a managed override answers a Java caller. Every
 * Get...Handler method lazily builds the delegate that points Java at its n_ callback and caches
 * it in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Config {

	public partial class ToolStyleConfig : global::Java.Lang.Object {

		/// <summary>
		/// The Register attribute ties this method to the Java name getCustomRulerPrecision and its
		/// JNI signature (a Context, an int and a String, returning an int). Its third argument
		/// names the static handler method that supplies the callback delegate for overrides.
		/// </summary>
		[global::Android.Runtime.Register ("getCustomRulerPrecision", "(Landroid/content/Context;ILjava/lang/String;)I", "GetGetCustomRulerPrecision_Landroid_content_Context_ILjava_lang_String_Handler")]
		public unsafe virtual int GetCustomRulerPrecision (global::Android.Content.Context context, int annotType, string extraTag)
		{
			// Turns the managed string into a new JNI local reference. The finally block must
			// release it, or each call would leave one more local reference held on the thread.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				// Three slots in Java parameter order: slot 0 is the context handle, slot 1 is
				// annotType and slot 2 is the string reference. stackalloc keeps the array off the
				// heap, which is why the method is marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null context is sent as IntPtr.Zero, which Java sees as null. Otherwise the
				// raw handle of the managed peer is sent.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getCustomRulerPrecision.(Landroid/content/Context;ILjava/lang/String;)I", this, __args);
				return __rm;
			} finally {
				// Runs even when the Java call throws, so the local reference made for extraTag is
				// released on every path.
				JNIEnv.DeleteLocalRef (native_extraTag);
				// Keeps the managed Context peer reachable until the Java call has returned. Only
				// its raw handle went into the argument array, so without this the collector could
				// finalize the peer and free that handle during the call.
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Named as the handler in the Register attribute of GetCustomRulerTranslateUnit. The first
		/// call builds the delegate and stores it in the static field, and later calls return that
		/// same cached instance.
		/// </summary>
		static Delegate GetGetCustomRulerTranslateUnit_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomRulerTranslateUnit_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomRulerTranslateUnit_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_GetCustomRulerTranslateUnit_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomRulerTranslateUnit_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java calls to getCustomRulerTranslateUnit on an object backed by managed
		/// code. It turns the raw handles back into managed objects and calls the virtual method,
		/// so a C# override decides the answer.
		/// </summary>
		static IntPtr n_GetCustomRulerTranslateUnit_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			// DoNotTransfer because the JNI caller still owns these references, so the managed
			// wrappers must not delete them.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// If Java passes null, GetObject yields null, and the context! below forwards that
			// null unchanged. The ! only silences the compiler's nullability warning.
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// The managed string result becomes a new JNI local reference, which is what Java
			// receives as the return value.
			return JNIEnv.NewString (__this.GetCustomRulerTranslateUnit (context!, annotType, extraTag!));
		}

		[global::Android.Runtime.Register ("getCustomRulerTranslateUnit", "(Landroid/content/Context;ILjava/lang/String;)Ljava/lang/String;", "GetGetCustomRulerTranslateUnit_Landroid_content_Context_ILjava_lang_String_Handler")]
		public unsafe virtual string GetCustomRulerTranslateUnit (global::Android.Content.Context context, int annotType, string extraTag)
		{
			// Same argument layout as GetCustomRulerPrecision. Only the return handling differs,
			// because this Java method returns a String.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// InvokeVirtualObjectMethod is used because the signature ends in
				// Ljava/lang/String;, so the result is a Java object reference rather than a
				// primitive.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomRulerTranslateUnit.(Landroid/content/Context;ILjava/lang/String;)Ljava/lang/String;", this, __args);
				// TransferLocalRef gives GetString ownership of the returned local reference.
				// GetString copies the Java string into a managed one and releases the reference,
				// so no separate DeleteLocalRef is needed for the result.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Caches the delegate for getCustomRulerTranslateUnit's sibling
		/// getCustomRulerTranslateValue. This callback returns a float, matching the F return type
		/// in its signature.
		/// </summary>
		static Delegate GetGetCustomRulerTranslateValue_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomRulerTranslateValue_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomRulerTranslateValue_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_F) n_GetCustomRulerTranslateValue_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomRulerTranslateValue_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// The float from the managed method goes straight back to Java, with no string or
		/// reference conversion, unlike the String-returning callback above.
		/// </summary>
		static float n_GetCustomRulerTranslateValue_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return __this.GetCustomRulerTranslateValue (context!, annotType, extraTag!);
		}

		[global::Android.Runtime.Register ("getCustomRulerTranslateValue", "(Landroid/content/Context;ILjava/lang/String;)F", "GetGetCustomRulerTranslateValue_Landroid_content_Context_ILjava_lang_String_Handler")]
		public unsafe virtual float GetCustomRulerTranslateValue (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// The signature ends in F, a 32-bit float, so InvokeVirtualSingleMethod is used
				// and the result maps directly to C# float (System.Single).
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getCustomRulerTranslateValue.(Landroid/content/Context;ILjava/lang/String;)F", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Handler for getCustomTextColor. The first call creates the delegate, and every later
		/// call returns the cached one.
		/// </summary>
		static Delegate GetGetCustomTextColor_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomTextColor_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomTextColor_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_I) n_GetCustomTextColor_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomTextColor_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Only the handles for this, the Context and the String need unwrapping. The int result is
		/// returned to Java as is.
		/// </summary>
		static int n_GetCustomTextColor_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return __this.GetCustomTextColor (context!, annotType, extraTag!);
		}

		/// <summary>
		/// Maps to the Java getCustomTextColor, which takes a Context, an int and a String and
		/// returns an int.
		/// </summary>
		[global::Android.Runtime.Register ("getCustomTextColor", "(Landroid/content/Context;ILjava/lang/String;)I", "GetGetCustomTextColor_Landroid_content_Context_ILjava_lang_String_Handler")]
		public unsafe virtual int GetCustomTextColor (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The same null-to-IntPtr.Zero rule as the other Context-taking methods, so a null
				// context reaches Java as null rather than failing here.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getCustomTextColor.(Landroid/content/Context;ILjava/lang/String;)I", this, __args);
				return __rm;
			} finally {
				// Releases the extraTag local reference whether the call succeeds or throws.
				JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Handler for getCustomTextSize, cached after the first call like the others.
		/// </summary>
		static Delegate GetGetCustomTextSize_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomTextSize_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomTextSize_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_F) n_GetCustomTextSize_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomTextSize_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Forwards Java's call to the virtual GetCustomTextSize, so a managed override supplies
		/// the float that Java receives.
		/// </summary>
		static float n_GetCustomTextSize_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return __this.GetCustomTextSize (context!, annotType, extraTag!);
		}

		[global::Android.Runtime.Register ("getCustomTextSize", "(Landroid/content/Context;ILjava/lang/String;)F", "GetGetCustomTextSize_Landroid_content_Context_ILjava_lang_String_Handler")]
		public unsafe virtual float GetCustomTextSize (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// A float-returning signature, so the single-precision invoker is used.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getCustomTextSize.(Landroid/content/Context;ILjava/lang/String;)F", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Handler for getCustomThickness, cached after the first call.
		/// </summary>
		static Delegate GetGetCustomThickness_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomThickness_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomThickness_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_F) n_GetCustomThickness_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomThickness_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Same unwrapping as the other three-argument callbacks: the this peer, the Context
		/// (possibly null) and the string, then a direct float return.
		/// </summary>
		static float n_GetCustomThickness_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return __this.GetCustomThickness (context!, annotType, extraTag!);
		}

		[global::Android.Runtime.Register ("getCustomThickness", "(Landroid/content/Context;ILjava/lang/String;)F", "GetGetCustomThickness_Landroid_content_Context_ILjava_lang_String_Handler")]
		public unsafe virtual float GetCustomThickness (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// Calls the Java getCustomThickness and returns its float result unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getCustomThickness.(Landroid/content/Context;ILjava/lang/String;)F", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// getDateFormatKey takes no Context, so its delegate wraps a callback with one fewer
		/// handle parameter than the ruler and text handlers.
		/// </summary>
		static Delegate GetGetDateFormatKey_ILjava_lang_String_Handler ()
		{
			if (cb_getDateFormatKey_ILjava_lang_String_ == null)
				cb_getDateFormatKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_GetDateFormatKey_ILjava_lang_String_);
			return cb_getDateFormatKey_ILjava_lang_String_;
		}

		/// <summary>
		/// After jnienv and native__this, only annotType and the string handle arrive; there is no
		/// Context to rebuild.
		/// </summary>
		static IntPtr n_GetDateFormatKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// The managed result is returned to Java as a fresh local string reference.
			return JNIEnv.NewString (__this.GetDateFormatKey (annotType, extraTag!));
		}

		[global::Android.Runtime.Register ("getDateFormatKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetDateFormatKey_ILjava_lang_String_Handler")]
		public unsafe virtual string GetDateFormatKey (int annotType, string extraTag)
		{
			// No Java.Lang.Object argument is passed here, so the finally block below has no
			// GC.KeepAlive. Only the string reference needs releasing.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				// Two slots: annotType first, then the string reference, matching
				// (ILjava/lang/String;).
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDateFormatKey.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

		/// <summary>
		/// The callback for getDefaultAnnotPresetStyle carries four ints after the Context and
		/// returns an object reference.
		/// </summary>
		static Delegate GetGetDefaultAnnotPresetStyle_Landroid_content_Context_IIIIHandler ()
		{
			if (cb_getDefaultAnnotPresetStyle_Landroid_content_Context_IIII == null)
				cb_getDefaultAnnotPresetStyle_Landroid_content_Context_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIII_L) n_GetDefaultAnnotPresetStyle_Landroid_content_Context_IIII);
			return cb_getDefaultAnnotPresetStyle_Landroid_content_Context_IIII;
		}

		/// <summary>
		/// ToLocalJniHandle turns the returned AnnotStyle peer into a local JNI handle that Java
		/// receives as the method result.
		/// </summary>
		static IntPtr n_GetDefaultAnnotPresetStyle_Landroid_content_Context_IIII (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, int index, int attrRes, int arrayRes)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetDefaultAnnotPresetStyle (context!, annotType, index, attrRes, arrayRes));
		}

		[global::Android.Runtime.Register ("getDefaultAnnotPresetStyle", "(Landroid/content/Context;IIII)Lcom/pdftron/pdf/model/AnnotStyle;", "GetGetDefaultAnnotPresetStyle_Landroid_content_Context_IIIIHandler")]
		public unsafe virtual global::pdftron.PDF.Model.AnnotStyle GetDefaultAnnotPresetStyle (global::Android.Content.Context context, int annotType, int index, int attrRes, int arrayRes)
		{
			// No string is created, so the finally block only keeps the context alive.
			try {
				// Five slots in Java order: context, annotType, index, attrRes, arrayRes. The last
				// four are all int, so putting two of them in the wrong slots would compile and
				// silently swap values.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (index);
				__args [3] = new JniArgumentValue (attrRes);
				__args [4] = new JniArgumentValue (arrayRes);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDefaultAnnotPresetStyle.(Landroid/content/Context;IIII)Lcom/pdftron/pdf/model/AnnotStyle;", this, __args);
				// Wraps the returned Java AnnotStyle in a managed peer. TransferLocalRef lets
				// GetObject take over the local reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Handler for the two-argument getDefaultAnnotStyle, cached after the first call.
		/// </summary>
		static Delegate GetGetDefaultAnnotStyle_Landroid_content_Context_IHandler ()
		{
			if (cb_getDefaultAnnotStyle_Landroid_content_Context_I == null)
				cb_getDefaultAnnotStyle_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_GetDefaultAnnotStyle_Landroid_content_Context_I);
			return cb_getDefaultAnnotStyle_Landroid_content_Context_I;
		}

		/// <summary>
		/// Rebuilds the this peer and the Context, forwards annotType, and converts the AnnotStyle
		/// result back into a local JNI handle.
		/// </summary>
		static IntPtr n_GetDefaultAnnotStyle_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetDefaultAnnotStyle (context!, annotType));
		}

		[global::Android.Runtime.Register ("getDefaultAnnotStyle", "(Landroid/content/Context;I)Lcom/pdftron/pdf/model/AnnotStyle;", "GetGetDefaultAnnotStyle_Landroid_content_Context_IHandler")]
		public unsafe virtual global::pdftron.PDF.Model.AnnotStyle GetDefaultAnnotStyle (global::Android.Content.Context context, int annotType)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot 0 is the context handle, or IntPtr.Zero for null; slot 1 is annotType.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDefaultAnnotStyle.(Landroid/content/Context;I)Lcom/pdftron/pdf/model/AnnotStyle;", this, __args);
				// The returned local reference is handed to GetObject, which wraps it as a managed
				// AnnotStyle.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Handler for getDefaultAttr, whose callback takes and returns plain ints.
		/// </summary>
		static Delegate GetGetDefaultAttr_IHandler ()
		{
			if (cb_getDefaultAttr_I == null)
				cb_getDefaultAttr_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetDefaultAttr_I);
			return cb_getDefaultAttr_I;
		}

		/// <summary>
		/// Only the this handle needs converting; annotType arrives and the result leaves as raw
		/// ints.
		/// </summary>
		static int n_GetDefaultAttr_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetDefaultAttr (annotType);
		}

		[global::Android.Runtime.Register ("getDefaultAttr", "(I)I", "GetGetDefaultAttr_IHandler")]
		public unsafe virtual int GetDefaultAttr (int annotType)
		{
			// No try/finally: there is no local reference to release and no managed object whose
			// handle must be kept alive, only one int argument.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getDefaultAttr.(I)I", this, __args);
			return __rm;
		}

		/// <summary>
		/// Handler for the (Context, int) form of getDefaultColor. Each overload has its own cache
		/// field, named by its signature suffix, so the three overloads never share a delegate.
		/// </summary>
		static Delegate GetGetDefaultColor_Landroid_content_Context_IHandler ()
		{
			if (cb_getDefaultColor_Landroid_content_Context_I == null)
				cb_getDefaultColor_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n_GetDefaultColor_Landroid_content_Context_I);
			return cb_getDefaultColor_Landroid_content_Context_I;
		}

		static int n_GetDefaultColor_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			return __this.GetDefaultColor (context!, annotType);
		}

		/// <summary>
		/// Overloads are picked by argument types. GetDefaultColor(ctx, 3) binds here.
		/// GetDefaultColor(ctx, 3, 7) binds to the (Context, int, int) form with 3 as defStyleAttr.
		/// GetDefaultColor(ctx, 3, "x") binds to the String form with 3 as annotType.
		/// </summary>
		[global::Android.Runtime.Register ("getDefaultColor", "(Landroid/content/Context;I)I", "GetGetDefaultColor_Landroid_content_Context_IHandler")]
		public unsafe virtual int GetDefaultColor (global::Android.Content.Context context, int annotType)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				// The key includes the full signature (Landroid/content/Context;I)I, which is what
				// separates this call from the other two getDefaultColor overloads on the Java
				// side.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getDefaultColor.(Landroid/content/Context;I)I", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Handler for the (Context, int, int) overload of getDefaultColor, stored in its own field
		/// with the _II suffix.
		/// </summary>
		static Delegate GetGetDefaultColor_Landroid_content_Context_IIHandler ()
		{
			if (cb_getDefaultColor_Landroid_content_Context_II == null)
				cb_getDefaultColor_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_I) n_GetDefaultColor_Landroid_content_Context_II);
			return cb_getDefaultColor_Landroid_content_Context_II;
		}

		/// <summary>
		/// Here the two ints are defStyleAttr and defStyleRes, not an annotation type. They are
		/// forwarded in that order to the matching virtual overload.
		/// </summary>
		static int n_GetDefaultColor_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defStyleAttr, int defStyleRes)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			return __this.GetDefaultColor (context!, defStyleAttr, defStyleRes);
		}

		[global::Android.Runtime.Register ("getDefaultColor", "(Landroid/content/Context;II)I", "GetGetDefaultColor_Landroid_content_Context_IIHandler")]
		public unsafe virtual int GetDefaultColor (global::Android.Content.Context context, int defStyleAttr, int defStyleRes)
		{
			try {
				// Three slots: the context handle, then defStyleAttr, then defStyleRes. Both ints
				// are in Java order, and swapping them would still compile.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (defStyleAttr);
				__args [2] = new JniArgumentValue (defStyleRes);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getDefaultColor.(Landroid/content/Context;II)I", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Handler for the (Context, int, String) overload of getDefaultColor, cached under the
		/// _ILjava_lang_String_ suffix.
		/// </summary>
		static Delegate GetGetDefaultColor_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getDefaultColor_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getDefaultColor_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_I) n_GetDefaultColor_Landroid_content_Context_ILjava_lang_String_);
			return cb_getDefaultColor_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Unwraps the Context and string with DoNotTransfer, since Java keeps ownership of both
		/// references, then calls the string-taking overload.
		/// </summary>
		static int n_GetDefaultColor_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			return __this.GetDefaultColor (context!, annotType, extraTag!);
		}

		[global::Android.Runtime.Register ("getDefaultColor", "(Landroid/content/Context;ILjava/lang/String;)I", "GetGetDefaultColor_Landroid_content_Context_ILjava_lang_String_Handler")]
		public unsafe virtual int GetDefaultColor (global::Android.Content.Context context, int annotType, string extraTag)
		{
			// This overload is the only getDefaultColor form that creates a local string
			// reference, so it is the only one whose finally block calls DeleteLocalRef.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getDefaultColor.(Landroid/content/Context;ILjava/lang/String;)I", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Handler for the (Context, int) form of getDefaultDateFormat, cached after the first
		/// call.
		/// </summary>
		static Delegate GetGetDefaultDateFormat_Landroid_content_Context_IHandler ()
		{
			if (cb_getDefaultDateFormat_Landroid_content_Context_I == null)
				cb_getDefaultDateFormat_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_GetDefaultDateFormat_Landroid_content_Context_I);
			return cb_getDefaultDateFormat_Landroid_content_Context_I;
		}

		/// <summary>
		/// The managed override's string result is converted to a new local reference for Java to
		/// receive.
		/// </summary>
		static IntPtr n_GetDefaultDateFormat_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetDefaultDateFormat (context!, annotType));
		}

		[global::Android.Runtime.Register ("getDefaultDateFormat", "(Landroid/content/Context;I)Ljava/lang/String;", "GetGetDefaultDateFormat_Landroid_content_Context_IHandler")]
		public unsafe virtual string GetDefaultDateFormat (global::Android.Content.Context context, int annotType)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				// The signature returns Ljava/lang/String;, so the object invoker is used and the
				// reference is read by GetString on the next line.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDefaultDateFormat.(Landroid/content/Context;I)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// The (Context, int, int) overload of getDefaultDateFormat gets its own cache field,
		/// separate from the (Context, int) one above, because the two Java methods differ by
		/// signature.
		/// </summary>
		static Delegate GetGetDefaultDateFormat_Landroid_content_Context_IIHandler ()
		{
			if (cb_getDefaultDateFormat_Landroid_content_Context_II == null)
				cb_getDefaultDateFormat_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_GetDefaultDateFormat_Landroid_content_Context_II);
			return cb_getDefaultDateFormat_Landroid_content_Context_II;
		}

		/// <summary>
		/// The two ints arrive as defAttrRes and defStyleRes and are forwarded, in that order, to
		/// the three-argument GetDefaultDateFormat overload. Its string result goes back to Java as
		/// a new local reference.
		/// </summary>
		static IntPtr n_GetDefaultDateFormat_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defStyleRes)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetDefaultDateFormat (context!, defAttrRes, defStyleRes));
		}
	}
}
