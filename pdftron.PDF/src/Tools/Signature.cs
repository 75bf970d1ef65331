/*
 * Exposes a Java signature tool to C# by forwarding every property and method across JNI to the
 * Java object this wrapper holds. The shared static `_members` table resolves each field and
 * method by a name-plus-signature key and performs the actual get, set or call. Each overridable
 * method comes in three parts: a C# method that calls into Java, a static `n_` callback that Java
 * invokes when a C# subclass overrides that method, and a `Get...Handler` accessor that builds and
 * caches the delegate for that callback. Arguments that reference Java objects are passed as raw
 * handles and kept alive until the call returns.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	/// <summary>
	/// The attribute binds this type to an existing Java class; DoNotGenerateAcw tells the build
	/// not to emit a Java wrapper class for it, because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/Signature", DoNotGenerateAcw=true)]
	public class Signature : pdftron.PDF.Tools.Tool {
		/// <summary>
		/// Static Java string field, shared by all instances; `new` hides a base member of the same
		/// name, so code typed as the base class reads the base member instead.
		/// </summary>
		[global::Android.Runtime.Register ("SIGNATURE_ANNOTATION_ID")]
		new public static string SignatureAnnotationId {
			get {
				// The field key is the Java field name plus its JNI type descriptor;
				// TransferLocalRef lets GetString release the local reference once the Java string
				// has been copied into a .NET string.
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("SIGNATURE_ANNOTATION_ID.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// NewString makes a JNI local reference; the finally block deletes it even if
				// SetValue throws, so repeated sets do not fill the thread's local reference
				// table.
				var __b = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue ("SIGNATURE_ANNOTATION_ID.Ljava/lang/String;", new JniObjectReference (__b));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__b);
				}
			}
		}

		/// <summary>
		/// Same read and write pattern as the annotation id above, applied to a different static
		/// Java string field.
		/// </summary>
		[global::Android.Runtime.Register ("SIGNATURE_FIELD_ID")]
		new public static string SignatureFieldId {
			get {
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("SIGNATURE_FIELD_ID.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __b = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue ("SIGNATURE_FIELD_ID.Ljava/lang/String;", new JniObjectReference (__b));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__b);
				}
			}
		}

		/// <summary>
		/// Protected static field, so only this class and its subclasses can read or replace the
		/// Java-side value.
		/// </summary>
		[global::Android.Runtime.Register ("SIGNATURE_TEMP_FILE")]
		protected static string SignatureTempFile {
			get {
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("SIGNATURE_TEMP_FILE.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __b = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue ("SIGNATURE_TEMP_FILE.Ljava/lang/String;", new JniObjectReference (__b));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__b);
				}
			}
		}

		/// <summary>
		/// Instance field accessors read and write the Java object's own field on every access;
		/// nothing is cached on the C# side, so a value changed in Java is seen at once.
		/// </summary>
		[global::Android.Runtime.Register ("mColor")]
		protected int MColor {
			get {
				// "I" is the JNI descriptor for int; if the name or descriptor did not match the
				// Java field exactly, the lookup would fail at run time, not at build time.
				return _members.InstanceFields.GetInt32Value ("mColor.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mColor.I", this, value);
			}
		}

		[global::Android.Runtime.Register ("mConfirmBtnStrRes")]
		protected int MConfirmBtnStrRes {
			get {
				return _members.InstanceFields.GetInt32Value ("mConfirmBtnStrRes.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mConfirmBtnStrRes.I", this, value);
			}
		}

		/// <summary>
		/// "Z" is the JNI descriptor for a Java boolean field.
		/// </summary>
		[global::Android.Runtime.Register ("mFromLongPress")]
		protected bool MFromLongPress {
			get {
				return _members.InstanceFields.GetBooleanValue ("mFromLongPress.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("mFromLongPress.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("mHasFillAndSignPermission")]
		protected bool MHasFillAndSignPermission {
			get {
				return _members.InstanceFields.GetBooleanValue ("mHasFillAndSignPermission.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("mHasFillAndSignPermission.Z", this, value);
			}
		}

		/// <summary>
		/// A plain boolean field accessor; the getter and setter do nothing beyond reading and
		/// writing the Java value.
		/// </summary>
		[global::Android.Runtime.Register ("mMenuBeingShown")]
		protected bool MMenuBeingShown {
			get {
				return _members.InstanceFields.GetBooleanValue ("mMenuBeingShown.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("mMenuBeingShown.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("mQuickMenuAnalyticType")]
		protected int MQuickMenuAnalyticType {
			get {
				return _members.InstanceFields.GetInt32Value ("mQuickMenuAnalyticType.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mQuickMenuAnalyticType.I", this, value);
			}
		}

		/// <summary>
		/// String instance field; the getter builds a new .NET string on each read, so two reads
		/// give equal but separate string objects.
		/// </summary>
		[global::Android.Runtime.Register ("mSignatureFilePath")]
		protected string MSignatureFilePath {
			get {
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("mSignatureFilePath.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __b = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("mSignatureFilePath.Ljava/lang/String;", this, new JniObjectReference (__b));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__b);
				}
			}
		}

		/// <summary>
		/// "F" is the JNI descriptor for a Java float, which maps to a C# float.
		/// </summary>
		[global::Android.Runtime.Register ("mStrokeThickness")]
		protected float MStrokeThickness {
			get {
				return _members.InstanceFields.GetSingleValue ("mStrokeThickness.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("mStrokeThickness.F", this, value);
			}
		}

		/// <summary>
		/// Int field read and written as-is; no range is checked on either side of the bridge.
		/// </summary>
		[global::Android.Runtime.Register ("mTargetPageNum")]
		protected int MTargetPageNum {
			get {
				return _members.InstanceFields.GetInt32Value ("mTargetPageNum.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mTargetPageNum.I", this, value);
			}
		}

		/// <summary>
		/// Object field; the getter wraps the Java PointF in a C# peer, and a null Java reference
		/// comes back as null.
		/// </summary>
		[global::Android.Runtime.Register ("mTargetPoint")]
		protected global::Android.Graphics.PointF MTargetPoint {
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (_members.InstanceFields.GetObjectValue ("mTargetPoint.Landroid/graphics/PointF;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle makes a new local reference to the value; once SetValue stores
				// it, the Java field holds the object independently of that reference, so deleting
				// it in finally is correct.
				var __b = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mTargetPoint.Landroid/graphics/PointF;", this, new JniObjectReference (__b));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__b);
				}
			}
		}

		/// <summary>
		/// Widget field follows the same object pattern as the target point, with the type
		/// descriptor naming the Java widget class.
		/// </summary>
		[global::Android.Runtime.Register ("mWidget")]
		protected pdftronprivate.PDF.Annots.Widget MWidget {
			get {
				return global::Java.Lang.Object.GetObject<pdftronprivate.PDF.Annots.Widget> (_members.InstanceFields.GetObjectValue ("mWidget.Lcom/pdftron/pdf/annots/Widget;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __b = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mWidget.Lcom/pdftron/pdf/annots/Widget;", this, new JniObjectReference (__b));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__b);
				}
			}
		}

		/// <summary>
		/// Single cache of Java class, field and method IDs for this type; every accessor and call
		/// above and below goes through it, and passing typeof(Signature) tells it which C# type
		/// owns these members.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/Signature", typeof (Signature));
		/// <summary>
		/// Raw JNI class handle for this type, used as ThresholdClass below.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return typeof (Signature); }
		}

		/// <summary>
		/// Used by the runtime when it wraps a Java object that already exists; the transfer value
		/// says whether this wrapper takes over the given reference.
		/// </summary>
		protected Signature (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Builds a new Java object around the given view control and binds this wrapper to it.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe Signature (pdftronprivate.PDF.PDFViewCtrl ctrl) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists and is bound (it was created
			// from the Java side), so creating a second one must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null control is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				// GetType() rather than typeof(Signature) lets a C# subclass have its own Java
				// subclass instantiated, so that subclass's overrides receive callbacks.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", GetType (), __args);
				// The handle must be set before FinishCreateInstance so that any callback made
				// during Java construction finds this wrapper already bound.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Keeps the control's wrapper from being collected while its handle is still in
				// use by the Java constructor.
				global::System.GC.KeepAlive (ctrl);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-C# callback; it is created once and reused by the
		/// runtime when it registers a subclass's native methods.
		/// </summary>
		static Delegate cb_getCreateAnnotType;
		static Delegate GetGetCreateAnnotTypeHandler ()
		{
			// Built lazily on first request; JNINativeWrapper wraps the callback so that
			// exceptions are handled at the boundary rather than thrown into Java.
			if (cb_getCreateAnnotType == null)
				cb_getCreateAnnotType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCreateAnnotType);
			return cb_getCreateAnnotType;
		}

		/// <summary>
		/// Entry point Java uses when a C# subclass overrides the getter: it looks up the C#
		/// wrapper for the Java object without taking over its reference, then reads the property,
		/// which may be overridden.
		/// </summary>
		static int n_GetCreateAnnotType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreateAnnotType;
		}

		/// <summary>
		/// Overridable; by default the value comes from the Java implementation.
		/// </summary>
		public override unsafe int CreateAnnotType {
			[global::Android.Runtime.Register ("getCreateAnnotType", "()I", "GetGetCreateAnnotTypeHandler")] get {
				const string __id = "getCreateAnnotType.()I";
				try {
					// InvokeVirtual... makes a virtual call when this object is exactly this type
					// and a non-virtual call otherwise, so an override that calls base reaches the
					// Java code instead of calling itself again.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getToolMode;
		static Delegate GetGetToolModeHandler ()
		{
			if (cb_getToolMode == null)
				cb_getToolMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetToolMode);
			return cb_getToolMode;
		}

		static IntPtr n_GetToolMode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned object is handed back to Java as a new local reference, which Java then
			// owns.
			return JNIEnv.ToLocalJniHandle (__this.ToolMode);
		}

		public override unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase ToolMode {
			[global::Android.Runtime.Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")] get {
				const string __id = "getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The Java result is wrapped as the interface type and the local reference is
					// released by the wrapper.
					return global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.IToolModeBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for the stamp method, following the same create-once pattern as the
		/// getters above.
		/// </summary>
		static Delegate cb_addSignatureStamp_Lcom_pdftron_pdf_Page_;
		static Delegate GetAddSignatureStamp_Lcom_pdftron_pdf_Page_Handler ()
		{
			if (cb_addSignatureStamp_Lcom_pdftron_pdf_Page_ == null)
				cb_addSignatureStamp_Lcom_pdftron_pdf_Page_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddSignatureStamp_Lcom_pdftron_pdf_Page_);
			return cb_addSignatureStamp_Lcom_pdftron_pdf_Page_;
		}

		static void n_AddSignatureStamp_Lcom_pdftron_pdf_Page_ (IntPtr jnienv, IntPtr native__this, IntPtr native_stampPage)
		{
			// DoNotTransfer is used because Java still owns both references passed to this
			// callback.
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var stampPage = global::Java.Lang.Object.GetObject<pdftronprivate.PDF.Page> (native_stampPage, JniHandleOwnership.DoNotTransfer);
			__this.AddSignatureStamp (stampPage);
		}

		/// <summary>
		/// Overridable hook that forwards a page object to the Java method; it returns nothing, so
		/// any outcome shows only in Java state.
		/// </summary>
		[global::Android.Runtime.Register ("addSignatureStamp", "(Lcom/pdftron/pdf/Page;)V", "GetAddSignatureStamp_Lcom_pdftron_pdf_Page_Handler")]
		protected virtual unsafe void AddSignatureStamp (pdftronprivate.PDF.Page stampPage)
		{
			const string __id = "addSignatureStamp.(Lcom/pdftron/pdf/Page;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null page is sent as a null Java reference; whether Java accepts it is decided
				// there.
				__args [0] = new JniArgumentValue ((stampPage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) stampPage).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the page wrapper, and so the handle passed above, alive until the Java
				// call has returned.
				global::System.GC.KeepAlive (stampPage);
			}
		}

		static Delegate cb_addSignatureStampToWidget_Lcom_pdftron_pdf_Page_;
		static Delegate GetAddSignatureStampToWidget_Lcom_pdftron_pdf_Page_Handler ()
		{
			if (cb_addSignatureStampToWidget_Lcom_pdftron_pdf_Page_ == null)
				cb_addSignatureStampToWidget_Lcom_pdftron_pdf_Page_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_AddSignatureStampToWidget_Lcom_pdftron_pdf_Page_);
			return cb_addSignatureStampToWidget_Lcom_pdftron_pdf_Page_;
		}

		/// <summary>
		/// Returns the override's boolean result straight to Java as the JNI boolean.
		/// </summary>
		static bool n_AddSignatureStampToWidget_Lcom_pdftron_pdf_Page_ (IntPtr jnienv, IntPtr native__this, IntPtr native_page)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var page = global::Java.Lang.Object.GetObject<pdftronprivate.PDF.Page> (native_page, JniHandleOwnership.DoNotTransfer);
			return __this.AddSignatureStampToWidget (page);
		}

		/// <summary>
		/// Same forwarding as the plain stamp method, but Java returns a boolean, passed through
		/// unchanged.
		/// </summary>
		[global::Android.Runtime.Register ("addSignatureStampToWidget", "(Lcom/pdftron/pdf/Page;)Z", "GetAddSignatureStampToWidget_Lcom_pdftron_pdf_Page_Handler")]
		protected virtual unsafe bool AddSignatureStampToWidget (pdftronprivate.PDF.Page page)
		{
			const string __id = "addSignatureStampToWidget.(Lcom/pdftron/pdf/Page;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((page == null) ? IntPtr.Zero : ((global::Java.Lang.Object) page).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (page);
			}
		}

		static Delegate cb_create_Ljava_lang_String_Lcom_pdftron_pdf_Annot_;
		static Delegate GetCreate_Ljava_lang_String_Lcom_pdftron_pdf_Annot_Handler ()
		{
			if (cb_create_Ljava_lang_String_Lcom_pdftron_pdf_Annot_ == null)
				cb_create_Ljava_lang_String_Lcom_pdftron_pdf_Annot_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Create_Ljava_lang_String_Lcom_pdftron_pdf_Annot_);
			return cb_create_Ljava_lang_String_Lcom_pdftron_pdf_Annot_;
		}

		/// <summary>
		/// Converts the Java string to a .NET string without releasing it, since Java still owns
		/// that reference.
		/// </summary>
		static void n_Create_Ljava_lang_String_Lcom_pdftron_pdf_Annot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filepath, IntPtr native_widget)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer);
			var widget = global::Java.Lang.Object.GetObject<pdftronprivate.PDF.Annot> (native_widget, JniHandleOwnership.DoNotTransfer);
			__this.Create (filepath, widget);
		}

		/// <summary>
		/// Passes a file path and an annotation to Java; both may be null.
		/// </summary>
		[global::Android.Runtime.Register ("create", "(Ljava/lang/String;Lcom/pdftron/pdf/Annot;)V", "GetCreate_Ljava_lang_String_Lcom_pdftron_pdf_Annot_Handler")]
		public virtual unsafe void Create (string filepath, pdftronprivate.PDF.Annot widget)
		{
			const string __id = "create.(Ljava/lang/String;Lcom/pdftron/pdf/Annot;)V";
			// The string is turned into a local reference before the try block, and the finally
			// block deletes it after the call, even if the call throws.
			IntPtr native_filepath = JNIEnv.NewString (filepath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_filepath);
				__args [1] = new JniArgumentValue ((widget == null) ? IntPtr.Zero : ((global::Java.Lang.Object) widget).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_filepath);
				// Only the widget needs KeepAlive; the path already lives as a separate Java
				// string whose reference is deleted on the line above.
				global::System.GC.KeepAlive (widget);
			}
		}

		static Delegate cb_createSignatureDialogFragment_Ljava_lang_Long_Lcom_pdftron_pdf_tools_ToolManager_;
		static Delegate GetCreateSignatureDialogFragment_Ljava_lang_Long_Lcom_pdftron_pdf_tools_ToolManager_Handler ()
		{
			if (cb_createSignatureDialogFragment_Ljava_lang_Long_Lcom_pdftron_pdf_tools_ToolManager_ == null)
				cb_createSignatureDialogFragment_Ljava_lang_Long_Lcom_pdftron_pdf_tools_ToolManager_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CreateSignatureDialogFragment_Ljava_lang_Long_Lcom_pdftron_pdf_tools_ToolManager_);
			return cb_createSignatureDialogFragment_Ljava_lang_Long_Lcom_pdftron_pdf_tools_ToolManager_;
		}

		static IntPtr n_CreateSignatureDialogFragment_Ljava_lang_Long_Lcom_pdftron_pdf_tools_ToolManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_targetWidget, IntPtr native_toolManager)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The target is a boxed Java Long, so a missing target can be represented as null
			// rather than a sentinel number.
			var targetWidget = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_targetWidget, JniHandleOwnership.DoNotTransfer);
			var toolManager = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager> (native_toolManager, JniHandleOwnership.DoNotTransfer);
			// The fragment the override returns is converted to a new local reference for Java to
			// own.
			return JNIEnv.ToLocalJniHandle (__this.CreateSignatureDialogFragment (targetWidget, toolManager));
		}

		/// <summary>
		/// Factory hook; a subclass can return its own dialog fragment, and callers get whatever
		/// fragment the Java or overriding code builds.
		/// </summary>
		[global::Android.Runtime.Register ("createSignatureDialogFragment", "(Ljava/lang/Long;Lcom/pdftron/pdf/tools/ToolManager;)Lcom/pdftron/pdf/dialog/signature/SignatureDialogFragment;", "GetCreateSignatureDialogFragment_Ljava_lang_Long_Lcom_pdftron_pdf_tools_ToolManager_Handler")]
		protected virtual unsafe pdftron.PDF.Dialog.Signature.SignatureDialogFragment CreateSignatureDialogFragment (global::Java.Lang.Long targetWidget, pdftron.PDF.Tools.ToolManager toolManager)
		{
			const string __id = "createSignatureDialogFragment.(Ljava/lang/Long;Lcom/pdftron/pdf/tools/ToolManager;)Lcom/pdftron/pdf/dialog/signature/SignatureDialogFragment;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((targetWidget == null) ? IntPtr.Zero : ((global::Java.Lang.Object) targetWidget).Handle);
				// The tool manager's Handle is read directly without the cast the other arguments
				// use.
				__args [1] = new JniArgumentValue ((toolManager == null) ? IntPtr.Zero : toolManager.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java fragment, taking over its local reference.
				return global::Java.Lang.Object.GetObject<pdftron.PDF.Dialog.Signature.SignatureDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both wrappers are kept alive together because both handles are read by the
				// single Java call above.
				global::System.GC.KeepAlive (targetWidget);
				global::System.GC.KeepAlive (toolManager);
			}
		}

		static Delegate cb_handleAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_;
		static Delegate GetHandleAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_Handler ()
		{
			if (cb_handleAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_ == null)
				cb_handleAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HandleAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_);
			return cb_handleAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_;
		}

		/// <summary>
		/// Gives the dismissed style dialog to the overridable handler without taking over Java's
		/// reference to it.
		/// </summary>
		static void n_HandleAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_styleDialog)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var styleDialog = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.AnnotStyleDialogFragment> (native_styleDialog, JniHandleOwnership.DoNotTransfer);
			__this.HandleAnnotStyleDialogFragmentDismissed (styleDialog);
		}

		/// <summary>
		/// Public so outside code can forward a dismissed style dialog to this tool; the Java or
		/// overriding code decides what to do with it.
		/// </summary>
		[global::Android.Runtime.Register ("handleAnnotStyleDialogFragmentDismissed", "(Lcom/pdftron/pdf/controls/AnnotStyleDialogFragment;)V", "GetHandleAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_Handler")]
		public virtual unsafe void HandleAnnotStyleDialogFragmentDismissed (pdftron.PDF.Controls.AnnotStyleDialogFragment styleDialog)
		{
			const string __id = "handleAnnotStyleDialogFragmentDismissed.(Lcom/pdftron/pdf/controls/AnnotStyleDialogFragment;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((styleDialog == null) ? IntPtr.Zero : ((global::Java.Lang.Object) styleDialog).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (styleDialog);
			}
		}

		static Delegate cb_handleExistingSignatureWidget_II;
		static Delegate GetHandleExistingSignatureWidget_IIHandler ()
		{
			if (cb_handleExistingSignatureWidget_II == null)
				cb_handleExistingSignatureWidget_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_HandleExistingSignatureWidget_II);
			return cb_handleExistingSignatureWidget_II;
		}

		/// <summary>
		/// Coordinates arrive as plain ints, so no object lookup is needed for them.
		/// </summary>
		static void n_HandleExistingSignatureWidget_II (IntPtr jnienv, IntPtr native__this, int x, int y)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HandleExistingSignatureWidget (x, y);
		}

		/// <summary>
		/// Takes two int coordinates; their meaning and units are fixed by the Java code and are
		/// not checked here.
		/// </summary>
		[global::Android.Runtime.Register ("handleExistingSignatureWidget", "(II)V", "GetHandleExistingSignatureWidget_IIHandler")]
		protected virtual unsafe void HandleExistingSignatureWidget (int x, int y)
		{
			const string __id = "handleExistingSignatureWidget.(II)V";
			// No try/finally or KeepAlive is needed because ints are copied by value and no local
			// reference is created.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (x);
			__args [1] = new JniArgumentValue (y);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_handleWidgetMotionEvent_Landroid_view_MotionEvent_;
		static Delegate GetHandleWidgetMotionEvent_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_handleWidgetMotionEvent_Landroid_view_MotionEvent_ == null)
				cb_handleWidgetMotionEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_HandleWidgetMotionEvent_Landroid_view_MotionEvent_);
			return cb_handleWidgetMotionEvent_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// The motion event is wrapped for the override; its boolean result goes back to Java
		/// unchanged.
		/// </summary>
		static bool n_HandleWidgetMotionEvent_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return __this.HandleWidgetMotionEvent (e);
		}

		/// <summary>
		/// Overridable touch handler for widgets; the returned boolean is whatever the Java or
		/// overriding code decides.
		/// </summary>
		[global::Android.Runtime.Register ("handleWidgetMotionEvent", "(Landroid/view/MotionEvent;)Z", "GetHandleWidgetMotionEvent_Landroid_view_MotionEvent_Handler")]
		protected virtual unsafe bool HandleWidgetMotionEvent (global::Android.Views.MotionEvent e)
		{
			const string __id = "handleWidgetMotionEvent.(Landroid/view/MotionEvent;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// Callback cache for the path setter, separate from the field accessor because this is a
		/// Java method.
		/// </summary>
		static Delegate cb_setSignatureFilePath_Ljava_lang_String_;
		static Delegate GetSetSignatureFilePath_Ljava_lang_String_Handler ()
		{
			if (cb_setSignatureFilePath_Ljava_lang_String_ == null)
				cb_setSignatureFilePath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSignatureFilePath_Ljava_lang_String_);
			return cb_setSignatureFilePath_Ljava_lang_String_;
		}

		static void n_SetSignatureFilePath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_signatureFilePath)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var signatureFilePath = JNIEnv.GetString (native_signatureFilePath, JniHandleOwnership.DoNotTransfer);
			__this.SetSignatureFilePath (signatureFilePath);
		}

		/// <summary>
		/// Calls the Java setter method rather than writing the field directly, so any logic in
		/// that Java method runs as well.
		/// </summary>
		[global::Android.Runtime.Register ("setSignatureFilePath", "(Ljava/lang/String;)V", "GetSetSignatureFilePath_Ljava_lang_String_Handler")]
		public virtual unsafe void SetSignatureFilePath (string signatureFilePath)
		{
			const string __id = "setSignatureFilePath.(Ljava/lang/String;)V";
			// The local string reference is deleted in finally whether or not the Java call
			// throws.
			IntPtr native_signatureFilePath = JNIEnv.NewString (signatureFilePath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_signatureFilePath);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_signatureFilePath);
			}
		}

		/// <summary>
		/// Each Java overload needs its own delegate cache and callback, because overloads differ
		/// only by their JNI signature string.
		/// </summary>
		static Delegate cb_setTargetPoint_Landroid_graphics_PointF_;
		static Delegate GetSetTargetPoint_Landroid_graphics_PointF_Handler ()
		{
			if (cb_setTargetPoint_Landroid_graphics_PointF_ == null)
				cb_setTargetPoint_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTargetPoint_Landroid_graphics_PointF_);
			return cb_setTargetPoint_Landroid_graphics_PointF_;
		}

		static void n_SetTargetPoint_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var point = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_point, JniHandleOwnership.DoNotTransfer);
			__this.SetTargetPoint (point);
		}

		/// <summary>
		/// One-argument overload; it maps to a separate Java method from the overload that also
		/// takes a page.
		/// </summary>
		[global::Android.Runtime.Register ("setTargetPoint", "(Landroid/graphics/PointF;)V", "GetSetTargetPoint_Landroid_graphics_PointF_Handler")]
		public virtual unsafe void SetTargetPoint (global::Android.Graphics.PointF point)
		{
			const string __id = "setTargetPoint.(Landroid/graphics/PointF;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (point);
			}
		}

		/// <summary>
		/// Cache for the two-argument overload, kept apart from the one-argument cache above.
		/// </summary>
		static Delegate cb_setTargetPoint_Landroid_graphics_PointF_I;
		static Delegate GetSetTargetPoint_Landroid_graphics_PointF_IHandler ()
		{
			if (cb_setTargetPoint_Landroid_graphics_PointF_I == null)
				cb_setTargetPoint_Landroid_graphics_PointF_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetTargetPoint_Landroid_graphics_PointF_I);
			return cb_setTargetPoint_Landroid_graphics_PointF_I;
		}

		static void n_SetTargetPoint_Landroid_graphics_PointF_I (IntPtr jnienv, IntPtr native__this, IntPtr native_pagePoint, int page)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var pagePoint = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_pagePoint, JniHandleOwnership.DoNotTransfer);
			__this.SetTargetPoint (pagePoint, page);
		}

		/// <summary>
		/// Two-argument overload that also takes a page number, passed as a plain int with no range
		/// check here.
		/// </summary>
		[global::Android.Runtime.Register ("setTargetPoint", "(Landroid/graphics/PointF;I)V", "GetSetTargetPoint_Landroid_graphics_PointF_IHandler")]
		public virtual unsafe void SetTargetPoint (global::Android.Graphics.PointF pagePoint, int page)
		{
			const string __id = "setTargetPoint.(Landroid/graphics/PointF;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((pagePoint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pagePoint).Handle);
				// The page number is copied by value, so only the point needs KeepAlive.
				__args [1] = new JniArgumentValue (page);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (pagePoint);
			}
		}

		static Delegate cb_showSignaturePickerDialog_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_;
		static Delegate GetShowSignaturePickerDialog_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_Handler ()
		{
			if (cb_showSignaturePickerDialog_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_ == null)
				cb_showSignaturePickerDialog_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ShowSignaturePickerDialog_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_);
			return cb_showSignaturePickerDialog_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_;
		}

		/// <summary>
		/// Both listener handles are wrapped as their C# interfaces so that the override receives
		/// typed objects.
		/// </summary>
		static void n_ShowSignaturePickerDialog_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_createListener, IntPtr native_dismissListener)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var createListener = global::Java.Lang.Object.GetObject<pdftron.PDF.Interfaces.IOnCreateSignatureListener> (native_createListener, JniHandleOwnership.DoNotTransfer);
			var dismissListener = global::Java.Lang.Object.GetObject<pdftron.PDF.Interfaces.IOnDialogDismissListener> (native_dismissListener, JniHandleOwnership.DoNotTransfer);
			__this.ShowSignaturePickerDialog (createListener, dismissListener);
		}

		/// <summary>
		/// Opens the signature picker through Java, passing two listeners that Java calls back
		/// later.
		/// </summary>
		[global::Android.Runtime.Register ("showSignaturePickerDialog", "(Lcom/pdftron/pdf/interfaces/OnCreateSignatureListener;Lcom/pdftron/pdf/interfaces/OnDialogDismissListener;)V", "GetShowSignaturePickerDialog_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_Handler")]
		public virtual unsafe void ShowSignaturePickerDialog (pdftron.PDF.Interfaces.IOnCreateSignatureListener createListener, pdftron.PDF.Interfaces.IOnDialogDismissListener dismissListener)
		{
			const string __id = "showSignaturePickerDialog.(Lcom/pdftron/pdf/interfaces/OnCreateSignatureListener;Lcom/pdftron/pdf/interfaces/OnDialogDismissListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The cast to Java.Lang.Object throws InvalidCastException if a non-null
				// listener's class does not derive from Java.Lang.Object, because only such
				// objects have a Java handle; null listeners pass as null references.
				__args [0] = new JniArgumentValue ((createListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) createListener).Handle);
				__args [1] = new JniArgumentValue ((dismissListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dismissListener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// These calls keep the listener wrappers alive only until this call returns; how
				// long Java keeps them after that is up to the Java side.
				global::System.GC.KeepAlive (createListener);
				global::System.GC.KeepAlive (dismissListener);
			}
		}

	}
}
