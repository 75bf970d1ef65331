/*
 * Bridges a Java tool class and managed code over JNI in both directions. Calls from C# pack their
 * arguments into a stack-allocated JniArgumentValue array and invoke the Java method through
 * _members, using an id made of the method name and its JNI signature. They then turn the returned
 * local reference into a managed string or wrapper and take ownership of it. Calls from Java reach
 * managed overrides through handler pairs: the Register attribute names a Get…Handler, which
 * caches a delegate over an n_ method. That n_ method finds the managed peer and calls the virtual
 * method, so each virtual method is both a call into Java and an override point.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace pdftron.PDF.Tools {
	public abstract partial class Tool
		: global::Java.Lang.Object
		, global::pdftron.PDF.Tools.ToolManager.ITool
		, global::Java.Interop.IJavaPeerable
	{
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on FlattenAnnot, so the runtime calls
		/// it when it binds a managed override to the Java method. The delegate is built once and
		/// kept in cb_flattenAnnot. Every later request gets the same instance, and that instance
		/// stays reachable while native code holds a pointer to it.
		/// </summary>
		static Delegate GetFlattenAnnotHandler ()
		{
			// On the first request, JNINativeWrapper wraps n_FlattenAnnot in a delegate whose type
			// matches the JNI shape: environment, object and no return value.
			if (cb_flattenAnnot == null)
				cb_flattenAnnot = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_FlattenAnnot);
			return cb_flattenAnnot;
		}

		/// <summary>
		/// Java calls this entry point with the JNI environment and a reference to its own object;
		/// it returns nothing, which matches the ()V signature.
		/// </summary>
		static void n_FlattenAnnot (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the calling Java frame:
			// GetObject only finds or wraps the managed peer and must not release the handle.
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch runs a subclass override when one exists; otherwise the base
			// FlattenAnnot makes the call into Java.
			__this.FlattenAnnot ();
		}

		/// <summary>
		/// _JniMarshal_PPI_L fits getBorderEffectKey: environment pointer, object pointer, one int
		/// argument and an object reference returned.
		/// </summary>
		static Delegate GetGetBorderEffectKey_IHandler ()
		{
			if (cb_getBorderEffectKey_I == null)
				cb_getBorderEffectKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetBorderEffectKey_I);
			return cb_getBorderEffectKey_I;
		}

		/// <summary>
		/// Java reaches this method only through the delegate cached above; annotType arrives as a
		/// plain JNI int.
		/// </summary>
		static IntPtr n_GetBorderEffectKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is converted into a new Java string local reference, which Java
			// receives as the return value; a null key becomes a null Java reference.
			return JNIEnv.NewString (__this.GetBorderEffectKey (annotType));
		}

		/// <summary>
		/// The caching pattern is the same as in the other handlers; cb_getColorFillKey_I holds the
		/// single delegate for getColorFillKey.
		/// </summary>
		static Delegate GetGetColorFillKey_IHandler ()
		{
			if (cb_getColorFillKey_I == null)
				cb_getColorFillKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetColorFillKey_I);
			return cb_getColorFillKey_I;
		}

		static IntPtr n_GetColorFillKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string returned by the managed override is handed back to Java as a fresh local
			// reference.
			return JNIEnv.NewString (__this.GetColorFillKey (annotType));
		}

		/// <summary>
		/// This connector is named in the Register attribute on GetColorKey; the delegate is cached
		/// on first use and reused afterwards.
		/// </summary>
		static Delegate GetGetColorKey_IHandler ()
		{
			if (cb_getColorKey_I == null)
				cb_getColorKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetColorKey_I);
			return cb_getColorKey_I;
		}

		static IntPtr n_GetColorKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetColorKey (annotType));
		}

		/// <summary>
		/// This handler serves getDateFormatKey and has the same int-in, String-out shape as the
		/// other key handlers.
		/// </summary>
		static Delegate GetGetDateFormatKey_IHandler ()
		{
			if (cb_getDateFormatKey_I == null)
				cb_getDateFormatKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetDateFormatKey_I);
			return cb_getDateFormatKey_I;
		}

		static IntPtr n_GetDateFormatKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetDateFormatKey (annotType));
		}

		/// <summary>
		/// This handler serves getEraserTypeKey; like each handler here, it keeps exactly one
		/// delegate once created.
		/// </summary>
		static Delegate GetGetEraserTypeKey_IHandler ()
		{
			if (cb_getEraserTypeKey_I == null)
				cb_getEraserTypeKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetEraserTypeKey_I);
			return cb_getEraserTypeKey_I;
		}

		static IntPtr n_GetEraserTypeKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetEraserTypeKey (annotType));
		}

		/// <summary>
		/// This handler serves getIconKey; the int argument passes straight through to the
		/// override.
		/// </summary>
		static Delegate GetGetIconKey_IHandler ()
		{
			if (cb_getIconKey_I == null)
				cb_getIconKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetIconKey_I);
			return cb_getIconKey_I;
		}

		static IntPtr n_GetIconKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetIconKey (annotType));
		}

		/// <summary>
		/// This handler serves getInkEraserModeKey with the same lazy creation and caching.
		/// </summary>
		static Delegate GetGetInkEraserModeKey_IHandler ()
		{
			if (cb_getInkEraserModeKey_I == null)
				cb_getInkEraserModeKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetInkEraserModeKey_I);
			return cb_getInkEraserModeKey_I;
		}

		static IntPtr n_GetInkEraserModeKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetInkEraserModeKey (annotType));
		}

		/// <summary>
		/// This handler serves getOpacityKey; the only difference from its neighbours is the method
		/// it wraps.
		/// </summary>
		static Delegate GetGetOpacityKey_IHandler ()
		{
			if (cb_getOpacityKey_I == null)
				cb_getOpacityKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetOpacityKey_I);
			return cb_getOpacityKey_I;
		}

		static IntPtr n_GetOpacityKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetOpacityKey (annotType));
		}

		/// <summary>
		/// _JniMarshal_PPL_L differs from the int handlers because its single argument is itself an
		/// object reference, the incoming RectF.
		/// </summary>
		static Delegate GetGetRectFromRectF_Landroid_graphics_RectF_Handler ()
		{
			if (cb_getRectFromRectF_Landroid_graphics_RectF_ == null)
				cb_getRectFromRectF_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetRectFromRectF_Landroid_graphics_RectF_);
			return cb_getRectFromRectF_Landroid_graphics_RectF_;
		}

		static IntPtr n_GetRectFromRectF_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rectF)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming RectF reference also stays owned by Java, so it is wrapped with
			// DoNotTransfer; a zero handle yields a null rectF.
			global::Android.Graphics.RectF rectF = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_rectF, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a fresh local reference to the Java object behind the
			// returned Rect, for Java to own; a null Rect gives IntPtr.Zero.
			return JNIEnv.ToLocalJniHandle (__this.GetRectFromRectF (rectF));
		}

		/// <summary>
		/// The four ruler key handlers that follow share the int-in, String-out delegate type.
		/// </summary>
		static Delegate GetGetRulerBaseUnitKey_IHandler ()
		{
			if (cb_getRulerBaseUnitKey_I == null)
				cb_getRulerBaseUnitKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetRulerBaseUnitKey_I);
			return cb_getRulerBaseUnitKey_I;
		}

		/// <summary>
		/// The override's ruler base unit key is returned to Java as a new string reference.
		/// </summary>
		static IntPtr n_GetRulerBaseUnitKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetRulerBaseUnitKey (annotType));
		}

		static Delegate GetGetRulerBaseValueKey_IHandler ()
		{
			if (cb_getRulerBaseValueKey_I == null)
				cb_getRulerBaseValueKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetRulerBaseValueKey_I);
			return cb_getRulerBaseValueKey_I;
		}

		/// <summary>
		/// The override's ruler base value key is returned to Java as a new string reference.
		/// </summary>
		static IntPtr n_GetRulerBaseValueKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetRulerBaseValueKey (annotType));
		}

		static Delegate GetGetRulerTranslateUnitKey_IHandler ()
		{
			if (cb_getRulerTranslateUnitKey_I == null)
				cb_getRulerTranslateUnitKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetRulerTranslateUnitKey_I);
			return cb_getRulerTranslateUnitKey_I;
		}

		/// <summary>
		/// The override's ruler translate unit key is returned to Java as a new string reference.
		/// </summary>
		static IntPtr n_GetRulerTranslateUnitKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetRulerTranslateUnitKey (annotType));
		}

		static Delegate GetGetRulerTranslateValueKey_IHandler ()
		{
			if (cb_getRulerTranslateValueKey_I == null)
				cb_getRulerTranslateValueKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetRulerTranslateValueKey_I);
			return cb_getRulerTranslateValueKey_I;
		}

		/// <summary>
		/// The override's ruler translate value key is returned to Java as a new string reference.
		/// </summary>
		static IntPtr n_GetRulerTranslateValueKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetRulerTranslateValueKey (annotType));
		}

		static Delegate GetGetStringFromResId_IHandler ()
		{
			if (cb_getStringFromResId_I == null)
				cb_getStringFromResId_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetStringFromResId_I);
			return cb_getStringFromResId_I;
		}

		/// <summary>
		/// Here the int is a resource id rather than an annotation type, and it is passed through
		/// unchanged.
		/// </summary>
		static IntPtr n_GetStringFromResId_I (IntPtr jnienv, IntPtr native__this, int id)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetStringFromResId (id));
		}

		static Delegate GetGetTextColorKey_IHandler ()
		{
			if (cb_getTextColorKey_I == null)
				cb_getTextColorKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetTextColorKey_I);
			return cb_getTextColorKey_I;
		}

		/// <summary>
		/// The override's text colour key is returned as a new Java string.
		/// </summary>
		static IntPtr n_GetTextColorKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetTextColorKey (annotType));
		}

		static Delegate GetGetTextMarkupTypeKey_IHandler ()
		{
			if (cb_getTextMarkupTypeKey_I == null)
				cb_getTextMarkupTypeKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetTextMarkupTypeKey_I);
			return cb_getTextMarkupTypeKey_I;
		}

		/// <summary>
		/// The override's text markup type key is returned as a new Java string.
		/// </summary>
		static IntPtr n_GetTextMarkupTypeKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetTextMarkupTypeKey (annotType));
		}

		/// <summary>
		/// _JniMarshal_PPFF_L carries two float coordinates and returns an object reference.
		/// </summary>
		static Delegate GetGetTextSelectRect_FFHandler ()
		{
			if (cb_getTextSelectRect_FF == null)
				cb_getTextSelectRect_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_L) n_GetTextSelectRect_FF);
			return cb_getTextSelectRect_FF;
		}

		static IntPtr n_GetTextSelectRect_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the Java object behind the RectF, or zero when the
			// override returns null.
			return JNIEnv.ToLocalJniHandle (__this.GetTextSelectRect (x, y));
		}

		static Delegate GetGetTextSizeKey_IHandler ()
		{
			if (cb_getTextSizeKey_I == null)
				cb_getTextSizeKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetTextSizeKey_I);
			return cb_getTextSizeKey_I;
		}

		/// <summary>
		/// The override's text size key is returned as a new Java string.
		/// </summary>
		static IntPtr n_GetTextSizeKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetTextSizeKey (annotType));
		}

		static Delegate GetGetThicknessKey_IHandler ()
		{
			if (cb_getThicknessKey_I == null)
				cb_getThicknessKey_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetThicknessKey_I);
			return cb_getThicknessKey_I;
		}

		/// <summary>
		/// The override's thickness key is returned as a new Java string.
		/// </summary>
		static IntPtr n_GetThicknessKey_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetThicknessKey (annotType));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='findPDFTronFontName' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("findPDFTronFontName", "(Landroid/content/Context;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string FindPDFTronFontName (global::Android.Content.Context context, string fontName)
		{
			// Created before the try so the finally block can always delete this local reference,
			// even if the call throws.
			var native_fontName = JNIEnv.NewString (fontName);
			try {
				// Two slots on the stack, filled in Java parameter order: context, then fontName.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is sent to Java as a null reference; otherwise only the raw
				// handle of its Java object is passed.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_fontName);
				// This is a static call, so no instance is involved; the id pairs the Java name
				// with a signature that takes a Context and a String and returns a String.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("findPDFTronFontName.(Landroid/content/Context;Ljava/lang/String;)Ljava/lang/String;", __args);
				// TransferLocalRef copies the Java string into a managed string and then deletes
				// the returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The argument string's local reference is freed here, because each call would
				// otherwise leave one more entry in the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_fontName);
				// Keeps the context wrapper alive until the call returns, since Java saw only its
				// handle; collecting the wrapper early could release the Java object in the middle
				// of the call.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='flattenAnnot' and count(parameter)=0]"
		[global::Android.Runtime.Register ("flattenAnnot", "()V", "GetFlattenAnnotHandler")]
		protected virtual unsafe void FlattenAnnot ()
		{
			// The signature ()V means no arguments and no result, which is why null stands in for
			// the argument array below.
			const string __id = "flattenAnnot.()V";
			// Java.Interop chooses virtual or non-virtual dispatch from the managed type of this.
			// As a result, a managed override that calls base reaches the Java implementation
			// instead of looping back through n_FlattenAnnot.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getAnnotationModificationBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("getAnnotationModificationBundle", "(Landroid/os/Bundle;)Landroid/os/Bundle;", "")]
		public static unsafe global::Android.OS.Bundle GetAnnotationModificationBundle (global::Android.OS.Bundle bundle)
		{
			// The try exists only so that the finally block can keep bundle alive; no local
			// reference is created on this side.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null bundle reaches Java as a null reference.
				__args [0] = new JniArgumentValue (bundle == null ? IntPtr.Zero : ((global::Java.Lang.Object) bundle).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getAnnotationModificationBundle.(Landroid/os/Bundle;)Landroid/os/Bundle;", __args);
				// The Bundle wrapper takes over the returned reference; a null result from Java
				// gives a null Bundle.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the bundle wrapper alive until Java has finished using its handle.
				GC.KeepAlive (bundle);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getBorderEffectKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getBorderEffectKey", "(I)Ljava/lang/String;", "GetGetBorderEffectKey_IHandler")]
		protected virtual unsafe string GetBorderEffectKey (int annotType)
		{
			// The id is the key under which the Java method ID is looked up and cached;
			// (I)Ljava/lang/String; means one int in and a String out.
			const string __id = "getBorderEffectKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// annotType goes to Java as a JNI int with no check here; which values are meaningful
			// is decided on the Java side.
			__args [0] = new JniArgumentValue (annotType);
			// This base runs when there is no managed override, or when an override calls base,
			// and it invokes the Java getBorderEffectKey on this object.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Copies the returned Java string, which may be null, into managed memory and frees
			// its local reference.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getColorFillKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getColorFillKey", "(I)Ljava/lang/String;", "GetGetColorFillKey_IHandler")]
		protected virtual unsafe string GetColorFillKey (int annotType)
		{
			// This id differs from GetBorderEffectKey's only in the method name, because the
			// signature is the same.
			const string __id = "getColorFillKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A one-slot array on the stack avoids a heap allocation for each call; stackalloc is
			// why these methods are marked unsafe.
			__args [0] = new JniArgumentValue (annotType);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getColorKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getColorKey", "(I)Ljava/lang/String;", "GetGetColorKey_IHandler")]
		protected virtual unsafe string GetColorKey (int annotType)
		{
			// The name inside the id must match the Java method exactly, or the method lookup
			// fails when it is first used.
			const string __id = "getColorKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getDateFormatKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getDateFormatKey", "(I)Ljava/lang/String;", "GetGetDateFormatKey_IHandler")]
		protected virtual unsafe string GetDateFormatKey (int annotType)
		{
			const string __id = "getDateFormatKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			// The result arrives as a local reference that this call owns until GetString takes it
			// over below.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getEraserTypeKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getEraserTypeKey", "(I)Ljava/lang/String;", "GetGetEraserTypeKey_IHandler")]
		protected virtual unsafe string GetEraserTypeKey (int annotType)
		{
			// This getter has the same int-to-String round trip as the other key getters.
			const string __id = "getEraserTypeKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getFontKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getFontKey", "(I)Ljava/lang/String;", "")]
		public static unsafe string GetFontKey (int annotType)
		{
			// The method is static and not overridable, so Register names no connector and there
			// is no n_ handler; no instance is passed and nothing needs KeepAlive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getFontKey.(I)Ljava/lang/String;", __args);
			// The font key string comes back from Java and is copied into a managed string, after
			// which its reference is freed.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getIconKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getIconKey", "(I)Ljava/lang/String;", "GetGetIconKey_IHandler")]
		protected virtual unsafe string GetIconKey (int annotType)
		{
			const string __id = "getIconKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			// Like the other key getters, this dispatches on this object and returns the string
			// Java produces.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getInkEraserModeKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getInkEraserModeKey", "(I)Ljava/lang/String;", "GetGetInkEraserModeKey_IHandler")]
		protected virtual unsafe string GetInkEraserModeKey (int annotType)
		{
			const string __id = "getInkEraserModeKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			// The Java result for the ink eraser mode key is returned here before conversion.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getModeFromAnnotType' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.Annot']]"
		[global::Android.Runtime.Register ("getModeFromAnnotType", "(Lcom/pdftron/pdf/Annot;)Lcom/pdftron/pdf/tools/ToolManager$ToolMode;", "")]
		protected static unsafe global::pdftron.PDF.Tools.ToolManager.ToolMode GetModeFromAnnotType (global::pdftronprivate.PDF.Annot annot)
		{
			// The try/finally only ensures GC.KeepAlive runs for annot.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null annot is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (annot == null ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getModeFromAnnotType.(Lcom/pdftron/pdf/Annot;)Lcom/pdftron/pdf/tools/ToolManager$ToolMode;", __args);
				// The returned ToolManager.ToolMode object is wrapped, and the wrapper takes
				// ownership of the local reference; a null result gives null.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds the annot wrapper until Java has returned, because Java saw only its
				// handle.
				GC.KeepAlive (annot);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getOpacityKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getOpacityKey", "(I)Ljava/lang/String;", "GetGetOpacityKey_IHandler")]
		protected virtual unsafe string GetOpacityKey (int annotType)
		{
			const string __id = "getOpacityKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			// Reached when there is no managed override of GetOpacityKey, or when an override
			// calls base.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getRectFromRectF' and count(parameter)=1 and parameter[1][@type='android.graphics.RectF']]"
		[global::Android.Runtime.Register ("getRectFromRectF", "(Landroid/graphics/RectF;)Landroid/graphics/Rect;", "GetGetRectFromRectF_Landroid_graphics_RectF_Handler")]
		protected virtual unsafe global::Android.Graphics.Rect GetRectFromRectF (global::Android.Graphics.RectF rectF)
		{
			// Unlike most instance methods here, this one writes its id inline instead of in a
			// const __id; the call itself works the same way.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null rectF is sent to Java as a null reference.
				__args [0] = new JniArgumentValue (rectF == null ? IntPtr.Zero : ((global::Java.Lang.Object) rectF).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRectFromRectF.(Landroid/graphics/RectF;)Landroid/graphics/Rect;", this, __args);
				// The Rect wrapper takes ownership of the returned reference; a null return gives
				// a null Rect.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps rectF alive for the duration of the Java call.
				GC.KeepAlive (rectF);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getRulerBaseUnitKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getRulerBaseUnitKey", "(I)Ljava/lang/String;", "GetGetRulerBaseUnitKey_IHandler")]
		protected virtual unsafe string GetRulerBaseUnitKey (int annotType)
		{
			// The ruler getters that follow all share the (I)Ljava/lang/String; signature and
			// differ only in the Java method name.
			const string __id = "getRulerBaseUnitKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getRulerBaseValueKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getRulerBaseValueKey", "(I)Ljava/lang/String;", "GetGetRulerBaseValueKey_IHandler")]
		protected virtual unsafe string GetRulerBaseValueKey (int annotType)
		{
			const string __id = "getRulerBaseValueKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			// Returns the base value key of the ruler for this annotType, as reported by Java.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getRulerTranslateUnitKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getRulerTranslateUnitKey", "(I)Ljava/lang/String;", "GetGetRulerTranslateUnitKey_IHandler")]
		protected virtual unsafe string GetRulerTranslateUnitKey (int annotType)
		{
			const string __id = "getRulerTranslateUnitKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			// Returns the translate unit key of the ruler for this annotType, as reported by Java.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getRulerTranslateValueKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getRulerTranslateValueKey", "(I)Ljava/lang/String;", "GetGetRulerTranslateValueKey_IHandler")]
		protected virtual unsafe string GetRulerTranslateValueKey (int annotType)
		{
			const string __id = "getRulerTranslateValueKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			// Returns the translate value key of the ruler for this annotType, as reported by
			// Java.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getStringFromResId' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getStringFromResId", "(I)Ljava/lang/String;", "GetGetStringFromResId_IHandler")]
		protected virtual unsafe string GetStringFromResId (int id)
		{
			// The shape is the same as the key getters, but the argument is a resource id and not
			// an annotation type.
			const string __id = "getStringFromResId.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (id);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getTextColorKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getTextColorKey", "(I)Ljava/lang/String;", "GetGetTextColorKey_IHandler")]
		protected virtual unsafe string GetTextColorKey (int annotType)
		{
			const string __id = "getTextColorKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			// Returns the text colour key for the given annotType.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getTextMarkupTypeKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getTextMarkupTypeKey", "(I)Ljava/lang/String;", "GetGetTextMarkupTypeKey_IHandler")]
		protected virtual unsafe string GetTextMarkupTypeKey (int annotType)
		{
			const string __id = "getTextMarkupTypeKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			// Returns the text markup type key for the given annotType.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getTextSelectRect' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[global::Android.Runtime.Register ("getTextSelectRect", "(FF)Landroid/graphics/RectF;", "GetGetTextSelectRect_FFHandler")]
		public virtual unsafe global::Android.Graphics.RectF GetTextSelectRect (float x, float y)
		{
			// (FF)Landroid/graphics/RectF; means two floats in and a RectF out; the method is
			// public, so callers outside subclasses can use it too.
			const string __id = "getTextSelectRect.(FF)Landroid/graphics/RectF;";
			// Two slots, filled in Java parameter order: x, then y.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (x);
			__args [1] = new JniArgumentValue (y);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The RectF wrapper takes ownership of the returned reference; no KeepAlive is needed
			// because only value arguments were passed.
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getTextSizeKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getTextSizeKey", "(I)Ljava/lang/String;", "GetGetTextSizeKey_IHandler")]
		protected virtual unsafe string GetTextSizeKey (int annotType)
		{
			const string __id = "getTextSizeKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			// Returns the text size key reported by Java for annotType.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getThicknessKey' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getThicknessKey", "(I)Ljava/lang/String;", "GetGetThicknessKey_IHandler")]
		protected virtual unsafe string GetThicknessKey (int annotType)
		{
			const string __id = "getThicknessKey.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			// Returns the thickness key reported by Java for annotType.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
#pragma warning restore 1591
