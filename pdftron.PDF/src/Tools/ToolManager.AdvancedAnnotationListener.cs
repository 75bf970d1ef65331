/*
 * Connects part of a Java tool-manager class to .NET over JNI. It has three parts: an enum peer
 * for annotation actions, an invoker that lets managed code call a Java advanced-annotation
 * listener, and C# events that adapt three Java listener interfaces. The enum reads its constants
 * and static methods through its own cached peer members. The invoker caches each Java method ID
 * on first use and calls through the wrapped object's handle, while Java-to-managed callbacks
 * arrive at static n_ methods reached through lazily created delegates. Each event pair shares one
 * weakly held implementor per listener kind, which is installed as the Java listener on first
 * subscription and cleared when its last handler is removed.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

	namespace pdftron.PDF.Tools {
		public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {
			/// <summary>
			/// Static peer members for the Java ToolManager class. The nested invoker has no field
			/// of this name, so its own references to `_members` resolve to this one.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager", typeof (ToolManager));

			/// <summary>
			/// Managed peer for a Java enum nested in the listener interface. With DoNotGenerateAcw
			/// set, no Android callable wrapper is produced for it, so it only wraps Java instances
			/// that already exist.
			/// </summary>
			[global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction", DoNotGenerateAcw=true)]
			public sealed class AdvancedAnnotationListenerAnnotAction : global::Java.Lang.Enum {

				/// <summary>
				/// Each constant property maps to one Java static field of the enum, named in the
				/// Register attribute.
				/// </summary>
				[global::Android.Runtime.Register ("SCREENSHOT_CREATE")]
				public static global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction ScreenshotCreate {
					// The static field is read again on every access, with no managed caching.
					// GetObject may hand back an existing peer for the same Java object, and
					// TransferLocalRef lets the wrapper take over and release the local reference
					// that the field read produced.
					get {
						return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction> (_members.StaticFields.GetObjectValue ("SCREENSHOT_CREATE.Lcom/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction;").Handle, JniHandleOwnership.TransferLocalRef);
					}
				}
				/// <summary>
				/// Shadows the outer ToolManager `_members` inside this enum, so the constants,
				/// class_ref, ValueOf and Values all resolve against the enum's own Java class.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction", typeof (AdvancedAnnotationListenerAnnotAction));

				/// <summary>
				/// Raw handle of the enum's Java class, exposed internally for code that needs the
				/// class reference rather than an instance.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// The runtime uses these peer members to reach fields and methods for this type.
				/// </summary>
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				/// <summary>
				/// ThresholdClass and ThresholdType tell the runtime which Java class and managed
				/// type this peer stops at when it decides how to dispatch virtual calls.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				/// <summary>
				/// Used when the runtime wraps a Java enum handle. The transfer argument decides
				/// whether this wrapper now owns that reference.
				/// </summary>
				internal AdvancedAnnotationListenerAnnotAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Looks up a constant by its Java name through the enum's static valueOf.
				/// </summary>
				[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction;", "")]
				public static unsafe global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction ValueOf (string name)
				{
					// NewString creates a JNI local reference. The finally block deletes it
					// whether valueOf returns or throws, and Java's Enum.valueOf throws for a name
					// that matches no constant.
					IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
					try { 
						// A single-slot argument buffer on the stack is enough for the one string
						// parameter and needs no heap allocation.
						JniArgumentValue* __args = stackalloc JniArgumentValue [1];
						__args [0] = new JniArgumentValue(native_name);
						// The method key is the Java name, a dot, then the JNI signature: here one
						// String argument returning the enum type.
						var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction;", __args);
						return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
					}
				}

				/// <summary>
				/// Returns every constant of the enum, in the order Java's values() gives them.
				/// </summary>
				[global::Android.Runtime.Register ("values", "()[Lcom/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction;", "")]
				public static unsafe global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction[] Values ()
				{
					// The key has the same name-dot-signature form. The empty parentheses in the
					// signature mean no arguments, which is why null is passed as the argument
					// pointer.
					const string __id = "values.()[Lcom/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction;";
					try {
						var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
						// GetArray turns the returned Java array into a managed array of enum
						// peers and takes ownership of the array's local reference.
						return (global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction));
					} finally {
					}
				}
			}

			[global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener", DoNotGenerateAcw=true)]
			internal partial class IAdvancedAnnotationListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener {

				/// <summary>
				/// Reads the class handle from `_members`. Inside this invoker that name is the
				/// outer ToolManager static field, because the invoker declares none of its own.
				/// </summary>
				static IntPtr java_class_ref {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				/// <summary>
				/// Unlike the enum, this returns the per-instance class_ref, which is the runtime
				/// class of the wrapped object.
				/// </summary>
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				/// <summary>
				/// Global reference to the wrapped object's class. It is created in the
				/// constructor, used for every GetMethodID lookup, and released in Dispose.
				/// </summary>
				IntPtr class_ref;

				/// <summary>
				/// Convenience wrapper that returns the managed listener peer for a raw handle,
				/// passing the ownership mode through unchanged.
				/// </summary>
				public static global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener GetObject (IntPtr handle, JniHandleOwnership transfer)
				{
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener> (handle, transfer);
				}

				/// <summary>
				/// Called as the base constructor's argument, so the check runs before any base
				/// state is built. If the handle is not an instance of java_class_ref it throws
				/// InvalidCastException naming the actual Java class.
				/// </summary>
				static IntPtr Validate (IntPtr handle)
				{
					if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
						throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.tools.ToolManager.AdvancedAnnotationListener"));
					return handle;
				}

				/// <summary>
				/// Deletes the global class reference and then zeroes the field, so a second
				/// Dispose call does not delete the same reference twice.
				/// </summary>
				protected override void Dispose (bool disposing)
				{
					if (this.class_ref != IntPtr.Zero)
						JNIEnv.DeleteGlobalRef (this.class_ref);
					this.class_ref = IntPtr.Zero;
					base.Dispose (disposing);
				}

				/// <summary>
				/// The handle passes through Validate before the base class stores it.
				/// </summary>
				public IAdvancedAnnotationListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
				{
					// GetObjectClass returns a local reference that is only valid for the current
					// JNI frame. It is promoted to a global reference so it can be kept in the
					// field, and the local one is deleted at once.
					IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
					this.class_ref = JNIEnv.NewGlobalRef (local_ref);
					JNIEnv.DeleteLocalRef (local_ref);
				}

				/// <summary>
				/// Static cache for the callback delegate. It is shared by all instances and built
				/// only when the handler getter is first asked for it.
				/// </summary>
				static Delegate cb_attachFileSelected_Landroid_graphics_PointF_;
#pragma warning disable 0169
				/// <summary>
				/// Creates the JNI-callable delegate on the first request and returns the same one
				/// afterwards. JNINativeWrapper.CreateDelegate wraps the static n_ method so that
				/// exceptions are handled at the native boundary.
				/// </summary>
				static Delegate GetAttachFileSelected_Landroid_graphics_PointF_Handler ()
				{
					if (cb_attachFileSelected_Landroid_graphics_PointF_ == null)
						cb_attachFileSelected_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_AttachFileSelected_Landroid_graphics_PointF_));
					return cb_attachFileSelected_Landroid_graphics_PointF_;
				}

				/// <summary>
				/// Entry point when Java calls attachFileSelected. It resolves the managed peer for
				/// the receiver and the PointF argument with DoNotTransfer, because those
				/// references belong to the JNI caller, then forwards the call.
				/// </summary>
				static void n_AttachFileSelected_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_targetPoint)
				{
					global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					global::Android.Graphics.PointF targetPoint = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_targetPoint, JniHandleOwnership.DoNotTransfer);
					__this.AttachFileSelected (targetPoint);
				}
#pragma warning restore 0169

				/// <summary>
				/// Per-instance method ID. Zero means it has not been looked up yet on this
				/// invoker.
				/// </summary>
				IntPtr id_attachFileSelected_Landroid_graphics_PointF_;
				/// <summary>
				/// Calls the Java attachFileSelected on the wrapped object.
				/// </summary>
				public unsafe void AttachFileSelected (global::Android.Graphics.PointF targetPoint)
				{
					// The method ID is resolved against this object's class, using the name and
					// JNI signature, only on the first call.
					if (id_attachFileSelected_Landroid_graphics_PointF_ == IntPtr.Zero)
						id_attachFileSelected_Landroid_graphics_PointF_ = JNIEnv.GetMethodID (class_ref, "attachFileSelected", "(Landroid/graphics/PointF;)V");
					JValue* __args = stackalloc JValue [1];
					// A null managed point is passed to Java as a null reference (IntPtr.Zero)
					// rather than dereferenced.
					__args [0] = new JValue (targetPoint == null ? IntPtr.Zero : ((global::Java.Lang.Object) targetPoint).Handle);
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_attachFileSelected_Landroid_graphics_PointF_, __args);
				}

				/// <summary>
				/// Static delegate cache for the fileAttachmentSelected callback, filled on first
				/// request.
				/// </summary>
				static Delegate cb_fileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_;
#pragma warning disable 0169
				/// <summary>
				/// Same lazy-creation pattern as the other handler getters, using a delegate type
				/// with one reference argument and a void return.
				/// </summary>
				static Delegate GetFileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_Handler ()
				{
					if (cb_fileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_ == null)
						cb_fileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_FileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_));
					return cb_fileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_;
				}

				/// <summary>
				/// Java-to-managed path for fileAttachmentSelected. The attachment peer is looked
				/// up without taking ownership of its reference.
				/// </summary>
				static void n_FileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_attachment)
				{
					global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					global::pdftronprivate.PDF.Annots.FileAttachment attachment = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annots.FileAttachment> (native_attachment, JniHandleOwnership.DoNotTransfer);
					__this.FileAttachmentSelected (attachment);
				}
#pragma warning restore 0169

				/// <summary>
				/// Caches the fileAttachmentSelected method ID for this instance; zero means not
				/// yet looked up.
				/// </summary>
				IntPtr id_fileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_;
				/// <summary>
				/// Forwards a file attachment annotation to the Java listener. A null attachment
				/// becomes a Java null.
				/// </summary>
				public unsafe void FileAttachmentSelected (global::pdftronprivate.PDF.Annots.FileAttachment attachment)
				{
					if (id_fileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_ == IntPtr.Zero)
						id_fileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_ = JNIEnv.GetMethodID (class_ref, "fileAttachmentSelected", "(Lcom/pdftron/pdf/annots/FileAttachment;)V");
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (attachment == null ? IntPtr.Zero : ((global::Java.Lang.Object) attachment).Handle);
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_fileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_, __args);
				}

				/// <summary>
				/// Static delegate cache for the two-argument fileCreated callback.
				/// </summary>
				static Delegate cb_fileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_;
#pragma warning disable 0169
				/// <summary>
				/// The delegate type takes two reference arguments after the env and receiver
				/// pointers, matching the string and the enum value.
				/// </summary>
				static Delegate GetFileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_Handler ()
				{
					if (cb_fileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_ == null)
						cb_fileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_FileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_));
					return cb_fileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_;
				}

				/// <summary>
				/// Java-to-managed path for fileCreated. The Java string is copied into a managed
				/// string with GetString, and the action is wrapped as the enum peer declared
				/// above.
				/// </summary>
				static void n_FileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
				{
					global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
					global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction p1 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction> (native_p1, JniHandleOwnership.DoNotTransfer);
					__this.FileCreated (p0, p1);
				}
#pragma warning restore 0169

				/// <summary>
				/// Caches the fileCreated method ID for this instance; zero means not yet looked
				/// up.
				/// </summary>
				IntPtr id_fileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_;
				/// <summary>
				/// Calls Java fileCreated with a path-like string and an action constant such as
				/// AdvancedAnnotationListenerAnnotAction.ScreenshotCreate.
				/// </summary>
				public unsafe void FileCreated (string p0, global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction p1)
				{
					if (id_fileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_ == IntPtr.Zero)
						id_fileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_ = JNIEnv.GetMethodID (class_ref, "fileCreated", "(Ljava/lang/String;Lcom/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction;)V");
					// The managed string is converted into a new Java string local reference,
					// which is deleted once CallVoidMethod returns.
					IntPtr native_p0 = JNIEnv.NewString (p0);
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					// The enum argument is passed by its existing handle, so no new reference is
					// created for it, and a null action becomes a Java null.
					__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_fileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_, __args);
					JNIEnv.DeleteLocalRef (native_p0);
				}

				/// <summary>
				/// Static delegate cache for the argument-less freeTextInlineEditingStarted
				/// callback.
				/// </summary>
				static Delegate cb_freeTextInlineEditingStarted;
#pragma warning disable 0169
				/// <summary>
				/// Uses a delegate type with only the env and receiver pointers and a void return,
				/// matching the empty Java parameter list.
				/// </summary>
				static Delegate GetFreeTextInlineEditingStartedHandler ()
				{
					if (cb_freeTextInlineEditingStarted == null)
						cb_freeTextInlineEditingStarted = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_FreeTextInlineEditingStarted));
					return cb_freeTextInlineEditingStarted;
				}

				/// <summary>
				/// Java-to-managed path that only resolves the receiver peer and forwards the call,
				/// since there are no arguments to convert.
				/// </summary>
				static void n_FreeTextInlineEditingStarted (IntPtr jnienv, IntPtr native__this)
				{
					global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.FreeTextInlineEditingStarted ();
				}
#pragma warning restore 0169

				/// <summary>
				/// Caches the freeTextInlineEditingStarted method ID for this instance; zero means
				/// not yet looked up.
				/// </summary>
				IntPtr id_freeTextInlineEditingStarted;
				/// <summary>
				/// Has no arguments, so no stack buffer or unsafe context is needed and
				/// CallVoidMethod is called with only the handle and method ID.
				/// </summary>
				public void FreeTextInlineEditingStarted ()
				{
					if (id_freeTextInlineEditingStarted == IntPtr.Zero)
						id_freeTextInlineEditingStarted = JNIEnv.GetMethodID (class_ref, "freeTextInlineEditingStarted", "()V");
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_freeTextInlineEditingStarted);
				}

				/// <summary>
				/// Static delegate cache for the freehandStylusUsedFirstTime callback.
				/// </summary>
				static Delegate cb_freehandStylusUsedFirstTime;
#pragma warning disable 0169
				/// <summary>
				/// Built lazily on first request with the same no-argument delegate type as
				/// freeTextInlineEditingStarted.
				/// </summary>
				static Delegate GetFreehandStylusUsedFirstTimeHandler ()
				{
					if (cb_freehandStylusUsedFirstTime == null)
						cb_freehandStylusUsedFirstTime = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_FreehandStylusUsedFirstTime));
					return cb_freehandStylusUsedFirstTime;
				}

				/// <summary>
				/// Java-to-managed path: resolves the receiver without taking ownership and calls
				/// the managed implementation.
				/// </summary>
				static void n_FreehandStylusUsedFirstTime (IntPtr jnienv, IntPtr native__this)
				{
					global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					__this.FreehandStylusUsedFirstTime ();
				}
#pragma warning restore 0169

				/// <summary>
				/// Caches the freehandStylusUsedFirstTime method ID for this instance; zero means
				/// not yet looked up.
				/// </summary>
				IntPtr id_freehandStylusUsedFirstTime;
				/// <summary>
				/// Calls the Java freehandStylusUsedFirstTime method with no arguments.
				/// </summary>
				public void FreehandStylusUsedFirstTime ()
				{
					if (id_freehandStylusUsedFirstTime == IntPtr.Zero)
						id_freehandStylusUsedFirstTime = JNIEnv.GetMethodID (class_ref, "freehandStylusUsedFirstTime", "()V");
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_freehandStylusUsedFirstTime);
				}

				/// <summary>
				/// Static delegate cache for the three-argument imageSignatureSelected callback.
				/// </summary>
				static Delegate cb_imageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_;
#pragma warning disable 0169
				/// <summary>
				/// The delegate type takes a reference, an int and a reference after the env and
				/// receiver, matching the JNI signature
				/// (Landroid/graphics/PointF;ILjava/lang/Long;)V.
				/// </summary>
				static Delegate GetImageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_Handler ()
				{
					if (cb_imageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_ == null)
						cb_imageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLIL_V (n_ImageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_));
					return cb_imageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_;
				}

				/// <summary>
				/// The int arrives as a plain value, while the point and the boxed Long arrive as
				/// references that are wrapped without taking ownership.
				/// </summary>
				static void n_ImageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
				{
					global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					global::Android.Graphics.PointF p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_p0, JniHandleOwnership.DoNotTransfer);
					// The Long is a Java boxed object, so it can be null, unlike the int argument.
					global::Java.Lang.Long p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_p2, JniHandleOwnership.DoNotTransfer);
					__this.ImageSignatureSelected (p0, p1, p2);
				}
#pragma warning restore 0169

				/// <summary>
				/// Caches the imageSignatureSelected method ID for this instance; zero means not
				/// yet looked up.
				/// </summary>
				IntPtr id_imageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_;
				/// <summary>
				/// Builds a three-slot argument buffer in signature order: point, int, boxed Long.
				/// </summary>
				public unsafe void ImageSignatureSelected (global::Android.Graphics.PointF p0, int p1, global::Java.Lang.Long p2)
				{
					if (id_imageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_ == IntPtr.Zero)
						id_imageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "imageSignatureSelected", "(Landroid/graphics/PointF;ILjava/lang/Long;)V");
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// The int is stored by value in its JValue slot, while the object arguments
					// are stored as handles, or as a null reference when null.
					__args [1] = new JValue (p1);
					__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_imageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_, __args);
				}

				/// <summary>
				/// Static delegate cache for the imageStamperSelected callback.
				/// </summary>
				static Delegate cb_imageStamperSelected_Landroid_graphics_PointF_;
#pragma warning disable 0169
				/// <summary>
				/// Built lazily on first request with the same one-reference, void-return delegate
				/// type as attachFileSelected.
				/// </summary>
				static Delegate GetImageStamperSelected_Landroid_graphics_PointF_Handler ()
				{
					if (cb_imageStamperSelected_Landroid_graphics_PointF_ == null)
						cb_imageStamperSelected_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_ImageStamperSelected_Landroid_graphics_PointF_));
					return cb_imageStamperSelected_Landroid_graphics_PointF_;
				}

				/// <summary>
				/// Java-to-managed path for imageStamperSelected. It wraps the receiver and the
				/// target point without taking ownership, then forwards.
				/// </summary>
				static void n_ImageStamperSelected_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_targetPoint)
				{
					global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
					global::Android.Graphics.PointF targetPoint = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_targetPoint, JniHandleOwnership.DoNotTransfer);
					__this.ImageStamperSelected (targetPoint);
				}
#pragma warning restore 0169

				/// <summary>
				/// Caches the imageStamperSelected method ID for this instance; zero means not yet
				/// looked up.
				/// </summary>
				IntPtr id_imageStamperSelected_Landroid_graphics_PointF_;
				/// <summary>
				/// Calls Java imageStamperSelected, passing a null point as a Java null.
				/// </summary>
				public unsafe void ImageStamperSelected (global::Android.Graphics.PointF targetPoint)
				{
					if (id_imageStamperSelected_Landroid_graphics_PointF_ == IntPtr.Zero)
						id_imageStamperSelected_Landroid_graphics_PointF_ = JNIEnv.GetMethodID (class_ref, "imageStamperSelected", "(Landroid/graphics/PointF;)V");
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (targetPoint == null ? IntPtr.Zero : ((global::Java.Lang.Object) targetPoint).Handle);
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_imageStamperSelected_Landroid_graphics_PointF_, __args);
				}

				/// <summary>
				/// Static delegate cache for the newFileSelectedFromTool callback.
				/// </summary>
				static Delegate cb_newFileSelectedFromTool_Ljava_lang_String_;
#pragma warning disable 0169
				/// <summary>
				/// The delegate type ends in Z rather than V, matching a Java method that takes one
				/// string and returns a boolean.
				/// </summary>
				static Delegate GetNewFileSelectedFromTool_Ljava_lang_String_Handler ()
				{
					if (cb_newFileSelectedFromTool_Ljava_lang_String_ == null)
						cb_newFileSelectedFromTool_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_NewFileSelectedFromTool_Ljava_lang_String_));
					return cb_newFileSelectedFromTool_Ljava_lang_String_;
				}
#pragma warning restore 0169

				/// <summary>
				/// Starts at IntPtr.Zero, the value the other id_ fields use to mean the method ID
				/// has not been looked up yet.
				/// </summary>
				IntPtr id_newFileSelectedFromTool_Ljava_lang_String_;
			}

			/// <summary>
			/// PreDrawEdgeEffects, PrePullEdgeEffects and PreReleaseEdgeEffects all share
			/// weak_implementor___SetEdgeEffectListener, so a single implementor serves as the Java
			/// edge-effect listener and holds the handlers for all three.
			/// </summary>
			public event EventHandler<global::pdftron.PDF.Tools.ToolManager.PreDrawEdgeEffectsEventArgs> PreDrawEdgeEffects {
				add {
					// If no live implementor is held, EventHelper creates one through the factory
					// and assigns it to EdgeEffectListener before adding this handler to its
					// pre-draw handler.
					global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener, global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListenerImplementor>(
							ref weak_implementor___SetEdgeEffectListener,
							__CreateIEdgeEffectListenerImplementor,
							(v) => EdgeEffectListener = v,
							(v) => v.OnPreDrawEdgeEffectsHandler += value);
				}
				// Removes the handler. When __IsEmpty reports that the shared implementor has no
				// handlers left for any of the three events, EdgeEffectListener is set to null.
				remove {
					global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener, global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListenerImplementor>(
							ref weak_implementor___SetEdgeEffectListener,
							global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListenerImplementor.__IsEmpty,
							(v) => EdgeEffectListener = null,
							(v) => v.OnPreDrawEdgeEffectsHandler -= value);
				}
			}

			/// <summary>
			/// Same shared implementor as PreDrawEdgeEffects. Subscribing here does not replace a
			/// listener that is already installed; it only adds to the pull handler.
			/// </summary>
			public event EventHandler<global::pdftron.PDF.Tools.ToolManager.PrePullEdgeEffectsEventArgs> PrePullEdgeEffects {
				add {
					global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener, global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListenerImplementor>(
							ref weak_implementor___SetEdgeEffectListener,
							__CreateIEdgeEffectListenerImplementor,
							(v) => EdgeEffectListener = v,
							(v) => v.OnPrePullEdgeEffectsHandler += value);
				}
				// The listener is cleared only once the pull, draw and release handlers are all
				// gone, as __IsEmpty reports.
				remove {
					global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener, global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListenerImplementor>(
							ref weak_implementor___SetEdgeEffectListener,
							global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListenerImplementor.__IsEmpty,
							(v) => EdgeEffectListener = null,
							(v) => v.OnPrePullEdgeEffectsHandler -= value);
				}
			}

			/// <summary>
			/// Uses a plain EventHandler, so subscribers receive only the sender and empty event
			/// arguments.
			/// </summary>
			public event EventHandler PreReleaseEdgeEffects {
				add {
					global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener, global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListenerImplementor>(
							ref weak_implementor___SetEdgeEffectListener,
							__CreateIEdgeEffectListenerImplementor,
							(v) => EdgeEffectListener = v,
							(v) => v.OnPreReleaseEdgeEffectsHandler += value);
				}
				// Detaches from the release handler. The shared listener is removed only when the
				// implementor is empty.
				remove {
					global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener, global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListenerImplementor>(
							ref weak_implementor___SetEdgeEffectListener,
							global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListenerImplementor.__IsEmpty,
							(v) => EdgeEffectListener = null,
							(v) => v.OnPreReleaseEdgeEffectsHandler -= value);
				}
			}

			/// <summary>
			/// Factory passed to AddEventHandler. It hands this manager to the implementor, which
			/// can then use it as the event sender.
			/// </summary>
			global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListenerImplementor __CreateIEdgeEffectListenerImplementor ()
			{
				return new global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListenerImplementor (this);
			}

			/// <summary>
			/// Uses its own weak implementor and the PresetsListener property, separate from the
			/// edge-effect listener, and keeps a single Handler.
			/// </summary>
			public event EventHandler<global::pdftron.PDF.Tools.ToolManager.PresetsEventArgs> Presets {
				add {
					global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPresetsListener, global::pdftron.PDF.Tools.ToolManager.IPresetsListenerImplementor>(
							ref weak_implementor___SetPresetsListener,
							__CreateIPresetsListenerImplementor,
							(v) => PresetsListener = v,
							(v) => v.Handler += value);
				}
				// Detaches the handler and sets PresetsListener to null once the implementor
				// reports no handlers left.
				remove {
					global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPresetsListener, global::pdftron.PDF.Tools.ToolManager.IPresetsListenerImplementor>(
							ref weak_implementor___SetPresetsListener,
							global::pdftron.PDF.Tools.ToolManager.IPresetsListenerImplementor.__IsEmpty,
							(v) => PresetsListener = null,
							(v) => v.Handler -= value);
				}
			}

			/// <summary>
			/// Creates the presets implementor bound to this manager; it is called only when no
			/// live implementor is held.
			/// </summary>
			global::pdftron.PDF.Tools.ToolManager.IPresetsListenerImplementor __CreateIPresetsListenerImplementor ()
			{
				return new global::pdftron.PDF.Tools.ToolManager.IPresetsListenerImplementor (this);
			}

			/// <summary>
			/// Mirrors Presets but goes through StampDialogListener and its own weak implementor
			/// field.
			/// </summary>
			public event EventHandler<global::pdftron.PDF.Tools.ToolManager.StampDialogEventArgs> StampDialog {
				add {
					global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IStampDialogListener, global::pdftron.PDF.Tools.ToolManager.IStampDialogListenerImplementor>(
							ref weak_implementor___SetStampDialogListener,
							__CreateIStampDialogListenerImplementor,
							(v) => StampDialogListener = v,
							(v) => v.Handler += value);
				}
				// The stamp dialog listener is set to null when its implementor has no handlers
				// left.
				remove {
					global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IStampDialogListener, global::pdftron.PDF.Tools.ToolManager.IStampDialogListenerImplementor>(
							ref weak_implementor___SetStampDialogListener,
							global::pdftron.PDF.Tools.ToolManager.IStampDialogListenerImplementor.__IsEmpty,
							(v) => StampDialogListener = null,
							(v) => v.Handler -= value);
				}
			}

			/// <summary>
			/// Factory for the stamp dialog implementor, bound to this manager.
			/// </summary>
			global::pdftron.PDF.Tools.ToolManager.IStampDialogListenerImplementor __CreateIStampDialogListenerImplementor ()
			{
				return new global::pdftron.PDF.Tools.ToolManager.IStampDialogListenerImplementor (this);
			}
		}
	}
