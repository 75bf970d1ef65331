/*
 * Bridges three Java listener interfaces of ToolManager (annotation modification, annotation
 * selection and annotation toolbar) to .NET code. Each Invoker class wraps a Java object that
 * implements a listener, so managed code can call it through JNI. It keeps a global reference to
 * the object's runtime class and looks up each Java method ID on first use. Each Implementor class
 * is registered as a Java peer that receives callbacks from Java and raises a .NET delegate field
 * with a fixed sender and an EventArgs object built from the callback arguments. The static n_
 * methods are the entry points Java calls back into: they find the managed peer and forward to the
 * interface method. __IsEmpty reports whether an implementor still has any handler attached.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {

		// event
		public partial class AnnotationsRemovedEventArgs : EventArgs {
			/// <summary>
			/// Holds the map of removed annotations passed to OnAnnotationsRemoved, with a Java
			/// Integer value for each Annot key. The map is kept as given, not copied into a new
			/// collection here.
			/// </summary>
			public AnnotationsRemovedEventArgs (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
			{
				this.annots = annots;
			}

			public	global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> Annots {
				get { return annots; }
			}
		}

		// event
		public class AnnotationsRemovedOnPageEventArgs : EventArgs {
			/// <summary>
			/// Carries only the page number, so handlers of this event get no list of the
			/// annotations that were removed.
			/// </summary>
			public AnnotationsRemovedOnPageEventArgs (int pageNum)
			{
				this.pageNum = pageNum;
			}

			int pageNum;
			public int PageNum {
				get { return pageNum; }
			}
		}
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/tools/ToolManager_AnnotationModificationListenerImplementor")]
		sealed partial class IAnnotationModificationListenerImplementor : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener {
			/// <summary>
			/// Object passed as the sender argument to every handler this implementor raises; it is
			/// set once in the constructor.
			/// </summary>
			object sender;

			/// <summary>
			/// The base call starts creating the Java instance with the no-argument constructor
			/// signature and takes over the local reference. FinishCreateInstance then completes
			/// that creation once the managed peer exists, and only after that is sender stored.
			/// </summary>
			public IAnnotationModificationListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/tools/ToolManager_AnnotationModificationListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Each callback pairs a public delegate field with the interface method that raises
			/// it; a callback that arrives while its field is null is dropped without any effect.
			/// </summary>
			public	System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsCouldNotBeAddedEventArgs> AnnotationsCouldNotBeAddedHandler;
			public void AnnotationsCouldNotBeAdded (string errorMessage)
			{
				// Copying the field to a local first means a handler removed between the null
				// check and the call cannot cause a call through null.
				var __h = AnnotationsCouldNotBeAddedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.AnnotationsCouldNotBeAddedEventArgs (errorMessage));
			}

			public	System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsAddedEventArgs> OnAnnotationsAddedHandler;
			/// <summary>
			/// Forwards the annotation map unchanged inside a new AnnotationsAddedEventArgs, built
			/// anew for each callback.
			/// </summary>
			public void OnAnnotationsAdded (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
			{
				var __h = OnAnnotationsAddedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.AnnotationsAddedEventArgs (annots));
			}

			public	System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsModifiedEventArgs> OnAnnotationsModifiedHandler;
			/// <summary>
			/// The Bundle is passed through beside the map exactly as received, including when it
			/// is null.
			/// </summary>
			public void OnAnnotationsModified (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots, global::Android.OS.Bundle extra)
			{
				var __h = OnAnnotationsModifiedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.AnnotationsModifiedEventArgs (annots, extra));
			}

			public	System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsPreModifyEventArgs> OnAnnotationsPreModifyHandler;
			/// <summary>
			/// Same copy, null-check and raise pattern as the other callbacks, wrapping the map in
			/// AnnotationsPreModifyEventArgs.
			/// </summary>
			public void OnAnnotationsPreModify (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
			{
				var __h = OnAnnotationsPreModifyHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.AnnotationsPreModifyEventArgs (annots));
			}

			public	System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsPreRemoveEventArgs> OnAnnotationsPreRemoveHandler;
			/// <summary>
			/// Same pattern, wrapping the map in AnnotationsPreRemoveEventArgs before raising the
			/// handler.
			/// </summary>
			public void OnAnnotationsPreRemove (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
			{
				var __h = OnAnnotationsPreRemoveHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.AnnotationsPreRemoveEventArgs (annots));
			}

			public	System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsRemovedEventArgs> OnAnnotationsRemovedHandler;
			public void OnAnnotationsRemoved (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
			{
				var __h = OnAnnotationsRemovedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.AnnotationsRemovedEventArgs (annots));
			}

			public	System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsRemovedOnPageEventArgs> OnAnnotationsRemovedOnPageHandler;
			/// <summary>
			/// The page number goes straight into the event arguments; no range check is made on
			/// it.
			/// </summary>
			public void OnAnnotationsRemovedOnPage (int pageNum)
			{
				var __h = OnAnnotationsRemovedOnPageHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.AnnotationsRemovedOnPageEventArgs (pageNum));
			}

			/// <summary>
			/// Returns true only when all seven handler fields are null. With even one handler
			/// still set, the listener counts as in use.
			/// </summary>
			internal static bool __IsEmpty (global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor value)
			{
				return value.AnnotationsCouldNotBeAddedHandler == null && value.OnAnnotationsAddedHandler == null && value.OnAnnotationsModifiedHandler == null && value.OnAnnotationsPreModifyHandler == null && value.OnAnnotationsPreRemoveHandler == null && value.OnAnnotationsRemovedHandler == null && value.OnAnnotationsRemovedOnPageHandler == null;
			}
		}

		/// <summary>
		/// DoNotGenerateAcw=true maps this type onto the existing Java interface instead of
		/// creating a new Java class for it; the type only wraps Java objects that already
		/// implement the interface.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$AnnotationsSelectionListener", DoNotGenerateAcw=true)]
		internal class IAnnotationsSelectionListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListener {
			/// <summary>
			/// Peer metadata keyed by the Java interface name. Validate uses its class reference
			/// for the instance-of check, while method calls use the per-instance class_ref.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$AnnotationsSelectionListener", typeof (IAnnotationsSelectionListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class. The constructor creates it,
			/// Dispose releases it, and every GetMethodID lookup below uses it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed wrapper for a JNI handle, with the ownership rule given by
			/// transfer.
			/// </summary>
			public static global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, so a handle whose object does not implement
			/// the Java interface throws InvalidCastException before any peer is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.tools.ToolManager.AnnotationsSelectionListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference only if one is held, then zeroes it, so a second
			/// Dispose does not delete the same reference twice. The base dispose runs last.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference that is valid only in the current JNI
			/// frame. It is promoted to a global reference so later calls can use it, and the local
			/// one is freed right away.
			/// </summary>
			public IAnnotationsSelectionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

#pragma warning disable 0169
			/// <summary>
			/// Callback delegate cached in a static field and built on the first request, so all
			/// instances share one delegate.
			/// </summary>
			static Delegate cb_onAnnotationsSelectionChanged_Ljava_util_HashMap_;
			/// <summary>
			/// The _JniMarshal_PPL_V cast fixes the native shape as JNI env, this, one object
			/// reference and a void return, which matches the Java signature
			/// (Ljava/util/HashMap;)V.
			/// </summary>
			static Delegate GetOnAnnotationsSelectionChanged_Ljava_util_HashMap_Handler ()
			{
				if (cb_onAnnotationsSelectionChanged_Ljava_util_HashMap_ == null)
					cb_onAnnotationsSelectionChanged_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAnnotationsSelectionChanged_Ljava_util_HashMap_);
				return cb_onAnnotationsSelectionChanged_Ljava_util_HashMap_;
			}

			/// <summary>
			/// Called from Java: finds the managed peer and wraps the HashMap handle as a
			/// dictionary, without taking ownership of either handle. It then calls the interface
			/// method on that peer.
			/// </summary>
			static void n_OnAnnotationsSelectionChanged_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnAnnotationsSelectionChanged (p0);
			}

#pragma warning restore 0169
			/// <summary>
			/// Method ID cached per instance; IntPtr.Zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_onAnnotationsSelectionChanged_Ljava_util_HashMap_;
			/// <summary>
			/// Looks up onAnnotationsSelectionChanged by name and JNI signature on first use. It
			/// converts the dictionary to a new local JNI handle, passes it as the only argument in
			/// a stack-allocated array and calls the Java method.
			/// </summary>
			public unsafe void OnAnnotationsSelectionChanged (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> p0)
			{
				if (id_onAnnotationsSelectionChanged_Ljava_util_HashMap_ == IntPtr.Zero)
					id_onAnnotationsSelectionChanged_Ljava_util_HashMap_ = JNIEnv.GetMethodID (class_ref, "onAnnotationsSelectionChanged", "(Ljava/util/HashMap;)V");
				IntPtr native_p0 = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onAnnotationsSelectionChanged_Ljava_util_HashMap_, __args);
				// The local reference is freed only after the call returns; freeing it earlier
				// would hand Java a dead reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}

		}

		/// <summary>
		/// Event arguments for a selection change. The selected-annotation map is exposed under the
		/// name P0, the parameter name from the interface.
		/// </summary>
		public class AnnotationsSelectionEventArgs : EventArgs {
			public AnnotationsSelectionEventArgs (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> p0)
			{
				this.p0 = p0;
			}

			global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> p0;
			public global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> P0 {
				get { return p0; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/tools/ToolManager_AnnotationsSelectionListenerImplementor")]
		sealed partial class IAnnotationsSelectionListenerImplementor : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListener {
			/// <summary>
			/// Sender passed to Handler; it is set once in the constructor, after the Java instance
			/// has been created.
			/// </summary>
			object sender;

			public IAnnotationsSelectionListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/tools/ToolManager_AnnotationsSelectionListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// A single field is enough here because the selection interface has only one callback.
			/// </summary>
			public	System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsSelectionEventArgs> Handler;
			public void OnAnnotationsSelectionChanged (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> p0)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.AnnotationsSelectionEventArgs (p0));
			}

			/// <summary>
			/// True only when Handler is null, which is the only handler this implementor has.
			/// </summary>
			internal static bool __IsEmpty (global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Same wrapping scheme as the selection invoker, for the toolbar listener's five Java
		/// methods.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$AnnotationToolbarListener", DoNotGenerateAcw=true)]
		internal class IAnnotationToolbarListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener {
			/// <summary>
			/// Keyed by the toolbar listener's Java interface name; Validate checks incoming
			/// handles against this class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$AnnotationToolbarListener", typeof (IAnnotationToolbarListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Runtime class of the wrapped object, held as a global reference until Dispose; all
			/// five method-ID lookups use it.
			/// </summary>
			IntPtr class_ref;

			public static global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.tools.ToolManager.AnnotationToolbarListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IAnnotationToolbarListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

#pragma warning disable 0169
			/// <summary>
			/// Shared delegate for the annotationToolbarHeight callback. The _JniMarshal_PP_I shape
			/// used below is env and this, returning an int.
			/// </summary>
			static Delegate cb_annotationToolbarHeight;
			static Delegate GetAnnotationToolbarHeightHandler ()
			{
				if (cb_annotationToolbarHeight == null)
					cb_annotationToolbarHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_AnnotationToolbarHeight);
				return cb_annotationToolbarHeight;
			}

			/// <summary>
			/// The int from the managed implementation is returned to the Java caller as is.
			/// </summary>
			static int n_AnnotationToolbarHeight (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.AnnotationToolbarHeight ();
			}
#pragma warning restore 0169

			IntPtr id_annotationToolbarHeight;
			/// <summary>
			/// Takes no arguments, so no argument array is built; CallIntMethod returns the Java
			/// result directly.
			/// </summary>
			public int AnnotationToolbarHeight ()
			{
				if (id_annotationToolbarHeight == IntPtr.Zero)
					id_annotationToolbarHeight = JNIEnv.GetMethodID (class_ref, "annotationToolbarHeight", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_annotationToolbarHeight);
			}

#pragma warning disable 0169
			/// <summary>
			/// The _JniMarshal_PPLI_V shape used below is env, this, one object reference and one
			/// int, with a void return, matching (Lcom/pdftron/pdf/Annot;I)V.
			/// </summary>
			static Delegate cb_inkEditSelected_Lcom_pdftron_pdf_Annot_I;
			static Delegate GetInkEditSelected_Lcom_pdftron_pdf_Annot_IHandler ()
			{
				if (cb_inkEditSelected_Lcom_pdftron_pdf_Annot_I == null)
					cb_inkEditSelected_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_InkEditSelected_Lcom_pdftron_pdf_Annot_I);
				return cb_inkEditSelected_Lcom_pdftron_pdf_Annot_I;
			}

			/// <summary>
			/// The annotation handle is wrapped without taking ownership. The int is forwarded
			/// unchanged as p1.
			/// </summary>
			static void n_InkEditSelected_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int p1)
			{
				var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
				__this.InkEditSelected (annot, p1);
			}
#pragma warning restore 0169

			IntPtr id_inkEditSelected_Lcom_pdftron_pdf_Annot_I;
			/// <summary>
			/// A null annot is sent as IntPtr.Zero, which Java receives as null. Unlike the
			/// selection call, this method creates no local reference, so nothing needs to be freed
			/// afterward.
			/// </summary>
			public unsafe void InkEditSelected (global::pdftronprivate.PDF.Annot annot, int p1)
			{
				if (id_inkEditSelected_Lcom_pdftron_pdf_Annot_I == IntPtr.Zero)
					id_inkEditSelected_Lcom_pdftron_pdf_Annot_I = JNIEnv.GetMethodID (class_ref, "inkEditSelected", "(Lcom/pdftron/pdf/Annot;I)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (annot == null ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_inkEditSelected_Lcom_pdftron_pdf_Annot_I, __args);
			}

#pragma warning disable 0169
			static Delegate cb_openAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			static Delegate GetOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
			{
				if (cb_openAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
					cb_openAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
				return cb_openAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			}

			/// <summary>
			/// Wraps the Java ToolMode handle in its managed peer before calling
			/// OpenAnnotationToolbar.
			/// </summary>
			static void n_OpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mode)
			{
				var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var mode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_mode, JniHandleOwnership.DoNotTransfer);
				__this.OpenAnnotationToolbar (mode);
			}
#pragma warning restore 0169

			IntPtr id_openAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			/// <summary>
			/// A null mode becomes a Java null. The method ID is looked up once by the ToolMode
			/// signature and then reused.
			/// </summary>
			public unsafe void OpenAnnotationToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode mode)
			{
				if (id_openAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == IntPtr.Zero)
					id_openAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNIEnv.GetMethodID (class_ref, "openAnnotationToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (mode == null ? IntPtr.Zero : ((global::Java.Lang.Object) mode).Handle);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_openAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_, __args);
			}

#pragma warning disable 0169
			static Delegate cb_openEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			static Delegate GetOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
			{
				if (cb_openEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
					cb_openEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
				return cb_openEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			}

			static void n_OpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mode)
			{
				var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var mode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_mode, JniHandleOwnership.DoNotTransfer);
				__this.OpenEditToolbar (mode);
			}
#pragma warning restore 0169

			IntPtr id_openEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			/// <summary>
			/// Same steps as OpenAnnotationToolbar, but it calls the Java method openEditToolbar.
			/// </summary>
			public unsafe void OpenEditToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode mode)
			{
				if (id_openEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == IntPtr.Zero)
					id_openEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNIEnv.GetMethodID (class_ref, "openEditToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (mode == null ? IntPtr.Zero : ((global::Java.Lang.Object) mode).Handle);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_openEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_, __args);
			}

#pragma warning disable 0169
			static Delegate cb_toolbarHeight;
			static Delegate GetToolbarHeightHandler ()
			{
				if (cb_toolbarHeight == null)
					cb_toolbarHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ToolbarHeight);
				return cb_toolbarHeight;
			}

			static int n_ToolbarHeight (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ToolbarHeight ();
			}
#pragma warning restore 0169

			IntPtr id_toolbarHeight;
			/// <summary>
			/// Same shape as AnnotationToolbarHeight, but it calls toolbarHeight.
			/// </summary>
			public int ToolbarHeight ()
			{
				if (id_toolbarHeight == IntPtr.Zero)
					id_toolbarHeight = JNIEnv.GetMethodID (class_ref, "toolbarHeight", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_toolbarHeight);
			}

		}

		/// <summary>
		/// Passes the annotation and the int argument of inkEditSelected on to handlers unchanged.
		/// </summary>
		public class InkEditSelectedEventArgs : EventArgs {
			public InkEditSelectedEventArgs (global::pdftronprivate.PDF.Annot annot, int p1)
			{
				this.annot = annot;
				this.p1 = p1;
			}

			global::pdftronprivate.PDF.Annot annot;
			public global::pdftronprivate.PDF.Annot Annot {
				get { return annot; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Holds the ToolMode of an openAnnotationToolbar callback. It is kept as its own type,
		/// separate from OpenEditToolbarEventArgs, so each event has its own argument class.
		/// </summary>
		public class OpenAnnotationToolbarEventArgs : EventArgs {
			public OpenAnnotationToolbarEventArgs (global::pdftron.PDF.Tools.ToolManager.ToolMode mode)
			{
				this.mode = mode;
			}

			global::pdftron.PDF.Tools.ToolManager.ToolMode mode;
			public global::pdftron.PDF.Tools.ToolManager.ToolMode Mode {
				get { return mode; }
			}
		}

		/// <summary>
		/// Holds the ToolMode of an openEditToolbar callback.
		/// </summary>
		public class OpenEditToolbarEventArgs : EventArgs {
			public OpenEditToolbarEventArgs (global::pdftron.PDF.Tools.ToolManager.ToolMode mode)
			{
				this.mode = mode;
			}

			global::pdftron.PDF.Tools.ToolManager.ToolMode mode;
			public global::pdftron.PDF.Tools.ToolManager.ToolMode Mode {
				get { return mode; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/tools/ToolManager_AnnotationToolbarListenerImplementor")]
		sealed partial class IAnnotationToolbarListenerImplementor : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener {
			/// <summary>
			/// Sender for the InkEditSelected, OpenAnnotationToolbar and OpenEditToolbar handlers.
			/// The two height callbacks take no sender.
			/// </summary>
			object sender;

			public IAnnotationToolbarListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/tools/ToolManager_AnnotationToolbarListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// The height callbacks use their own delegate types instead of EventHandler because
			/// Java expects an int back.
			/// </summary>
			public	global::pdftron.PDF.Tools.ToolManager.AnnotationToolbarAnnotationToolbarHeightHandler AnnotationToolbarHeightHandler;
			public int AnnotationToolbarHeight ()
			{
				var __h = AnnotationToolbarHeightHandler;
				// With no handler attached, the result is default(int), which is 0, so the Java
				// caller sees a height of 0.
				return __h != null ? __h () : default (int);
			}

			public	System.EventHandler<global::pdftron.PDF.Tools.ToolManager.InkEditSelectedEventArgs> InkEditSelectedHandler;
			/// <summary>
			/// Raises InkEditSelectedHandler with the annotation and the int, or does nothing if no
			/// handler is set.
			/// </summary>
			public void InkEditSelected (global::pdftronprivate.PDF.Annot annot, int p1)
			{
				var __h = InkEditSelectedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.InkEditSelectedEventArgs (annot, p1));
			}

			public	System.EventHandler<global::pdftron.PDF.Tools.ToolManager.OpenAnnotationToolbarEventArgs> OpenAnnotationToolbarHandler;
			/// <summary>
			/// Wraps the mode in OpenAnnotationToolbarEventArgs and raises the handler only if one
			/// is set.
			/// </summary>
			public void OpenAnnotationToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode mode)
			{
				var __h = OpenAnnotationToolbarHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.OpenAnnotationToolbarEventArgs (mode));
			}

			public	System.EventHandler<global::pdftron.PDF.Tools.ToolManager.OpenEditToolbarEventArgs> OpenEditToolbarHandler;
			/// <summary>
			/// Wraps the mode in OpenEditToolbarEventArgs and raises the handler only if one is
			/// set.
			/// </summary>
			public void OpenEditToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode mode)
			{
				var __h = OpenEditToolbarHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.OpenEditToolbarEventArgs (mode));
			}

			public	global::pdftron.PDF.Tools.ToolManager.AnnotationToolbarToolbarHeightHandler ToolbarHeightHandler;
			/// <summary>
			/// As with AnnotationToolbarHeight, this returns 0 when no handler is attached.
			/// </summary>
			public int ToolbarHeight ()
			{
				var __h = ToolbarHeightHandler;
				return __h != null ? __h () : default (int);
			}

			/// <summary>
			/// True only when all five handler fields, including both height handlers, are null.
			/// </summary>
			internal static bool __IsEmpty (global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListenerImplementor value)
			{
				return value.AnnotationToolbarHeightHandler == null && value.InkEditSelectedHandler == null && value.OpenAnnotationToolbarHandler == null && value.OpenEditToolbarHandler == null && value.ToolbarHeightHandler == null;
			}
		}
	}
}
