/*
 * Lets C# code read per-annotation style settings from a Java configuration object, and lets
 * managed subclasses answer those same lookups when Java asks. Every lookup takes an Android
 * Context, an annotation type integer and an extra tag string. Calls from C# go through public
 * virtual methods: they turn the arguments into JNI values, call the Java method by name and
 * signature through _members.InstanceMethods, and convert the result back. Calls from Java go the
 * other way. A static Get...Handler method builds a delegate once and caches it in a static field.
 * Java calls the n_ method behind that delegate, which unwraps the raw handles and calls the
 * virtual method, so a managed override supplies the answer.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Config {
	public partial class ToolStyleConfig : global::Java.Lang.Object {


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomBorderEffectMode' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomBorderEffectMode", "(Landroid/content/Context;ILjava/lang/String;)Lcom/pdftron/pdf/tools/RectCreate$BorderEffect;", "GetGetCustomBorderEffectMode_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe global::pdftron.PDF.Tools.RectCreate.BorderEffect GetCustomBorderEffectMode (global::Android.Content.Context context, int annotType, string extraTag)
		{
			// Turns extraTag into a Java string local reference before the try block, so the
			// finally block that deletes it runs only after the reference was created.
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				// Holds one stack slot per Java parameter, in the order of the JNI signature:
				// Context, int, String. Swapping slots would hand Java values of the wrong type.
				// The buffer lives only for this call, which is long enough because the Java
				// method returns before this method does.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null context becomes IntPtr.Zero, so Java receives null and the call does not
				// fail here. Otherwise the Context is viewed as a Java.Lang.Object to read its JNI
				// handle.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// annotType goes over as a plain Java int with no range check, so any value,
				// including zero or a negative number, reaches Java unchanged.
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// The lookup key is the Java method name and its JNI signature joined by a dot,
				// and it must match the Register attribute above. The call is virtual, so an
				// override in a Java subclass is the one that runs.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomBorderEffectMode.(Landroid/content/Context;ILjava/lang/String;)Lcom/pdftron/pdf/tools/RectCreate$BorderEffect;", this, __args);
				// TransferLocalRef hands the returned local reference to the new wrapper, which
				// becomes responsible for releasing it, so the raw handle must not be used or
				// deleted again after this line.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.RectCreate.BorderEffect> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs on a normal return and when the Java call throws, so the Java string made
				// for extraTag never outlives this call.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				// Keeps the managed Context reachable until the Java call has finished. Without
				// it, the collector could reclaim the peer after its handle was copied into the
				// argument buffer but before Java was done with it.
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate through which Java reaches the managed getCustomColor. The Register
		/// attribute on GetCustomColor names this method so the runtime can find it when it binds
		/// the native method.
		/// </summary>
		static Delegate GetGetCustomColor_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			// Builds the delegate on the first request and reuses it afterwards. Holding it in a
			// static field keeps it from being collected while Java may still call through it. The
			// cast selects the delegate type whose shape matches the n_ method below.
			if (cb_getCustomColor_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomColor_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_I) n_GetCustomColor_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomColor_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java enters here when it calls getCustomColor on an object backed by a managed instance.
		/// Every argument arrives as a raw JNI handle or a primitive and has to be converted before
		/// managed code can use it.
		/// </summary>
		static int n_GetCustomColor_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			// Finds the managed peer for the Java receiver. DoNotTransfer leaves the reference
			// with Java, because references passed into a native call belong to that call frame
			// and are freed by Java.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java context comes back as null here. The null-forgiving operator on the call
			// below only silences the compiler and does not check the value.
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string's characters into a new managed string and leaves the Java
			// reference alone, for the same ownership reason as the receiver.
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// Dispatches through the virtual method, so a managed subclass that overrides
			// GetCustomColor decides the value Java receives.
			int __ret = __this.GetCustomColor (context!, annotType, extraTag!);
			// An int crosses back to Java as it is; primitive results need no handle conversion
			// and no cleanup.
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomColor' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomColor", "(Landroid/content/Context;ILjava/lang/String;)I", "GetGetCustomColor_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe int GetCustomColor (global::Android.Content.Context context, int annotType, string extraTag)
		{
			// extraTag is the only argument that needs a new Java object. This method owns that
			// local reference and frees it in finally.
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null context is not rejected at this layer; whether null is acceptable is up
				// to the Java method that receives it.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// InvokeVirtualInt32Method returns the Java int directly. Unlike the lookups that
				// return objects, there is no result reference to take ownership of or release.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getCustomColor.(Landroid/content/Context;ILjava/lang/String;)I", this, __args);
			} finally {
				// The finally block runs before the returned int reaches the caller, so the Java
				// string is released on success as well as on failure.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The delegate built here returns a handle, not a number, because the Java method behind
		/// it returns a String.
		/// </summary>
		static Delegate GetGetCustomDateFormat_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			// The same lazy build-once caching as the other handlers. Only the first request pays
			// for CreateDelegate.
			if (cb_getCustomDateFormat_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomDateFormat_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_GetCustomDateFormat_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomDateFormat_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Returns IntPtr because the managed string has to go back to Java as a Java string
		/// reference.
		/// </summary>
		static IntPtr n_GetCustomDateFormat_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// __ret is declared nullable, so an override of GetCustomDateFormat may return null to
			// Java.
			string? __ret = __this.GetCustomDateFormat (context!, annotType, extraTag!);
			// Creates a fresh local reference as the native method's return value. It is not
			// deleted here, because Java takes it over when this call returns.
			return global::Android.Runtime.JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomDateFormat' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomDateFormat", "(Landroid/content/Context;ILjava/lang/String;)Ljava/lang/String;", "GetGetCustomDateFormat_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe string GetCustomDateFormat (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The context handle is read at call time. If the Context is disposed before this
				// point, its Handle will not refer to a live Java object.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// The result is a Java string reference, or a null reference when the Java method
				// returns null.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomDateFormat.(Landroid/content/Context;ILjava/lang/String;)Ljava/lang/String;", this, __args);
				// GetString reads the characters and, because of TransferLocalRef, also frees the
				// result's local reference. No separate DeleteLocalRef is needed for it, and only
				// extraTag's reference is cleaned up below.
				return global::Android.Runtime.JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// This handler's delegate returns a reference, since the Java result is an enum object and
		/// not a primitive value.
		/// </summary>
		static Delegate GetGetCustomEraserType_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomEraserType_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomEraserType_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_GetCustomEraserType_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomEraserType_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java calls this for getCustomEraserType. The result has to be turned back into a Java
		/// object reference before it is returned.
		/// </summary>
		static IntPtr n_GetCustomEraserType_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// extraTag may be null if Java passed null. The conversion then yields null, and the
			// null-forgiving operator below does not change that.
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// Holds the managed wrapper of a Java enum constant. Only the Java object behind it
			// means anything to the Java caller.
			global::pdftron.PDF.Tools.Eraser.EraserType __do_return;
			__do_return = __this.GetCustomEraserType (context!, annotType, extraTag!);
			// ToLocalJniHandle produces a local reference to the wrapper's underlying Java object,
			// so Java receives the enum instance itself rather than a copy or an ordinal.
			return JNIEnv.ToLocalJniHandle (__do_return);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomEraserType' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomEraserType", "(Landroid/content/Context;ILjava/lang/String;)Lcom/pdftron/pdf/tools/Eraser$EraserType;", "GetGetCustomEraserType_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe global::pdftron.PDF.Tools.Eraser.EraserType GetCustomEraserType (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The argument layout is the same as the other lookups, so every getCustom method
				// here shares one JNI parameter list and differs only in return type.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// The lookup key carries the nested Java type in its signature, Eraser$EraserType.
				// It must match the Register attribute character for character.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomEraserType.(Landroid/content/Context;ILjava/lang/String;)Lcom/pdftron/pdf/tools/Eraser$EraserType;", this, __args);
				// Wraps the returned Java enum object in its managed type and takes ownership of
				// the local reference. When the Java method returns null, the result here is null.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Eraser.EraserType> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The fill color callback returns an int, so it uses the same delegate shape as the color
		/// callback.
		/// </summary>
		static Delegate GetGetCustomFillColor_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomFillColor_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomFillColor_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_I) n_GetCustomFillColor_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomFillColor_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java enters here for getCustomFillColor. Unlike the object-returning callbacks, the
		/// result needs no conversion.
		/// </summary>
		static int n_GetCustomFillColor_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// A managed override decides the fill color. Its int passes back to Java bit for bit.
			int __ret = __this.GetCustomFillColor (context!, annotType, extraTag!);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomFillColor' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomFillColor", "(Landroid/content/Context;ILjava/lang/String;)I", "GetGetCustomFillColor_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe int GetCustomFillColor (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null context still produces a valid call, with Java receiving null in the
				// first parameter.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// Returns the Java int unchanged. If Java throws, the exception propagates from
				// this call after the finally block has freed the string.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getCustomFillColor.(Landroid/content/Context;ILjava/lang/String;)I", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The font name callback returns a Java string, so its delegate returns a handle.
		/// </summary>
		static Delegate GetGetCustomFontName_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomFontName_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomFontName_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_GetCustomFontName_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomFontName_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java enters here for getCustomFontName. Its three conversions mirror the ones in the
		/// date format callback.
		/// </summary>
		static IntPtr n_GetCustomFontName_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// __ret is declared non-nullable here, while the date format callback declares its
			// result nullable. Either way, the string is passed straight to NewString.
			string __ret = __this.GetCustomFontName (context!, annotType, extraTag!);
			// The new Java string reference becomes the native return value, and Java owns it from
			// here on.
			return global::Android.Runtime.JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomFontName' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomFontName", "(Landroid/content/Context;ILjava/lang/String;)Ljava/lang/String;", "GetGetCustomFontName_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe string GetCustomFontName (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// The result is an object reference even though it holds a string, which is why
				// InvokeVirtualObjectMethod is used rather than a primitive invoke.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomFontName.(Landroid/content/Context;ILjava/lang/String;)Ljava/lang/String;", this, __args);
				// The conversion frees the result reference through TransferLocalRef, so the
				// caller gets a plain managed string with no JNI state attached.
				return global::Android.Runtime.JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Handler for the icon name lookup. The delegate returns a handle because the Java result
		/// is a String.
		/// </summary>
		static Delegate GetGetCustomIconName_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomIconName_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomIconName_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_GetCustomIconName_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomIconName_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java enters here for getCustomIconName. Each incoming handle is borrowed, not owned.
		/// </summary>
		static IntPtr n_GetCustomIconName_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// A managed override of GetCustomIconName supplies the name that Java receives.
			string __ret = __this.GetCustomIconName (context!, annotType, extraTag!);
			// A fresh local reference is returned to Java. Deleting it here would hand Java an
			// invalid handle.
			return global::Android.Runtime.JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomIconName' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomIconName", "(Landroid/content/Context;ILjava/lang/String;)Ljava/lang/String;", "GetGetCustomIconName_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe string GetCustomIconName (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// Calls the Java getCustomIconName with the context, type and tag in signature
				// order.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomIconName.(Landroid/content/Context;ILjava/lang/String;)Ljava/lang/String;", this, __args);
				// Turns the Java string into a managed string and releases the result reference in
				// one step.
				return global::Android.Runtime.JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The ink eraser mode is a Java enum object, so this handler's delegate returns a
		/// reference like the eraser type handler.
		/// </summary>
		static Delegate GetGetCustomInkEraserMode_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomInkEraserMode_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomInkEraserMode_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_GetCustomInkEraserMode_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomInkEraserMode_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java enters here for getCustomInkEraserMode. The managed enum wrapper is converted back
		/// into a handle before return.
		/// </summary>
		static IntPtr n_GetCustomInkEraserMode_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.Eraser.InkEraserMode __do_return;
			// The virtual call lets a managed subclass choose the mode it reports to Java.
			__do_return = __this.GetCustomInkEraserMode (context!, annotType, extraTag!);
			// Returns a local reference to the enum constant's Java object, which Java takes over
			// on return.
			return JNIEnv.ToLocalJniHandle (__do_return);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomInkEraserMode' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomInkEraserMode", "(Landroid/content/Context;ILjava/lang/String;)Lcom/pdftron/pdf/tools/Eraser$InkEraserMode;", "GetGetCustomInkEraserMode_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe global::pdftron.PDF.Tools.Eraser.InkEraserMode GetCustomInkEraserMode (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomInkEraserMode.(Landroid/content/Context;ILjava/lang/String;)Lcom/pdftron/pdf/tools/Eraser$InkEraserMode;", this, __args);
				// Wraps the returned Java enum constant. TransferLocalRef moves the reference into
				// the wrapper, so it is not deleted in the finally block.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Eraser.InkEraserMode> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The opacity callback returns a float, so the delegate type differs from the int and
		/// handle shapes used above.
		/// </summary>
		static Delegate GetGetCustomOpacity_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomOpacity_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomOpacity_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_F) n_GetCustomOpacity_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomOpacity_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java enters here for getCustomOpacity. The float result crosses JNI as a primitive.
		/// </summary>
		static float n_GetCustomOpacity_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// No range is enforced on the value an override returns. Java gets whatever float the
			// managed method produces.
			float __ret = __this.GetCustomOpacity (context!, annotType, extraTag!);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomOpacity' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomOpacity", "(Landroid/content/Context;ILjava/lang/String;)F", "GetGetCustomOpacity_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe float GetCustomOpacity (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// InvokeVirtualSingleMethod maps the Java float to a C# float directly, with no
				// object reference involved.
				return _members.InstanceMethods.InvokeVirtualSingleMethod ("getCustomOpacity.(Landroid/content/Context;ILjava/lang/String;)F", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The pressure sensitivity callback returns a Java boolean, so its delegate has a
		/// bool-returning shape.
		/// </summary>
		static Delegate GetGetCustomPressureSensitive_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomPressureSensitive_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomPressureSensitive_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_Z) n_GetCustomPressureSensitive_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomPressureSensitive_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java enters here for getCustomPressureSensitive. The managed bool is handed back as a
		/// Java boolean.
		/// </summary>
		static bool n_GetCustomPressureSensitive_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// A managed override of GetCustomPressureSensitive decides the flag Java receives.
			bool __ret = __this.GetCustomPressureSensitive (context!, annotType, extraTag!);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomPressureSensitive' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomPressureSensitive", "(Landroid/content/Context;ILjava/lang/String;)Z", "GetGetCustomPressureSensitive_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe bool GetCustomPressureSensitive (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// InvokeVirtualBooleanMethod returns the Java boolean as a C# bool. Only
				// extraTag's reference needs freeing afterwards.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("getCustomPressureSensitive.(Landroid/content/Context;ILjava/lang/String;)Z", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The ruler base unit callback returns a Java string, so its delegate returns a handle.
		/// </summary>
		static Delegate GetGetCustomRulerBaseUnit_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomRulerBaseUnit_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomRulerBaseUnit_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_GetCustomRulerBaseUnit_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomRulerBaseUnit_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java enters here for getCustomRulerBaseUnit. Its conversions match the other
		/// string-returning callbacks.
		/// </summary>
		static IntPtr n_GetCustomRulerBaseUnit_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetCustomRulerBaseUnit (context!, annotType, extraTag!);
			// The returned local reference is owned by Java once this method returns.
			return global::Android.Runtime.JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomRulerBaseUnit' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomRulerBaseUnit", "(Landroid/content/Context;ILjava/lang/String;)Ljava/lang/String;", "GetGetCustomRulerBaseUnit_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe string GetCustomRulerBaseUnit (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomRulerBaseUnit.(Landroid/content/Context;ILjava/lang/String;)Ljava/lang/String;", this, __args);
				// Converts the Java unit string and releases its reference. A null Java result
				// comes back as null.
				return global::Android.Runtime.JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The ruler base value callback returns a float, like the opacity callback.
		/// </summary>
		static Delegate GetGetCustomRulerBaseValue_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomRulerBaseValue_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomRulerBaseValue_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_F) n_GetCustomRulerBaseValue_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomRulerBaseValue_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java enters here for getCustomRulerBaseValue. The result is a primitive float and needs
		/// no cleanup.
		/// </summary>
		static float n_GetCustomRulerBaseValue_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// A managed override may return any float, including zero or negative values, and Java
			// receives it unchanged.
			float __ret = __this.GetCustomRulerBaseValue (context!, annotType, extraTag!);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomRulerBaseValue' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getCustomRulerBaseValue", "(Landroid/content/Context;ILjava/lang/String;)F", "GetGetCustomRulerBaseValue_Landroid_content_Context_ILjava_lang_String_Handler")]
		public virtual unsafe float GetCustomRulerBaseValue (global::Android.Content.Context context, int annotType, string extraTag)
		{
			IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_extraTag);
				// Reads the Java float result directly. The finally block still runs to delete the
				// extraTag string and keep the context alive.
				return _members.InstanceMethods.InvokeVirtualSingleMethod ("getCustomRulerBaseValue.(Landroid/content/Context;ILjava/lang/String;)F", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
				global::System.GC.KeepAlive (context);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The ruler precision callback returns an int, so it uses the same delegate shape as the
		/// color callbacks.
		/// </summary>
		static Delegate GetGetCustomRulerPrecision_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			if (cb_getCustomRulerPrecision_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getCustomRulerPrecision_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_I) n_GetCustomRulerPrecision_Landroid_content_Context_ILjava_lang_String_);
			return cb_getCustomRulerPrecision_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java enters here for getCustomRulerPrecision. The receiver, context and tag are
		/// converted as borrowed references.
		/// </summary>
		static int n_GetCustomRulerPrecision_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// Dispatches to GetCustomRulerPrecision, so a managed override chooses the precision
			// value Java receives.
			int __ret = __this.GetCustomRulerPrecision (context!, annotType, extraTag!);
			// The int goes back to Java unchanged, with nothing to release.
			return __ret;
		}
#pragma warning restore 0169
	}
}
