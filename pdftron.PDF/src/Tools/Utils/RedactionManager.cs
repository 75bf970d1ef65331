/*
 * Wraps a Java redaction manager class so .NET code can create it and call its methods through
 * JNI, and so Java can call back into .NET overrides. Each public method forwards to the Java
 * method with the matching name and JNI signature through the shared _members table. Each
 * Get...Handler method lazily creates and caches a delegate for its static n_ method. Java calls
 * that n_ method, which finds the managed wrapper for the Java object and calls its virtual
 * method, so a .NET override runs. List arguments are copied into temporary local Java ArrayList
 * references, which are released after each call.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace pdftron.PDF.Tools.Utils
{
	/// <summary>
	/// Ties this type to the Java class name used in every lookup; DoNotGenerateAcw = true means no
	/// Android callable wrapper is produced for this type itself.
	/// </summary>
	[global::Android.Runtime.Register("com/pdftron/pdf/utils/RedactionManager", DoNotGenerateAcw = true)]
	public class RedactionManager : global::Java.Lang.Object
	{
		/// <summary>
		/// One cached delegate per overridable method; each stays null until its Get...Handler
		/// first runs, and the same delegate is then reused for later requests.
		/// </summary>
		static Delegate? cb_applyRedaction;
		static Delegate cb_destroy;
		static Delegate cb_openPageRedactionDialog;
		static Delegate cb_openRedactionBySearchDialog;
		static Delegate cb_redactPages_Ljava_util_ArrayList_;
		static Delegate cb_redactSearchResults_Ljava_util_ArrayList_;

		/// <summary>
		/// JNI class handle taken from the shared member table, so it refers to the same Java class
		/// as every method lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning the single static _members gives all instances one member lookup table
			// instead of one per object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, lets the runtime tell whether this object is exactly
			// the bound type or a managed subclass when it dispatches calls.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping an existing Java object; transfer says whether this wrapper takes
		/// ownership of the given reference.
		/// </summary>
		protected RedactionManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe RedactionManager (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle may already be set when Java created this object first, for example for a
			// managed subclass; creating a second Java instance would orphan the first.
			if (((global::Android.Runtime.IJavaObject) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null pdfViewCtrl is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", ((object) this).GetType (), __args);
				// The handle is stored between the two calls, so this wrapper is already bound to
				// the new Java object when FinishCreateInstance runs.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Keeps pdfViewCtrl reachable until its raw handle has been used, including when
				// construction throws.
				global::System.GC.KeepAlive (pdfViewCtrl);
			}
		}

		/// <summary>
		/// The runtime finds this method through the name given in the Register attribute on
		/// ApplyRedaction.
		/// </summary>
		static Delegate GetApplyRedactionHandler ()
		{
			if (cb_applyRedaction is null)
				cb_applyRedaction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ApplyRedaction);
			return cb_applyRedaction;
		}

		static void n_ApplyRedaction (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the existing wrapper without taking ownership of the reference, because
			// Java still owns it, then calls through the virtual method so any override runs.
			global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.RedactionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ApplyRedaction ();
		}

		[global::Android.Runtime.Register ("applyRedaction", "()V", "GetApplyRedactionHandler")]
		public virtual unsafe void ApplyRedaction ()
		{
			// The key joins the Java method name and its JNI signature; null means no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("applyRedaction.()V", this, null);
		}

		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy is null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Destroy);
			return cb_destroy;
		}

		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.RedactionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Destroy ();
		}

		[global::Android.Runtime.Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			// Forwards to the Java destroy method; this wrapper keeps its handle and is not
			// disposed here.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("destroy.()V", this, null);
		}

		static Delegate GetOpenPageRedactionDialogHandler ()
		{
			if (cb_openPageRedactionDialog is null)
				cb_openPageRedactionDialog = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OpenPageRedactionDialog);
			return cb_openPageRedactionDialog;
		}

		static void n_OpenPageRedactionDialog (IntPtr jnienv, IntPtr native__this)
		{
			// Same dispatch as n_ApplyRedaction, for the page redaction dialog.
			global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.RedactionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.OpenPageRedactionDialog ();
		}

		[global::Android.Runtime.Register ("openPageRedactionDialog", "()V", "GetOpenPageRedactionDialogHandler")]
		public virtual unsafe void OpenPageRedactionDialog ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("openPageRedactionDialog.()V", this, null);
		}

		static Delegate GetOpenRedactionBySearchDialogHandler ()
		{
			if (cb_openRedactionBySearchDialog is null)
				cb_openRedactionBySearchDialog = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OpenRedactionBySearchDialog);
			return cb_openRedactionBySearchDialog;
		}

		static void n_OpenRedactionBySearchDialog (IntPtr jnienv, IntPtr native__this)
		{
			// Same dispatch as n_ApplyRedaction, for the search redaction dialog.
			global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.RedactionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.OpenRedactionBySearchDialog ();
		}

		[global::Android.Runtime.Register ("openRedactionBySearchDialog", "()V", "GetOpenRedactionBySearchDialogHandler")]
		public virtual unsafe void OpenRedactionBySearchDialog ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("openRedactionBySearchDialog.()V", this, null);
		}

		static Delegate GetRedactPages_Ljava_util_ArrayList_Handler ()
		{
			if (cb_redactPages_Ljava_util_ArrayList_ is null)
				cb_redactPages_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RedactPages_Ljava_util_ArrayList_);
			return cb_redactPages_Ljava_util_ArrayList_;
		}

		static void n_RedactPages_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pages)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.RedactionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Views the Java ArrayList as a managed list of Integer objects without taking
			// ownership of the caller's reference.
			var pages = global::Android.Runtime.JavaList<global::Java.Lang.Integer?>.FromJniHandle (native_pages, JniHandleOwnership.DoNotTransfer)!;
			__this.RedactPages (pages);
		}

		[global::Android.Runtime.Register ("redactPages", "(Ljava/util/ArrayList;)V", "GetRedactPages_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void RedactPages (global::System.Collections.Generic.IList<global::Java.Lang.Integer?> pages)
		{
			// Copies pages into a new local Java ArrayList reference that this method owns.
			IntPtr native_pages = global::Android.Runtime.JavaList<global::Java.Lang.Integer?>.ToLocalJniHandle (pages);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pages);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("redactPages.(Ljava/util/ArrayList;)V", this, __args);
			} finally {
				// Releases the local reference even if the Java call throws, so repeated calls do
				// not fill the JNI local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pages);
				global::System.GC.KeepAlive (pages);
			}
		}

		static Delegate GetRedactSearchResults_Ljava_util_ArrayList_Handler ()
		{
			if (cb_redactSearchResults_Ljava_util_ArrayList_ is null)
				cb_redactSearchResults_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RedactSearchResults_Ljava_util_ArrayList_);
			return cb_redactSearchResults_Ljava_util_ArrayList_;
		}

		static void n_RedactSearchResults_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_searchResults)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Tools.Utils.RedactionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same wrapping as for pages, but the elements are Android Pair objects.
			var searchResults = global::Android.Runtime.JavaList<global::Android.Util.Pair?>.FromJniHandle (native_searchResults, JniHandleOwnership.DoNotTransfer)!;
			__this.RedactSearchResults (searchResults);
		}

		[global::Android.Runtime.Register ("redactSearchResults", "(Ljava/util/ArrayList;)V", "GetRedactSearchResults_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void RedactSearchResults (global::System.Collections.Generic.IList<global::Android.Util.Pair?> searchResults)
		{
			// Copies searchResults into a new local Java ArrayList that is freed in the finally
			// block below.
			IntPtr native_searchResults = global::Android.Runtime.JavaList<global::Android.Util.Pair?>.ToLocalJniHandle (searchResults);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_searchResults);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("redactSearchResults.(Ljava/util/ArrayList;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_searchResults);
				// Keeps the managed list reachable until the Java call has returned.
				global::System.GC.KeepAlive (searchResults);
			}
		}

		/// <summary>
		/// A single table, keyed by the Java class name, through which the constructor and every
		/// method call resolve their Java members.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/utils/RedactionManager", typeof (RedactionManager));
	}
}
