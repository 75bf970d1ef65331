/*
 * Exposes a Java annotation clipboard helper to managed code through JNI. Static wrappers copy one
 * annotation or a list of them from a viewer, paste what was copied onto a page at a point, clear
 * the clipboard, and report whether anything is copied. Each wrapper packs its arguments into a
 * stack-allocated JNI argument array, calls the Java static method by its name and signature
 * through the shared peer-member table, and keeps the managed arguments alive until the call
 * returns. Completion is reported through the listener interface. The Invoker lets managed code
 * call a Java-side listener, and the Implementor is a Java-visible object that turns the Java
 * callback into a managed event carrying the string result.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools.Utils
{
    /// <summary>
    /// Java wrapper for com.pdftron.pdf.utils.AnnotationClipboardHelper
    /// </summary>
    [global::Android.Runtime.Register ("com/pdftron/pdf/utils/AnnotationClipboardHelper", DoNotGenerateAcw=true)]
    public class AnnotationClipboardHelper : global::Java.Lang.Object {
    /// <summary>
    /// Java wrapper interface for com.pdftron.pdf.utils.AnnotationClipboardHelper.OnClipboardTaskListener
    /// </summary>
	[global::Android.Runtime.Register("com/pdftron/pdf/utils/AnnotationClipboardHelper$OnClipboardTaskListener", "", "pdftron.PDF.Tools.Utils.AnnotationClipboardHelper/IOnClipboardTaskListenerInvoker")]
	public interface IOnClipboardTaskListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, IJavaPeerable {
		/// <summary>
		/// The Register attribute binds this member to the Java method name and its signature (one
		/// String argument, void return), and names the static handler getter on the Invoker that
		/// the runtime uses to route Java calls to a managed implementation.
		/// </summary>
		[global::Android.Runtime.Register ("onnClipboardTaskDone", "(Ljava/lang/String;)V", "GetOnnClipboardTaskDone_Ljava_lang_String_Handler:pdftron.PDF.Tools.Utils.AnnotationClipboardHelper/IOnClipboardTaskListenerInvoker, PDFViewCtrlTools")]
		void OnnClipboardTaskDone (string p0);
	}

	/// <summary>
	/// Java wrapper interface for com.pdftron.pdf.utils.AnnotationClipboardHelper.OnClipboardTaskListener
	/// </summary>
	[global::Android.Runtime.Register ("com/pdftron/pdf/utils/AnnotationClipboardHelper$OnClipboardTaskListener", DoNotGenerateAcw=true)]
	internal class IOnClipboardTaskListenerInvoker : global::Java.Lang.Object, IOnClipboardTaskListener {

		/// <summary>
		/// Peer-member table keyed by the Java interface name; java_class_ref reads the interface
		/// class handle from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/utils/AnnotationClipboardHelper$OnClipboardTaskListener", typeof (IOnClipboardTaskListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {return _members;}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object, so it is per instance,
		/// unlike java_class_ref, which is the interface class. It is created in the constructor
		/// and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		public static IOnClipboardTaskListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IOnClipboardTaskListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle. A Java object that does not implement
		/// the listener interface is rejected with an InvalidCastException naming its actual Java
		/// class, rather than producing a wrapper whose calls would fail later.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) {
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
									       JNIEnv.GetClassNameFromInstance (handle),
									       "com.pdftron.pdf.utils.AnnotationClipboardHelper.OnClipboardTaskListener"));
			}
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global class reference is deleted only while it is set, and zeroing it
			// afterwards makes a second Dispose skip the delete.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnClipboardTaskListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is promoted to a global one so it
			// outlives the current JNI frame. The local reference is then freed at once so it does
			// not occupy the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onnClipboardTaskDone_Ljava_lang_String_;
		/// <summary>
		/// Creates one delegate on first use and caches it in a static field shared by all
		/// instances. The runtime calls this getter, named in the Register attribute on the
		/// interface member, when it binds the native method.
		/// </summary>
		static Delegate GetOnnClipboardTaskDone_Ljava_lang_String_Handler ()
		{
			if (cb_onnClipboardTaskDone_Ljava_lang_String_ == null)
				cb_onnClipboardTaskDone_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnnClipboardTaskDone_Ljava_lang_String_);
			return cb_onnClipboardTaskDone_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point when Java calls the listener on a managed implementation. Both the target
		/// object and the string are looked up with DoNotTransfer, so the JNI handles stay owned by
		/// the Java caller, and the call is then forwarded to the managed OnnClipboardTaskDone.
		/// </summary>
		static void n_OnnClipboardTaskDone_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IOnClipboardTaskListener? __this = global::Java.Lang.Object.GetObject<IOnClipboardTaskListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnnClipboardTaskDone (p0);
		}

		/// <summary>
		/// Method ID cached per instance on the first call; it is looked up against class_ref, the
		/// object's own class.
		/// </summary>
		IntPtr id_onnClipboardTaskDone_Ljava_lang_String_;
		public unsafe void OnnClipboardTaskDone (string p0)
		{
			if (id_onnClipboardTaskDone_Ljava_lang_String_ == IntPtr.Zero)
				id_onnClipboardTaskDone_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onnClipboardTaskDone", "(Ljava/lang/String;)V");
			// The Java string is a local reference made for this call and deleted right after
			// CallVoidMethod returns, so repeated calls do not accumulate local references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_onnClipboardTaskDone_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}

    /// <summary>
    /// Java wrapper for com.pdftron.pdf.utils.AnnotationClipboardHelper.OnClipboardTaskListener
    /// </summary>
	[global::Android.Runtime.Register ("mono/com/pdftron/pdf/utils/AnnotationClipboardHelper_OnClipboardTaskListenerImplementor")]
	internal sealed class IOnClipboardTaskListenerImplementor : global::Java.Lang.Object, IOnClipboardTaskListener {
		/// <summary>
		/// Object passed as the sender of every event this implementor raises.
		/// </summary>
		object? sender;

		/// <summary>
		/// Creates the Java peer in two steps. StartCreateInstance allocates an object of the
		/// registered implementor class and hands its local reference to the base, which takes
		/// ownership. FinishCreateInstance then runs the no-argument constructor once the managed
		/// side holds the handle.
		/// </summary>
		public IOnClipboardTaskListenerImplementor (object? sender) : base (
				JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/utils/AnnotationClipboardHelper_OnClipboardTaskListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}
		

		/// <summary>
		/// Handlers attached here receive every clipboard-task completion reported to this
		/// implementor.
		/// </summary>
		public EventHandler<ClipboardTaskEventArgs>? Handler;

		public void OnnClipboardTaskDone (string? p0)
		{
			// The delegate is copied to a local before the null check, so a handler removed in
			// between cannot cause a null dereference. With no handler attached, the callback is
			// dropped.
			var __h = Handler; 
			if (__h != null)
				__h(sender, new ClipboardTaskEventArgs (p0));
		}

		/// <summary>
		/// Returns true when no handler is attached. It dereferences value directly, so it expects
		/// a non-null implementor.
		/// </summary>
		internal static bool __IsEmpty (IOnClipboardTaskListenerImplementor? value)
		{
			return (value!.Handler == null);
		}
	}


		/// <summary>
		/// Event data for a finished clipboard task; P0 carries the string the listener received,
		/// which may be null.
		/// </summary>
		public class ClipboardTaskEventArgs : global::System.EventArgs {

			string? p0;

			public ClipboardTaskEventArgs (string? p0)
			{
				this.p0 = p0;
			}

			public string? P0 { get { return p0; } }
		}


		/// <summary>
		/// Peer-member table for the helper class. Every static wrapper below finds its Java method
		/// through it by a "name.signature" key.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/pdftron/pdf/utils/AnnotationClipboardHelper", typeof (AnnotationClipboardHelper));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Java method <c>isAnnotCopied</c>.
		/// </summary>
		public static unsafe bool IsAnnotCopied {
			// Calls the Java static method on every read and never caches the result, so each
			// access reflects the current state.
			[global::Android.Runtime.Register ("isAnnotCopied", "()Z", "")]
			get { return _members.StaticMethods.InvokeBooleanMethod ("isAnnotCopied.()Z", null); }
		}


		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		/// takes ownership of javaReference.
		/// </summary>
		protected AnnotationClipboardHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnnotationClipboardHelper']/constructor[@name='AnnotationClipboardHelper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AnnotationClipboardHelper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means this object is already bound to a Java peer, so no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed so that a managed subclass gets its own Java counterpart
				// rather than the base class. SetHandle takes over the local reference.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnnotationClipboardHelper']/method[@name='clearClipboard' and count(parameter)=0]"
		[Register ("clearClipboard", "()V", "")]
		public static unsafe void ClearClipboard ()
		{
			// Takes no arguments and passes a null argument array.
			_members.StaticMethods.InvokeVoidMethod ("clearClipboard.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnnotationClipboardHelper']/method[@name='copyAnnot' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.pdftron.pdf.Annot'] and parameter[3][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[4][@type='com.pdftron.pdf.utils.AnnotationClipboardHelper.OnClipboardTaskListener']]"
		[Register ("copyAnnot", "(Landroid/content/Context;Lcom/pdftron/pdf/Annot;Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/utils/AnnotationClipboardHelper$OnClipboardTaskListener;)V", "")]
		[global::System.Obsolete ("deprecated")]
		public static unsafe void CopyAnnot (global::Android.Content.Context? context, global::pdftronprivate.PDF.Annot? annot, global::pdftronprivate.PDF.PDFViewCtrl? pdfViewCopyFrom, global::pdftron.PDF.Tools.Utils.AnnotationClipboardHelper.IOnClipboardTaskListener? listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null managed argument becomes IntPtr.Zero, which Java sees as null; how that
				// is handled is up to the Java method.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annot == null ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [2] = new JniArgumentValue (pdfViewCopyFrom == null ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCopyFrom).Handle);
				__args [3] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.StaticMethods.InvokeVoidMethod ("copyAnnot.(Landroid/content/Context;Lcom/pdftron/pdf/Annot;Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/utils/AnnotationClipboardHelper$OnClipboardTaskListener;)V", __args);
			} finally {
				// KeepAlive keeps each managed wrapper reachable until the Java call has returned,
				// so collection or finalization cannot release a handle that Java is still using.
				GC.KeepAlive (context);
				GC.KeepAlive (annot);
				GC.KeepAlive (pdfViewCopyFrom);
				GC.KeepAlive (listener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnnotationClipboardHelper']/method[@name='copyAnnot' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.util.ArrayList'] and parameter[3][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[4][@type='com.pdftron.pdf.utils.AnnotationClipboardHelper.OnClipboardTaskListener']]"
		[Register ("copyAnnot", "(Landroid/content/Context;Ljava/util/ArrayList;Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/utils/AnnotationClipboardHelper$OnClipboardTaskListener;)V", "")]
		public static unsafe void CopyAnnot (global::Android.Content.Context? context, global::System.Collections.Generic.IList<global::pdftronprivate.PDF.Annot>? annots, global::pdftronprivate.PDF.PDFViewCtrl? pdfViewCopyFrom, global::pdftron.PDF.Tools.Utils.AnnotationClipboardHelper.IOnClipboardTaskListener? listener)
		{
			// Builds a Java list from the managed list and returns it as a local reference, which
			// the finally block releases.
			IntPtr native_annots = global::Android.Runtime.JavaList<global::pdftronprivate.PDF.Annot>.ToLocalJniHandle (annots);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_annots);
				__args [2] = new JniArgumentValue (pdfViewCopyFrom == null ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCopyFrom).Handle);
				__args [3] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.StaticMethods.InvokeVoidMethod ("copyAnnot.(Landroid/content/Context;Ljava/util/ArrayList;Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/utils/AnnotationClipboardHelper$OnClipboardTaskListener;)V", __args);
			} finally {
				// The local list reference is deleted only when a list was passed and the handle
				// is not Java null, because otherwise there is nothing to free.
				if (annots != null) {
					if (global::Android.Runtime.JNIEnv.IsSameObject (native_annots, IntPtr.Zero) == false)
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_annots);
				}
				GC.KeepAlive (context);
				GC.KeepAlive (annots);
				GC.KeepAlive (pdfViewCopyFrom);
				GC.KeepAlive (listener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnnotationClipboardHelper']/method[@name='isItemCopied' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("isItemCopied", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsItemCopied (global::Android.Content.Context? context)
		{
			// Unlike IsAnnotCopied, this query needs a Context, which is passed through as the
			// sole Java argument.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				return _members.StaticMethods.InvokeBooleanMethod ("isItemCopied.(Landroid/content/Context;)Z", __args);
			} finally {
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnnotationClipboardHelper']/method[@name='pasteAnnot' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[3][@type='int'] and parameter[4][@type='android.graphics.PointF'] and parameter[5][@type='com.pdftron.pdf.utils.AnnotationClipboardHelper.OnClipboardTaskListener']]"
		[Register ("pasteAnnot", "(Landroid/content/Context;Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/PointF;Lcom/pdftron/pdf/utils/AnnotationClipboardHelper$OnClipboardTaskListener;)V", "")]
		public static unsafe void PasteAnnot (global::Android.Content.Context? context, global::pdftronprivate.PDF.PDFViewCtrl? pdfViewPasteTo, int pageNo, global::Android.Graphics.PointF? target, global::pdftron.PDF.Tools.Utils.AnnotationClipboardHelper.IOnClipboardTaskListener? listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (pdfViewPasteTo == null ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewPasteTo).Handle);
				// pageNo is passed unchanged as a Java int, with no range check on this side.
				__args [2] = new JniArgumentValue (pageNo);
				__args [3] = new JniArgumentValue (target == null ? IntPtr.Zero : ((global::Java.Lang.Object) target).Handle);
				__args [4] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.StaticMethods.InvokeVoidMethod ("pasteAnnot.(Landroid/content/Context;Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/PointF;Lcom/pdftron/pdf/utils/AnnotationClipboardHelper$OnClipboardTaskListener;)V", __args);
			} finally {
				// The same KeepAlive pattern applies here, covering target as well, since its Java
				// handle is borrowed for the call.
				GC.KeepAlive (context);
				GC.KeepAlive (pdfViewPasteTo);
				GC.KeepAlive (target);
				GC.KeepAlive (listener);
			}
		}

	}
}
