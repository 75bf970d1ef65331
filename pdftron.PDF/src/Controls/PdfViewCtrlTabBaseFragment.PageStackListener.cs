/*
 * Turns page-stack callbacks from the Java tab fragment into .NET events, and also exposes
 * quick-menu callbacks as events. The first subscription to an event creates an implementor object
 * and registers it through AddPageStackListener or AddQuickMenuListener. The implementor is held
 * in a weak-reference field, and later subscriptions add their delegate to that same object. When
 * Java calls a page-stack method on the implementor, it wraps the two deques in an EventArgs
 * object and calls the handler with the fragment as sender; for the pre-jump calls it returns the
 * Handled flag to Java. The invoker class works the other way: managed code can call a Java
 * listener object, and each method ID is looked up on first use and reused after that.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Util;
using pdftron.PDF.Dialog;
using pdftron.PDF.Tools;
using pdftronprivate.PDF;

namespace pdftron.PDF.Controls {
	#region PdfViewCtrlTabBaseFragment
	[global::Android.Runtime.Register ("com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment", DoNotGenerateAcw=true)]
	public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, global::NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener {
		/// <summary>
		/// Peer member table that ties this managed type to its Java class name, so JNI member
		/// lookups for the fragment are resolved against that class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment", typeof (PdfViewCtrlTabBaseFragment));

		/// <summary>
		/// Raised before a forward page jump. A subscriber can change Handled on the args, and the
		/// final value becomes the boolean that onPreJumpPageForward returns to Java.
		/// </summary>
		public event EventHandler<PreJumpPageForwardEventArgs> PreJumpPageForward {
			add {
				// When weak_implementor_AddPageStackListener holds no live implementor,
				// EventHelper builds one with __CreateIPageStackListenerImplementor and registers
				// it through AddPageStackListener. The new delegate is then added to its
				// OnPreJumpPageForwardHandler field; later subscribers skip the registration and
				// only add their delegate.
				global::Java.Interop.EventHelper.AddEventHandler<IPageStackListener, IPageStackListenerImplementor> (ref weak_implementor_AddPageStackListener, __CreateIPageStackListenerImplementor, AddPageStackListener, (__h) => __h.OnPreJumpPageForwardHandler += value);
			}
			remove {
				// Detaches the delegate first. Only if __IsEmpty then reports every handler field
				// as null is the implementor passed to RemovePageStackListener, so the Java side
				// stops calling it.
				global::Java.Interop.EventHelper.RemoveEventHandler<IPageStackListener, IPageStackListenerImplementor>(ref weak_implementor_AddPageStackListener, IPageStackListenerImplementor.__IsEmpty, RemovePageStackListener, (__h) => __h.OnPreJumpPageForwardHandler -= value);
			}
		}

		/// <summary>
		/// Factory handed to EventHelper. Passing this means every page-stack handler receives the
		/// fragment as its sender.
		/// </summary>
		IPageStackListenerImplementor __CreateIPageStackListenerImplementor ()
		{
			return new IPageStackListenerImplementor (this);
		}

		/// <summary>
		/// All four quick-menu events share one implementor held in
		/// weak_implementor_AddQuickMenuListener. It is registered with AddQuickMenuListener once,
		/// on the first subscription to any of them, and is unregistered only after its __IsEmpty
		/// check passes on a removal.
		/// </summary>
		public event EventHandler<pdftron.PDF.Tools.ToolManager.QuickMenuClickedEventArgs> QuickMenuClicked {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<pdftron.PDF.Tools.ToolManager.IQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor> (ref weak_implementor_AddQuickMenuListener, __CreateIQuickMenuListenerImplementor, AddQuickMenuListener, (__h) => __h.OnQuickMenuClickedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<pdftron.PDF.Tools.ToolManager.IQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(ref weak_implementor_AddQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor.__IsEmpty, RemoveQuickMenuListener, (__h) => __h.OnQuickMenuClickedHandler -= value);
			}
		}

		/// <summary>
		/// Carries no data beyond plain EventArgs. Subscribing registers the shared quick-menu
		/// implementor only if no other quick-menu event has done so yet.
		/// </summary>
		public event EventHandler QuickMenuDismissed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<pdftron.PDF.Tools.ToolManager.IQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor> (ref weak_implementor_AddQuickMenuListener, __CreateIQuickMenuListenerImplementor, AddQuickMenuListener, (__h) => __h.OnQuickMenuDismissedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<pdftron.PDF.Tools.ToolManager.IQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(ref weak_implementor_AddQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor.__IsEmpty, RemoveQuickMenuListener, (__h) => __h.OnQuickMenuDismissedHandler -= value);
			}
		}

		/// <summary>
		/// Like QuickMenuDismissed, this event shares the single quick-menu implementor, so adding
		/// or removing a handler here affects when that implementor is registered or unregistered
		/// for all four events.
		/// </summary>
		public event EventHandler QuickMenuShown {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<pdftron.PDF.Tools.ToolManager.IQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor> (ref weak_implementor_AddQuickMenuListener, __CreateIQuickMenuListenerImplementor, AddQuickMenuListener, (__h) => __h.OnQuickMenuShownHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<pdftron.PDF.Tools.ToolManager.IQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(ref weak_implementor_AddQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor.__IsEmpty, RemoveQuickMenuListener, (__h) => __h.OnQuickMenuShownHandler -= value);
			}
		}

		public event EventHandler<pdftron.PDF.Tools.ToolManager.ShowQuickMenuEventArgs> ShowQuickMenu {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<pdftron.PDF.Tools.ToolManager.IQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor> (ref weak_implementor_AddQuickMenuListener, __CreateIQuickMenuListenerImplementor, AddQuickMenuListener, (__h) => __h.OnShowQuickMenuHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<pdftron.PDF.Tools.ToolManager.IQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(ref weak_implementor_AddQuickMenuListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor.__IsEmpty, RemoveQuickMenuListener, (__h) => __h.OnShowQuickMenuHandler -= value);
			}
		}

		/// <summary>
		/// Factory for the shared quick-menu implementor, with the fragment as sender.
		/// </summary>
		pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor __CreateIQuickMenuListenerImplementor ()
		{
			return new pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor (this);
		}

		#region IPageStackListener - public void OnPostJumpPageBack (IDeque p0, IDeque p1)
		/// <summary>
		/// Carries the two deques passed to onPostJumpPageBack. It has no Handled flag because that
		/// callback returns void, so nothing a handler does flows back to Java.
		/// </summary>
		public class PostJumpPageBackEventArgs : global::System.EventArgs {

			/// <summary>
			/// Create new <see cref="PostJumpPageBackEventArgs"/> instance.
			/// </summary>
			public PostJumpPageBackEventArgs (global::Java.Util.IDeque p0, global::Java.Util.IDeque p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			private global::Java.Util.IDeque p0;
			/// <summary>
			/// Returns the first deque as it was handed to the callback. It can be null if the Java
			/// side passed null, since the conversion from the JNI handle does not reject a null
			/// handle.
			/// </summary>
			public global::Java.Util.IDeque P0 {
				get { return p0; }
			}

			private global::Java.Util.IDeque p1;
			public global::Java.Util.IDeque P1 {
				get { return p1; }
			}
		}
		#endregion IPageStackListener - public void OnPostJumpPageBack (IDeque p0, IDeque p1)

		#region IPageStackListener - public void OnPostJumpPageForward (IDeque p0, IDeque p1)
		/// <summary>
		/// Counterpart of PostJumpPageBackEventArgs for onPostJumpPageForward. It is read-only, and
		/// no handler result reaches Java.
		/// </summary>
		public class PostJumpPageForwardEventArgs : global::System.EventArgs {

			/// <summary>
			/// Create new <see cref="PostJumpPageForwardEventArgs"/> instance.
			/// </summary>
			public PostJumpPageForwardEventArgs (global::Java.Util.IDeque p0, global::Java.Util.IDeque p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			private global::Java.Util.IDeque p0;
			public global::Java.Util.IDeque P0 {
				get { return p0; }
			}

			private global::Java.Util.IDeque p1;
			public global::Java.Util.IDeque P1 {
				get { return p1; }
			}
		}
		#endregion IPageStackListener - public void OnPostJumpPageForward (IDeque p0, IDeque p1)

		#region IPageStackListener - public bool OnPreJumpPageBack (IDeque p0, IDeque p1)
		/// <summary>
		/// Unlike the post-jump args, this type carries a writable Handled flag whose value after
		/// the handlers run becomes the boolean returned for onPreJumpPageBack.
		/// </summary>
		public class PreJumpPageBackEventArgs : global::System.EventArgs {
			private bool handled;
			/// <summary>
			/// The implementor builds these args with Handled already true. A handler that returns
			/// without touching it therefore still reports true to Java; it must set false
			/// explicitly to report otherwise.
			/// </summary>
			public bool Handled {
				get { return handled; }
				set { handled = value; }
			}

			/// <summary>
			/// Create new <see cref="PreJumpPageBackEventArgs"/> instance.
			/// </summary>
			public PreJumpPageBackEventArgs (bool handled, global::Java.Util.IDeque p0, global::Java.Util.IDeque p1)
			{
				this.handled = handled;
				this.p0 = p0;
				this.p1 = p1;
			}

			private global::Java.Util.IDeque p0;
			public global::Java.Util.IDeque P0 {
				get { return p0; }
			}

			private global::Java.Util.IDeque p1;
			public global::Java.Util.IDeque P1 {
				get { return p1; }
			}
		}
		#endregion IPageStackListener - public bool OnPreJumpPageBack (IDeque p0, IDeque p1)

		#region IPageStackListener - public bool OnPreJumpPageForward (IDeque p0, IDeque p1)
		/// <summary>
		/// Event args for <see cref="E:PreJumpPageForward" /> event.
		/// </summary>
		public class PreJumpPageForwardEventArgs : global::System.EventArgs {
			/// <summary>
			/// Also starts as true when the implementor builds the args. A PreJumpPageForward
			/// subscriber that wants onPreJumpPageForward to return false must assign false; with
			/// several subscribers, the last assignment wins.
			/// </summary>
			private bool handled;
			public bool Handled {
				get { return handled; }
				set { handled = value; }
			}

			/// <summary>
			/// Create new <see cref="PreJumpPageForwardEventArgs"/> instance.
			/// </summary>
			public PreJumpPageForwardEventArgs (bool handled, global::Java.Util.IDeque p0, global::Java.Util.IDeque p1)
			{
				this.handled = handled;
				this.p0 = p0;
				this.p1 = p1;
			}

			private global::Java.Util.IDeque p0;
			public global::Java.Util.IDeque P0 {
				get { return p0; }
			}

			private global::Java.Util.IDeque p1;
			public global::Java.Util.IDeque P1 {
				get { return p1; }
			}
		}
		#endregion IPageStackListener - public bool OnPreJumpPageForward (IDeque p0, IDeque p1)

		#region IPageStackListener
		/// <summary>
		/// Wraps a Java object that implements PageStackListener so managed code can call its four
		/// methods. Each method ID is resolved against the object's runtime class on first use and
		/// then kept in a per-instance field.
		/// </summary>
		[Register ("com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$PageStackListener", DoNotGenerateAcw=true)]
		internal class IPageStackListenerInvoker : global::Java.Lang.Object, IPageStackListener {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$PageStackListener", typeof (IPageStackListenerInvoker));

			/// <summary>
			/// Handle of the listener interface class from the peer table; within this class it is
			/// read only by Validate's instance-of check.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Points at class_ref, the wrapped object's concrete class, rather than at the
			/// interface class from the peer table.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's concrete class. It is taken in the
			/// constructor, released in Dispose, and used as the lookup target for every
			/// GetMethodID call below.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed peer for the handle, with ownership of the handle decided by
			/// transfer.
			/// </summary>
			public static new IPageStackListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPageStackListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base-constructor argument, so a handle of the wrong Java type throws
			/// InvalidCastException, naming both types, before any peer is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.controls.PdfViewCtrlTabBaseFragment.PageStackListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference at most once. Zeroing it afterwards makes a
			/// repeated Dispose skip the delete and then continue into the base disposal.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IPageStackListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The class reference from GetObjectClass is a local one. It is promoted to a
				// global reference so it stays valid after this JNI frame, and the local one is
				// deleted right away so the local reference table does not fill up.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Static and shared by every invoker. The marshaling delegate for Java-to-managed
			/// calls is created on the first request and then reused.
			/// </summary>
			static Delegate cb_onPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_;
			/// <summary>
			/// Per-instance method ID. It stays IntPtr.Zero until the first managed call triggers
			/// the lookup.
			/// </summary>
			IntPtr id_onPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_;
			static Delegate GetOnPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_Handler ()
			{
				if (cb_onPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_ == null)
					cb_onPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_);
				return cb_onPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_;
			}

			/// <summary>
			/// Entry point for calls arriving from Java. It resolves the target and both deques to
			/// managed objects with DoNotTransfer, so the JNI handles stay owned by the caller,
			/// then forwards to the managed listener.
			/// </summary>
			static void n_OnPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				IPageStackListener __this = global::Java.Lang.Object.GetObject<IPageStackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Util.IDeque? p0 = global::Java.Lang.Object.GetObject<global::Java.Util.IDeque> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Util.IDeque? p1 = global::Java.Lang.Object.GetObject<global::Java.Util.IDeque> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnPostJumpPageBack (p0!, p1!);
			}

			/// <summary>
			/// On the first call, looks up onPostJumpPageBack with the (Deque, Deque)V signature.
			/// Both deques are then packed into a two-slot argument array and the Java method is
			/// invoked on the wrapped object.
			/// </summary>
			public unsafe void OnPostJumpPageBack (global::Java.Util.IDeque? p0, global::Java.Util.IDeque? p1)
			{
				if (id_onPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_ == IntPtr.Zero)
					id_onPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_ = JNIEnv.GetMethodID (class_ref, "onPostJumpPageBack", "(Ljava/util/Deque;Ljava/util/Deque;)V");
				// The argument array lives on the stack only for the duration of this call, so no
				// heap allocation is made per invocation.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_onPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_, __args);
			}

			static Delegate cb_onPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_;
			IntPtr id_onPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_;
			static Delegate GetOnPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_Handler ()
			{
				if (cb_onPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_ == null)
					cb_onPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_);
				return cb_onPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_;
			}

			/// <summary>
			/// Same conversion path as the back variant, forwarding to OnPostJumpPageForward.
			/// </summary>
			static void n_OnPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				IPageStackListener __this = global::Java.Lang.Object.GetObject<IPageStackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Util.IDeque? p0 = global::Java.Lang.Object.GetObject<global::Java.Util.IDeque> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Util.IDeque? p1 = global::Java.Lang.Object.GetObject<global::Java.Util.IDeque> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnPostJumpPageForward (p0!, p1!);
			}

			/// <summary>
			/// Mirrors OnPostJumpPageBack, but resolves and calls onPostJumpPageForward on the
			/// wrapped object.
			/// </summary>
			public unsafe void OnPostJumpPageForward (global::Java.Util.IDeque? p0, global::Java.Util.IDeque? p1)
			{
				if (id_onPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_ == IntPtr.Zero)
					id_onPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_ = JNIEnv.GetMethodID (class_ref, "onPostJumpPageForward", "(Ljava/util/Deque;Ljava/util/Deque;)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_onPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_, __args);
			}

			static Delegate cb_onPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate for the boolean-returning callback once, then hands back the
			/// cached instance on later requests.
			/// </summary>
			static Delegate GetOnPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_Handler ()
			{
				if (cb_onPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_ == null)
					cb_onPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_OnPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_);
				return cb_onPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_;
			}

			/// <summary>
			/// Same conversion as the post-jump entry points, except that the listener's boolean
			/// answer is returned to the Java caller as the result.
			/// </summary>
			static bool n_OnPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				IPageStackListener __this = global::Java.Lang.Object.GetObject<IPageStackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Util.IDeque? p0 = global::Java.Lang.Object.GetObject<global::Java.Util.IDeque> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Util.IDeque? p1 = global::Java.Lang.Object.GetObject<global::Java.Util.IDeque> (native_p1, JniHandleOwnership.DoNotTransfer);
				bool __result = __this.OnPreJumpPageBack (p0!, p1!);
				return __result;
			}
#pragma warning restore 0169

			IntPtr id_onPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_;
			/// <summary>
			/// Uses the signature ending in Z and CallBooleanMethod, so the Java listener's boolean
			/// is returned to the managed caller instead of being discarded.
			/// </summary>
			public unsafe bool OnPreJumpPageBack (global::Java.Util.IDeque? p0, global::Java.Util.IDeque? p1)
			{
				if (id_onPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_ == IntPtr.Zero)
					id_onPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_ = JNIEnv.GetMethodID (class_ref, "onPreJumpPageBack", "(Ljava/util/Deque;Ljava/util/Deque;)Z");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				return JNIEnv.CallBooleanMethod  (Handle, id_onPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_, __args);
			}

			static Delegate cb_onPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_;
#pragma warning disable 0169
			static Delegate GetOnPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_Handler ()
			{
				if (cb_onPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_ == null)
					cb_onPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_OnPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_);
				return cb_onPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_;
			}

			/// <summary>
			/// Forwards to OnPreJumpPageForward and passes its boolean back to Java unchanged.
			/// </summary>
			static bool n_OnPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				IPageStackListener __this = global::Java.Lang.Object.GetObject<IPageStackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Util.IDeque? p0 = global::Java.Lang.Object.GetObject<global::Java.Util.IDeque> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Util.IDeque? p1 = global::Java.Lang.Object.GetObject<global::Java.Util.IDeque> (native_p1, JniHandleOwnership.DoNotTransfer);
				bool __result = __this.OnPreJumpPageForward (p0!, p1!);
				return __result;
			}
#pragma warning restore 0169

			IntPtr id_onPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_;
			/// <summary>
			/// Resolves onPreJumpPageForward lazily, like the other methods, and returns the Java
			/// listener's boolean result.
			/// </summary>
			public unsafe bool OnPreJumpPageForward (global::Java.Util.IDeque? p0, global::Java.Util.IDeque? p1)
			{
				if (id_onPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_ == IntPtr.Zero)
					id_onPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_ = JNIEnv.GetMethodID (class_ref, "onPreJumpPageForward", "(Ljava/util/Deque;Ljava/util/Deque;)Z");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				return JNIEnv.CallBooleanMethod  (Handle, id_onPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_, __args);
			}

		}

		/// <summary>
		/// Java-visible object whose four callbacks fan out to managed delegate fields. It is the
		/// object that AddPageStackListener registers and that RemovePageStackListener later
		/// removes.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment_PageStackListenerImplementor")]
		internal sealed class IPageStackListenerImplementor : global::Java.Lang.Object, IPageStackListener {
			/// <summary>
			/// Value passed as sender to every handler. When the object comes from
			/// __CreateIPageStackListenerImplementor, this is the owning fragment.
			/// </summary>
			object sender;

			public IPageStackListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment_PageStackListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the no-argument Java constructor on the instance allocated by
				// StartCreateInstance, whose local reference the base constructor has already
				// taken over.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			#pragma warning disable 0169
			public EventHandler<PostJumpPageForwardEventArgs> OnPostJumpPageForwardHandler;
			public void OnPostJumpPageForward (global::Java.Util.IDeque p0, global::Java.Util.IDeque p1)
			{
				// Copying the field into a local means a handler removed between the null check
				// and the call cannot turn the invocation into a null dereference.
				EventHandler<PostJumpPageForwardEventArgs> __h = OnPostJumpPageForwardHandler;
				if (__h != null)
					__h (sender, new PostJumpPageForwardEventArgs (p0, p1));
			}
			#pragma warning restore 0169

			#pragma warning disable 0169
			public EventHandler<PreJumpPageBackEventArgs> OnPreJumpPageBackHandler;
			public bool OnPreJumpPageBack (global::Java.Util.IDeque p0, global::Java.Util.IDeque p1)
			{
				EventHandler<PreJumpPageBackEventArgs> __h = OnPreJumpPageBackHandler;
				// With no subscriber, Java receives false. With any subscriber, the answer
				// defaults to true; for example, a single handler that ignores Handled still makes
				// onPreJumpPageBack return true.
				if (__h == null)
					return false;
				var __e = new PreJumpPageBackEventArgs (true, p0, p1);
				__h (sender, __e);
				return __e.Handled;
			}
			#pragma warning restore 0169

			#pragma warning disable 0169
			public EventHandler<PreJumpPageForwardEventArgs> OnPreJumpPageForwardHandler;
			public bool OnPreJumpPageForward (global::Java.Util.IDeque p0, global::Java.Util.IDeque p1)
			{
				EventHandler<PreJumpPageForwardEventArgs> __h = OnPreJumpPageForwardHandler;
				if (__h == null)
					return false;
				// Same defaulting as OnPreJumpPageBack: false without handlers, otherwise true
				// unless a handler clears Handled.
				var __e = new PreJumpPageForwardEventArgs (true, p0, p1);
				__h (sender, __e);
				return __e.Handled;
			}
			#pragma warning restore 0169

			#pragma warning disable 0169
			public EventHandler<PostJumpPageBackEventArgs> OnPostJumpPageBackHandler;
			public void OnPostJumpPageBack (global::Java.Util.IDeque p0, global::Java.Util.IDeque p1)
			{
				// Post-jump calls have no result, so with no handler the call simply does nothing.
				EventHandler<PostJumpPageBackEventArgs> __h = OnPostJumpPageBackHandler;
				if (__h != null)
					__h (sender, new PostJumpPageBackEventArgs (p0, p1));
			}
			#pragma warning restore 0169

			/// <summary>
			/// True only when all four handler fields are null. EventHelper checks it after each
			/// removal to decide whether to call RemovePageStackListener, so a handler left in any
			/// one field keeps the implementor registered.
			/// </summary>
			internal static bool __IsEmpty (IPageStackListenerImplementor value)
			{
				return value.OnPostJumpPageBackHandler == null && value.OnPostJumpPageForwardHandler == null && value.OnPreJumpPageBackHandler == null && value.OnPreJumpPageForwardHandler == null;
			}
		}
		#endregion IPageStackListener
	}
	#endregion PdfViewCtrlTabBaseFragment
}
