/*
 * Bridges two Java listener interfaces of the tool manager to .NET in both directions. The invoker
 * classes wrap a Java object that implements a listener. A managed call looks up the Java method
 * ID once, turns its arguments into JNI references, calls through JNIEnv and then frees the
 * temporary local references. The static n_ methods handle the reverse path: Java calls into a
 * managed listener after its handle and arguments are turned into managed objects. The implementor
 * class is a Java-visible object that turns each listener callback into a .NET event, raised with
 * the stored sender and new EventArgs, and NewFileSelectedFromToolEventArgs alone carries a
 * writable Handled flag back to Java as the callback result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']"
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager
	{

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='AdvancedAnnotationListener']"
		internal partial class IAdvancedAnnotationListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener
		{
			/// <summary>
			/// Binds this invoker to the Java listener interface by class name, so the JNI runtime
			/// can resolve the peer type and its members from that class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener", typeof (global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerInvoker));

#pragma warning disable 0169
			/// <summary>
			/// Entry point when Java calls newFileSelectedFromTool. It finds the managed listener
			/// behind the Java handle without taking ownership, converts the Java string and hands
			/// the listener's boolean straight back to Java.
			/// </summary>
			static bool n_NewFileSelectedFromTool_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// DoNotTransfer leaves the string reference owned by the Java caller, so nothing
				// here deletes it.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.NewFileSelectedFromTool (p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the wrapped Java listener from managed code; the returned bool is whatever the
			/// Java implementation returns.
			/// </summary>
			public unsafe bool NewFileSelectedFromTool (string? p0)
			{
				// The method ID is looked up against class_ref only while the cached ID is still
				// zero, so the lookup runs on the first call and later calls reuse it.
				if (id_newFileSelectedFromTool_Ljava_lang_String_ == IntPtr.Zero)
					id_newFileSelectedFromTool_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "newFileSelectedFromTool", "(Ljava/lang/String;)Z");
				// The Java copy of the string is a local reference, placed in a one-slot
				// stack-allocated argument array for the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				var __rsp = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_newFileSelectedFromTool_Ljava_lang_String_, __args);
				// The local string reference is released right after the call, so repeated calls
				// do not pile up local references in the current JNI frame.
				JNIEnv.DeleteLocalRef (native_p0);
				return __rsp;
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.AttachFileSelectedEventArgs']"
		public class AttachFileSelectedEventArgs : global::System.EventArgs
		{
			

			/// <summary>
			/// The point passed to AttachFileSelected. It is read-only and set once by the
			/// constructor.
			/// </summary>
			public global::Android.Graphics.PointF TargetPoint {
				get {
					return this.targetPoint;
				}
			}
			global::Android.Graphics.PointF targetPoint;


			public AttachFileSelectedEventArgs (global::Android.Graphics.PointF targetPoint)
			{
				this.targetPoint = targetPoint;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.FileAttachmentSelectedEventArgs']"
		public class FileAttachmentSelectedEventArgs : global::System.EventArgs
		{
			

			/// <summary>
			/// The annotation passed to FileAttachmentSelected, exposed unchanged.
			/// </summary>
			public global::pdftronprivate.PDF.Annots.FileAttachment Attachment {
				get {
					return this.attachment;
				}
			}
			global::pdftronprivate.PDF.Annots.FileAttachment attachment;


			public FileAttachmentSelectedEventArgs (global::pdftronprivate.PDF.Annots.FileAttachment attachment)
			{
				this.attachment = attachment;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.FileCreatedEventArgs']"
		public class FileCreatedEventArgs : global::System.EventArgs
		{
			

			/// <summary>
			/// P0 and P1 mirror the two FileCreated arguments in call order, and both are fixed at
			/// construction.
			/// </summary>
			public string P0 {
				get {
					return this.p0;
				}
			}
			string p0;

			public global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction P1 {
				get {
					return this.p1;
				}
			}
			global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction p1;


			public FileCreatedEventArgs (string p0, global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.ImageSignatureSelectedEventArgs']"
		public class ImageSignatureSelectedEventArgs : global::System.EventArgs
		{
			

			/// <summary>
			/// P0, P1 and P2 carry the three ImageSignatureSelected arguments in call order. P2 is
			/// a Java Long wrapper, a reference type, so it can be null where the int P1 cannot.
			/// </summary>
			public global::Android.Graphics.PointF P0 {
				get {
					return this.p0;
				}
			}
			global::Android.Graphics.PointF p0;

			public int P1 {
				get {
					return this.p1;
				}
			}
			int p1;

			public global::Java.Lang.Long P2 {
				get {
					return this.p2;
				}
			}
			global::Java.Lang.Long p2;


			public ImageSignatureSelectedEventArgs (global::Android.Graphics.PointF p0, int p1, global::Java.Lang.Long p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.ImageStamperSelectedEventArgs']"
		public class ImageStamperSelectedEventArgs : global::System.EventArgs
		{
			

			/// <summary>
			/// The point passed to ImageStamperSelected, fixed at construction.
			/// </summary>
			public global::Android.Graphics.PointF TargetPoint {
				get {
					return this.targetPoint;
				}
			}
			global::Android.Graphics.PointF targetPoint;


			public ImageStamperSelectedEventArgs (global::Android.Graphics.PointF targetPoint)
			{
				this.targetPoint = targetPoint;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.NewFileSelectedFromToolEventArgs']"
		public class NewFileSelectedFromToolEventArgs : global::System.EventArgs
		{
			/// <summary>
			/// Backing flag for Handled. Unlike the other EventArgs in this file it is writable, so
			/// a handler can report a result back.
			/// </summary>
			bool handled;

			public bool Handled {
				get {
					return handled;
				}
				set {
					handled = value;
				}
			}

			public string P0 {
				get {
					return this.p0;
				}
			}
			string p0;


			/// <summary>
			/// The implementor always builds this with handled set to true, so a handler that never
			/// touches Handled answers true.
			/// </summary>
			public NewFileSelectedFromToolEventArgs (bool handled, string p0)
			{
				this.handled = handled;
				this.p0 = p0;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='AdvancedAnnotationListener']"
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/tools/ToolManager_AdvancedAnnotationListenerImplementor")]
		internal sealed class IAdvancedAnnotationListenerImplementor : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener
		{

			/// <summary>
			/// The object passed as the sender argument of every handler this implementor raises;
			/// it is fixed at construction.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java peer through its no-argument constructor, signature ()V, and
			/// TransferLocalRef hands the returned local reference to this object. Java can only
			/// call the listener methods below once this constructor has run.
			/// </summary>
			public IAdvancedAnnotationListenerImplementor (object sender) :
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/tools/ToolManager_AdvancedAnnotationListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Finishes the Java-side construction only after the base constructor has bound
				// the handle.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			#pragma warning disable 0649

			/// <summary>
			/// Each handler field backs one listener callback. A null field means that callback
			/// does nothing, except NewFileSelectedFromTool, which then answers false.
			/// </summary>
			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AttachFileSelectedEventArgs> AttachFileSelectedHandler;

			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.FileAttachmentSelectedEventArgs> FileAttachmentSelectedHandler;

			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.FileCreatedEventArgs> FileCreatedHandler;

			public global::System.EventHandler FreeTextInlineEditingStartedHandler;

			public global::System.EventHandler FreehandStylusUsedFirstTimeHandler;

			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.ImageSignatureSelectedEventArgs> ImageSignatureSelectedHandler;

			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.ImageStamperSelectedEventArgs> ImageStamperSelectedHandler;

			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.NewFileSelectedFromToolEventArgs> NewFileSelectedFromToolHandler;

			#pragma warning restore 0649

			/// <summary>
			/// Runs when Java calls attachFileSelected and wraps the point in new EventArgs for the
			/// handler.
			/// </summary>
			public void AttachFileSelected (global::Android.Graphics.PointF targetPoint)
			{
				// The field is copied to a local first, so a handler removed between the null
				// check and the call cannot cause a null invocation.
				var __h = AttachFileSelectedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.AttachFileSelectedEventArgs (targetPoint));
			}

			public void FileAttachmentSelected (global::pdftronprivate.PDF.Annots.FileAttachment attachment)
			{
				var __h = FileAttachmentSelectedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.FileAttachmentSelectedEventArgs (attachment));
			}

			public void FileCreated (string p0, global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction p1)
			{
				var __h = FileCreatedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.FileCreatedEventArgs (p0, p1));
			}

			public void FreeTextInlineEditingStarted ()
			{
				var __h = FreeTextInlineEditingStartedHandler;
				if (__h != null)
					__h (sender, new global::System.EventArgs ());
			}

			public void FreehandStylusUsedFirstTime ()
			{
				var __h = FreehandStylusUsedFirstTimeHandler;
				if (__h != null)
					__h (sender, new global::System.EventArgs ());
			}

			public void ImageSignatureSelected (global::Android.Graphics.PointF p0, int p1, global::Java.Lang.Long p2)
			{
				var __h = ImageSignatureSelectedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.ImageSignatureSelectedEventArgs (p0, p1, p2));
			}

			public void ImageStamperSelected (global::Android.Graphics.PointF targetPoint)
			{
				var __h = ImageStamperSelectedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.ImageStamperSelectedEventArgs (targetPoint));
			}

			/// <summary>
			/// The only callback here with a result: the answer Java receives comes from the
			/// Handled flag after the handlers run.
			/// </summary>
			public bool NewFileSelectedFromTool (string p0)
			{
				global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.NewFileSelectedFromToolEventArgs> __h = NewFileSelectedFromToolHandler;
				// With no subscriber, the file selection is reported as not handled.
				if (__h == null)
					return false;

				// All handlers in a multicast delegate share this one instance, so the result is
				// whatever value Handled holds after the last handler runs. For example, if the
				// first handler sets false and the second sets true, Java receives true.
				var __e = new global::pdftron.PDF.Tools.ToolManager.NewFileSelectedFromToolEventArgs (true, p0);
				__h (sender, __e);
				return __e.Handled;
			}

			/// <summary>
			/// True only when all eight handler fields are null, which lets a caller tell that this
			/// implementor no longer forwards anything.
			/// </summary>
			internal static bool __IsEmpty (global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor value)
			{
				return
					(value.AttachFileSelectedHandler == null) &&
					(value.FileAttachmentSelectedHandler == null) &&
					(value.FileCreatedHandler == null) &&
					(value.FreeTextInlineEditingStartedHandler == null) &&
					(value.FreehandStylusUsedFirstTimeHandler == null) &&
					(value.ImageSignatureSelectedHandler == null) &&
					(value.ImageStamperSelectedHandler == null) &&
					(value.NewFileSelectedFromToolHandler == null);
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='AnnotationModificationListener']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$AnnotationModificationListener", DoNotGenerateAcw=true)]
		internal class IAnnotationModificationListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener
		{
			/// <summary>
			/// Peer metadata for the AnnotationModificationListener Java interface. java_class_ref
			/// below reads the interface class from it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$AnnotationModificationListener", typeof (global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerInvoker));

			/// <summary>
			/// Handle of the interface class itself, used by Validate. It differs from class_ref,
			/// which is the concrete class of the wrapped object.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports class_ref, the runtime class captured in the constructor, as this wrapper's
			/// threshold class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The managed type reported here is the invoker type registered in _members.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class. Every method ID below is
			/// resolved against it, and Dispose deletes it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Hides the base GetObject so that a handle can be resolved to this interface type
			/// directly.
			/// </summary>
			public static new global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as the base-constructor argument. A handle whose object does not implement the
			/// Java interface is rejected with InvalidCastException before any wrapper state is set
			/// up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.tools.ToolManager.AnnotationModificationListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference first and then lets the base class dispose the
			/// object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroing the field makes a second Dispose skip the delete instead of freeing the
				// same global reference twice.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Wraps an existing Java object. The transfer mode decides whether this wrapper takes
			/// ownership of the passed handle.
			/// </summary>
			public IAnnotationModificationListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that becomes invalid when the current
				// JNI frame ends. It is promoted to a global reference, and the local one is
				// deleted right away.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached in a static field, so the native callback is wrapped only once and the
			/// wrapper stays referenced for as long as the type is loaded.
			/// </summary>
			static Delegate cb_annotationsCouldNotBeAdded_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Creates the wrapper delegate on the first request and returns the same instance on
			/// every later one.
			/// </summary>
			static Delegate GetAnnotationsCouldNotBeAdded_Ljava_lang_String_Handler ()
			{
				if (cb_annotationsCouldNotBeAdded_Ljava_lang_String_ == null)
					cb_annotationsCouldNotBeAdded_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AnnotationsCouldNotBeAdded_Ljava_lang_String_);
				return cb_annotationsCouldNotBeAdded_Ljava_lang_String_;
			}

			/// <summary>
			/// Entry point when Java calls annotationsCouldNotBeAdded. It finds the managed
			/// listener for the Java handle, converts the message string and forwards it, and
			/// nothing is returned to Java.
			/// </summary>
			static void n_AnnotationsCouldNotBeAdded_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_errorMessage)
			{
				global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? errorMessage = JNIEnv.GetString (native_errorMessage, JniHandleOwnership.DoNotTransfer);
				__this.AnnotationsCouldNotBeAdded (errorMessage);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache for the method ID; zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_annotationsCouldNotBeAdded_Ljava_lang_String_;
			/// <summary>
			/// Forwards the message to the Java listener. A Java string is created for the call,
			/// and that local reference is deleted afterwards.
			/// </summary>
			public unsafe void AnnotationsCouldNotBeAdded (string? errorMessage)
			{
				if (id_annotationsCouldNotBeAdded_Ljava_lang_String_ == IntPtr.Zero)
					id_annotationsCouldNotBeAdded_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "annotationsCouldNotBeAdded", "(Ljava/lang/String;)V");
				IntPtr native_errorMessage = JNIEnv.NewString (errorMessage);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_errorMessage);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_annotationsCouldNotBeAdded_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_errorMessage);
			}

			static Delegate cb_onAnnotationsAdded_Ljava_util_Map_;
#pragma warning disable 0169
			static Delegate GetOnAnnotationsAdded_Ljava_util_Map_Handler ()
			{
				if (cb_onAnnotationsAdded_Ljava_util_Map_ == null)
					cb_onAnnotationsAdded_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnnotationsAdded_Ljava_util_Map_);
				return cb_onAnnotationsAdded_Ljava_util_Map_;
			}

			/// <summary>
			/// Entry point when Java calls onAnnotationsAdded. The Java Map handle is wrapped as a
			/// managed dictionary with DoNotTransfer, so the map reference stays with the Java
			/// caller.
			/// </summary>
			static void n_OnAnnotationsAdded_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
			{
				global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
				__this.OnAnnotationsAdded (annots!);
			}
#pragma warning restore 0169

			IntPtr id_onAnnotationsAdded_Ljava_util_Map_;
			/// <summary>
			/// Turns the managed dictionary into a local Java Map handle for the call and deletes
			/// that handle once the Java method returns.
			/// </summary>
			public unsafe void OnAnnotationsAdded (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots)
			{
				if (id_onAnnotationsAdded_Ljava_util_Map_ == IntPtr.Zero)
					id_onAnnotationsAdded_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onAnnotationsAdded", "(Ljava/util/Map;)V");
				IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_annots);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onAnnotationsAdded_Ljava_util_Map_, __args);
				JNIEnv.DeleteLocalRef (native_annots);
			}

			static Delegate cb_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_;
#pragma warning disable 0169
			static Delegate GetOnAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_Handler ()
			{
				if (cb_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_ == null)
					cb_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_);
				return cb_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_;
			}

			/// <summary>
			/// Works like the added callback, but it also resolves the Bundle handle to its managed
			/// wrapper before forwarding both arguments.
			/// </summary>
			static void n_OnAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots, IntPtr native_extra)
			{
				global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? extra = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_extra, JniHandleOwnership.DoNotTransfer);
				__this.OnAnnotationsModified (annots!, extra!);
			}
#pragma warning restore 0169

			IntPtr id_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_;
			/// <summary>
			/// The Map becomes a local reference that is deleted after the call. The Bundle goes in
			/// through its existing handle as the second argument, matching the
			/// (Ljava/util/Map;Landroid/os/Bundle;)V signature, so no reference is created or
			/// deleted for it.
			/// </summary>
			public unsafe void OnAnnotationsModified (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots, global::Android.OS.Bundle? extra)
			{
				if (id_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_ == IntPtr.Zero)
					id_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onAnnotationsModified", "(Ljava/util/Map;Landroid/os/Bundle;)V");
				IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_annots);
				__args [1] = new JValue (extra);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_, __args);
				JNIEnv.DeleteLocalRef (native_annots);
			}

			static Delegate cb_onAnnotationsPreModify_Ljava_util_Map_;
#pragma warning disable 0169
			static Delegate GetOnAnnotationsPreModify_Ljava_util_Map_Handler ()
			{
				if (cb_onAnnotationsPreModify_Ljava_util_Map_ == null)
					cb_onAnnotationsPreModify_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnnotationsPreModify_Ljava_util_Map_);
				return cb_onAnnotationsPreModify_Ljava_util_Map_;
			}

			/// <summary>
			/// Java entry for onAnnotationsPreModify, with the same handle and Map conversion as
			/// the added callback.
			/// </summary>
			static void n_OnAnnotationsPreModify_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
			{
				global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
				__this.OnAnnotationsPreModify (annots!);
			}
#pragma warning restore 0169

			IntPtr id_onAnnotationsPreModify_Ljava_util_Map_;
			/// <summary>
			/// Uses the same Map marshalling as OnAnnotationsAdded but targets the Java
			/// onAnnotationsPreModify method.
			/// </summary>
			public unsafe void OnAnnotationsPreModify (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots)
			{
				if (id_onAnnotationsPreModify_Ljava_util_Map_ == IntPtr.Zero)
					id_onAnnotationsPreModify_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onAnnotationsPreModify", "(Ljava/util/Map;)V");
				IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_annots);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onAnnotationsPreModify_Ljava_util_Map_, __args);
				JNIEnv.DeleteLocalRef (native_annots);
			}

			static Delegate cb_onAnnotationsPreRemove_Ljava_util_Map_;
#pragma warning disable 0169
			static Delegate GetOnAnnotationsPreRemove_Ljava_util_Map_Handler ()
			{
				if (cb_onAnnotationsPreRemove_Ljava_util_Map_ == null)
					cb_onAnnotationsPreRemove_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnnotationsPreRemove_Ljava_util_Map_);
				return cb_onAnnotationsPreRemove_Ljava_util_Map_;
			}

			/// <summary>
			/// Java entry for onAnnotationsPreRemove. The Map reference stays owned by the Java
			/// caller.
			/// </summary>
			static void n_OnAnnotationsPreRemove_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
			{
				global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
				__this.OnAnnotationsPreRemove (annots!);
			}
#pragma warning restore 0169

			IntPtr id_onAnnotationsPreRemove_Ljava_util_Map_;
			/// <summary>
			/// Uses the same Map marshalling as OnAnnotationsAdded but targets the Java
			/// onAnnotationsPreRemove method.
			/// </summary>
			public unsafe void OnAnnotationsPreRemove (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots)
			{
				if (id_onAnnotationsPreRemove_Ljava_util_Map_ == IntPtr.Zero)
					id_onAnnotationsPreRemove_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onAnnotationsPreRemove", "(Ljava/util/Map;)V");
				IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_annots);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onAnnotationsPreRemove_Ljava_util_Map_, __args);
				JNIEnv.DeleteLocalRef (native_annots);
			}

			static Delegate cb_onAnnotationsRemoved_Ljava_util_Map_;
#pragma warning disable 0169
			static Delegate GetOnAnnotationsRemoved_Ljava_util_Map_Handler ()
			{
				if (cb_onAnnotationsRemoved_Ljava_util_Map_ == null)
					cb_onAnnotationsRemoved_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnnotationsRemoved_Ljava_util_Map_);
				return cb_onAnnotationsRemoved_Ljava_util_Map_;
			}

			/// <summary>
			/// Java entry for onAnnotationsRemoved, with the same handle and Map conversion as the
			/// other Map callbacks.
			/// </summary>
			static void n_OnAnnotationsRemoved_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
			{
				global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
				__this.OnAnnotationsRemoved (annots!);
			}
#pragma warning restore 0169

			IntPtr id_onAnnotationsRemoved_Ljava_util_Map_;
			/// <summary>
			/// Uses the same Map marshalling as OnAnnotationsAdded but targets the Java
			/// onAnnotationsRemoved method.
			/// </summary>
			public unsafe void OnAnnotationsRemoved (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots)
			{
				if (id_onAnnotationsRemoved_Ljava_util_Map_ == IntPtr.Zero)
					id_onAnnotationsRemoved_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onAnnotationsRemoved", "(Ljava/util/Map;)V");
				IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_annots);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onAnnotationsRemoved_Ljava_util_Map_, __args);
				JNIEnv.DeleteLocalRef (native_annots);
			}

			static Delegate cb_onAnnotationsRemovedOnPage_I;
#pragma warning disable 0169
			static Delegate GetOnAnnotationsRemovedOnPage_IHandler ()
			{
				if (cb_onAnnotationsRemovedOnPage_I == null)
					cb_onAnnotationsRemovedOnPage_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnAnnotationsRemovedOnPage_I);
				return cb_onAnnotationsRemovedOnPage_I;
			}

			/// <summary>
			/// The page number arrives as a plain int, so only the listener lookup is needed before
			/// forwarding it.
			/// </summary>
			static void n_OnAnnotationsRemovedOnPage_I (IntPtr jnienv, IntPtr native__this, int pageNum)
			{
				global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnAnnotationsRemovedOnPage (pageNum);
			}
#pragma warning restore 0169

			IntPtr id_onAnnotationsRemovedOnPage_I;
			/// <summary>
			/// An int argument needs no JNI reference, so unlike the Map-based calls there is
			/// nothing to delete afterwards.
			/// </summary>
			public unsafe void OnAnnotationsRemovedOnPage (int pageNum)
			{
				if (id_onAnnotationsRemovedOnPage_I == IntPtr.Zero)
					id_onAnnotationsRemovedOnPage_I = JNIEnv.GetMethodID (class_ref, "onAnnotationsRemovedOnPage", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (pageNum);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onAnnotationsRemovedOnPage_I, __args);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.AnnotationsCouldNotBeAddedEventArgs']"
		public class AnnotationsCouldNotBeAddedEventArgs : global::System.EventArgs
		{
			

			/// <summary>
			/// The message passed to annotationsCouldNotBeAdded, held unchanged.
			/// </summary>
			public string ErrorMessage {
				get {
					return this.errorMessage;
				}
			}
			string errorMessage;


			public AnnotationsCouldNotBeAddedEventArgs (string errorMessage)
			{
				this.errorMessage = errorMessage;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.AnnotationsAddedEventArgs']"
		public class AnnotationsAddedEventArgs : global::System.EventArgs
		{
			

			/// <summary>
			/// The dictionary from the added callback. Its keys are annotations and its values are
			/// nullable Java Integer objects.
			/// </summary>
			public global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> Annots {
				get {
					return this.annots;
				}
			}
			global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots;


			public AnnotationsAddedEventArgs (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots)
			{
				this.annots = annots;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.AnnotationsModifiedEventArgs']"
		public class AnnotationsModifiedEventArgs : global::System.EventArgs
		{
			

			public global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> Annots {
				get {
					return this.annots;
				}
			}
			global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots;

			/// <summary>
			/// The Bundle passed with the modified callback. The property is typed as nullable.
			/// </summary>
			public global::Android.OS.Bundle? Extra {
				get {
					return this.extra;
				}
			}
			global::Android.OS.Bundle? extra;


			public AnnotationsModifiedEventArgs (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots, global::Android.OS.Bundle? extra)
			{
				this.annots = annots;
				this.extra = extra;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.AnnotationsPreModifyEventArgs']"
		public class AnnotationsPreModifyEventArgs : global::System.EventArgs
		{
			

			/// <summary>
			/// The dictionary given to the pre-modify callback, fixed at construction.
			/// </summary>
			public global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> Annots {
				get {
					return this.annots;
				}
			}
			global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots;


			public AnnotationsPreModifyEventArgs (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots)
			{
				this.annots = annots;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.AnnotationsPreRemoveEventArgs']"
		public class AnnotationsPreRemoveEventArgs : global::System.EventArgs
		{
			

			/// <summary>
			/// The dictionary given to the pre-remove callback, fixed at construction.
			/// </summary>
			public global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> Annots {
				get {
					return this.annots;
				}
			}
			global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots;


			public AnnotationsPreRemoveEventArgs (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots)
			{
				this.annots = annots;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager.AnnotationsRemovedEventArgs']"
		public partial class AnnotationsRemovedEventArgs : global::System.EventArgs
		{
			

			/// <summary>
			/// The annotation dictionary held by these event arguments, with the same key and value
			/// types as the other annotation EventArgs.
			/// </summary>
			global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer?> annots;
		}
	}
}
