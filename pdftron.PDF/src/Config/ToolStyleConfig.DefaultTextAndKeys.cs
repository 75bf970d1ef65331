/*
 * Lets C# code call the Java ToolStyleConfig lookups for default text color, text size, thickness,
 * thickness range, per-annotation preference keys, icon lists and the last selected preset index,
 * and lets C# subclasses override them for Java callers. Each lookup has a forward path and a
 * reverse path. On the forward path, the public virtual method packs its arguments into a stack
 * array of JNI values and invokes the Java method by name and signature on this object's Java
 * peer. On the reverse path, a static n_ method unwraps the handles that Java passes in and calls
 * the same virtual method, so a managed override runs. For each Java method, a static handler
 * getter builds the delegate for the n_ method once and caches it in a cb_ field, and the Register
 * attribute on each public method names that getter. Strings and lists are converted at each
 * crossing, and local references are released once the call is done.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;
using Android.Content;

namespace pdftron.PDF.Config
{
	public partial class ToolStyleConfig : global::Java.Lang.Object {


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultTextColor' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[Register ("getDefaultTextColor", "(Landroid/content/Context;I)I", "GetGetDefaultTextColor_Landroid_content_Context_IHandler")]
		public virtual unsafe int GetDefaultTextColor (global::Android.Content.Context context, int annotType)
		{
			// The id joins the Java method name and its JNI signature with a dot.
			// "(Landroid/content/Context;I)I" reads as a Context and an int in, an int out. It
			// must match the signature in the Register attribute, or the Java method cannot be
			// found.
			const string __id = "getDefaultTextColor.(Landroid/content/Context;I)I";
			try {
				// There is one slot per Java parameter, in signature order. Because it is
				// stackalloc'd, the array lives only for this call and puts nothing on the managed
				// heap.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is sent as a zero handle, which Java receives as null. Otherwise
				// the JNI handle of the context's Java peer is passed, so Java works on that same
				// object.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				// The call dispatches virtually on the Java side, so an override in a Java
				// subclass is honoured. The Java int comes back unchanged as a C# int.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			} finally {
				// Keeps the managed Context reachable until the Java call has returned. Its handle
				// was only copied into the argument array, so without this the wrapper could be
				// collected while Java is still using the handle.
				GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate the runtime binds to the Java native callback for this overload. It
		/// is built on the first request and then served from the static cb_ field, so later
		/// requests reuse one instance.
		/// </summary>
		static Delegate GetGetDefaultTextColor_Landroid_content_Context_IHandler ()
		{
			// The cache field starts null and is filled on first use; the cast fixes the
			// delegate's parameter shape to match the n_ method below.
			if (cb_getDefaultTextColor_Landroid_content_Context_I == null)
				cb_getDefaultTextColor_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_I) n_GetDefaultTextColor_Landroid_content_Context_I);
			return cb_getDefaultTextColor_Landroid_content_Context_I;
		}

		/// <summary>
		/// Runs when Java calls getDefaultTextColor(Context, int) on an object whose managed type
		/// overrides it. jnienv is the calling thread's JNI environment and native__this is the
		/// Java receiver.
		/// </summary>
		static int n_GetDefaultTextColor_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
		{
			// DoNotTransfer leaves the handle owned by the Java caller's frame, so the managed
			// wrapper neither keeps nor frees that reference.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A zero native_context maps back to whatever GetObject returns for an empty handle;
			// the context is then passed through to the virtual method without being checked.
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method rather than the Java base directly, so a C# override
			// decides the color that Java receives.
			int __ret = __this.GetDefaultTextColor (context, annotType);
			return __ret;
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultTextColor' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getDefaultTextColor", "(Landroid/content/Context;II)I", "GetGetDefaultTextColor_Landroid_content_Context_IIHandler")]
		public virtual unsafe int GetDefaultTextColor (global::Android.Content.Context context, int attrRes, int defStyleRes)
		{
			// Same Java name as the two-argument overload. Only the signature
			// "(Landroid/content/Context;II)I" tells them apart, so this id must keep the II form.
			const string __id = "getDefaultTextColor.(Landroid/content/Context;II)I";
			try {
				// Three slots: the context handle, then the two resource ids.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// attrRes goes in position 1 and defStyleRes in position 2. Both are plain ints,
				// so swapping them would compile and silently send the wrong resource ids to Java.
				__args [1] = new JniArgumentValue (attrRes);
				__args [2] = new JniArgumentValue (defStyleRes);
				// The int result is returned directly; any Java exception surfaces from this
				// invocation before the finally block runs.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			} finally {
				// Holds the context until the Java side is done with its handle, as in the other
				// overload.
				GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Separate cache field from the one-int overload, because each signature needs its own
		/// delegate bound to its own n_ method.
		/// </summary>
		static Delegate GetGetDefaultTextColor_Landroid_content_Context_IIHandler ()
		{
			// The delegate is built on the first request only; later requests reuse the cached
			// one.
			if (cb_getDefaultTextColor_Landroid_content_Context_II == null)
				cb_getDefaultTextColor_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_I) n_GetDefaultTextColor_Landroid_content_Context_II);
			return cb_getDefaultTextColor_Landroid_content_Context_II;
		}

		/// <summary>
		/// Reverse entry for the three-argument overload. attrRes and defStyleRes arrive as raw
		/// ints in the same order as the Java signature.
		/// </summary>
		static int n_GetDefaultTextColor_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int attrRes, int defStyleRes)
		{
			// The receiver handle is wrapped without taking ownership, just as the context handle
			// is on the next line.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// The parameter order matches the forward call, so an override sees attrRes first and
			// defStyleRes second.
			int __ret = __this.GetDefaultTextColor (context, attrRes, defStyleRes);
			return __ret;
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultTextSize' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[Register ("getDefaultTextSize", "(Landroid/content/Context;I)F", "GetGetDefaultTextSize_Landroid_content_Context_IHandler")]
		public virtual unsafe float GetDefaultTextSize (global::Android.Content.Context context, int annotType)
		{
			// The trailing F in the signature marks a Java float return, which is why this method
			// uses the Single invoker rather than the Int32 one used for the color.
			const string __id = "getDefaultTextSize.(Landroid/content/Context;I)F";
			try {
				// Two slots, context then annotType, in the order the signature lists them.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				// The JNI float is 32 bits wide and maps directly to a C# float with no
				// conversion.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
				return __rm;
			} finally {
				// The context wrapper stays alive until Java has finished reading its handle.
				GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the float-returning one-int overload; it reuses the same
		/// delegate shape cast as the thickness lookups.
		/// </summary>
		static Delegate GetGetDefaultTextSize_Landroid_content_Context_IHandler ()
		{
			// The delegate is created on the first request and reused afterwards.
			if (cb_getDefaultTextSize_Landroid_content_Context_I == null)
				cb_getDefaultTextSize_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_F) n_GetDefaultTextSize_Landroid_content_Context_I);
			return cb_getDefaultTextSize_Landroid_content_Context_I;
		}

		/// <summary>
		/// Reverse entry for getDefaultTextSize(Context, int). It returns a float straight back to
		/// the Java caller.
		/// </summary>
		static float n_GetDefaultTextSize_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
		{
			// The Java receiver is wrapped without ownership transfer.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual method, so a managed override supplies the size that Java
			// receives.
			float __ret = __this.GetDefaultTextSize (context, annotType);
			return __ret;
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultTextSize' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getDefaultTextSize", "(Landroid/content/Context;II)F", "GetGetDefaultTextSize_Landroid_content_Context_IIHandler")]
		public virtual unsafe float GetDefaultTextSize (global::Android.Content.Context context, int defAttrRes, int defStyleRes)
		{
			const string __id = "getDefaultTextSize.(Landroid/content/Context;II)F";
			try {
				// The slot order is context, defAttrRes, defStyleRes.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Both resource ids are forwarded as raw ints; no check is made here that they
				// name real resources.
				__args [1] = new JniArgumentValue (defAttrRes);
				__args [2] = new JniArgumentValue (defStyleRes);
				// Virtual float invocation on this object's Java peer.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
				return __rm;
			} finally {
				// Protects the context handle for the length of the Java call.
				GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the three-argument size overload.
		/// </summary>
		static Delegate GetGetDefaultTextSize_Landroid_content_Context_IIHandler ()
		{
			// Built on the first request only.
			if (cb_getDefaultTextSize_Landroid_content_Context_II == null)
				cb_getDefaultTextSize_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_F) n_GetDefaultTextSize_Landroid_content_Context_II);
			return cb_getDefaultTextSize_Landroid_content_Context_II;
		}

		/// <summary>
		/// Reverse entry taking two resource ids after the context, in signature order.
		/// </summary>
		static float n_GetDefaultTextSize_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defStyleRes)
		{
			// The receiver is wrapped without ownership transfer.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Forwards both ids in their original order to the virtual method.
			float __ret = __this.GetDefaultTextSize (context, defAttrRes, defStyleRes);
			return __ret;
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultThickness' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[Register ("getDefaultThickness", "(Landroid/content/Context;I)F", "GetGetDefaultThickness_Landroid_content_Context_IHandler")]
		public virtual unsafe float GetDefaultThickness (global::Android.Content.Context context, int annotType)
		{
			// getDefaultThickness shares the text size lookup's shape: a Context and an int in, a
			// float out.
			const string __id = "getDefaultThickness.(Landroid/content/Context;I)F";
			try {
				// Two argument slots on the stack.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The null context case again becomes a zero handle.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				// Returns the Java float directly.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the context alive across the Java call.
				GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the one-int thickness overload.
		/// </summary>
		static Delegate GetGetDefaultThickness_Landroid_content_Context_IHandler ()
		{
			// Created on the first request and reused afterwards.
			if (cb_getDefaultThickness_Landroid_content_Context_I == null)
				cb_getDefaultThickness_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_F) n_GetDefaultThickness_Landroid_content_Context_I);
			return cb_getDefaultThickness_Landroid_content_Context_I;
		}

		/// <summary>
		/// Called from Java when a managed override of getDefaultThickness(Context, int) exists.
		/// </summary>
		static float n_GetDefaultThickness_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
		{
			// Wraps the receiver so the C# instance, and any override on it, is reached.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// The managed result goes back to Java unchanged.
			float __ret = __this.GetDefaultThickness (context, annotType);
			return __ret;
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultThickness' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getDefaultThickness", "(Landroid/content/Context;II)F", "GetGetDefaultThickness_Landroid_content_Context_IIHandler")]
		public virtual unsafe float GetDefaultThickness (global::Android.Content.Context context, int defAttrRes, int defStyleRes)
		{
			// The three-argument thickness lookup; the II in the id selects this overload over the
			// one-int form.
			const string __id = "getDefaultThickness.(Landroid/content/Context;II)F";
			try {
				// Slot order: context, defAttrRes, defStyleRes.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// defAttrRes and defStyleRes are both ints, so their order here must match the
				// Java parameter order.
				__args [1] = new JniArgumentValue (defAttrRes);
				__args [2] = new JniArgumentValue (defStyleRes);
				// Virtual float call on the Java peer.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the context reachable until Java returns.
				GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the three-argument thickness overload.
		/// </summary>
		static Delegate GetGetDefaultThickness_Landroid_content_Context_IIHandler ()
		{
			// Filled once, on the first request.
			if (cb_getDefaultThickness_Landroid_content_Context_II == null)
				cb_getDefaultThickness_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_F) n_GetDefaultThickness_Landroid_content_Context_II);
			return cb_getDefaultThickness_Landroid_content_Context_II;
		}

		/// <summary>
		/// Reverse path for the three-argument thickness overload.
		/// </summary>
		static float n_GetDefaultThickness_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defStyleRes)
		{
			// The receiver handle stays owned by Java.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// The override receives the same two resource ids, in the same order, that Java
			// passed.
			float __ret = __this.GetDefaultThickness (context, defAttrRes, defStyleRes);
			return __ret;
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultThicknessRange' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[Register ("getDefaultThicknessRange", "(Landroid/content/Context;I)F", "GetGetDefaultThicknessRange_Landroid_content_Context_IHandler")]
		public virtual unsafe float GetDefaultThicknessRange (global::Android.Content.Context context, int annotType)
		{
			// getDefaultThicknessRange returns a float like the thickness lookup; only the method
			// name in the id differs.
			const string __id = "getDefaultThicknessRange.(Landroid/content/Context;I)F";
			try {
				// Two slots: context and annotType.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				// The float comes back from Java through the Single invoker.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
				return __rm;
			} finally {
				// The context is held until the Java call completes.
				GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the one-int thickness range overload.
		/// </summary>
		static Delegate GetGetDefaultThicknessRange_Landroid_content_Context_IHandler ()
		{
			// Created on the first request only.
			if (cb_getDefaultThicknessRange_Landroid_content_Context_I == null)
				cb_getDefaultThicknessRange_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_F) n_GetDefaultThicknessRange_Landroid_content_Context_I);
			return cb_getDefaultThicknessRange_Landroid_content_Context_I;
		}

		/// <summary>
		/// Reverse entry for getDefaultThicknessRange(Context, int).
		/// </summary>
		static float n_GetDefaultThicknessRange_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType)
		{
			// The receiver handle is not taken over.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Lets a managed override provide the range value to Java.
			float __ret = __this.GetDefaultThicknessRange (context, annotType);
			return __ret;
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getDefaultThicknessRange' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getDefaultThicknessRange", "(Landroid/content/Context;II)F", "GetGetDefaultThicknessRange_Landroid_content_Context_IIHandler")]
		public virtual unsafe float GetDefaultThicknessRange (global::Android.Content.Context context, int defAttrRes, int defStyleRes)
		{
			// The three-argument range lookup, again told apart from the one-int form only by its
			// signature.
			const string __id = "getDefaultThicknessRange.(Landroid/content/Context;II)F";
			try {
				// Three argument slots on the stack.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The resource ids follow the context, in Java parameter order.
				__args [1] = new JniArgumentValue (defAttrRes);
				__args [2] = new JniArgumentValue (defStyleRes);
				// Virtual float invocation.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the context alive for the Java call.
				GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the three-argument range overload.
		/// </summary>
		static Delegate GetGetDefaultThicknessRange_Landroid_content_Context_IIHandler ()
		{
			// The delegate is built once.
			if (cb_getDefaultThicknessRange_Landroid_content_Context_II == null)
				cb_getDefaultThicknessRange_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_F) n_GetDefaultThicknessRange_Landroid_content_Context_II);
			return cb_getDefaultThicknessRange_Landroid_content_Context_II;
		}

		/// <summary>
		/// Reverse entry for the three-argument range overload.
		/// </summary>
		static float n_GetDefaultThicknessRange_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defStyleRes)
		{
			// The receiver is wrapped without ownership transfer.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Forwards the ids unchanged to the virtual method.
			float __ret = __this.GetDefaultThicknessRange (context, defAttrRes, defStyleRes);
			return __ret;
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getEraserTypeKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getEraserTypeKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetEraserTypeKey_ILjava_lang_String_Handler")]
		public virtual unsafe string GetEraserTypeKey (int annotType, string extraTag)
		{
			// "(ILjava/lang/String;)Ljava/lang/String;" reads as an int and a String in, a String
			// out. The same signature is shared by the fill color, font, icon and ink eraser mode
			// key lookups.
			const string __id = "getEraserTypeKey.(ILjava/lang/String;)Ljava/lang/String;";
			// Creates a Java string as a local reference before the try block. If that creation
			// throws, the finally block, which deletes this reference, is never entered.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				// There is no context in this signature, so slot 0 is the int and slot 1 is the
				// string handle.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				// The Java String comes back as an object reference, so the Object invoker is used
				// and the result is read through its Handle.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets GetString take over the returned local reference, copy its
				// characters into a .NET string, and release the reference. The caller therefore
				// leaks nothing per call.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument's local reference on both normal and exceptional exit. This
				// prevents the JNI local reference table from filling up when the method is called
				// repeatedly from a long-lived thread.
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the eraser type key callback.
		/// </summary>
		static Delegate GetGetEraserTypeKey_ILjava_lang_String_Handler ()
		{
			// Built on the first request only; the cast fixes the int-and-object-in, object-out
			// shape.
			if (cb_getEraserTypeKey_ILjava_lang_String_ == null)
				cb_getEraserTypeKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_GetEraserTypeKey_ILjava_lang_String_);
			return cb_getEraserTypeKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Java passes the extra tag as a raw string handle that the caller still owns.
		/// </summary>
		static IntPtr n_GetEraserTypeKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			// The receiver is wrapped without ownership transfer.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer copies the Java string's contents and leaves the caller's reference in
			// place.
			string extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual method, so a managed override chooses the key.
			string __ret = __this.GetEraserTypeKey (annotType, extraTag);
			// The key is returned as a new Java string local reference; JNI releases it when this
			// native call returns to Java.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getFillColorKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getFillColorKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetFillColorKey_ILjava_lang_String_Handler")]
		public virtual unsafe string GetFillColorKey (int annotType, string extraTag)
		{
			// Fill color key lookup. Same signature and marshalling steps as the eraser type key.
			const string __id = "getFillColorKey.(ILjava/lang/String;)Ljava/lang/String;";
			// The local reference for the tag is released in the finally block below.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				// The returned Java String arrives as an object reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Takes over the returned reference and converts it to a .NET string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Always deletes the argument's local reference, even when the call throws.
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the fill color key callback.
		/// </summary>
		static Delegate GetGetFillColorKey_ILjava_lang_String_Handler ()
		{
			// Created once and reused.
			if (cb_getFillColorKey_ILjava_lang_String_ == null)
				cb_getFillColorKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_GetFillColorKey_ILjava_lang_String_);
			return cb_getFillColorKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Reverse entry for getFillColorKey.
		/// </summary>
		static IntPtr n_GetFillColorKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the tag without taking over Java's reference.
			string extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetFillColorKey (annotType, extraTag);
			// Hands a new Java string back as the return value.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getFontKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getFontKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetFontKey_ILjava_lang_String_Handler")]
		public virtual unsafe string GetFontKey (int annotType, string extraTag)
		{
			// Font key lookup with the int-and-String signature.
			const string __id = "getFontKey.(ILjava/lang/String;)Ljava/lang/String;";
			// The tag becomes a local Java string for the length of this call.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Converts the Java result and releases its local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the tag's local reference.
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the font key callback.
		/// </summary>
		static Delegate GetGetFontKey_ILjava_lang_String_Handler ()
		{
			// Created on the first request only.
			if (cb_getFontKey_ILjava_lang_String_ == null)
				cb_getFontKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_GetFontKey_ILjava_lang_String_);
			return cb_getFontKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Reverse entry for getFontKey.
		/// </summary>
		static IntPtr n_GetFontKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the incoming tag into a .NET string.
			string extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetFontKey (annotType, extraTag);
			// The managed key goes back to Java as a fresh local string reference.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getIconKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getIconKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetIconKey_ILjava_lang_String_Handler")]
		public virtual unsafe string GetIconKey (int annotType, string extraTag)
		{
			// Icon key lookup, marshalled the same way as the other key lookups.
			const string __id = "getIconKey.(ILjava/lang/String;)Ljava/lang/String;";
			// A Java string for the tag, released in the finally block.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java result is converted and its local reference freed.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The argument reference is deleted after the call finishes.
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the icon key callback.
		/// </summary>
		static Delegate GetGetIconKey_ILjava_lang_String_Handler ()
		{
			// Created once.
			if (cb_getIconKey_ILjava_lang_String_ == null)
				cb_getIconKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_GetIconKey_ILjava_lang_String_);
			return cb_getIconKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Reverse entry for getIconKey.
		/// </summary>
		static IntPtr n_GetIconKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the tag without transferring ownership of it.
			string extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetIconKey (annotType, extraTag);
			// Returns the override's key to Java as a new string reference.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getIconsList' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getIconsList", "(Landroid/content/Context;)Ljava/util/ArrayList;", "GetGetIconsList_Landroid_content_Context_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<string> GetIconsList (global::Android.Content.Context context)
		{
			// Returns a java.util.ArrayList, so the id's return type is an object. It is exposed
			// to C# as IList<string>.
			const string __id = "getIconsList.(Landroid/content/Context;)Ljava/util/ArrayList;";
			try {
				// One slot, for the context.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The list comes back as an object reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// FromJniHandle wraps the Java list and takes over the local reference. The !
				// operator only silences the nullable warning and adds no runtime check.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the context alive until the list has been returned.
				GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the one-argument icon list callback.
		/// </summary>
		static Delegate GetGetIconsList_Landroid_content_Context_Handler ()
		{
			// Built once on the first request.
			if (cb_getIconsList_Landroid_content_Context_ == null)
				cb_getIconsList_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetIconsList_Landroid_content_Context_);
			return cb_getIconsList_Landroid_content_Context_;
		}

		/// <summary>
		/// Reverse entry for getIconsList(Context).
		/// </summary>
		static IntPtr n_GetIconsList_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the context handle without taking ownership.
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> __ret = __this.GetIconsList (context);
			// ToLocalJniHandle gives Java a local handle for the managed list; JNI frees it after
			// the native call returns.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getIconsList' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getIconsList", "(Landroid/content/Context;II)Ljava/util/ArrayList;", "GetGetIconsList_Landroid_content_Context_IIHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<string> GetIconsList (global::Android.Content.Context context, int defAttrRes, int defArrayRes)
		{
			// The context, attribute and array resource overload. The II in the signature
			// separates it from the one-argument form.
			const string __id = "getIconsList.(Landroid/content/Context;II)Ljava/util/ArrayList;";
			try {
				// Three slots: context, defAttrRes, defArrayRes.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (defAttrRes);
				// defArrayRes goes last, matching the Java parameter order.
				__args [2] = new JniArgumentValue (defArrayRes);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned ArrayList and takes over its local reference.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// The context wrapper is kept reachable through the Java call.
				GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the three-argument icon list callback.
		/// </summary>
		static Delegate GetGetIconsList_Landroid_content_Context_IIHandler ()
		{
			// Created once.
			if (cb_getIconsList_Landroid_content_Context_II == null)
				cb_getIconsList_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_GetIconsList_Landroid_content_Context_II);
			return cb_getIconsList_Landroid_content_Context_II;
		}

		/// <summary>
		/// Reverse entry for the three-argument icon list overload.
		/// </summary>
		static IntPtr n_GetIconsList_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int defAttrRes, int defArrayRes)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The context handle stays owned by Java.
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Passes both resource ids to the virtual method in their original order.
			global::System.Collections.Generic.IList<string> __ret = __this.GetIconsList (context, defAttrRes, defArrayRes);
			// Converts the result list into a local Java handle for the return.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getInkEraserModeKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getInkEraserModeKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetInkEraserModeKey_ILjava_lang_String_Handler")]
		public virtual unsafe string GetInkEraserModeKey (int annotType, string extraTag)
		{
			// Ink eraser mode key lookup, using the same int-and-String signature as the other key
			// lookups.
			const string __id = "getInkEraserModeKey.(ILjava/lang/String;)Ljava/lang/String;";
			// A local Java string for the tag, released in the finally block below.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				__args [1] = new JniArgumentValue (native_extraTag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The String result is converted and its reference released.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the tag's local reference on every exit path.
				JNIEnv.DeleteLocalRef (native_extraTag);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate cache for the ink eraser mode key callback.
		/// </summary>
		static Delegate GetGetInkEraserModeKey_ILjava_lang_String_Handler ()
		{
			// Built on the first request only.
			if (cb_getInkEraserModeKey_ILjava_lang_String_ == null)
				cb_getInkEraserModeKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_GetInkEraserModeKey_ILjava_lang_String_);
			return cb_getInkEraserModeKey_ILjava_lang_String_;
		}

		/// <summary>
		/// Reverse entry for getInkEraserModeKey.
		/// </summary>
		static IntPtr n_GetInkEraserModeKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The tag is read without taking ownership of it.
			string extraTag = JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetInkEraserModeKey (annotType, extraTag);
			// The managed key returns to Java as a new string reference.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169


#pragma warning disable 0169
		/// <summary>
		/// Callback delegate for Java getLastSelectedPresetIndex(Context, int, String), which
		/// returns an int. It is cached in its own cb_ field like the others.
		/// </summary>
		static Delegate GetGetLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_Handler ()
		{
			// Created once, with a delegate shape for a context, an int and a string handle in,
			// and an int out.
			if (cb_getLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_ == null)
				cb_getLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_I) n_GetLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_);
			return cb_getLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_;
		}

		/// <summary>
		/// Java passes the context, the toolbar item type as an int, and the toolbar style id as a
		/// raw string handle.
		/// </summary>
		static int n_GetLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int toolbarItemType, IntPtr native_toolbarStyleId)
		{
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the context handle without taking over its reference.
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Copies the style id into a .NET string and leaves Java's reference in place.
			string toolbarStyleId = JNIEnv.GetString (native_toolbarStyleId, JniHandleOwnership.DoNotTransfer);
			// Calls the managed GetLastSelectedPresetIndex with the three values in Java parameter
			// order; the int it returns goes straight back to Java.
			int __ret = __this.GetLastSelectedPresetIndex (context, toolbarItemType, toolbarStyleId);
			return __ret;
		}
#pragma warning restore 0169

	}
}
