/*
 * Binds the Java ToolManager class to a managed peer so that .NET code can call the Java object
 * and Java can call back into managed overrides. Managed-to-Java calls go through the shared
 * static _members table, which looks up each Java method by name and JNI signature and invokes it
 * on this instance's handle. Java-to-managed calls go the other way: each Register attribute names
 * a static handler getter that lazily builds and caches a delegate to an n_ static method. That
 * method resolves the managed peer from the raw JNI handle and forwards to the virtual member. The
 * static cb_ fields hold those cached delegates, and the weak_implementor_ fields hold weak
 * references.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager", DoNotGenerateAcw=true)]
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {

		/// <summary>
		/// Returns the JNI class handle of com/pdftron/pdf/tools/ToolManager as resolved by
		/// _members. This is the same handle ThresholdClass returns, so both always name the bound
		/// Java class, never the class of a managed subclass.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Exposing _members here makes the base Java.Lang.Object resolve members against this Java
		/// type rather than java.lang.Object, so inherited operations that go through
		/// JniPeerMembers use the ToolManager class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime uses the threshold class and type to tell whether the instance is exactly
		/// the bound type or a managed subclass. That decides whether a member call can be
		/// dispatched virtually or must target this class's implementation directly.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ManagedPeerType is the managed type bound to the Java class, here ToolManager. A
		/// subclass instance therefore has a GetType() that differs from this value, and the
		/// runtime compares the two.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. The runtime uses this
		/// when a handle arrives from Java with no managed peer yet, for example in the GetObject
		/// calls in the n_ callbacks. The transfer argument says whether this wrapper takes over
		/// the incoming reference or leaves it with the caller.
		/// </summary>
		protected ToolManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java ToolManager for the given viewer control. The base call with
		/// IntPtr.Zero and DoNotTransfer leaves the handle unset, so the body below can create and
		/// attach the Java object itself.
		/// </summary>
		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe ToolManager (global::pdftronprivate.PDF.PDFViewCtrl? pdfViewCtrl) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The JNI constructor signature takes one PDFViewCtrl and returns void. It must match
			// a Java constructor exactly, or the lookup in StartCreateInstance fails.
			const string __id = "(Lcom/pdftron/pdf/PDFViewCtrl;)V";

			// A non-zero handle means a Java object is already bound to this managed instance, as
			// when Java constructed the object and activated the managed peer. Returning here
			// avoids creating a second Java object for the same instance.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The finally block keeps the argument alive even if creation throws partway through.
			try {
				// One stack slot, because the Java constructor takes exactly one argument. The
				// buffer lives only for this call and needs no heap allocation or cleanup.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null control is passed as a JNI null reference, IntPtr.Zero, so the Java
				// constructor receives null rather than the call failing on the managed side.
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				// Passing the runtime type lets creation account for a managed subclass as well as
				// for ToolManager itself. The returned reference is a local JNI reference that
				// this method must take over.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// TransferLocalRef makes this wrapper take ownership of the local reference and
				// bind itself to the Java object. This happens before FinishCreateInstance, so the
				// Java object already has its managed peer when construction completes.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Reading pdfViewCtrl.Handle does not keep the wrapper reachable. Without
				// KeepAlive, the garbage collector could finalize it and release its Java
				// reference while the constructor call is still using the raw handle.
				global::System.GC.KeepAlive (pdfViewCtrl);
			}
		}

		/// <summary>
		/// Holds the JNI callback delegate for getAnnotManager once it is built. It is null until
		/// GetGetAnnotManagerHandler first runs.
		/// </summary>
		static global::System.Delegate? cb_getAnnotManager;

		/// <summary>
		/// Returns the Java object's annotation manager wrapped as a managed peer. Virtual, so a
		/// managed subclass can override it, and Java reaches that override through
		/// n_GetAnnotManager.
		/// </summary>
		public virtual unsafe global::pdftron.PDF.Tools.AnnotManager? AnnotManager {
			// The attribute ties the getter to Java getAnnotManager with signature
			// ()Lcom/pdftron/pdf/tools/AnnotManager;. The third argument names the static method
			// that supplies the callback delegate when Java calls into a managed override.
			[global::Android.Runtime.Register ("getAnnotManager", "()Lcom/pdftron/pdf/tools/AnnotManager;", "GetGetAnnotManagerHandler")]
			get {
				const string __id = "getAnnotManager.()Lcom/pdftron/pdf/tools/AnnotManager;";
				// Calls getAnnotManager virtually on this instance with no arguments, hence the
				// null argument pointer. The result is a local reference to the Java object.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject takes ownership of the local reference and returns the managed peer
				// for it, reusing an existing peer or creating one. A null Java result yields a
				// null managed value.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Builds the callback delegate on first use and returns the same cached instance
		/// afterwards. CreateDelegate wraps n_GetAnnotManager so that managed exceptions are
		/// handled by the Android runtime rather than unwinding through Java frames.
		/// </summary>
		static Delegate GetGetAnnotManagerHandler ()
		{
			if (cb_getAnnotManager is null)
				cb_getAnnotManager = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnnotManager);
			return cb_getAnnotManager;
		}

		/// <summary>
		/// Entry point Java calls when getAnnotManager is dispatched to a managed override. jnienv
		/// is the calling thread's JNI environment and native__this is the Java object the call was
		/// made on.
		/// </summary>
		static IntPtr n_GetAnnotManager (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the reference belongs to the Java caller. The lookup finds
			// the existing managed peer for that object, and the null-forgiving operator assumes
			// one is always found.
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual property, so an override runs. ToLocalJniHandle hands back a new
			// local reference for Java to own, or zero when the manager is null.
			return JNIEnv.ToLocalJniHandle (__this.AnnotManager);
		}

		/// <summary>
		/// Cached callback delegate for isAnnotPermissionCheckEnabled. It starts null and is filled
		/// by the handler getter below.
		/// </summary>
		static Delegate? cb_isAnnotPermissionCheckEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy build-and-cache pattern as GetGetAnnotManagerHandler. The delegate type
		/// matches a callback that takes the environment and object handles and returns a boolean.
		/// </summary>
		static Delegate GetIsAnnotPermissionCheckEnabledHandler ()
		{
			if (cb_isAnnotPermissionCheckEnabled is null)
				cb_isAnnotPermissionCheckEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAnnotPermissionCheckEnabled);
			return cb_isAnnotPermissionCheckEnabled;
		}

		/// <summary>
		/// Java calls this for isAnnotPermissionCheckEnabled when the instance is a managed
		/// subclass. It returns the managed getter's value directly, since a bool needs no
		/// reference handling.
		/// </summary>
		static bool n_IsAnnotPermissionCheckEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.AnnotPermissionCheckEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback delegate for setAnnotPermissionCheckEnabled. The _Z suffix follows the
		/// Java signature's single boolean parameter.
		/// </summary>
		static Delegate? cb_setAnnotPermissionCheckEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for the setter callback once and reuses it afterwards. It wraps
		/// n_SetAnnotPermissionCheckEnabled_Z the same way as the other handlers.
		/// </summary>
		static Delegate GetSetAnnotPermissionCheckEnabled_ZHandler ()
		{
			if (cb_setAnnotPermissionCheckEnabled_Z is null)
				cb_setAnnotPermissionCheckEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetAnnotPermissionCheckEnabled_Z);
			return cb_setAnnotPermissionCheckEnabled_Z;
		}

		/// <summary>
		/// Java calls this for setAnnotPermissionCheckEnabled(boolean). It resolves the managed
		/// peer and assigns through the virtual setter, so an override sees the new value.
		/// </summary>
		static void n_SetAnnotPermissionCheckEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enable)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.AnnotPermissionCheckEnabled = enable;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads or writes the Java flag isAnnotPermissionCheckEnabled. The getter and setter each
		/// carry their own Register attribute, because Java exposes them as two separate methods
		/// with different signatures.
		/// </summary>
		public virtual unsafe bool AnnotPermissionCheckEnabled {
			[Register ("isAnnotPermissionCheckEnabled", "()Z", "GetIsAnnotPermissionCheckEnabledHandler")]
			get {
				const string __id = "isAnnotPermissionCheckEnabled.()Z";
				// The boolean comes back by value, so unlike the AnnotManager getter there is no
				// reference to take over or wrap.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			// Links the setter to Java setAnnotPermissionCheckEnabled with signature (Z)V and to
			// the handler getter that serves Java-to-managed calls.
			[Register ("setAnnotPermissionCheckEnabled", "(Z)V", "GetSetAnnotPermissionCheckEnabled_ZHandler")]
			set {
				const string __id = "setAnnotPermissionCheckEnabled.(Z)V";
				// One argument slot for the boolean parameter, allocated on the stack for the
				// duration of the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Calls the Java setter virtually on this instance. The call returns nothing, so
				// there is no result to convert.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback delegate for getAnnotStyleProperties. It starts null, like the other cb_
		/// fields.
		/// </summary>
		static Delegate? cb_getAnnotStyleProperties;
#pragma warning disable 0169
		/// <summary>
		/// Builds the getAnnotStyleProperties callback delegate on first call and returns the
		/// cached one after that. Its delegate type matches a callback that returns a reference
		/// handle.
		/// </summary>
		static Delegate GetGetAnnotStylePropertiesHandler ()
		{
			if (cb_getAnnotStyleProperties is null)
				cb_getAnnotStyleProperties = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnnotStyleProperties);
			return cb_getAnnotStyleProperties;
		}
#pragma warning restore 0169

		/// <summary>
		/// Each field below caches the callback delegate for one Java method. Each is named after
		/// the method, with the JNI parameter types appended where there are any, so overloads such
		/// as createTool, addCustomizedTool and enableAnnotManager get distinct fields. Every field
		/// starts null until its delegate is first built.
		/// </summary>
		static Delegate? cb_getAnnotToolbarPrecedence;
		static Delegate? cb_getAnnotationToolbarHeight;
		static Delegate? cb_getAuthorId;
		static Delegate? cb_setAuthorId_Ljava_lang_String_;
		static Delegate? cb_getAuthorName;
		static Delegate? cb_setAuthorName_Ljava_lang_String_;
		static Delegate? cb_isAutoResizeFreeText;
		static Delegate? cb_setAutoResizeFreeText_Z;
		static Delegate? cb_isAutoSelectAnnotation;
		static Delegate? cb_setAutoSelectAnnotation_Z;
		static Delegate? cb_isBuiltInPageNumberIndicatorVisible;
		static Delegate? cb_setBuiltInPageNumberIndicatorVisible_Z;
		static Delegate? cb_getCacheFileName;
		static Delegate? cb_setCacheFileName_Ljava_lang_String_;
		static Delegate? cb_isCopyAnnotatedTextToNoteEnabled;
		static Delegate? cb_setCopyAnnotatedTextToNoteEnabled_Z;
		static Delegate? cb_getCurrentActivity;
		static Delegate? cb_setCurrentActivity_Landroidx_fragment_app_FragmentActivity_;
		static Delegate? cb_isDeleteEmptyFreeText;
		static Delegate? cb_setDeleteEmptyFreeText_Z;
		static Delegate? cb_getDigitalSignatureKeystore;
		static Delegate? cb_getDigitalSignatureKeystorePassword;
		static Delegate? cb_setDigitalSignatureKeystorePassword_Ljava_lang_String_;
		static Delegate? cb_getDisabledToolModes;
		static Delegate? cb_isDoubleTapToZoom;
		static Delegate? cb_setDoubleTapToZoom_Z;
		static Delegate? cb_getEdgeEffectListener;
		static Delegate? cb_setEdgeEffectListener_Lcom_pdftron_pdf_tools_ToolManager_EdgeEffectListener_;
		static Delegate? cb_isEditFreeTextOnTap;
		static Delegate? cb_setEditFreeTextOnTap_Z;
		static Delegate? cb_getEraserType;
		static Delegate? cb_setEraserType_Lcom_pdftron_pdf_tools_Eraser_EraserType_;
		static Delegate? cb_getFreeTextCacheFileName;
		static Delegate? cb_getFreeTextFonts;
		static Delegate? cb_setFreeTextFonts_Ljava_util_Set_;
		static Delegate? cb_hasAnnotToolbarPrecedence;
		static Delegate? cb_hasCurrentActivity;
		static Delegate? cb_isInkSmoothingEnabled;
		static Delegate? cb_setInkSmoothingEnabled_Z;
		static Delegate? cb_isCreatingAnnotation;
		static Delegate? cb_isOpenEditToolbarFromPan;
		static Delegate? cb_isPaused;
		static Delegate? cb_isQuickMenuDisabled;
		static Delegate? cb_isShowSavedSignature;
		static Delegate? cb_isSkipNextTapEvent;
		static Delegate? cb_isUsingPressureSensitiveSignatures;
		static Delegate? cb_getMultiSelectMode;
		static Delegate? cb_setMultiSelectMode_Lcom_pdftron_pdf_tools_AnnotEditRectGroup_SelectionMode_;
		static Delegate? cb_isNightMode;
		static Delegate? cb_setNightMode_Z;
		static Delegate? cb_getOldTools;
		static Delegate? cb_getPDFViewCtrl;
		static Delegate? cb_isPdfContentEditingEnabled;
		static Delegate? cb_setPdfContentEditingEnabled_Z;
		static Delegate? cb_getPresetsListener;
		static Delegate? cb_setPresetsListener_Lcom_pdftron_pdf_tools_ToolManager_PresetsListener_;
		static Delegate? cb_isQuickMenuJustClosed;
		static Delegate? cb_setQuickMenuJustClosed_Z;
		static Delegate? cb_isReadOnly;
		static Delegate? cb_setReadOnly_Z;
		static Delegate? cb_isRealTimeAnnotEdit;
		static Delegate? cb_setRealTimeAnnotEdit_Z;
		static Delegate? cb_getRedactionManager;
		static Delegate? cb_isRestrictedTapAnnotCreation;
		static Delegate? cb_setRestrictedTapAnnotCreation_Z;
		static Delegate? cb_isRichContentEnabledForFreeText;
		static Delegate? cb_setRichContentEnabledForFreeText_Z;
		static Delegate? cb_getSelectedAnnotId;
		static Delegate? cb_getSelectedAnnotPageNum;
		static Delegate? cb_getSelectionBoxMargin;
		static Delegate? cb_setSelectionBoxMargin_I;
		static Delegate? cb_isShowAnnotIndicators;
		static Delegate? cb_setShowAnnotIndicators_Z;
		static Delegate? cb_isShowAuthorDialog;
		static Delegate? cb_setShowAuthorDialog_Z;
		static Delegate? cb_isShowRichContentOption;
		static Delegate? cb_setShowRichContentOption_Z;
		static Delegate? cb_isShowRotateHandle;
		static Delegate? cb_setShowRotateHandle_Z;
		static Delegate? cb_isShowSignatureFromImage;
		static Delegate? cb_setShowSignatureFromImage_Z;
		static Delegate? cb_isShowSignaturePresets;
		static Delegate? cb_setShowSignaturePresets_Z;
		static Delegate? cb_isShowUndoRedo;
		static Delegate? cb_setShowUndoRedo_Z;
		static Delegate? cb_isSignSignatureFieldsWithStamps;
		static Delegate? cb_setSignSignatureFieldsWithStamps_Z;
		static Delegate? cb_isSnappingEnabledForMeasurementTools;
		static Delegate? cb_setSnappingEnabledForMeasurementTools_Z;
		static Delegate? cb_getStampDialogListener;
		static Delegate? cb_setStampDialogListener_Lcom_pdftron_pdf_tools_ToolManager_StampDialogListener_;
		static Delegate? cb_getStickyNoteShowPopup;
		static Delegate? cb_setStickyNoteShowPopup_Z;
		static Delegate? cb_isStylusAsPen;
		static Delegate? cb_setStylusAsPen_Z;
		static Delegate? cb_getTTS;
		static Delegate? cb_getTapToCreateShapeHalfWidth;
		static Delegate? cb_setTapToCreateShapeHalfWidth_I;
		static Delegate? cb_isTextMarkupAdobeHack;
		static Delegate? cb_setTextMarkupAdobeHack_Z;
		static Delegate? cb_getTheme;
		static Delegate? cb_getTool;
		static Delegate? cb_setTool_Lcom_pdftron_pdf_tools_ToolManager_Tool_;
		static Delegate? cb_getToolbarHeight;
		static Delegate? cb_getUndoRedoManger;
		static Delegate? cb_isUsingDigitalSignature;
		static Delegate? cb_setUsingDigitalSignature_Z;
		/// <summary>
		/// Callback caches for the add-listener methods. They pair with the remove-listener fields
		/// further down and with the weak_implementor_ fields at the end of the class.
		/// </summary>
		static Delegate? cb_addAnnotStyleProperty_Lcom_pdftron_pdf_model_AnnotStyleProperty_;
		static Delegate? cb_addAnnotationModificationListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationModificationListener_;
		static Delegate? cb_addAnnotationsSelectionListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationsSelectionListener_;
		static Delegate? cb_addCustomizedTool_Lcom_pdftron_pdf_tools_Tool_;
		static Delegate? cb_addCustomizedTool_Lcom_pdftron_pdf_tools_Tool_arrayLjava_lang_Object_;
		static Delegate? cb_addCustomizedTool_Ljava_util_HashMap_;
		static Delegate? cb_addCustomizedToolParams_Ljava_util_HashMap_;
		static Delegate? cb_addDialogListener_Lcom_pdftron_pdf_tools_ToolManager_DialogListener_;
		static Delegate? cb_addOnLayoutListener_Lcom_pdftron_pdf_tools_ToolManager_OnLayoutListener_;
		static Delegate? cb_addPdfDocModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfDocModificationListener_;
		static Delegate? cb_addPdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_;
		static Delegate? cb_addToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_;
		static Delegate? cb_addToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_;
		static Delegate? cb_addToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_;
		static Delegate? cb_addToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_;
		static Delegate? cb_annotationCouldNotBeAdded_Ljava_lang_String_;
		static Delegate? cb_backToDefaultTool;
		static Delegate? cb_canResumePdfDocWithoutReloading;
		static Delegate? cb_createDefaultTool;
		/// <summary>
		/// Three createTool overloads, told apart by their suffixes: one takes a tool mode and a
		/// previous tool, and the other two add either a Bundle or a boolean parameter.
		/// </summary>
		static Delegate? cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_;
		static Delegate? cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Landroid_os_Bundle_;
		static Delegate? cb_createTool_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Lcom_pdftron_pdf_tools_ToolManager_Tool_Z;
		static Delegate? cb_defineTranslateSelected_Ljava_lang_String_Landroid_graphics_RectF_Ljava_lang_Boolean_;
		static Delegate? cb_deselectAll;
		static Delegate? cb_destroy;
		static Delegate? cb_disableAnnotEditing_arrayLjava_lang_Integer_;
		static Delegate? cb_disableToolMode_arrayLcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		static Delegate? cb_editInkAnnots;
		static Delegate? cb_enableAnnotEditing_arrayLjava_lang_Integer_;
		static Delegate? cb_enableAnnotManager_Ljava_lang_String_;
		static Delegate? cb_enableAnnotManager_Ljava_lang_String_Lcom_pdftron_pdf_tools_AnnotManager_AnnotationSyncingListener_;
		/// <summary>
		/// The longest enableAnnotManager overload takes two strings, a PDFViewCtrl annotation
		/// manager mode and a syncing listener. Its field name spells out all four parameter types,
		/// so it cannot clash with the three shorter overloads above.
		/// </summary>
		static Delegate? cb_enableAnnotManager_Ljava_lang_String_Ljava_lang_String_Lcom_pdftron_pdf_PDFViewCtrl_AnnotationManagerMode_Lcom_pdftron_pdf_tools_AnnotManager_AnnotationSyncingListener_;
		static Delegate? cb_enableAnnotManager_Ljava_lang_String_Ljava_lang_String_Lcom_pdftron_pdf_tools_AnnotManager_AnnotationSyncingListener_;
		static Delegate? cb_enableAnnotationLayer;
		static Delegate? cb_enableToolMode_arrayLcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		static Delegate? cb_freeTextInlineToggleEnabled_Z;
		static Delegate? cb_generateKey;
		static Delegate? cb_getAnnotationAt_II;
		static Delegate? cb_hideBuiltInPageNumber;
		static Delegate? cb_initTTS;
		static Delegate? cb_isAnnotEditingDisabled_I;
		static Delegate? cb_isToolModeDisabled_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		static Delegate? cb_isfreeTextInlineToggleEnabled;
		/// <summary>
		/// Callback caches for the on-prefixed event methods, such as gesture, drawing, layout,
		/// lifecycle and quick menu events. Methods that take parameters have their parameter types
		/// appended, for example onMove with two MotionEvents and two floats.
		/// </summary>
		static Delegate? cb_onActionCompleted_Lcom_pdftron_pdf_Action_;
		static Delegate? cb_onAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_;
		static Delegate? cb_onAttachFileSelected_Landroid_graphics_PointF_;
		static Delegate? cb_onChangePointerIcon_Landroid_view_PointerIcon_;
		static Delegate? cb_onClose;
		static Delegate? cb_onConfigurationChanged_Landroid_content_res_Configuration_;
		static Delegate? cb_onControlReady;
		static Delegate? cb_onCustomEvent_Ljava_lang_Object_;
		static Delegate? cb_onDestroy;
		static Delegate? cb_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_;
		static Delegate? cb_onDoubleTap_Landroid_view_MotionEvent_;
		static Delegate? cb_onDoubleTapEnd_Landroid_view_MotionEvent_;
		static Delegate? cb_onDoubleTapEvent_Landroid_view_MotionEvent_;
		static Delegate? cb_onDoubleTapZoomAnimationBegin;
		static Delegate? cb_onDoubleTapZoomAnimationEnd;
		static Delegate? cb_onDown_Landroid_view_MotionEvent_;
		static Delegate? cb_onDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_;
		static Delegate? cb_onDrawEdgeEffects_Landroid_graphics_Canvas_II;
		static Delegate? cb_onFileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_;
		static Delegate? cb_onFileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_;
		static Delegate? cb_onFlingStop;
		static Delegate? cb_onFreehandStylusUsedFirstTime;
		static Delegate? cb_onGenericMotionEvent_Landroid_view_MotionEvent_;
		static Delegate? cb_onImageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_;
		static Delegate? cb_onImageStamperSelected_Landroid_graphics_PointF_;
		static Delegate? cb_onInkEditSelected_Lcom_pdftron_pdf_Annot_I;
		static Delegate? cb_onInlineFreeTextEditingStarted;
		static Delegate? cb_onKeyUp_ILandroid_view_KeyEvent_;
		static Delegate? cb_onLayout_ZIIII;
		static Delegate? cb_onLongPress_Landroid_view_MotionEvent_;
		static Delegate? cb_onMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF;
		static Delegate? cb_onNewFileCreated_Ljava_lang_String_;
		static Delegate? cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		static Delegate? cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		static Delegate? cb_onPageTurning_II;
		static Delegate? cb_onPause;
		static Delegate? cb_onPointerDown_Landroid_view_MotionEvent_;
		static Delegate? cb_onPostSingleTapConfirmed;
		static Delegate? cb_onPullEdgeEffects_IF;
		static Delegate? cb_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_;
		static Delegate? cb_onQuickMenuDismissed;
		static Delegate? cb_onQuickMenuShown;
		static Delegate? cb_onReleaseEdgeEffects;
		static Delegate? cb_onRenderingFinished;
		static Delegate? cb_onResume;
		static Delegate? cb_onScale_FF;
		static Delegate? cb_onScaleBegin_FF;
		static Delegate? cb_onScaleEnd_FF;
		static Delegate? cb_onScrollChanged_IIII;
		static Delegate? cb_onSetDoc;
		static Delegate? cb_onShowPress_Landroid_view_MotionEvent_;
		static Delegate? cb_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_;
		static Delegate? cb_onSingleTapConfirmed_Landroid_view_MotionEvent_;
		static Delegate? cb_onSingleTapUp_Landroid_view_MotionEvent_;
		static Delegate? cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_;
		/// <summary>
		/// Callback caches for the raise-prefixed methods, which take annotation maps, page lists
		/// or page indices. raiseAnnotationsRemovedEvent has two entries, one taking an int and one
		/// taking a Map.
		/// </summary>
		static Delegate? cb_raiseAllAnnotationsRemovedEvent;
		static Delegate? cb_raiseAnnotationActionEvent;
		static Delegate? cb_raiseAnnotationsAddedEvent_Ljava_util_Map_;
		static Delegate? cb_raiseAnnotationsModifiedEvent_Ljava_util_Map_Landroid_os_Bundle_;
		static Delegate? cb_raiseAnnotationsPreModifyEvent_Ljava_util_Map_;
		static Delegate? cb_raiseAnnotationsPreRemoveEvent_Ljava_util_Map_;
		static Delegate? cb_raiseAnnotationsRemovedEvent_I;
		static Delegate? cb_raiseAnnotationsRemovedEvent_Ljava_util_Map_;
		static Delegate? cb_raiseAnnotationsSelectionChangedEvent_Ljava_util_HashMap_;
		static Delegate? cb_raiseBookmarkModified;
		static Delegate? cb_raiseInterceptAnnotationHandlingEvent_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		static Delegate? cb_raiseInterceptDialogEvent_Landroid_app_AlertDialog_;
		static Delegate? cb_raiseInterceptDialogFragmentEvent_Landroidx_fragment_app_DialogFragment_;
		static Delegate? cb_raisePageLabelChangedEvent;
		static Delegate? cb_raisePageMoved_II;
		static Delegate? cb_raisePagesAdded_Ljava_util_List_;
		static Delegate? cb_raisePagesCropped;
		static Delegate? cb_raisePagesDeleted_Ljava_util_List_;
		static Delegate? cb_raisePagesRotated_Ljava_util_List_;
		static Delegate? cb_raisePdfTextModified;
		/// <summary>
		/// Callback caches for the remove-listener methods. They mirror the add-listener fields
		/// above, one for each listener kind except DialogListener.
		/// </summary>
		static Delegate? cb_removeAnnotationModificationListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationModificationListener_;
		static Delegate? cb_removeAnnotationsSelectionListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationsSelectionListener_;
		static Delegate? cb_removeOnLayoutListener_Lcom_pdftron_pdf_tools_ToolManager_OnLayoutListener_;
		static Delegate? cb_removePdfDocModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfDocModificationListener_;
		static Delegate? cb_removePdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_;
		static Delegate? cb_removeToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_;
		static Delegate? cb_removeToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_;
		static Delegate? cb_removeToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_;
		static Delegate? cb_removeToolSetListener_Lcom_pdftron_pdf_tools_ToolManager_ToolSetListener_;
		static Delegate? cb_reselectAnnot;
		static Delegate? cb_resetIndicator;
		static Delegate? cb_resetSkipNextTapEvent;
		/// <summary>
		/// Two selectAnnot overloads: one selects by Annot object and one by string, and each takes
		/// a page number as well.
		/// </summary>
		static Delegate? cb_selectAnnot_Lcom_pdftron_pdf_Annot_I;
		static Delegate? cb_selectAnnot_Ljava_lang_String_I;
		static Delegate? cb_setAddImageStamperTool_Z;
		static Delegate? cb_setAdvancedAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_;
		static Delegate? cb_setAnnotToolbarPrecedence_arrayLcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		static Delegate? cb_setAnnotationToolbarListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationToolbarListener_;
		static Delegate? cb_setBasicAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_BasicAnnotationListener_;
		static Delegate? cb_setCanOpenEditToolbarFromPan_Z;
		static Delegate? cb_setCanResumePdfDocWithoutReloading_Z;
		static Delegate? cb_setDefaultToolCLass_Ljava_lang_Class_;
		static Delegate? cb_setDigitalSignatureKeystorePath_Ljava_lang_String_;
		static Delegate? cb_setDisableQuickMenu_Z;
		static Delegate? cb_setEditInkAnnots_Z;
		static Delegate? cb_setExternalAnnotationManagerListener_Lcom_pdftron_pdf_tools_ToolManager_ExternalAnnotationManagerListener_;
		static Delegate? cb_setOnGenericMotionEventListener_Lcom_pdftron_pdf_tools_ToolManager_OnGenericMotionEventListener_;
		static Delegate? cb_setPreFlingListener_Lcom_pdftron_pdf_tools_ToolManager_PreFlingListener_;
		static Delegate? cb_setPreToolManagerListener_Lcom_pdftron_pdf_tools_ToolManager_PreToolManagerListener_;
		static Delegate? cb_setQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_;
		static Delegate? cb_setSelectedAnnot_Lcom_pdftron_pdf_Annot_I;
		static Delegate? cb_setShowSavedSignatures_Z;
		static Delegate? cb_setSkipReadOnlyCheck_Z;
		static Delegate? cb_setSkipSameToolCreation_Z;
		static Delegate? cb_setSpecialAnnotationListener_Lcom_pdftron_pdf_tools_ToolManager_SpecialAnnotationListener_;
		static Delegate? cb_setThemeProvider_Lcom_pdftron_pdf_utils_ThemeProvider_;
		static Delegate? cb_setUsePressureSensitiveSignatures_Z;
		static Delegate? cb_showBuiltInPageNumber;
		static Delegate? cb_skipNextTapEvent;
		static Delegate? cb_skipReadOnlyCheck;

		/// <summary>
		/// Each field holds a WeakReference, so the object it refers to can still be garbage
		/// collected. Once collected, Target returns null, and code using these fields must allow
		/// for that. The names follow the add or set method, or the event name, they belong to.
		/// </summary>
		WeakReference? weak_implementor_AddAnnotationModificationListener;
		WeakReference? weak_implementor_AddAnnotationsSelectionListener;
		WeakReference? weak_implementor_AddDialogListener;
		WeakReference? weak_implementor_AddOnLayoutListener;
		WeakReference? weak_implementor_AddPdfDocModificationListener;
		WeakReference? weak_implementor_AddPdfTextModificationListener;
		WeakReference? weak_implementor_AddToolChangedListener;
		WeakReference? weak_implementor_AddToolCreatedListener;
		WeakReference? weak_implementor_AddToolManagerChangedListener;
		WeakReference? weak_implementor_AddToolSetListener;
		WeakReference? weak_implementor_SetAdvancedAnnotationListener;
		/// <summary>
		/// These two follow event names, AnnotationToolbarHeightEvent and ToolbarHeightEvent,
		/// rather than a set or add method name.
		/// </summary>
		WeakReference? weak_implementor_AnnotationToolbarHeightEvent;
		WeakReference? weak_implementor_ToolbarHeightEvent;
		WeakReference? weak_implementor_SetAnnotationToolbarListener;
		WeakReference? weak_implementor_SetBasicAnnotationListener;
		WeakReference? weak_implementor_ExternalAnnotationManager;
		WeakReference? weak_implementor_SetExternalAnnotationManagerListener;
		WeakReference? weak_implementor_SetOnGenericMotionEventListener;
		WeakReference? weak_implementor_SetPreFlingListener;
		WeakReference? weak_implementor_SetPreToolManagerListener;
		WeakReference? weak_implementor_SetQuickMenuListener;
		WeakReference? weak_implementor_SetSpecialAnnotationListener;
		/// <summary>
		/// The triple-underscore names belong to the edge effect, presets and stamp dialog listener
		/// setters. These have their own cb_ getter and setter pairs above, next to the matching
		/// property getters.
		/// </summary>
		WeakReference? weak_implementor___SetEdgeEffectListener;
		WeakReference? weak_implementor___SetPresetsListener;
		WeakReference? weak_implementor___SetStampDialogListener;
	}
}
