/*
 * Managed peer of a Java outline dialog fragment that forwards each call to the Java object
 * through JNI. Each bound method comes in three parts: a public virtual wrapper that packs the
 * arguments and invokes the Java method by its JNI signature; a static n_ callback through which
 * Java reaches a managed override; and a Get…Handler connector that creates and caches that
 * callback's delegate. SetCurrentBookmark and SetPdfViewCtrl return the fragment, so calls can be
 * chained. The OutlineClicked event is built on SetOutlineDialogListener: the first subscriber
 * causes a single listener implementor to be created and installed on the Java side, and every
 * handler is added to it.
 */
using System;

using Android.Runtime;
using Android.Util;
using Java.Interop;

namespace pdftron.PDF.Controls
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='OutlineDialogFragment']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/controls/OutlineDialogFragment", DoNotGenerateAcw=true)]
	public partial class OutlineDialogFragment : global::pdftron.PDF.Controls.NavigationListDialogFragment {

		/// <summary>
		/// JNI member cache for the Java class, keyed on its JNI name. Every instance and static
		/// call below looks up its method ID here by its signature string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/OutlineDialogFragment", typeof (OutlineDialogFragment));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this peer
		/// takes over the given reference.
		/// </summary>
		protected OutlineDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='OutlineDialogFragment']/constructor[@name='OutlineDialogFragment' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe OutlineDialogFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A nonzero Handle means this peer is already bound to a Java object, so returning
			// here avoids creating a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The runtime type is passed so that a managed subclass is created as its own Java
			// peer class rather than as the base class. SetHandle takes ownership of the returned
			// local reference before FinishCreateInstance completes construction.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='OutlineDialogFragment']/method[@name='newInstance' and count(parameter)=0]"
		[Register ("newInstance", "()Lcom/pdftron/pdf/controls/OutlineDialogFragment;", "")]
		public static unsafe global::pdftron.PDF.Controls.OutlineDialogFragment NewInstance ()
		{
			// Calls the Java static factory. TransferLocalRef hands the returned local reference
			// to GetObject, which then owns and releases it.
			const string __id = "newInstance.()Lcom/pdftron/pdf/controls/OutlineDialogFragment;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.OutlineDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed callback, created and cached on first request by the
		/// connector below.
		/// </summary>
		static Delegate cb_setCurrentBookmark_Lcom_pdftron_pdf_Bookmark_;
#pragma warning disable 0169
		static Delegate GetSetCurrentBookmark_Lcom_pdftron_pdf_Bookmark_Handler ()
		{
			if (cb_setCurrentBookmark_Lcom_pdftron_pdf_Bookmark_ == null)
				cb_setCurrentBookmark_Lcom_pdftron_pdf_Bookmark_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCurrentBookmark_Lcom_pdftron_pdf_Bookmark_);
			return cb_setCurrentBookmark_Lcom_pdftron_pdf_Bookmark_;
		}

		/// <summary>
		/// Reached from Java when a managed subclass overrides SetCurrentBookmark. The resulting
		/// fragment goes back to Java as a new local reference.
		/// </summary>
		static IntPtr n_SetCurrentBookmark_Lcom_pdftron_pdf_Bookmark_ (IntPtr jnienv, IntPtr native__this, IntPtr native_currentBookmark)
		{
			global::pdftron.PDF.Controls.OutlineDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.OutlineDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Bookmark currentBookmark = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Bookmark> (native_currentBookmark, JniHandleOwnership.DoNotTransfer);
			var __result = __this.SetCurrentBookmark (currentBookmark);
			return JNIEnv.ToLocalJniHandle (__result);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='OutlineDialogFragment']/method[@name='setCurrentBookmark' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.Bookmark']]"
		[Register ("setCurrentBookmark", "(Lcom/pdftron/pdf/Bookmark;)Lcom/pdftron/pdf/controls/OutlineDialogFragment;", "GetSetCurrentBookmark_Lcom_pdftron_pdf_Bookmark_Handler")]
		public virtual unsafe global::pdftron.PDF.Controls.OutlineDialogFragment SetCurrentBookmark (global::pdftronprivate.PDF.Bookmark currentBookmark)
		{
			const string __id = "setCurrentBookmark.(Lcom/pdftron/pdf/Bookmark;)Lcom/pdftron/pdf/controls/OutlineDialogFragment;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null bookmark is sent to Java as IntPtr.Zero.
				__args [0] = new JniArgumentValue ((currentBookmark == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currentBookmark).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetObject reuses the managed peer already registered for the returned Java
				// object when there is one; otherwise it creates a new wrapper.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.OutlineDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the bookmark wrapper, and so the handle passed to Java, alive until the
				// JNI call returns. Without this, a finalizer could release the handle during the
				// call.
				GC.KeepAlive (currentBookmark);
			}
		}

		static Delegate cb_setOutlineDialogListener_Lcom_pdftron_pdf_controls_OutlineDialogFragment_OutlineDialogListener_;
#pragma warning disable 0169
		static Delegate GetSetOutlineDialogListener_Lcom_pdftron_pdf_controls_OutlineDialogFragment_OutlineDialogListener_Handler ()
		{
			if (cb_setOutlineDialogListener_Lcom_pdftron_pdf_controls_OutlineDialogFragment_OutlineDialogListener_ == null)
				cb_setOutlineDialogListener_Lcom_pdftron_pdf_controls_OutlineDialogFragment_OutlineDialogListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOutlineDialogListener_Lcom_pdftron_pdf_controls_OutlineDialogFragment_OutlineDialogListener_);
			return cb_setOutlineDialogListener_Lcom_pdftron_pdf_controls_OutlineDialogFragment_OutlineDialogListener_;
		}

		/// <summary>
		/// If the listener handle is a plain Java object, the interface's Register attribute makes
		/// GetObject wrap it in IOutlineDialogListenerInvoker.
		/// </summary>
		static void n_SetOutlineDialogListener_Lcom_pdftron_pdf_controls_OutlineDialogFragment_OutlineDialogListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Controls.OutlineDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.OutlineDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListener listener = (global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListener)global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOutlineDialogListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='OutlineDialogFragment']/method[@name='setOutlineDialogListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.controls.OutlineDialogFragment.OutlineDialogListener']]"
		[Register ("setOutlineDialogListener", "(Lcom/pdftron/pdf/controls/OutlineDialogFragment$OutlineDialogListener;)V", "GetSetOutlineDialogListener_Lcom_pdftron_pdf_controls_OutlineDialogFragment_OutlineDialogListener_Handler")]
		public virtual unsafe void SetOutlineDialogListener (global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListener listener)
		{
			const string __id = "setOutlineDialogListener.(Lcom/pdftron/pdf/controls/OutlineDialogFragment$OutlineDialogListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as IntPtr.Zero. The remove accessor of OutlineClicked
				// calls this with null once no handlers remain.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive until the JNI call has returned.
				GC.KeepAlive (listener);
			}
		}

		static Delegate cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_;
#pragma warning disable 0169
		static Delegate GetSetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_Handler ()
		{
			if (cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ == null)
				cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_);
			return cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_;
		}

		static IntPtr n_SetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pdfViewCtrl)
		{
			global::pdftron.PDF.Controls.OutlineDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.OutlineDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl> (native_pdfViewCtrl, JniHandleOwnership.DoNotTransfer);
			var __result = __this.SetPdfViewCtrl (pdfViewCtrl);
			return JNIEnv.ToLocalJniHandle (__result);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='OutlineDialogFragment']/method[@name='setPdfViewCtrl' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl']]"
		[Register ("setPdfViewCtrl", "(Lcom/pdftron/pdf/PDFViewCtrl;)Lcom/pdftron/pdf/controls/OutlineDialogFragment;", "GetSetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_Handler")]
		public virtual unsafe global::pdftron.PDF.Controls.OutlineDialogFragment SetPdfViewCtrl (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl)
		{
			const string __id = "setPdfViewCtrl.(Lcom/pdftron/pdf/PDFViewCtrl;)Lcom/pdftron/pdf/controls/OutlineDialogFragment;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				// Follows the same pattern as SetCurrentBookmark: null is sent as IntPtr.Zero, and
				// the fragment that Java returns is wrapped so calls can be chained.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.OutlineDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (pdfViewCtrl);
			}
		}

		/// <summary>
		/// Weak reference to the one implementor shared by all OutlineClicked handlers. Being weak,
		/// it does not by itself keep the implementor alive.
		/// </summary>
		WeakReference weak_implementor_SetOutlineDialogListener;
		
		public event System.EventHandler<pdftron.PDF.Controls.OutlineDialogFragment.OutlineDialogEventArgs> OutlineClicked {
			add {
				// If the weak reference holds no live implementor, a new one is created by
				// __CreateIOutlineDialogListenerImplementor and installed through
				// SetOutlineDialogListener. Either way the handler is then added to that
				// implementor's Handler, so several subscribers share one Java listener.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListener, global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListenerImplementor> (
						ref weak_implementor_SetOutlineDialogListener,
						__CreateIOutlineDialogListenerImplementor,
						SetOutlineDialogListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes the handler from the live implementor. When __IsEmpty reports that no
				// handlers remain, the Java listener is cleared by SetOutlineDialogListener(null).
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListener, global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListenerImplementor> (
						ref weak_implementor_SetOutlineDialogListener,
						global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListenerImplementor.__IsEmpty,
						__v => SetOutlineDialogListener (null),
						__h => __h.Handler -= value);
			}
		}
		
		/// <summary>
		/// Passes this fragment as the sender, so OutlineClicked handlers receive the fragment as
		/// their sender argument.
		/// </summary>
		OutlineDialogFragment.IOutlineDialogListenerImplementor __CreateIOutlineDialogListenerImplementor ()
		{
			return new OutlineDialogFragment.IOutlineDialogListenerImplementor (this);
		}
	}
}
