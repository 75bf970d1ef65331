/*
 * Exposes a group of Tool operations as managed methods that forward to Java methods of the same
 * names through JNI. These operations cover the next tool mode, the page-number indicator,
 * annotation style setup, quick menus, widget choice dialogs, point snapping, unsetting the
 * annotation and font updates. Each instance method packs its arguments into a stack-allocated
 * JniArgumentValue array and invokes the Java method through _members, using a "name.descriptor"
 * id. For each overridable method, a static Get...Handler lazily builds and caches a delegate over
 * a static n_ method. When Java calls that method, n_ wraps the raw handles as managed objects and
 * dispatches to the virtual managed method, so C# overrides run. The Register attribute ties the
 * Java name, the JNI descriptor and the handler name together, and the __id string must repeat the
 * same descriptor.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace pdftron.PDF.Tools {
	public abstract partial class Tool : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.ITool {

#pragma warning disable 0169
	/// <summary>
	/// Returns the delegate Java uses to reach the managed SetNextToolModeHelper, creating it only
	/// on first use; keeping it in the static cb_ field keeps the delegate reachable, so it is not
	/// collected while Java still holds the callback.
	/// </summary>
	static Delegate GetSetNextToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
	{
		if (cb_setNextToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
			cb_setNextToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetNextToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
		return cb_setNextToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
	}

	/// <summary>
	/// Entry point when Java calls setNextToolModeHelper: resolves the managed Tool for
	/// native__this and a ToolMode wrapper for the argument, with DoNotTransfer because both
	/// references belong to the calling Java frame and must not be released here.
	/// </summary>
	static void n_SetNextToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_nextToolMode)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::pdftron.PDF.Tools.ToolManager.ToolMode nextToolMode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_nextToolMode, JniHandleOwnership.DoNotTransfer);
		// Virtual dispatch, so a C# subclass override runs instead of calling straight back into
		// Java.
		__this.SetNextToolModeHelper (nextToolMode);
	}
#pragma warning restore 0169

	/// <summary>
	/// The three strings must match the Java method name, its exact JNI descriptor and the name of
	/// the handler method above; if any of them differs, Java cannot bind to the managed override.
	/// </summary>
	[global::Android.Runtime.Register ("setNextToolModeHelper", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V", "GetSetNextToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler")]
	public virtual unsafe void SetNextToolModeHelper (global::pdftron.PDF.Tools.ToolManager.ToolMode nextToolMode)
	{
		// The id combines the name and the descriptor and is used to look up the Java method; it
		// must stay in step with the Register descriptor.
		const string __id = "setNextToolModeHelper.(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null mode is passed as a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue ((nextToolMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) nextToolMode).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Keeps the managed wrapper alive until the JNI call returns, so its Handle stays
			// valid for the whole call even when nothing else references the object.
			GC.KeepAlive (nextToolMode);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Same lazy caching; the _JniMarshal_PPZ_V delegate type matches the native shape (env, this,
	/// boolean), so changing the parameter list needs a matching delegate type.
	/// </summary>
	static Delegate GetSetPageNumberIndicatorVisible_ZHandler ()
	{
		if (cb_setPageNumberIndicatorVisible_Z == null)
			cb_setPageNumberIndicatorVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetPageNumberIndicatorVisible_Z);
		return cb_setPageNumberIndicatorVisible_Z;
	}

	/// <summary>
	/// The bool arrives by value, so only the receiver needs resolving.
	/// </summary>
	static void n_SetPageNumberIndicatorVisible_Z (IntPtr jnienv, IntPtr native__this, bool visible)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.SetPageNumberIndicatorVisible (visible);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("setPageNumberIndicatorVisible", "(Z)V", "GetSetPageNumberIndicatorVisible_ZHandler")]
	public virtual unsafe void SetPageNumberIndicatorVisible (bool visible)
	{
		const string __id = "setPageNumberIndicatorVisible.(Z)V";
		// There is a single primitive argument, so no reference needs releasing and no try/finally
		// is needed.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (visible);
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
	}

#pragma warning disable 0169
	/// <summary>
	/// Caches the callback delegate for the protected SetUniqueID, so Java can reach a managed
	/// override of it.
	/// </summary>
	static Delegate GetSetUniqueID_Lcom_pdftron_pdf_annots_Markup_Handler ()
	{
		if (cb_setUniqueID_Lcom_pdftron_pdf_annots_Markup_ == null)
			cb_setUniqueID_Lcom_pdftron_pdf_annots_Markup_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetUniqueID_Lcom_pdftron_pdf_annots_Markup_);
		return cb_setUniqueID_Lcom_pdftron_pdf_annots_Markup_;
	}

	static void n_SetUniqueID_Lcom_pdftron_pdf_annots_Markup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The Java Markup argument is wrapped as pdftronprivate.PDF.Annots.Markup without taking
		// ownership of its reference.
		global::pdftronprivate.PDF.Annots.Markup annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annots.Markup> (native_annot, JniHandleOwnership.DoNotTransfer);
		__this.SetUniqueID (annot);
	}
#pragma warning restore 0169

	/// <summary>
	/// Protected: subclasses can call it, and Java still reaches their overrides through the
	/// handler.
	/// </summary>
	[global::Android.Runtime.Register ("setUniqueID", "(Lcom/pdftron/pdf/annots/Markup;)V", "GetSetUniqueID_Lcom_pdftron_pdf_annots_Markup_Handler")]
	protected virtual unsafe void SetUniqueID (global::pdftronprivate.PDF.Annots.Markup annot)
	{
		const string __id = "setUniqueID.(Lcom/pdftron/pdf/annots/Markup;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Holds annot alive until Java has finished using its handle.
			GC.KeepAlive (annot);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Each SetupAnnotProperty overload has its own handler and cached delegate, because Java tells
	/// the overloads apart only by their descriptors.
	/// </summary>
	static Delegate GetSetupAnnotProperty_Lcom_pdftron_pdf_model_AnnotStyle_Handler ()
	{
		if (cb_setupAnnotProperty_Lcom_pdftron_pdf_model_AnnotStyle_ == null)
			cb_setupAnnotProperty_Lcom_pdftron_pdf_model_AnnotStyle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetupAnnotProperty_Lcom_pdftron_pdf_model_AnnotStyle_);
		return cb_setupAnnotProperty_Lcom_pdftron_pdf_model_AnnotStyle_;
	}

	static void n_SetupAnnotProperty_Lcom_pdftron_pdf_model_AnnotStyle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annotStyle)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Wraps the incoming Java AnnotStyle; the receiver and the argument are resolved
		// separately.
		global::pdftron.PDF.Model.AnnotStyle annotStyle = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (native_annotStyle, JniHandleOwnership.DoNotTransfer);
		__this.SetupAnnotProperty (annotStyle);
	}
#pragma warning restore 0169

	/// <summary>
	/// Overload that takes a complete AnnotStyle object instead of separate style values.
	/// </summary>
	[global::Android.Runtime.Register ("setupAnnotProperty", "(Lcom/pdftron/pdf/model/AnnotStyle;)V", "GetSetupAnnotProperty_Lcom_pdftron_pdf_model_AnnotStyle_Handler")]
	public virtual unsafe void SetupAnnotProperty (global::pdftron.PDF.Model.AnnotStyle annotStyle)
	{
		const string __id = "setupAnnotProperty.(Lcom/pdftron/pdf/model/AnnotStyle;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((annotStyle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annotStyle).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (annotStyle);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// The _JniMarshal_PPIFFILL_V delegate type mirrors the descriptor IFFI plus two Strings; the
	/// two must change together.
	/// </summary>
	static Delegate GetSetupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_setupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_ == null)
			cb_setupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIFFILL_V) n_SetupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_);
		return cb_setupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_;
	}

	static void n_SetupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, int color, float opacity, float thickness, int fillColor, IntPtr native_icon, IntPtr native_pdfTronFontName)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The Java strings are copied into managed strings, and DoNotTransfer leaves their
		// references for the caller to release.
		string icon = JNIEnv.GetString (native_icon, JniHandleOwnership.DoNotTransfer);
		string pdfTronFontName = JNIEnv.GetString (native_pdfTronFontName, JniHandleOwnership.DoNotTransfer);
		__this.SetupAnnotProperty (color, opacity, thickness, fillColor, icon, pdfTronFontName);
	}
#pragma warning restore 0169

	/// <summary>
	/// Colors go to Java as int and opacity and thickness as float, in the order given by the
	/// descriptor (IFFI, then two Strings).
	/// </summary>
	[global::Android.Runtime.Register ("setupAnnotProperty", "(IFFILjava/lang/String;Ljava/lang/String;)V", "GetSetupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_Handler")]
	public virtual unsafe void SetupAnnotProperty (int color, float opacity, float thickness, int fillColor, string icon, string pdfTronFontName)
	{
		const string __id = "setupAnnotProperty.(IFFILjava/lang/String;Ljava/lang/String;)V";
		// Creates Java string local references before the call; they are deleted in finally,
		// because JNI local references are limited per frame and would otherwise pile up on
		// repeated calls.
		IntPtr native_icon = JNIEnv.NewString (icon);
		IntPtr native_pdfTronFontName = JNIEnv.NewString (pdfTronFontName);
		try {
			// Six slots, one per Java parameter; the index order must follow the descriptor
			// exactly, or Java reads values of the wrong type.
			JniArgumentValue* __args = stackalloc JniArgumentValue [6];
			__args [0] = new JniArgumentValue (color);
			__args [1] = new JniArgumentValue (opacity);
			__args [2] = new JniArgumentValue (thickness);
			__args [3] = new JniArgumentValue (fillColor);
			__args [4] = new JniArgumentValue (native_icon);
			__args [5] = new JniArgumentValue (native_pdfTronFontName);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Both local references are released even when the Java call throws.
			JNIEnv.DeleteLocalRef (native_icon);
			JNIEnv.DeleteLocalRef (native_pdfTronFontName);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Handler for the longest overload, which adds a text color and a text size after the two
	/// strings.
	/// </summary>
	static Delegate GetSetupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_IFHandler ()
	{
		if (cb_setupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_IF == null)
			cb_setupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_IF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIFFILLIF_V) n_SetupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_IF);
		return cb_setupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_IF;
	}

	static void n_SetupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_IF (IntPtr jnienv, IntPtr native__this, int color, float opacity, float thickness, int fillColor, IntPtr native_icon, IntPtr native_pdfTronFontName, int textColor, float textSize)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string icon = JNIEnv.GetString (native_icon, JniHandleOwnership.DoNotTransfer);
		string pdfTronFontName = JNIEnv.GetString (native_pdfTronFontName, JniHandleOwnership.DoNotTransfer);
		// Passes all eight values, in Java's order, to the eight-argument managed overload.
		__this.SetupAnnotProperty (color, opacity, thickness, fillColor, icon, pdfTronFontName, textColor, textSize);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("setupAnnotProperty", "(IFFILjava/lang/String;Ljava/lang/String;IF)V", "GetSetupAnnotProperty_IFFILjava_lang_String_Ljava_lang_String_IFHandler")]
	public virtual unsafe void SetupAnnotProperty (int color, float opacity, float thickness, int fillColor, string icon, string pdfTronFontName, int textColor, float textSize)
	{
		const string __id = "setupAnnotProperty.(IFFILjava/lang/String;Ljava/lang/String;IF)V";
		IntPtr native_icon = JNIEnv.NewString (icon);
		IntPtr native_pdfTronFontName = JNIEnv.NewString (pdfTronFontName);
		try {
			// Eight slots: the six of the shorter overload, then textColor at 6 and textSize at 7,
			// matching the trailing "IF" of the descriptor.
			JniArgumentValue* __args = stackalloc JniArgumentValue [8];
			__args [0] = new JniArgumentValue (color);
			__args [1] = new JniArgumentValue (opacity);
			__args [2] = new JniArgumentValue (thickness);
			__args [3] = new JniArgumentValue (fillColor);
			__args [4] = new JniArgumentValue (native_icon);
			__args [5] = new JniArgumentValue (native_pdfTronFontName);
			__args [6] = new JniArgumentValue (textColor);
			__args [7] = new JniArgumentValue (textSize);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Releases the icon and font-name local references whatever the outcome of the call.
			JNIEnv.DeleteLocalRef (native_icon);
			JNIEnv.DeleteLocalRef (native_pdfTronFontName);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Caches the callback for the style-list setup, so a managed override receives Java's list.
	/// </summary>
	static Delegate GetSetupAnnotStyles_Ljava_util_ArrayList_Handler ()
	{
		if (cb_setupAnnotStyles_Ljava_util_ArrayList_ == null)
			cb_setupAnnotStyles_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetupAnnotStyles_Ljava_util_ArrayList_);
		return cb_setupAnnotStyles_Ljava_util_ArrayList_;
	}

	static void n_SetupAnnotStyles_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annotStyles)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Wraps the Java ArrayList handle as an IList of AnnotStyle, so the override works with a
		// standard collection interface.
		global::System.Collections.Generic.IList<global::pdftron.PDF.Model.AnnotStyle> annotStyles = global::Android.Runtime.JavaList<global::pdftron.PDF.Model.AnnotStyle>.FromJniHandle (native_annotStyles, JniHandleOwnership.DoNotTransfer);
		__this.SetupAnnotStyles (annotStyles);
	}
#pragma warning restore 0169

	/// <summary>
	/// The descriptor names java.util.ArrayList, so the managed list must be passed as a Java list
	/// reference of that shape.
	/// </summary>
	[global::Android.Runtime.Register ("setupAnnotStyles", "(Ljava/util/ArrayList;)V", "GetSetupAnnotStyles_Ljava_util_ArrayList_Handler")]
	public virtual unsafe void SetupAnnotStyles (global::System.Collections.Generic.IList<global::pdftron.PDF.Model.AnnotStyle> annotStyles)
	{
		const string __id = "setupAnnotStyles.(Ljava/util/ArrayList;)V";
		// Converts the managed list into a Java list local reference for the call.
		IntPtr native_annotStyles = global::Android.Runtime.JavaList<global::pdftron.PDF.Model.AnnotStyle>.ToLocalJniHandle (annotStyles);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_annotStyles);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Deletes the list's local reference first, then keeps the managed list alive until
			// this point, so its contents stay valid during the call.
			JNIEnv.DeleteLocalRef (native_annotStyles);
			GC.KeepAlive (annotStyles);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// The delegate type ends in _Z because this callback returns a boolean to Java.
	/// </summary>
	static Delegate GetShowMenu_Landroid_graphics_RectF_Handler ()
	{
		if (cb_showMenu_Landroid_graphics_RectF_ == null)
			cb_showMenu_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ShowMenu_Landroid_graphics_RectF_);
		return cb_showMenu_Landroid_graphics_RectF_;
	}

	static bool n_ShowMenu_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_anchor_rect)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Android.Graphics.RectF anchor_rect = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_anchor_rect, JniHandleOwnership.DoNotTransfer);
		// The managed override's result goes straight back to Java as the return value.
		bool __ret = __this.ShowMenu (anchor_rect);
		return __ret;
	}
#pragma warning restore 0169

	/// <summary>
	/// Returns the boolean produced by the Java showMenu; what true means is decided there.
	/// </summary>
	[global::Android.Runtime.Register ("showMenu", "(Landroid/graphics/RectF;)Z", "GetShowMenu_Landroid_graphics_RectF_Handler")]
	public virtual unsafe bool ShowMenu (global::Android.Graphics.RectF anchor_rect)
	{
		const string __id = "showMenu.(Landroid/graphics/RectF;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((anchor_rect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) anchor_rect).Handle);
			// The boolean variant of the virtual invoke is used because the descriptor ends in Z.
			bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			GC.KeepAlive (anchor_rect);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Separate handler for the two-argument showMenu, which also receives a QuickMenu.
	/// </summary>
	static Delegate GetShowMenu_Landroid_graphics_RectF_Lcom_pdftron_pdf_tools_QuickMenu_Handler ()
	{
		if (cb_showMenu_Landroid_graphics_RectF_Lcom_pdftron_pdf_tools_QuickMenu_ == null)
			cb_showMenu_Landroid_graphics_RectF_Lcom_pdftron_pdf_tools_QuickMenu_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_ShowMenu_Landroid_graphics_RectF_Lcom_pdftron_pdf_tools_QuickMenu_);
		return cb_showMenu_Landroid_graphics_RectF_Lcom_pdftron_pdf_tools_QuickMenu_;
	}

	static bool n_ShowMenu_Landroid_graphics_RectF_Lcom_pdftron_pdf_tools_QuickMenu_ (IntPtr jnienv, IntPtr native__this, IntPtr native_anchor_rect, IntPtr native_quickMenu)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Android.Graphics.RectF anchor_rect = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_anchor_rect, JniHandleOwnership.DoNotTransfer);
		// The two object arguments are resolved independently, each without taking ownership.
		global::pdftron.PDF.Tools.QuickMenu quickMenu = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.QuickMenu> (native_quickMenu, JniHandleOwnership.DoNotTransfer);
		bool __ret = __this.ShowMenu (anchor_rect, quickMenu);
		return __ret;
	}
#pragma warning restore 0169

	/// <summary>
	/// Same as the one-argument ShowMenu, but the caller also supplies the QuickMenu instance to
	/// show.
	/// </summary>
	[global::Android.Runtime.Register ("showMenu", "(Landroid/graphics/RectF;Lcom/pdftron/pdf/tools/QuickMenu;)Z", "GetShowMenu_Landroid_graphics_RectF_Lcom_pdftron_pdf_tools_QuickMenu_Handler")]
	public virtual unsafe bool ShowMenu (global::Android.Graphics.RectF anchor_rect, global::pdftron.PDF.Tools.QuickMenu quickMenu)
	{
		const string __id = "showMenu.(Landroid/graphics/RectF;Lcom/pdftron/pdf/tools/QuickMenu;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((anchor_rect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) anchor_rect).Handle);
			// A null quickMenu is passed to Java as a zero handle, just like a null anchor_rect.
			__args [1] = new JniArgumentValue ((quickMenu == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quickMenu).Handle);
			bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			// Both wrappers are kept alive, because both handles are in use until the call
			// returns.
			GC.KeepAlive (anchor_rect);
			GC.KeepAlive (quickMenu);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Handler for a callback with no arguments besides the receiver, hence the _JniMarshal_PP_V
	/// shape.
	/// </summary>
	static Delegate GetShowTransientPageNumberHandler ()
	{
		if (cb_showTransientPageNumber == null)
			cb_showTransientPageNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ShowTransientPageNumber);
		return cb_showTransientPageNumber;
	}

	static void n_ShowTransientPageNumber (IntPtr jnienv, IntPtr native__this)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.ShowTransientPageNumber ();
	}
#pragma warning restore 0169

	/// <summary>
	/// Protected; subclasses can trigger the transient page-number display, or override it to
	/// replace it.
	/// </summary>
	[global::Android.Runtime.Register ("showTransientPageNumber", "()V", "GetShowTransientPageNumberHandler")]
	protected virtual unsafe void ShowTransientPageNumber ()
	{
		const string __id = "showTransientPageNumber.()V";
		// Passes null as the argument pointer because the Java method takes no parameters.
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

#pragma warning disable 0169
	/// <summary>
	/// Handler for the widget choice dialog, whose descriptor mixes a long, an int, two booleans
	/// and a String array.
	/// </summary>
	static Delegate GetShowWidgetChoiceDialog_JIZZarrayLjava_lang_String_Handler ()
	{
		if (cb_showWidgetChoiceDialog_JIZZarrayLjava_lang_String_ == null)
			cb_showWidgetChoiceDialog_JIZZarrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJIZZL_V) n_ShowWidgetChoiceDialog_JIZZarrayLjava_lang_String_);
		return cb_showWidgetChoiceDialog_JIZZarrayLjava_lang_String_;
	}

	/// <summary>
	/// The widget arrives as a long (J) and the page as an int; options arrives as a Java String[]
	/// and is copied into a new managed array.
	/// </summary>
	static void n_ShowWidgetChoiceDialog_JIZZarrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, long widget, int page, bool isSingleChoice, bool isCombo, IntPtr native_options)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string[] options = (string[]) JNIEnv.GetArray (native_options, JniHandleOwnership.DoNotTransfer, typeof (string));
		__this.ShowWidgetChoiceDialog (widget, page, isSingleChoice, isCombo, options);
		// After the override runs, writes the managed array back into the Java array, so changes
		// the override made to the elements reach the Java caller; skipped when Java passed no
		// array.
		if (options != null)
			JNIEnv.CopyArray (options, native_options);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("showWidgetChoiceDialog", "(JIZZ[Ljava/lang/String;)V", "GetShowWidgetChoiceDialog_JIZZarrayLjava_lang_String_Handler")]
	protected virtual unsafe void ShowWidgetChoiceDialog (long widget, int page, bool isSingleChoice, bool isCombo, string[] options)
	{
		const string __id = "showWidgetChoiceDialog.(JIZZ[Ljava/lang/String;)V";
		// Copies the managed array into a new Java array local reference.
		IntPtr native_options = JNIEnv.NewArray (options);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			__args [0] = new JniArgumentValue (widget);
			__args [1] = new JniArgumentValue (page);
			__args [2] = new JniArgumentValue (isSingleChoice);
			__args [3] = new JniArgumentValue (isCombo);
			__args [4] = new JniArgumentValue (native_options);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// After the call, copies any element changes made on the Java side back into the
			// managed array and frees the local reference; both steps happen only for a non-null
			// options.
			if (options != null) {
				JNIEnv.CopyArray (native_options, options);
				JNIEnv.DeleteLocalRef (native_options);
			}
			// Keeps the managed array alive until the copy-back has finished.
			GC.KeepAlive (options);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Boolean-returning callback, hence the _JniMarshal_PPL_Z delegate type.
	/// </summary>
	static Delegate GetSkipOnUpPriorEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_Handler ()
	{
		if (cb_skipOnUpPriorEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ == null)
			cb_skipOnUpPriorEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SkipOnUpPriorEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_);
		return cb_skipOnUpPriorEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_;
	}

	static bool n_SkipOnUpPriorEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_priorEventMode)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The descriptor names PDFViewCtrl$PriorEventMode, and the argument is wrapped as the
		// managed PriorEventType class.
		global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType priorEventMode = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType> (native_priorEventMode, JniHandleOwnership.DoNotTransfer);
		bool __ret = __this.SkipOnUpPriorEvent (priorEventMode);
		return __ret;
	}
#pragma warning restore 0169

	/// <summary>
	/// The result comes from the Java skipOnUpPriorEvent; this wrapper neither reads nor changes
	/// it.
	/// </summary>
	[global::Android.Runtime.Register ("skipOnUpPriorEvent", "(Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z", "GetSkipOnUpPriorEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_Handler")]
	protected virtual unsafe bool SkipOnUpPriorEvent (global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType priorEventMode)
	{
		const string __id = "skipOnUpPriorEvent.(Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((priorEventMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) priorEventMode).Handle);
			bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			GC.KeepAlive (priorEventMode);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Object-returning callback, hence the _JniMarshal_PPL_L delegate type, whose last L is the
	/// returned reference.
	/// </summary>
	static Delegate GetSnapToNearestIfEnabled_Landroid_graphics_PointF_Handler ()
	{
		if (cb_snapToNearestIfEnabled_Landroid_graphics_PointF_ == null)
			cb_snapToNearestIfEnabled_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SnapToNearestIfEnabled_Landroid_graphics_PointF_);
		return cb_snapToNearestIfEnabled_Landroid_graphics_PointF_;
	}

	static IntPtr n_SnapToNearestIfEnabled_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Android.Graphics.PointF point = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_point, JniHandleOwnership.DoNotTransfer);
		// Converts the managed PointF returned by the override into a new local reference, which
		// Java receives as the method's return value.
		return JNIEnv.ToLocalJniHandle (__this.SnapToNearestIfEnabled (point));
	}
#pragma warning restore 0169

	/// <summary>
	/// Returns the PointF chosen by the Java snapToNearestIfEnabled; whether it differs from the
	/// input point is decided there.
	/// </summary>
	[global::Android.Runtime.Register ("snapToNearestIfEnabled", "(Landroid/graphics/PointF;)Landroid/graphics/PointF;", "GetSnapToNearestIfEnabled_Landroid_graphics_PointF_Handler")]
	protected virtual unsafe global::Android.Graphics.PointF SnapToNearestIfEnabled (global::Android.Graphics.PointF point)
	{
		const string __id = "snapToNearestIfEnabled.(Landroid/graphics/PointF;)Landroid/graphics/PointF;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
			// TransferLocalRef makes the returned wrapper take ownership of the local reference
			// Java returned, so it is released through the wrapper rather than left open.
			global::Android.Graphics.PointF __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			return __ret;
		} finally {
			GC.KeepAlive (point);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Caches the delegate for the parameterless unsetAnnot callback.
	/// </summary>
	static Delegate GetUnsetAnnotHandler ()
	{
		if (cb_unsetAnnot == null)
			cb_unsetAnnot = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UnsetAnnot);
		return cb_unsetAnnot;
	}

	static void n_UnsetAnnot (IntPtr jnienv, IntPtr native__this)
	{
		global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.UnsetAnnot ();
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("unsetAnnot", "()V", "GetUnsetAnnotHandler")]
	protected virtual unsafe void UnsetAnnot ()
	{
		const string __id = "unsetAnnot.()V";
		// No arguments, so null is passed in place of an argument array.
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Static, and its Register entry has an empty handler name, so it has no n_ bridge and Java
	/// calls never dispatch to managed code.
	/// </summary>
	[global::Android.Runtime.Register ("updateFont", "(Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/annots/Widget;Ljava/lang/String;)V", "")]
	public static unsafe void UpdateFont (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, global::pdftronprivate.PDF.Annots.Widget widget, string contents)
	{
		const string __id = "updateFont.(Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/annots/Widget;Ljava/lang/String;)V";
		// Creates a Java local reference for the contents string before building the arguments.
		IntPtr native_contents = JNIEnv.NewString (contents);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
			__args [1] = new JniArgumentValue ((widget == null) ? IntPtr.Zero : ((global::Java.Lang.Object) widget).Handle);
			__args [2] = new JniArgumentValue (native_contents);
			// Invoked through StaticMethods, which takes no receiver, so only the three arguments
			// are passed.
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			// Releases the string reference and keeps the two object wrappers alive until the
			// static call has returned.
			JNIEnv.DeleteLocalRef (native_contents);
			GC.KeepAlive (pdfViewCtrl);
			GC.KeepAlive (widget);
		}
	}
	}
}
#pragma warning restore 1591
