/*
 * Exposes the Java class ToolStyleConfig to C# as a binding: each public virtual method packs its
 * arguments into JNI values, calls the Java method of the same name and signature, and converts
 * the Java result into a C# value. Calls also run the other way: a static n_ callback takes the
 * raw JNI handles Java passes in, finds the managed peer and calls the virtual method, so a C#
 * subclass override answers Java callers. Most Java methods here appear as a trio of
 * cached-delegate getter, n_ callback and public wrapper, tied together by the Register attribute
 * on the wrapper. The methods fetch default tool style values such as opacity, pressure
 * sensitivity, ruler units, values and precision, style ids and text color, keyed by an annotation
 * type or by an attribute and style resource id pair.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Config {
// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']"
public partial class ToolStyleConfig : global::Java.Lang.Object {
#pragma warning disable 0169
	/// <summary>
	/// Java reaches this callback for the three-argument getDefaultOpacity; it turns the raw JNI
	/// handles back into managed objects and hands off to the virtual method, so a managed override
	/// decides the float returned to Java.
	/// </summary>
	static float n_GetDefaultOpacity_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defStyleRes)
	{
		// DoNotTransfer leaves the caller's local reference owned by JNI, so nothing here releases
		// it; the null-forgiving mark assumes Java always passes a live receiver.
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// A null Java context arrives as a zero handle, and the context parameter is nullable so
		// that case can pass through to the virtual method.
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		// The float returned here goes straight back to Java with no conversion, because float
		// maps directly to the JNI float type F.
		return __this.GetDefaultOpacity (context, defAttrRes, defStyleRes);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultOpacity' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[Register ("getDefaultOpacity", "(Landroid/content/Context;II)F", "GetGetDefaultOpacity_Landroid_content_Context_IIHandler")]
	public virtual unsafe float GetDefaultOpacity (global::Android.Content.Context? context, int defAttrRes, int defStyleRes)
	{
		// The id joins the Java method name and its JNI descriptor; here the descriptor reads as
		// Context, int, int returning float, and _members uses it to find the Java method, so it
		// must match the Register attribute exactly.
		const string __id = "getDefaultOpacity.(Landroid/content/Context;II)F";
		try {
			// Three stack slots, one per Java parameter in declaration order: slot 0 context, slot
			// 1 defAttrRes, slot 2 defStyleRes; the buffer needs no freeing because it dies with
			// the method frame.
			var __args = stackalloc JniArgumentValue [3];
			// A null context is sent as a zero handle, which Java receives as null; otherwise the
			// peer's JNI handle is passed.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (defAttrRes);
			__args [2] = new JniArgumentValue (defStyleRes);
			// The Single variant matches the F return in the descriptor; picking an invoke method
			// with another return type would not match the Java signature.
			return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
		} finally {
			// Keeps the managed context reachable until the Java call ends, so its handle taken
			// above cannot be collected and released while Java is still using it; it sits in
			// finally so this holds on a thrown Java exception too.
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Builds the delegate for the getDefaultPresetsArrayRes callback on first request and reuses
	/// it afterwards; the Register attribute below names this method as the handler getter.
	/// </summary>
	static Delegate GetGetDefaultPresetsArrayRes_IHandler ()
	{
		// Only a null cache triggers creation, so the wrapper delegate is created once and every
		// later request returns the same instance.
		if (cb_getDefaultPresetsArrayRes_I == null)
			cb_getDefaultPresetsArrayRes_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetDefaultPresetsArrayRes_I);
		return cb_getDefaultPresetsArrayRes_I;
	}

	/// <summary>
	/// Callback for Java calls to getDefaultPresetsArrayRes; it takes no context, so only the
	/// receiver handle needs converting before the int annotType is passed through.
	/// </summary>
	static int n_GetDefaultPresetsArrayRes_I (IntPtr jnienv, IntPtr native__this, int annotType)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The managed int result is returned as-is because int maps directly to the JNI int type
		// I.
		return __this.GetDefaultPresetsArrayRes (annotType);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultPresetsArrayRes' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("getDefaultPresetsArrayRes", "(I)I", "GetGetDefaultPresetsArrayRes_IHandler")]
	public virtual unsafe int GetDefaultPresetsArrayRes (int annotType)
	{
		const string __id = "getDefaultPresetsArrayRes.(I)I";
		var __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (annotType);
		// The value passes straight through as the Java int; no context is involved, so there is
		// no try/finally or KeepAlive here.
		return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
	}

#pragma warning disable 0169
	/// <summary>
	/// Cached delegate getter for the two-argument getDefaultPressureSensitivity; a separate getter
	/// and cb_ field exist for the three-argument overload, because each JNI signature needs its
	/// own callback.
	/// </summary>
	static Delegate GetGetDefaultPressureSensitivity_Landroid_content_Context_IHandler ()
	{
		// The delegate type here must match the parameter list of the n_ method it wraps, one
		// handle for the context and one int, with a boolean result.
		if (cb_getDefaultPressureSensitivity_Landroid_content_Context_I == null)
			cb_getDefaultPressureSensitivity_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_Z) n_GetDefaultPressureSensitivity_Landroid_content_Context_I);
		return cb_getDefaultPressureSensitivity_Landroid_content_Context_I;
	}

	/// <summary>
	/// Java enters here for getDefaultPressureSensitivity with a context and an annotation type;
	/// the boolean from the managed method is returned to Java as a JNI boolean.
	/// </summary>
	static bool n_GetDefaultPressureSensitivity_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		// Dispatches to the two-argument overload; overload choice rests on the C# parameter
		// count, matching the Java signature this callback serves.
		return __this.GetDefaultPressureSensitivity (context, annotType);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultPressureSensitivity' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
	[Register ("getDefaultPressureSensitivity", "(Landroid/content/Context;I)Z", "GetGetDefaultPressureSensitivity_Landroid_content_Context_IHandler")]
	public virtual unsafe bool GetDefaultPressureSensitivity (global::Android.Content.Context? context, int annotType)
	{
		// Descriptor ending in Z means a boolean result; the overload below with one more int
		// differs only by its descriptor, which is how Java and _members tell the two apart.
		const string __id = "getDefaultPressureSensitivity.(Landroid/content/Context;I)Z";
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (annotType);
			// Boolean invoke matches the Z return type in the descriptor.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for the three-argument getDefaultPressureSensitivity, cached in its own cb_
	/// field separate from the two-argument one.
	/// </summary>
	static Delegate GetGetDefaultPressureSensitivity_Landroid_content_Context_IIHandler ()
	{
		if (cb_getDefaultPressureSensitivity_Landroid_content_Context_II == null)
			cb_getDefaultPressureSensitivity_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_Z) n_GetDefaultPressureSensitivity_Landroid_content_Context_II);
		return cb_getDefaultPressureSensitivity_Landroid_content_Context_II;
	}

	/// <summary>
	/// Callback taking defAttrRes and defStyleRes instead of an annotation type; both ints arrive
	/// unchanged and go to the three-argument virtual method.
	/// </summary>
	static bool n_GetDefaultPressureSensitivity_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defStyleRes)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		return __this.GetDefaultPressureSensitivity (context, defAttrRes, defStyleRes);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultPressureSensitivity' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[Register ("getDefaultPressureSensitivity", "(Landroid/content/Context;II)Z", "GetGetDefaultPressureSensitivity_Landroid_content_Context_IIHandler")]
	public virtual unsafe bool GetDefaultPressureSensitivity (global::Android.Content.Context? context, int defAttrRes, int defStyleRes)
	{
		const string __id = "getDefaultPressureSensitivity.(Landroid/content/Context;II)Z";
		try {
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (defAttrRes);
			__args [2] = new JniArgumentValue (defStyleRes);
			// Same boolean invoke as the two-argument form, now with three argument slots.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for the two-argument getDefaultRulerBaseUnit, whose callback returns a Java
	/// string handle rather than a primitive.
	/// </summary>
	static Delegate GetGetDefaultRulerBaseUnit_Landroid_content_Context_IHandler ()
	{
		if (cb_getDefaultRulerBaseUnit_Landroid_content_Context_I == null)
			cb_getDefaultRulerBaseUnit_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_GetDefaultRulerBaseUnit_Landroid_content_Context_I);
		return cb_getDefaultRulerBaseUnit_Landroid_content_Context_I;
	}

	/// <summary>
	/// Returns IntPtr because a Java String result must go back as a JNI reference, not as a
	/// managed string.
	/// </summary>
	static IntPtr n_GetDefaultRulerBaseUnit_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		// NewString builds a new Java string from the managed result and returns its handle for
		// Java to receive as the method's return value.
		return JNIEnv.NewString (__this.GetDefaultRulerBaseUnit (context, annotType));
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultRulerBaseUnit' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
	[Register ("getDefaultRulerBaseUnit", "(Landroid/content/Context;I)Ljava/lang/String;", "GetGetDefaultRulerBaseUnit_Landroid_content_Context_IHandler")]
	public virtual unsafe string? GetDefaultRulerBaseUnit (global::Android.Content.Context? context, int annotType)
	{
		// Descriptor ending in Ljava/lang/String; means a String result, hence the Object invoke
		// and string conversion that follow.
		const string __id = "getDefaultRulerBaseUnit.(Landroid/content/Context;I)Ljava/lang/String;";
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (annotType);
			// The Object invoke returns a JNI object reference to the Java String, not yet a
			// managed string.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// TransferLocalRef hands ownership of that local reference to the conversion, which
			// reads the characters into a C# string and frees the reference; a null Java result
			// gives a null string, matching the nullable return type.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for the three-argument getDefaultRulerBaseUnit, kept in its own cb_ field.
	/// </summary>
	static Delegate GetGetDefaultRulerBaseUnit_Landroid_content_Context_IIHandler ()
	{
		if (cb_getDefaultRulerBaseUnit_Landroid_content_Context_II == null)
			cb_getDefaultRulerBaseUnit_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_GetDefaultRulerBaseUnit_Landroid_content_Context_II);
		return cb_getDefaultRulerBaseUnit_Landroid_content_Context_II;
	}

	/// <summary>
	/// Same string-returning callback shape as the two-argument one, but the ints passed on are the
	/// attribute and style resource ids.
	/// </summary>
	static IntPtr n_GetDefaultRulerBaseUnit_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defStyleRes)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		// Converts the managed string to a new Java string reference before returning it to the
		// JNI caller.
		return JNIEnv.NewString (__this.GetDefaultRulerBaseUnit (context, defAttrRes, defStyleRes));
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultRulerBaseUnit' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[Register ("getDefaultRulerBaseUnit", "(Landroid/content/Context;II)Ljava/lang/String;", "GetGetDefaultRulerBaseUnit_Landroid_content_Context_IIHandler")]
	public virtual unsafe string? GetDefaultRulerBaseUnit (global::Android.Content.Context? context, int defAttrRes, int defStyleRes)
	{
		// The id must match the Register descriptor on this overload, Context, int, int returning
		// String.
		const string __id = "getDefaultRulerBaseUnit.(Landroid/content/Context;II)Ljava/lang/String;";
		try {
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (defAttrRes);
			__args [2] = new JniArgumentValue (defStyleRes);
			// Receives the Java String reference that the next line turns into a managed string.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Ownership of the local reference passes to the conversion, so no separate release
			// step is needed.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for the two-argument getDefaultRulerBaseValue, which returns a float.
	/// </summary>
	static Delegate GetGetDefaultRulerBaseValue_Landroid_content_Context_IHandler ()
	{
		if (cb_getDefaultRulerBaseValue_Landroid_content_Context_I == null)
			cb_getDefaultRulerBaseValue_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_F) n_GetDefaultRulerBaseValue_Landroid_content_Context_I);
		return cb_getDefaultRulerBaseValue_Landroid_content_Context_I;
	}

	/// <summary>
	/// Callback from Java; the float result needs no conversion on the way back.
	/// </summary>
	static float n_GetDefaultRulerBaseValue_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		return __this.GetDefaultRulerBaseValue (context, annotType);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultRulerBaseValue' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
	[Register ("getDefaultRulerBaseValue", "(Landroid/content/Context;I)F", "GetGetDefaultRulerBaseValue_Landroid_content_Context_IHandler")]
	public virtual unsafe float GetDefaultRulerBaseValue (global::Android.Content.Context? context, int annotType)
	{
		// Descriptor ends in F, so the Single invoke below is the matching call.
		const string __id = "getDefaultRulerBaseValue.(Landroid/content/Context;I)F";
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (annotType);
			// Two slots are filled, context then annotType, in the order the Java parameters are
			// declared.
			return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for the three-argument getDefaultRulerBaseValue overload.
	/// </summary>
	static Delegate GetGetDefaultRulerBaseValue_Landroid_content_Context_IIHandler ()
	{
		if (cb_getDefaultRulerBaseValue_Landroid_content_Context_II == null)
			cb_getDefaultRulerBaseValue_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_F) n_GetDefaultRulerBaseValue_Landroid_content_Context_II);
		return cb_getDefaultRulerBaseValue_Landroid_content_Context_II;
	}

	/// <summary>
	/// Converts the receiver and context handles, then passes both resource ids through to the
	/// three-argument overload.
	/// </summary>
	static float n_GetDefaultRulerBaseValue_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defStyleRes)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		return __this.GetDefaultRulerBaseValue (context, defAttrRes, defStyleRes);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultRulerBaseValue' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[Register ("getDefaultRulerBaseValue", "(Landroid/content/Context;II)F", "GetGetDefaultRulerBaseValue_Landroid_content_Context_IIHandler")]
	public virtual unsafe float GetDefaultRulerBaseValue (global::Android.Content.Context? context, int defAttrRes, int defStyleRes)
	{
		// Three-argument descriptor; the argument array below must have exactly three slots to
		// match it.
		const string __id = "getDefaultRulerBaseValue.(Landroid/content/Context;II)F";
		try {
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (defAttrRes);
			__args [2] = new JniArgumentValue (defStyleRes);
			return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for the two-argument getDefaultRulerPrecision, whose callback returns an
	/// int.
	/// </summary>
	static Delegate GetGetDefaultRulerPrecision_Landroid_content_Context_IHandler ()
	{
		if (cb_getDefaultRulerPrecision_Landroid_content_Context_I == null)
			cb_getDefaultRulerPrecision_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n_GetDefaultRulerPrecision_Landroid_content_Context_I);
		return cb_getDefaultRulerPrecision_Landroid_content_Context_I;
	}

	/// <summary>
	/// Java enters here with a context handle and an annotation type; the int result goes back
	/// unchanged.
	/// </summary>
	static int n_GetDefaultRulerPrecision_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		return __this.GetDefaultRulerPrecision (context, annotType);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultRulerPrecision' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
	[Register ("getDefaultRulerPrecision", "(Landroid/content/Context;I)I", "GetGetDefaultRulerPrecision_Landroid_content_Context_IHandler")]
	public virtual unsafe int GetDefaultRulerPrecision (global::Android.Content.Context? context, int annotType)
	{
		// Descriptor ends in I, so the Int32 invoke below is used.
		const string __id = "getDefaultRulerPrecision.(Landroid/content/Context;I)I";
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (annotType);
			// Returns the Java int as a C# int with no conversion.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for the three-argument getDefaultRulerPrecision, cached separately from the
	/// two-argument one.
	/// </summary>
	static Delegate GetGetDefaultRulerPrecision_Landroid_content_Context_IIHandler ()
	{
		if (cb_getDefaultRulerPrecision_Landroid_content_Context_II == null)
			cb_getDefaultRulerPrecision_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_I) n_GetDefaultRulerPrecision_Landroid_content_Context_II);
		return cb_getDefaultRulerPrecision_Landroid_content_Context_II;
	}

	/// <summary>
	/// Callback for the resource id overload; both ints pass straight through.
	/// </summary>
	static int n_GetDefaultRulerPrecision_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defStyleRes)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		return __this.GetDefaultRulerPrecision (context, defAttrRes, defStyleRes);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultRulerPrecision' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[Register ("getDefaultRulerPrecision", "(Landroid/content/Context;II)I", "GetGetDefaultRulerPrecision_Landroid_content_Context_IIHandler")]
	public virtual unsafe int GetDefaultRulerPrecision (global::Android.Content.Context? context, int defAttrRes, int defStyleRes)
	{
		// Id for the Context, int, int returning int form, matching its Register attribute.
		const string __id = "getDefaultRulerPrecision.(Landroid/content/Context;II)I";
		try {
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (defAttrRes);
			__args [2] = new JniArgumentValue (defStyleRes);
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for the two-argument getDefaultRulerTranslateUnit, whose callback returns a
	/// Java string handle.
	/// </summary>
	static Delegate GetGetDefaultRulerTranslateUnit_Landroid_content_Context_IHandler ()
	{
		if (cb_getDefaultRulerTranslateUnit_Landroid_content_Context_I == null)
			cb_getDefaultRulerTranslateUnit_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_GetDefaultRulerTranslateUnit_Landroid_content_Context_I);
		return cb_getDefaultRulerTranslateUnit_Landroid_content_Context_I;
	}

	/// <summary>
	/// Returns IntPtr because the Java caller expects a String reference.
	/// </summary>
	static IntPtr n_GetDefaultRulerTranslateUnit_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.GetDefaultRulerTranslateUnit (context, annotType));
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultRulerTranslateUnit' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
	[Register ("getDefaultRulerTranslateUnit", "(Landroid/content/Context;I)Ljava/lang/String;", "GetGetDefaultRulerTranslateUnit_Landroid_content_Context_IHandler")]
	public virtual unsafe string? GetDefaultRulerTranslateUnit (global::Android.Content.Context? context, int annotType)
	{
		// Descriptor ends in Ljava/lang/String; so the result is read as an object reference and
		// then converted.
		const string __id = "getDefaultRulerTranslateUnit.(Landroid/content/Context;I)Ljava/lang/String;";
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (annotType);
			// Holds the local reference to the returned Java String.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The conversion takes ownership of that local reference and frees it after copying
			// the text.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for the three-argument getDefaultRulerTranslateUnit.
	/// </summary>
	static Delegate GetGetDefaultRulerTranslateUnit_Landroid_content_Context_IIHandler ()
	{
		if (cb_getDefaultRulerTranslateUnit_Landroid_content_Context_II == null)
			cb_getDefaultRulerTranslateUnit_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_GetDefaultRulerTranslateUnit_Landroid_content_Context_II);
		return cb_getDefaultRulerTranslateUnit_Landroid_content_Context_II;
	}

	/// <summary>
	/// String-returning callback for the resource id overload; the managed result is turned into a
	/// new Java string.
	/// </summary>
	static IntPtr n_GetDefaultRulerTranslateUnit_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defStyleRes)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.GetDefaultRulerTranslateUnit (context, defAttrRes, defStyleRes));
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultRulerTranslateUnit' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[Register ("getDefaultRulerTranslateUnit", "(Landroid/content/Context;II)Ljava/lang/String;", "GetGetDefaultRulerTranslateUnit_Landroid_content_Context_IIHandler")]
	public virtual unsafe string? GetDefaultRulerTranslateUnit (global::Android.Content.Context? context, int defAttrRes, int defStyleRes)
	{
		// Id for Context, int, int returning String; it must stay in step with the Register
		// descriptor.
		const string __id = "getDefaultRulerTranslateUnit.(Landroid/content/Context;II)Ljava/lang/String;";
		try {
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (defAttrRes);
			__args [2] = new JniArgumentValue (defStyleRes);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Same ownership transfer as the two-argument form.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for the two-argument getDefaultRulerTranslateValue, which returns a float.
	/// </summary>
	static Delegate GetGetDefaultRulerTranslateValue_Landroid_content_Context_IHandler ()
	{
		if (cb_getDefaultRulerTranslateValue_Landroid_content_Context_I == null)
			cb_getDefaultRulerTranslateValue_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_F) n_GetDefaultRulerTranslateValue_Landroid_content_Context_I);
		return cb_getDefaultRulerTranslateValue_Landroid_content_Context_I;
	}

	/// <summary>
	/// Callback for Java calls; the float from the managed method goes straight back.
	/// </summary>
	static float n_GetDefaultRulerTranslateValue_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		return __this.GetDefaultRulerTranslateValue (context, annotType);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultRulerTranslateValue' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
	[Register ("getDefaultRulerTranslateValue", "(Landroid/content/Context;I)F", "GetGetDefaultRulerTranslateValue_Landroid_content_Context_IHandler")]
	public virtual unsafe float GetDefaultRulerTranslateValue (global::Android.Content.Context? context, int annotType)
	{
		// Descriptor ends in F, matching the Single invoke below.
		const string __id = "getDefaultRulerTranslateValue.(Landroid/content/Context;I)F";
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (annotType);
			// Two slots, context then annotType, matching the descriptor order.
			return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for the three-argument getDefaultRulerTranslateValue.
	/// </summary>
	static Delegate GetGetDefaultRulerTranslateValue_Landroid_content_Context_IIHandler ()
	{
		if (cb_getDefaultRulerTranslateValue_Landroid_content_Context_II == null)
			cb_getDefaultRulerTranslateValue_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_F) n_GetDefaultRulerTranslateValue_Landroid_content_Context_II);
		return cb_getDefaultRulerTranslateValue_Landroid_content_Context_II;
	}

	/// <summary>
	/// Resource id overload callback; converts the two handles and passes both ints through.
	/// </summary>
	static float n_GetDefaultRulerTranslateValue_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defStyleRes)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		return __this.GetDefaultRulerTranslateValue (context, defAttrRes, defStyleRes);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultRulerTranslateValue' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[Register ("getDefaultRulerTranslateValue", "(Landroid/content/Context;II)F", "GetGetDefaultRulerTranslateValue_Landroid_content_Context_IIHandler")]
	public virtual unsafe float GetDefaultRulerTranslateValue (global::Android.Content.Context? context, int defAttrRes, int defStyleRes)
	{
		// Three-argument float descriptor; three slots follow.
		const string __id = "getDefaultRulerTranslateValue.(Landroid/content/Context;II)F";
		try {
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (defAttrRes);
			__args [2] = new JniArgumentValue (defStyleRes);
			return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (context);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate getter for getDefaultStyle, which takes only an int annotation type.
	/// </summary>
	static Delegate GetGetDefaultStyle_IHandler ()
	{
		if (cb_getDefaultStyle_I == null)
			cb_getDefaultStyle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetDefaultStyle_I);
		return cb_getDefaultStyle_I;
	}

	/// <summary>
	/// Callback needing no context conversion; only the receiver handle is turned into a managed
	/// object.
	/// </summary>
	static int n_GetDefaultStyle_I (IntPtr jnienv, IntPtr native__this, int annotType)
	{
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.GetDefaultStyle (annotType);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultStyle' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("getDefaultStyle", "(I)I", "GetGetDefaultStyle_IHandler")]
	public virtual unsafe int GetDefaultStyle (int annotType)
	{
		// Descriptor (I)I: one int in, one int out.
		const string __id = "getDefaultStyle.(I)I";
		var __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (annotType);
		// No object argument is passed, so unlike the context-taking methods there is nothing to
		// keep alive and no try/finally.
		return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
	}

#pragma warning disable 0169
	/// <summary>
	/// Marked obsolete because it refers to the obsolete GetDefaultTextColor; in C# an obsolete
	/// member may use another obsolete member without a warning.
	/// </summary>
	[global::System.Obsolete]
	static Delegate GetGetDefaultTextColor_Landroid_content_Context_Handler ()
	{
		if (cb_getDefaultTextColor_Landroid_content_Context_ == null)
			cb_getDefaultTextColor_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_GetDefaultTextColor_Landroid_content_Context_);
		return cb_getDefaultTextColor_Landroid_content_Context_;
	}

	/// <summary>
	/// Also marked obsolete so its call to the obsolete virtual method raises no warning.
	/// </summary>
	[global::System.Obsolete]
	static int n_GetDefaultTextColor_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
	{
		// Resolves the managed peer without taking over the caller's local reference.
		global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
		// The int returned by the managed method, or by a subclass override, goes straight back to
		// Java.
		return __this.GetDefaultTextColor (context);
	}
#pragma warning restore 0169

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultTextColor' and count(parameter)=1 and parameter[1][@type='android.content.Context']][@deprecated='deprecated']"
	[Obsolete ("deprecated")]
	[Register ("getDefaultTextColor", "(Landroid/content/Context;)I", "GetGetDefaultTextColor_Landroid_content_Context_Handler")]
	public virtual unsafe int GetDefaultTextColor (global::Android.Content.Context? context)
	{
		// Descriptor (Landroid/content/Context;)I: a single Context in, an int out.
		const string __id = "getDefaultTextColor.(Landroid/content/Context;)I";
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// One slot holds the context handle, or zero when context is null.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
		} finally {
			// Keeps the context reachable until the Java call returns, even if it throws.
			GC.KeepAlive (context);
		}
	}

}
}
