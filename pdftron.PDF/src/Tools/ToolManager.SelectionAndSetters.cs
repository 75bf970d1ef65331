/*
 * Bridges ToolManager's selection, reset and setter calls between .NET and the Java ToolManager
 * object, in both directions. Going out, each public virtual method packs its arguments into a
 * stack-allocated JNI argument buffer. It then invokes the Java method named by an exact
 * name-plus-signature string through _members. Coming in, the runtime reads the connector name in
 * each Register attribute and calls the matching static Get…Handler to get a cached delegate. Java
 * then calls the n_ method, which resolves the managed peer and forwards to the public virtual
 * method, so managed overrides handle calls that start in Java. The cb_ static fields are the
 * shared state, holding one cached delegate per Java method.
 */
using System;
using pdftronprivate.PDF;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager
	{
#pragma warning disable 0169
		/// <summary>
		/// The connector string in the Register attribute on RemoveToolSetListener names this
		/// method, so the runtime finds it by that exact name; renaming either side breaks
		/// registration of removeToolSetListener.
		/// </summary>
		static Delegate GetRemoveToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_Handler ()
		{
			// Builds the delegate only on the first request and keeps it in the static field, so
			// later requests get the same instance. Holding it there also keeps the delegate
			// reachable while Java may call through it. The cast to _JniMarshal_PPL_V must match
			// the n_ method's parameters: environment, this, and one object reference.
			if (cb_removeToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_ == null)
				cb_removeToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_);
			return cb_removeToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_;
		}

		/// <summary>
		/// Entry point from Java. Every handle here is a JNI reference owned by the Java caller,
		/// which is why each lookup uses DoNotTransfer: the wrappers made here never delete those
		/// references.
		/// </summary>
		static void n_RemoveToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			// Resolves the Java this pointer to the managed ToolManager peer that the call should
			// run on.
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			pdftron.PDF.Tools.ToolManager.IToolSetListener listener = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.IToolSetListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// RemoveToolSetListener is virtual, so a managed subclass override handles the Java
			// call instead of the base method.
			__this.RemoveToolSetListener (listener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Same caching pattern for reselectAnnot. _JniMarshal_PP_V fits because the Java method
		/// takes nothing beyond the implicit environment and this.
		/// </summary>
		static Delegate GetReselectAnnotHandler ()
		{
			if (cb_reselectAnnot == null)
				cb_reselectAnnot = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ReselectAnnot);
			return cb_reselectAnnot;
		}

		static void n_ReselectAnnot (IntPtr jnienv, IntPtr native__this)
		{
			// No arguments to convert, so only the peer lookup happens before forwarding.
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ReselectAnnot ();
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// resetIndicator also takes no arguments and shares the PP_V delegate shape with
		/// reselectAnnot and resetSkipNextTapEvent. Each still needs its own cached field because
		/// each delegate points at a different n_ method.
		/// </summary>
		static Delegate GetResetIndicatorHandler ()
		{
			if (cb_resetIndicator == null)
				cb_resetIndicator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetIndicator);
			return cb_resetIndicator;
		}

		static void n_ResetIndicator (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetIndicator ();
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for resetSkipNextTapEvent, following the same build-once, reuse-after pattern
		/// as the others.
		/// </summary>
		static Delegate GetResetSkipNextTapEventHandler ()
		{
			if (cb_resetSkipNextTapEvent == null)
				cb_resetSkipNextTapEvent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetSkipNextTapEvent);
			return cb_resetSkipNextTapEvent;
		}

		static void n_ResetSkipNextTapEvent (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetSkipNextTapEvent ();
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for the Annot overload of selectAnnot. PPLI_V matches one object reference
		/// followed by an int page number.
		/// </summary>
		static Delegate GetSelectAnnot_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_selectAnnot_Lcom_pdftron_pdf_Annot_I == null)
				cb_selectAnnot_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SelectAnnot_Lcom_pdftron_pdf_Annot_I);
			return cb_selectAnnot_Lcom_pdftron_pdf_Annot_I;
		}

		static void n_SelectAnnot_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The annotation arrives as a borrowed reference and is wrapped as
			// pdftronprivate.PDF.Annot before forwarding. pageNum is a plain int and needs no
			// conversion.
			global::pdftronprivate.PDF.Annot annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.SelectAnnot (annot, pageNum);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// The string overload shares the PPLI_V shape with the Annot overload because both pass
		/// one object reference and an int. Only the Register signature strings tell the two apart.
		/// </summary>
		static Delegate GetSelectAnnot_Ljava_lang_String_IHandler ()
		{
			if (cb_selectAnnot_Ljava_lang_String_I == null)
				cb_selectAnnot_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SelectAnnot_Ljava_lang_String_I);
			return cb_selectAnnot_Ljava_lang_String_I;
		}

		static void n_SelectAnnot_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annotId, int pageNum)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string. DoNotTransfer leaves the Java
			// reference for the caller to release.
			string annotId = Android.Runtime.JNIEnv.GetString (native_annotId, JniHandleOwnership.DoNotTransfer);
			__this.SelectAnnot (annotId, pageNum);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Boolean setters use PPZ_V, and the JNI boolean arrives as a C# bool in the n_ method's
		/// parameter.
		/// </summary>
		static Delegate GetSetAddImageStamperTool_ZHandler ()
		{
			if (cb_setAddImageStamperTool_Z == null)
				cb_setAddImageStamperTool_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetAddImageStamperTool_Z);
			return cb_setAddImageStamperTool_Z;
		}

		static void n_SetAddImageStamperTool_Z (IntPtr jnienv, IntPtr native__this, bool addImageStamperTool)
		{
			// Forwards the flag unchanged to the virtual setter.
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAddImageStamperTool (addImageStamperTool);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Listener setters use PPL_V: one object reference after environment and this.
		/// </summary>
		static Delegate GetSetAdvancedAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_Handler ()
		{
			if (cb_setAdvancedAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_ == null)
				cb_setAdvancedAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAdvancedAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_);
			return cb_setAdvancedAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_;
		}

		static void n_SetAdvancedAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle is resolved to its managed peer, typed as
			// IAdvancedAnnotationListener, before forwarding.
			pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener listener = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetAdvancedAnnotationListener (listener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// An array travels as one object reference, so this array setter shares the PPL_V shape
		/// with the listener setters.
		/// </summary>
		static Delegate GetSetAnnotToolbarPrecedence_arrayLcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
		{
			if (cb_setAnnotToolbarPrecedence_arrayLcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
				cb_setAnnotToolbarPrecedence_arrayLcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAnnotToolbarPrecedence_arrayLcom_pdftron_pdf_tools_ToolManager_ToolMode_);
			return cb_setAnnotToolbarPrecedence_arrayLcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		}

		static void n_SetAnnotToolbarPrecedence_arrayLcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_toolModes)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray builds a managed ToolMode array from the Java array's elements, so the
			// managed method works on its own copy rather than on the Java array.
			pdftron.PDF.Tools.ToolManager.ToolMode[] toolModes = (pdftron.PDF.Tools.ToolManager.ToolMode[]) JNIEnv.GetArray (native_toolModes, JniHandleOwnership.DoNotTransfer, typeof (pdftron.PDF.Tools.ToolManager.ToolMode));
			__this.SetAnnotToolbarPrecedence (toolModes);
			// Writes the managed copy back into the Java array after the call, so changes made by
			// a managed override reach the Java caller. For example, if an override swaps [A, B]
			// to [B, A], the Java caller then sees [B, A]. The copy is skipped when toolModes is
			// null.
			if (toolModes != null)
				JNIEnv.CopyArray (toolModes, native_toolModes);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setAnnotationToolbarListener, using the same single-object-reference
		/// delegate shape.
		/// </summary>
		static Delegate GetSetAnnotationToolbarListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationToolbarListener_Handler ()
		{
			if (cb_setAnnotationToolbarListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationToolbarListener_ == null)
				cb_setAnnotationToolbarListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationToolbarListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAnnotationToolbarListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationToolbarListener_);
			return cb_setAnnotationToolbarListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationToolbarListener_;
		}

		static void n_SetAnnotationToolbarListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationToolbarListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annotationToolbarListener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener annotationToolbarListener = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener> (native_annotationToolbarListener, JniHandleOwnership.DoNotTransfer);
			__this.SetAnnotationToolbarListener (annotationToolbarListener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setBasicAnnotationListener; its delegate and callback mirror the other
		/// listener setters.
		/// </summary>
		static Delegate GetSetBasicAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_BasicAnnotationListener_Handler ()
		{
			if (cb_setBasicAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_BasicAnnotationListener_ == null)
				cb_setBasicAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_BasicAnnotationListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBasicAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_BasicAnnotationListener_);
			return cb_setBasicAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_BasicAnnotationListener_;
		}

		static void n_SetBasicAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_BasicAnnotationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener listener = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetBasicAnnotationListener (listener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Boolean connector for setCanOpenEditToolbarFromPan.
		/// </summary>
		static Delegate GetSetCanOpenEditToolbarFromPan_ZHandler ()
		{
			if (cb_setCanOpenEditToolbarFromPan_Z == null)
				cb_setCanOpenEditToolbarFromPan_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCanOpenEditToolbarFromPan_Z);
			return cb_setCanOpenEditToolbarFromPan_Z;
		}

		static void n_SetCanOpenEditToolbarFromPan_Z (IntPtr jnienv, IntPtr native__this, bool canOpenEditToolbarFromPan)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCanOpenEditToolbarFromPan (canOpenEditToolbarFromPan);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Boolean connector for setCanResumePdfDocWithoutReloading.
		/// </summary>
		static Delegate GetSetCanResumePdfDocWithoutReloading_ZHandler ()
		{
			if (cb_setCanResumePdfDocWithoutReloading_Z == null)
				cb_setCanResumePdfDocWithoutReloading_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCanResumePdfDocWithoutReloading_Z);
			return cb_setCanResumePdfDocWithoutReloading_Z;
		}

		static void n_SetCanResumePdfDocWithoutReloading_Z (IntPtr jnienv, IntPtr native__this, bool canResumePdfDocWithoutReloading)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCanResumePdfDocWithoutReloading (canResumePdfDocWithoutReloading);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setDefaultToolCLass, whose argument is a java.lang.Class reference passed
		/// like any other object.
		/// </summary>
		static Delegate GetSetDefaultToolCLass_Ljava_lang_Class_Handler ()
		{
			if (cb_setDefaultToolCLass_Ljava_lang_Class_ == null)
				cb_setDefaultToolCLass_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDefaultToolCLass_Ljava_lang_Class_);
			return cb_setDefaultToolCLass_Ljava_lang_Class_;
		}

		static void n_SetDefaultToolCLass_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cLass)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The handle is wrapped as Java.Lang.Class, so the managed side receives a Java class
			// object, not a System.Type.
			global::Java.Lang.Class cLass = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_cLass, JniHandleOwnership.DoNotTransfer);
			__this.SetDefaultToolCLass (cLass);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// A string arrives as one object reference, hence the PPL_V shape.
		/// </summary>
		static Delegate GetSetDigitalSignatureKeystorePath_Ljava_lang_String_Handler ()
		{
			if (cb_setDigitalSignatureKeystorePath_Ljava_lang_String_ == null)
				cb_setDigitalSignatureKeystorePath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDigitalSignatureKeystorePath_Ljava_lang_String_);
			return cb_setDigitalSignatureKeystorePath_Ljava_lang_String_;
		}

		static void n_SetDigitalSignatureKeystorePath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_digitalSignatureKeystore)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string before forwarding; the Java reference
			// stays with the caller.
			string digitalSignatureKeystore = Android.Runtime.JNIEnv.GetString (native_digitalSignatureKeystore, JniHandleOwnership.DoNotTransfer);
			__this.SetDigitalSignatureKeystorePath (digitalSignatureKeystore);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Boolean connector for setDisableQuickMenu.
		/// </summary>
		static Delegate GetSetDisableQuickMenu_ZHandler ()
		{
			if (cb_setDisableQuickMenu_Z == null)
				cb_setDisableQuickMenu_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetDisableQuickMenu_Z);
			return cb_setDisableQuickMenu_Z;
		}

		static void n_SetDisableQuickMenu_Z (IntPtr jnienv, IntPtr native__this, bool disabled)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDisableQuickMenu (disabled);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Boolean connector for setEditInkAnnots.
		/// </summary>
		static Delegate GetSetEditInkAnnots_ZHandler ()
		{
			if (cb_setEditInkAnnots_Z == null)
				cb_setEditInkAnnots_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEditInkAnnots_Z);
			return cb_setEditInkAnnots_Z;
		}

		static void n_SetEditInkAnnots_Z (IntPtr jnienv, IntPtr native__this, bool editInkAnnots)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEditInkAnnots (editInkAnnots);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setExternalAnnotationManagerListener, following the same build-once
		/// listener pattern.
		/// </summary>
		static Delegate GetSetExternalAnnotationManagerListener_Lcom_pdftron_pdf_tools_ToolManager_ExternalAnnotationManagerListener_Handler ()
		{
			if (cb_setExternalAnnotationManagerListener_Lcom_pdftron_pdf_tools_ToolManager_ExternalAnnotationManagerListener_ == null)
				cb_setExternalAnnotationManagerListener_Lcom_pdftron_pdf_tools_ToolManager_ExternalAnnotationManagerListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetExternalAnnotationManagerListener_Lcom_pdftron_pdf_tools_ToolManager_ExternalAnnotationManagerListener_);
			return cb_setExternalAnnotationManagerListener_Lcom_pdftron_pdf_tools_ToolManager_ExternalAnnotationManagerListener_;
		}

		static void n_SetExternalAnnotationManagerListener_Lcom_pdftron_pdf_tools_ToolManager_ExternalAnnotationManagerListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_externalAnnotationManagerListener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle is resolved to its managed peer as
			// IExternalAnnotationManagerListener before forwarding.
			pdftron.PDF.Tools.ToolManager.IExternalAnnotationManagerListener externalAnnotationManagerListener = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.IExternalAnnotationManagerListener> (native_externalAnnotationManagerListener, JniHandleOwnership.DoNotTransfer);
			__this.SetExternalAnnotationManagerListener (externalAnnotationManagerListener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends the listener to Java by its handle. A null listener becomes IntPtr.Zero, which
		/// Java receives as null.
		/// </summary>
		[Register ("removeToolSetListener", "(Lcom/pdftron/pdf/tools/ToolManager$ToolSetListener;)V", "GetRemoveToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_Handler")]
		public virtual unsafe void RemoveToolSetListener (pdftron.PDF.Tools.ToolManager.IToolSetListener listener)
		{
			try {
				// The argument buffer is stack-allocated with one slot per Java parameter and goes
				// away when the method returns, so nothing needs freeing.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The interface-typed listener is cast to Java.Lang.Object to reach its Handle. A
				// non-null listener that is not a Java.Lang.Object makes the cast throw
				// InvalidCastException before any Java call.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// The key is the Java method name and JNI signature joined by a dot. It must match
				// the Java method exactly, or the method lookup fails at run time.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("removeToolSetListener.(Lcom/pdftron/pdf/tools/ToolManager$ToolSetListener;)V", this, __args);
			} finally {
				// Keeps the listener wrapper reachable until the Java call returns, so its Java
				// reference cannot be released while Java is using the handle. Running in finally
				// keeps this true when the call throws.
				GC.KeepAlive (listener);
			}
		}

		[Register ("reselectAnnot", "()V", "GetReselectAnnotHandler")]
		public virtual unsafe void ReselectAnnot ()
		{
			// No arguments, so null is passed where the argument buffer would go.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("reselectAnnot.()V", this, null);
		}

		[Register ("resetIndicator", "()V", "GetResetIndicatorHandler")]
		public virtual unsafe void ResetIndicator ()
		{
			// Same no-argument call shape as ReselectAnnot, with its own key string.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("resetIndicator.()V", this, null);
		}

		[Register ("resetSkipNextTapEvent", "()V", "GetResetSkipNextTapEventHandler")]
		public virtual unsafe void ResetSkipNextTapEvent ()
		{
			// Same no-argument pattern; the key string's name must match resetSkipNextTapEvent on
			// the Java side.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("resetSkipNextTapEvent.()V", this, null);
		}

		/// <summary>
		/// Selects by Annot object on a page. Because the two SelectAnnot overloads have different
		/// JNI signatures, each reaches a distinct Java method.
		/// </summary>
		[Register ("selectAnnot", "(Lcom/pdftron/pdf/Annot;I)V", "GetSelectAnnot_Lcom_pdftron_pdf_Annot_IHandler")]
		public virtual unsafe void SelectAnnot (global::pdftronprivate.PDF.Annot annot, int pageNum)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null annot is sent as IntPtr.Zero, so Java receives null; no check is made
				// here.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				// The page number goes to Java as a JNI int unchanged; no range check is made
				// here.
				__args [1] = new JniArgumentValue (pageNum);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("selectAnnot.(Lcom/pdftron/pdf/Annot;I)V", this, __args);
			} finally {
				// Keeps the Annot wrapper alive so its handle stays valid for the whole Java call.
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Selects by annotation id instead of by object; page handling is the same as in the Annot
		/// overload.
		/// </summary>
		[Register ("selectAnnot", "(Ljava/lang/String;I)V", "GetSelectAnnot_Ljava_lang_String_IHandler")]
		public virtual unsafe void SelectAnnot (string annotId, int pageNum)
		{
			// Creates a Java string local reference from the id before the try, so the finally
			// block always has that reference to delete.
			var native_annotId = JNIEnv.NewString (annotId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_annotId);
				__args [1] = new JniArgumentValue (pageNum);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("selectAnnot.(Ljava/lang/String;I)V", this, __args);
			} finally {
				// Deletes the local reference even if the call throws, so repeated calls do not
				// pile up entries in the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_annotId);
			}
		}

		/// <summary>
		/// Boolean setters need no finally block: the value is copied into the buffer, leaving no
		/// Java reference to release and no wrapper to keep alive.
		/// </summary>
		[Register ("setAddImageStamperTool", "(Z)V", "GetSetAddImageStamperTool_ZHandler")]
		public virtual unsafe void SetAddImageStamperTool (bool addImageStamperTool)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (addImageStamperTool);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setAddImageStamperTool.(Z)V", this, __args);
		}

		[Register ("setAdvancedAnnotationListener", "(Lcom/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener;)V", "GetSetAdvancedAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_Handler")]
		public virtual unsafe void SetAdvancedAnnotationListener (pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null maps to IntPtr.Zero; a non-null listener must be a Java.Lang.Object for the
				// cast to succeed.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setAdvancedAnnotationListener.(Lcom/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener;)V", this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Passes the array by copy in and copy out rather than by sharing memory with Java.
		/// </summary>
		[Register ("setAnnotToolbarPrecedence", "([Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V", "GetSetAnnotToolbarPrecedence_arrayLcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler")]
		public virtual unsafe void SetAnnotToolbarPrecedence (pdftron.PDF.Tools.ToolManager.ToolMode[] toolModes)
		{
			// NewArray copies the managed ToolMode elements into a new Java array before the call,
			// so Java works on that copy, not on toolModes itself.
			var native_toolModes = JNIEnv.NewArray (toolModes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_toolModes);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setAnnotToolbarPrecedence.([Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V", this, __args);
			} finally {
				// A null toolModes skips both the copy back and the reference delete.
				if (toolModes != null) {
					// Copies the Java array back into toolModes after the call, so edits Java
					// makes show up in the caller's array. If [A, B] is passed and Java reverses
					// it, toolModes reads [B, A] afterwards. Being in finally, this also runs when
					// the call throws.
					JNIEnv.CopyArray (native_toolModes, toolModes);
					JNIEnv.DeleteLocalRef (native_toolModes);
				}
				// Keeps the managed array reachable until the copy back has finished.
				GC.KeepAlive (toolModes);
			}
		}

		[Register ("setAnnotationToolbarListener", "(Lcom/pdftron/pdf/tools/ToolManager$AnnotationToolbarListener;)V", "GetSetAnnotationToolbarListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationToolbarListener_Handler")]
		public virtual unsafe void SetAnnotationToolbarListener (pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener annotationToolbarListener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null-to-IntPtr.Zero mapping and Java.Lang.Object cast rule as the other
				// listener setters.
				__args [0] = new JniArgumentValue ((annotationToolbarListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annotationToolbarListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setAnnotationToolbarListener.(Lcom/pdftron/pdf/tools/ToolManager$AnnotationToolbarListener;)V", this, __args);
			} finally {
				GC.KeepAlive (annotationToolbarListener);
			}
		}

		[Register ("setBasicAnnotationListener", "(Lcom/pdftron/pdf/tools/ToolManager$BasicAnnotationListener;)V", "GetSetBasicAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_BasicAnnotationListener_Handler")]
		public virtual unsafe void SetBasicAnnotationListener (pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Sends the basic annotation listener by handle; null clears nothing here and is
				// just passed to Java as null.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setBasicAnnotationListener.(Lcom/pdftron/pdf/tools/ToolManager$BasicAnnotationListener;)V", this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

		[Register ("setCanOpenEditToolbarFromPan", "(Z)V", "GetSetCanOpenEditToolbarFromPan_ZHandler")]
		public virtual unsafe void SetCanOpenEditToolbarFromPan (bool canOpenEditToolbarFromPan)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (canOpenEditToolbarFromPan);
			// Passes the flag as a JNI boolean; there is nothing to release afterwards.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setCanOpenEditToolbarFromPan.(Z)V", this, __args);
		}

		[Register ("setCanResumePdfDocWithoutReloading", "(Z)V", "GetSetCanResumePdfDocWithoutReloading_ZHandler")]
		public virtual unsafe void SetCanResumePdfDocWithoutReloading (bool canResumePdfDocWithoutReloading)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (canResumePdfDocWithoutReloading);
			// Same boolean pattern; the value is copied into the buffer, so nothing outlives the
			// call.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setCanResumePdfDocWithoutReloading.(Z)V", this, __args);
		}

		/// <summary>
		/// Passes a Java class object. cLass must already be a Java.Lang.Class wrapper, since the
		/// parameter type does not accept a System.Type.
		/// </summary>
		[Register ("setDefaultToolCLass", "(Ljava/lang/Class;)V", "GetSetDefaultToolCLass_Ljava_lang_Class_Handler")]
		public virtual unsafe void SetDefaultToolCLass (global::Java.Lang.Class cLass)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cLass == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cLass).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setDefaultToolCLass.(Ljava/lang/Class;)V", this, __args);
			} finally {
				// Keeps the Class wrapper alive until Java has finished with the handle.
				GC.KeepAlive (cLass);
			}
		}

		[Register ("setDigitalSignatureKeystorePath", "(Ljava/lang/String;)V", "GetSetDigitalSignatureKeystorePath_Ljava_lang_String_Handler")]
		public virtual unsafe void SetDigitalSignatureKeystorePath (string digitalSignatureKeystore)
		{
			// Converts the keystore path into a Java string local reference before the try, so the
			// finally block always deletes it.
			var native_digitalSignatureKeystore = JNIEnv.NewString (digitalSignatureKeystore);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_digitalSignatureKeystore);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setDigitalSignatureKeystorePath.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Releasing here keeps local references from building up across repeated calls,
				// including ones that throw.
				JNIEnv.DeleteLocalRef (native_digitalSignatureKeystore);
			}
		}

		[Register ("setDisableQuickMenu", "(Z)V", "GetSetDisableQuickMenu_ZHandler")]
		public virtual unsafe void SetDisableQuickMenu (bool disabled)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (disabled);
			// Sends the disabled flag to setDisableQuickMenu as a JNI boolean; true and false map
			// directly.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setDisableQuickMenu.(Z)V", this, __args);
		}

		[Register ("setEditInkAnnots", "(Z)V", "GetSetEditInkAnnots_ZHandler")]
		public virtual unsafe void SetEditInkAnnots (bool editInkAnnots)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (editInkAnnots);
			// Last setter in this group, using the same one-boolean argument buffer as the other
			// flag setters.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setEditInkAnnots.(Z)V", this, __args);
		}
	}
}
