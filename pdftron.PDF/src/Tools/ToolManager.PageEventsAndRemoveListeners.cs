/*
 * Bridges a group of ToolManager operations between managed code and the Java ToolManager. One
 * part raises page and text events: dialog interception, page label change, page move, pages
 * added, cropped, deleted or rotated, and text modified. The other part removes previously
 * registered listeners of seven kinds. Each operation has three pieces: a getter that caches a
 * delegate, a static n_ callback that Java reaches, and a public virtual method. The callback
 * resolves the managed ToolManager and its arguments and then calls the virtual method. The
 * virtual method packs its arguments into a JNI argument array and calls the Java method by name
 * and signature; object arguments are kept alive with GC.KeepAlive until that call returns, and
 * list arguments become local JNI references that are deleted in a finally block.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace pdftron.PDF.Tools
{
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {
		/// <summary>
		/// The Register attribute on RaiseInterceptDialogFragmentEvent names this connector. The
		/// runtime calls it to get the native entry point when it binds the Java method to managed
		/// code.
		/// </summary>
		private static Delegate GetRaiseInterceptDialogFragmentEvent_Landroidx_fragment_app_DialogFragment_Handler ()
		{
			// The delegate is built only on the first call and stored in the static field, so
			// later lookups reuse it. The Func shape (env, this, fragment) returning bool must
			// match n_RaiseInterceptDialogFragmentEvent, or the method-group cast does not
			// compile.
			if (cb_raiseInterceptDialogFragmentEvent_Landroidx_fragment_app_DialogFragment_ == null)
				cb_raiseInterceptDialogFragmentEvent_Landroidx_fragment_app_DialogFragment_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RaiseInterceptDialogFragmentEvent_Landroidx_fragment_app_DialogFragment_);
			// Returns the cached delegate whether it was created just now or earlier.
			return cb_raiseInterceptDialogFragmentEvent_Landroidx_fragment_app_DialogFragment_;
		}

		/// <summary>
		/// Java calls this entry point with raw JNI values: jnienv is the calling thread's
		/// environment, native__this is the Java ToolManager, and native_dialogFragment is the
		/// fragment argument.
		/// </summary>
		static bool n_RaiseInterceptDialogFragmentEvent_Landroidx_fragment_app_DialogFragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dialogFragment)
		{
			// DoNotTransfer leaves ownership of the incoming handle with the caller, so the
			// managed wrapper does not delete the reference it was given.
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The fragment handle is resolved the same way, again without taking ownership of the
			// reference.
			global::AndroidX.Fragment.App.DialogFragment dialogFragment = global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.DialogFragment> (native_dialogFragment, JniHandleOwnership.DoNotTransfer);
			// The call is virtual, so a managed subclass that overrides
			// RaiseInterceptDialogFragmentEvent handles the Java-originated call here.
			bool __ret = __this.RaiseInterceptDialogFragmentEvent (dialogFragment);
			// The bool goes back to Java as the boolean result declared by the trailing Z in the
			// signature.
			return __ret;
		}

		#pragma warning disable 0169
		/// <summary>
		/// Binds this method to the Java method raiseInterceptDialogFragmentEvent. The
		/// parenthesised part of the signature is one DialogFragment parameter, and the trailing Z
		/// means a boolean return.
		/// </summary>
		[global::Android.Runtime.Register ("raiseInterceptDialogFragmentEvent", "(Landroidx/fragment/app/DialogFragment;)Z", "GetRaiseInterceptDialogFragmentEvent_Landroidx_fragment_app_DialogFragment_Handler")]
		public virtual unsafe bool RaiseInterceptDialogFragmentEvent (global::AndroidX.Fragment.App.DialogFragment dialogFragment)
		{
			// The try/finally makes GC.KeepAlive run even when the Java call throws.
			try {
				// stackalloc gives a one-slot argument array on the stack, which needs the unsafe
				// modifier and is released on return.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null fragment becomes IntPtr.Zero, which Java sees as null. Otherwise the
				// fragment's existing Handle is passed, so no new reference has to be freed
				// afterwards.
				__args [0] = new JniArgumentValue ((dialogFragment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dialogFragment).Handle);
				// The lookup key is the Java name and the JNI signature joined by a dot. It has to
				// name an existing Java method, and the boolean that comes back is returned
				// directly to the managed caller.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("raiseInterceptDialogFragmentEvent.(Landroidx/fragment/app/DialogFragment;)Z", this, __args);
			} finally {
				// Keeps the fragment wrapper reachable until after the JNI call, so collection
				// cannot release its handle while Java is still using it.
				global::System.GC.KeepAlive (dialogFragment);
			}
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for raisePageLabelChangedEvent. That method takes no arguments, so the
		/// delegate type is an Action of just env and this.
		/// </summary>
		static Delegate GetRaisePageLabelChangedEventHandler ()
		{
			// Same lazy caching as the other getters: the first call creates the delegate and
			// later calls return the stored one.
			if (cb_raisePageLabelChangedEvent == null)
				cb_raisePageLabelChangedEvent = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RaisePageLabelChangedEvent);
			return cb_raisePageLabelChangedEvent;
		}

		/// <summary>
		/// Java calls this when the event fires. Only the target object needs resolving because the
		/// event carries no data.
		/// </summary>
		static void n_RaisePageLabelChangedEvent (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual call lets a managed override run in place of the base method's JNI call.
			__this.RaisePageLabelChangedEvent ();
		}

		#pragma warning disable 0169
		/// <summary>
		/// ()V declares no parameters and a void return.
		/// </summary>
		[global::Android.Runtime.Register ("raisePageLabelChangedEvent", "()V", "GetRaisePageLabelChangedEventHandler")]
		public virtual unsafe void RaisePageLabelChangedEvent ()
		{
			// null is passed as the argument array because the Java method takes no parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("raisePageLabelChangedEvent.()V", this, null);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for raisePageMoved. The Action's two trailing ints carry the page numbers
		/// directly, since primitive values need no handle conversion.
		/// </summary>
		static Delegate GetRaisePageMoved_IIHandler ()
		{
			if (cb_raisePageMoved_II == null)
				cb_raisePageMoved_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_RaisePageMoved_II);
			return cb_raisePageMoved_II;
		}

		/// <summary>
		/// from and to arrive as plain JNI ints rather than references, so neither needs a
		/// GetObject lookup.
		/// </summary>
		static void n_RaisePageMoved_II (IntPtr jnienv, IntPtr native__this, int from, int to)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The page numbers are forwarded unchanged; nothing here checks their range or whether
			// they differ.
			__this.RaisePageMoved (from, to);
		}

		#pragma warning disable 0169
		/// <summary>
		/// (II)V declares two int parameters in order and a void return, so the array below must
		/// hold from before to.
		/// </summary>
		[global::Android.Runtime.Register ("raisePageMoved", "(II)V", "GetRaisePageMoved_IIHandler")]
		public virtual unsafe void RaisePageMoved (int from, int to)
		{
			// Two slots, one per int. For RaisePageMoved(3, 7), slot 0 holds 3 and slot 1 holds 7.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (from);
			__args [1] = new JniArgumentValue (to);
			// No try/finally is needed because primitive arguments leave no managed object to keep
			// alive and no reference to free.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("raisePageMoved.(II)V", this, __args);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for raisePagesAdded. The list arrives as one object handle, so the delegate
		/// takes three IntPtr parameters.
		/// </summary>
		static Delegate GetRaisePagesAdded_Ljava_util_List_Handler ()
		{
			if (cb_raisePagesAdded_Ljava_util_List_ == null)
				cb_raisePagesAdded_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RaisePagesAdded_Ljava_util_List_);
			return cb_raisePagesAdded_Ljava_util_List_;
		}

		/// <summary>
		/// Java passes its java.util.List as a raw handle, which is wrapped for managed use below.
		/// </summary>
		static void n_RaisePagesAdded_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageList)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList exposes the Java list through IList, so the handler sees Java.Lang.Integer
			// elements rather than int values. DoNotTransfer keeps the caller's reference intact.
			IList<global::Java.Lang.Integer> pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (native_pageList, JniHandleOwnership.DoNotTransfer);
			// Forwards through the virtual method, so an override receives the wrapped list.
			__this.RaisePagesAdded (pageList);
		}

		#pragma warning disable 0169
		/// <summary>
		/// The JNI signature says only java.util.List, because generic element types do not appear
		/// there. The Integer element type comes from the managed declaration.
		/// </summary>
		[global::Android.Runtime.Register ("raisePagesAdded", "(Ljava/util/List;)V", "GetRaisePagesAdded_Ljava_util_List_Handler")]
		public virtual unsafe void RaisePagesAdded (global::System.Collections.Generic.IList<global::Java.Lang.Integer> pageList)
		{
			// Converts the managed list to a local JNI reference. This method owns that reference
			// and must delete it.
			IntPtr native_pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (pageList);
			// The try starts right after the reference is created, so every path through the call
			// reaches the cleanup.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pageList);
				// The local reference created above is the Java method's only argument.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("raisePagesAdded.(Ljava/util/List;)V", this, __args);
			} finally {
				// Deleting the local reference in finally frees it even if the call throws;
				// skipping this would let local references pile up on threads that call here
				// repeatedly.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pageList);
				// Keeps the managed list alive until both the call and the deletion are finished.
				global::System.GC.KeepAlive (pageList);
			}
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for raisePagesCropped. Unlike the added, deleted and rotated events, this one
		/// carries no page list.
		/// </summary>
		static Delegate GetRaisePagesCroppedHandler ()
		{
			if (cb_raisePagesCropped == null)
				cb_raisePagesCropped = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RaisePagesCropped);
			return cb_raisePagesCropped;
		}

		/// <summary>
		/// Only the ToolManager itself is resolved because the cropped event passes no data.
		/// </summary>
		static void n_RaisePagesCropped (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual dispatch gives managed overrides the event.
			__this.RaisePagesCropped ();
		}

		#pragma warning disable 0169
		/// <summary>
		/// ()V, the same no-argument shape as the page label event.
		/// </summary>
		[global::Android.Runtime.Register ("raisePagesCropped", "()V", "GetRaisePagesCroppedHandler")]
		public virtual unsafe void RaisePagesCropped ()
		{
			// null stands in for the empty argument array.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("raisePagesCropped.()V", this, null);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for raisePagesDeleted, shaped exactly like the added-pages connector.
		/// </summary>
		static Delegate GetRaisePagesDeleted_Ljava_util_List_Handler ()
		{
			if (cb_raisePagesDeleted_Ljava_util_List_ == null)
				cb_raisePagesDeleted_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RaisePagesDeleted_Ljava_util_List_);
			return cb_raisePagesDeleted_Ljava_util_List_;
		}

		/// <summary>
		/// Mirrors n_RaisePagesAdded; only the virtual method it calls is different.
		/// </summary>
		static void n_RaisePagesDeleted_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageList)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The list is wrapped the same way: Integer elements, with the handle still owned by
			// the caller.
			IList<global::Java.Lang.Integer> pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (native_pageList, JniHandleOwnership.DoNotTransfer);
			__this.RaisePagesDeleted (pageList);
		}

		#pragma warning disable 0169
		/// <summary>
		/// The same (Ljava/util/List;)V shape as raisePagesAdded.
		/// </summary>
		[global::Android.Runtime.Register ("raisePagesDeleted", "(Ljava/util/List;)V", "GetRaisePagesDeleted_Ljava_util_List_Handler")]
		public virtual unsafe void RaisePagesDeleted (global::System.Collections.Generic.IList<global::Java.Lang.Integer> pageList)
		{
			// A local reference owned by this call and freed in the finally block below.
			IntPtr native_pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (pageList);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pageList);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("raisePagesDeleted.(Ljava/util/List;)V", this, __args);
			} finally {
				// Frees the local reference whether or not the Java call throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pageList);
				// Keeps the managed list reachable until the reference has been released.
				global::System.GC.KeepAlive (pageList);
			}
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for raisePagesRotated, with the same three-handle delegate shape as the other
		/// list events.
		/// </summary>
		static Delegate GetRaisePagesRotated_Ljava_util_List_Handler ()
		{
			if (cb_raisePagesRotated_Ljava_util_List_ == null)
				cb_raisePagesRotated_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RaisePagesRotated_Ljava_util_List_);
			return cb_raisePagesRotated_Ljava_util_List_;
		}

		/// <summary>
		/// Resolves both the ToolManager and its page list before dispatching.
		/// </summary>
		static void n_RaisePagesRotated_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageList)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java list as an IList of Integer without taking ownership of the handle.
			IList<global::Java.Lang.Integer> pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (native_pageList, JniHandleOwnership.DoNotTransfer);
			__this.RaisePagesRotated (pageList);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Binds to raisePagesRotated with a single java.util.List parameter.
		/// </summary>
		[global::Android.Runtime.Register ("raisePagesRotated", "(Ljava/util/List;)V", "GetRaisePagesRotated_Ljava_util_List_Handler")]
		public virtual unsafe void RaisePagesRotated (global::System.Collections.Generic.IList<global::Java.Lang.Integer> pageList)
		{
			// As with the added and deleted events, the list becomes a local reference that this
			// method must delete.
			IntPtr native_pageList = global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (pageList);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pageList);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("raisePagesRotated.(Ljava/util/List;)V", this, __args);
			} finally {
				// The local reference is deleted before the finally block ends, so none survives
				// the call.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pageList);
				global::System.GC.KeepAlive (pageList);
			}
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for raisePdfTextModified, a no-argument event.
		/// </summary>
		static Delegate GetRaisePdfTextModifiedHandler ()
		{
			if (cb_raisePdfTextModified == null)
				cb_raisePdfTextModified = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RaisePdfTextModified);
			return cb_raisePdfTextModified;
		}

		/// <summary>
		/// Java reaches this with only the environment and target handles.
		/// </summary>
		static void n_RaisePdfTextModified (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual method so managed overrides see the notification.
			__this.RaisePdfTextModified ();
		}

		#pragma warning disable 0169
		/// <summary>
		/// ()V, no parameters and no return value.
		/// </summary>
		[global::Android.Runtime.Register ("raisePdfTextModified", "()V", "GetRaisePdfTextModifiedHandler")]
		public virtual unsafe void RaisePdfTextModified ()
		{
			// Calls the Java method with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("raisePdfTextModified.()V", this, null);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for removeAnnotationModificationListener. The listener is the only argument
		/// and arrives as an object handle.
		/// </summary>
		static Delegate GetRemoveAnnotationModificationListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationModificationListener_Handler ()
		{
			if (cb_removeAnnotationModificationListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationModificationListener_ == null)
				cb_removeAnnotationModificationListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationModificationListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveAnnotationModificationListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationModificationListener_);
			return cb_removeAnnotationModificationListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationModificationListener_;
		}

		/// <summary>
		/// The native entry point for removing an annotation modification listener on a ToolManager
		/// backed by managed code.
		/// </summary>
		static void n_RemoveAnnotationModificationListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationModificationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the listener handle to the managed interface type; DoNotTransfer leaves the
			// reference with Java.
			global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAnnotationModificationListener (listener);
		}

		#pragma warning disable 0169
		/// <summary>
		/// The $ in ToolManager$AnnotationModificationListener is the JNI form of a type nested
		/// inside ToolManager.
		/// </summary>
		[global::Android.Runtime.Register ("removeAnnotationModificationListener", "(Lcom/pdftron/pdf/tools/ToolManager$AnnotationModificationListener;)V", "GetRemoveAnnotationModificationListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationModificationListener_Handler")]
		public virtual unsafe void RemoveAnnotationModificationListener (global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast to Java.Lang.Object is how Handle is reached, so a non-null listener
				// must derive from Java.Lang.Object or the cast throws InvalidCastException before
				// any JNI call. A null listener is sent as IntPtr.Zero.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("removeAnnotationModificationListener.(Lcom/pdftron/pdf/tools/ToolManager$AnnotationModificationListener;)V", this, __args);
			} finally {
				// Keeps the listener alive across the call. Nothing needs deleting because the
				// listener's own handle was passed rather than a new local reference.
				global::System.GC.KeepAlive (listener);
			}
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for removeAnnotationsSelectionListener, built once and cached like the others.
		/// </summary>
		static Delegate GetRemoveAnnotationsSelectionListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationsSelectionListener_Handler ()
		{
			if (cb_removeAnnotationsSelectionListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationsSelectionListener_ == null)
				cb_removeAnnotationsSelectionListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationsSelectionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveAnnotationsSelectionListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationsSelectionListener_);
			return cb_removeAnnotationsSelectionListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationsSelectionListener_;
		}

		/// <summary>
		/// The entry point Java reaches for removing a selection listener.
		/// </summary>
		static void n_RemoveAnnotationsSelectionListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationsSelectionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the selection listener wrapper from its handle without taking ownership.
			global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAnnotationsSelectionListener (listener);
		}

		#pragma warning disable 0169
		/// <summary>
		/// The signature names the nested Java type ToolManager$AnnotationsSelectionListener.
		/// </summary>
		[global::Android.Runtime.Register ("removeAnnotationsSelectionListener", "(Lcom/pdftron/pdf/tools/ToolManager$AnnotationsSelectionListener;)V", "GetRemoveAnnotationsSelectionListener_Lcom_pdftron_pdf_tools_ToolManager_AnnotationsSelectionListener_Handler")]
		public virtual unsafe void RemoveAnnotationsSelectionListener (global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The same null-to-zero rule applies, and a non-null listener must again be a
				// Java.Lang.Object for the cast to succeed.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("removeAnnotationsSelectionListener.(Lcom/pdftron/pdf/tools/ToolManager$AnnotationsSelectionListener;)V", this, __args);
			} finally {
				// Keeps the listener reachable until Java has finished with its handle.
				global::System.GC.KeepAlive (listener);
			}
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for removeOnLayoutListener.
		/// </summary>
		static Delegate GetRemoveOnLayoutListener_Lcom_pdftron_pdf_tools_ToolManager_OnLayoutListener_Handler ()
		{
			if (cb_removeOnLayoutListener_Lcom_pdftron_pdf_tools_ToolManager_OnLayoutListener_ == null)
				cb_removeOnLayoutListener_Lcom_pdftron_pdf_tools_ToolManager_OnLayoutListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveOnLayoutListener_Lcom_pdftron_pdf_tools_ToolManager_OnLayoutListener_);
			return cb_removeOnLayoutListener_Lcom_pdftron_pdf_tools_ToolManager_OnLayoutListener_;
		}

		/// <summary>
		/// Resolves the ToolManager and the layout listener, then forwards the call.
		/// </summary>
		static void n_RemoveOnLayoutListener_Lcom_pdftron_pdf_tools_ToolManager_OnLayoutListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener type is IOnLayoutListener, matching the Java nested type in the
			// signature.
			global::pdftron.PDF.Tools.ToolManager.IOnLayoutListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IOnLayoutListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveOnLayoutListener (listener);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Binds to removeOnLayoutListener, which takes a ToolManager$OnLayoutListener and returns
		/// void.
		/// </summary>
		[global::Android.Runtime.Register ("removeOnLayoutListener", "(Lcom/pdftron/pdf/tools/ToolManager$OnLayoutListener;)V", "GetRemoveOnLayoutListener_Lcom_pdftron_pdf_tools_ToolManager_OnLayoutListener_Handler")]
		public virtual unsafe void RemoveOnLayoutListener (global::pdftron.PDF.Tools.ToolManager.IOnLayoutListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener becomes IntPtr.Zero; otherwise the listener's handle is passed.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("removeOnLayoutListener.(Lcom/pdftron/pdf/tools/ToolManager$OnLayoutListener;)V", this, __args);
			} finally {
				// Runs after the call, even if it throws, so the listener outlives its use by
				// Java.
				global::System.GC.KeepAlive (listener);
			}
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for removePdfDocModificationListener.
		/// </summary>
		static Delegate GetRemovePdfDocModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfDocModificationListener_Handler ()
		{
			if (cb_removePdfDocModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfDocModificationListener_ == null)
				cb_removePdfDocModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfDocModificationListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemovePdfDocModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfDocModificationListener_);
			return cb_removePdfDocModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfDocModificationListener_;
		}

		/// <summary>
		/// Resolves the arguments for a Java-originated removal of a document modification
		/// listener.
		/// </summary>
		static void n_RemovePdfDocModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfDocModificationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The handle is wrapped as IPdfDocModificationListener.
			global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemovePdfDocModificationListener (listener);
		}

		#pragma warning disable 0169
		/// <summary>
		/// The signature names ToolManager$PdfDocModificationListener.
		/// </summary>
		[global::Android.Runtime.Register ("removePdfDocModificationListener", "(Lcom/pdftron/pdf/tools/ToolManager$PdfDocModificationListener;)V", "GetRemovePdfDocModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfDocModificationListener_Handler")]
		public virtual unsafe void RemovePdfDocModificationListener (global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the listener's existing handle, or zero when the listener is null.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("removePdfDocModificationListener.(Lcom/pdftron/pdf/tools/ToolManager$PdfDocModificationListener;)V", this, __args);
			} finally {
				// Keeps the listener wrapper alive until the JNI call returns.
				global::System.GC.KeepAlive (listener);
			}
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for removePdfTextModificationListener.
		/// </summary>
		static Delegate GetRemovePdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_Handler ()
		{
			if (cb_removePdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_ == null)
				cb_removePdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemovePdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_);
			return cb_removePdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_;
		}

		/// <summary>
		/// Resolves the text modification listener and forwards it to the virtual method.
		/// </summary>
		static void n_RemovePdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wrapped as IPdfTextModificationListener, which is distinct from the document
			// modification listener above.
			global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemovePdfTextModificationListener (listener);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Binds to the Java method taking ToolManager$PdfTextModificationListener.
		/// </summary>
		[global::Android.Runtime.Register ("removePdfTextModificationListener", "(Lcom/pdftron/pdf/tools/ToolManager$PdfTextModificationListener;)V", "GetRemovePdfTextModificationListener_Lcom_pdftron_pdf_tools_ToolManager_PdfTextModificationListener_Handler")]
		public virtual unsafe void RemovePdfTextModificationListener (global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The same handle rule: zero for null, otherwise the wrapper's Handle.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("removePdfTextModificationListener.(Lcom/pdftron/pdf/tools/ToolManager$PdfTextModificationListener;)V", this, __args);
			} finally {
				// Keeps the listener reachable through the call.
				global::System.GC.KeepAlive (listener);
			}
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for removeToolChangedListener.
		/// </summary>
		static Delegate GetRemoveToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_Handler ()
		{
			if (cb_removeToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ == null)
				cb_removeToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_);
			return cb_removeToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_;
		}

		/// <summary>
		/// The entry point for removing a tool-changed listener.
		/// </summary>
		static void n_RemoveToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the handle as IToolChangedListener.
			global::pdftron.PDF.Tools.ToolManager.IToolChangedListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolChangedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveToolChangedListener (listener);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Binds to removeToolChangedListener with a ToolManager$ToolChangedListener parameter.
		/// </summary>
		[global::Android.Runtime.Register ("removeToolChangedListener", "(Lcom/pdftron/pdf/tools/ToolManager$ToolChangedListener;)V", "GetRemoveToolChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_Handler")]
		public virtual unsafe void RemoveToolChangedListener (global::pdftron.PDF.Tools.ToolManager.IToolChangedListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the listener's handle, or zero when it is null.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("removeToolChangedListener.(Lcom/pdftron/pdf/tools/ToolManager$ToolChangedListener;)V", this, __args);
			} finally {
				// Keeps the listener alive until Java has used it.
				global::System.GC.KeepAlive (listener);
			}
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for removeToolCreatedListener. It takes the same ToolChangedListener type as
		/// removeToolChangedListener, so the two operations differ only by Java method name.
		/// </summary>
		static Delegate GetRemoveToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_Handler ()
		{
			if (cb_removeToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ == null)
				cb_removeToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_);
			return cb_removeToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_;
		}

		/// <summary>
		/// Resolves the arguments for removeToolCreatedListener; the listener type is the same as
		/// in the tool-changed removal.
		/// </summary>
		static void n_RemoveToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wrapped as IToolChangedListener even though this operation removes a tool-created
			// listener.
			global::pdftron.PDF.Tools.ToolManager.IToolChangedListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolChangedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveToolCreatedListener (listener);
		}

		#pragma warning disable 0169
		/// <summary>
		/// The signature's parameter is ToolManager$ToolChangedListener, matching the managed
		/// parameter type.
		/// </summary>
		[global::Android.Runtime.Register ("removeToolCreatedListener", "(Lcom/pdftron/pdf/tools/ToolManager$ToolChangedListener;)V", "GetRemoveToolCreatedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolChangedListener_Handler")]
		public virtual unsafe void RemoveToolCreatedListener (global::pdftron.PDF.Tools.ToolManager.IToolChangedListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Because both removal methods share a listener type, the method name in this key
				// is the only thing that selects the tool-created removal.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("removeToolCreatedListener.(Lcom/pdftron/pdf/tools/ToolManager$ToolChangedListener;)V", this, __args);
			} finally {
				// Keeps the listener alive across the call.
				global::System.GC.KeepAlive (listener);
			}
		}
		#pragma warning restore 0169

		/// <summary>
		/// Connector for removeToolManagerChangedListener, the last of the removal bindings.
		/// </summary>
		static Delegate GetRemoveToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_Handler ()
		{
			if (cb_removeToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_ == null)
				cb_removeToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_);
			return cb_removeToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_;
		}

		/// <summary>
		/// The entry point Java reaches to remove a ToolManager-changed listener.
		/// </summary>
		static void n_RemoveToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the handle as IToolManagerChangedListener without taking ownership.
			global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveToolManagerChangedListener (listener);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Binds to removeToolManagerChangedListener with a ToolManager$ToolManagerChangedListener
		/// parameter.
		/// </summary>
		[global::Android.Runtime.Register ("removeToolManagerChangedListener", "(Lcom/pdftron/pdf/tools/ToolManager$ToolManagerChangedListener;)V", "GetRemoveToolManagerChangedListener_Lcom_pdftron_pdf_tools_ToolManager_ToolManagerChangedListener_Handler")]
		public virtual unsafe void RemoveToolManagerChangedListener (global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as zero; otherwise the cast must succeed to read Handle.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("removeToolManagerChangedListener.(Lcom/pdftron/pdf/tools/ToolManager$ToolManagerChangedListener;)V", this, __args);
			} finally {
				// Keeps the listener wrapper reachable until the JNI call has returned or thrown.
				global::System.GC.KeepAlive (listener);
			}
		}
		#pragma warning restore 0169
	}
}
