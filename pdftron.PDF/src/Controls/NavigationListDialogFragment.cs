/*
 * Exposes a Java dialog fragment to C# by routing each member through JNI, with every lookup going
 * through the shared _members table. Managed methods call the Java method by name and signature.
 * The static n_ callbacks carry Java calls back into managed overrides. The AnalyticsEvent event
 * sits on top of SetAnalyticsEventListener: adding a handler installs one shared implementor
 * object as the Java listener, and removing the last handler clears the listener with null. The
 * mAnalyticsEventListener property reads and writes the Java field directly, bypassing the setter
 * method.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace pdftron.PDF.Controls
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='NavigationListDialogFragment']"
	[global::Android.Runtime.Register("com/pdftron/pdf/controls/NavigationListDialogFragment", DoNotGenerateAcw=true)]
	public partial class NavigationListDialogFragment : global::AndroidX.Fragment.App.DialogFragment {

		/// <summary>
		/// Callback delegates shared by all instances; each is built lazily by its Get...Handler
		/// method, so the JNI wrapper for a method is created only once.
		/// </summary>
		static Delegate cb_onEventAction;
		static Delegate cb_setAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_;
		/// <summary>
		/// Weak reference to the implementor currently backing AnalyticsEvent; EventHelper reuses
		/// it while it is alive so several handlers share one Java listener, and creates a new one
		/// if it has been collected.
		/// </summary>
		WeakReference weak_implementor_SetAnalyticsEventListener;

		/// <summary>
		/// Binds this managed type to its Java class name; every field, method and constructor
		/// lookup below goes through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/NavigationListDialogFragment", typeof (NavigationListDialogFragment));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='NavigationListDialogFragment']/field[@name='mAnalyticsEventListener']"
		[Register ("mAnalyticsEventListener")]
		protected global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener MAnalyticsEventListener {
			// Reads the Java field and wraps the returned reference; TransferLocalRef hands
			// ownership of that local reference to the wrapper.
			get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener> (_members.InstanceFields.GetObjectValue ("mAnalyticsEventListener.Lcom/pdftron/pdf/controls/NavigationListDialogFragment$AnalyticsEventListener;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// A local JNI reference is created for the value and deleted in finally, so none
				// is left behind even if SetValue throws; a null value becomes a zero handle.
				var __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mAnalyticsEventListener.Lcom/pdftron/pdf/controls/NavigationListDialogFragment$AnalyticsEventListener;", this, new JniObjectReference (__value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
				}
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android conventions.")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android conventions.")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Android conventions.")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer states whether this wrapper takes ownership of
		/// the reference it is given.
		/// </summary>
		protected NavigationListDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='NavigationListDialogFragment']/constructor[@name='NavigationListDialogFragment' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe NavigationListDialogFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already attached to this object, so no second
			// Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			// Creation happens in two steps with SetHandle between them. GetType() allocates the
			// Java class of the runtime type, so subclasses get their own, and the wrapper is
			// bound to the handle before FinishCreateInstance runs the Java no-argument
			// constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Supplies the callback the runtime registers for Java's onEventAction when a managed
		/// subclass overrides OnEventAction; it is built on first request and then cached.
		/// </summary>
		static Delegate GetOnEventActionHandler ()
		{
			if (cb_onEventAction == null)
				cb_onEventAction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnEventAction);
			return cb_onEventAction;
		}

		static void n_OnEventAction (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed wrapper for the Java object without taking ownership of the
			// reference, then dispatches through the virtual method so any managed override runs.
			global::pdftron.PDF.Controls.NavigationListDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.NavigationListDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnEventAction ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='NavigationListDialogFragment']/method[@name='onEventAction' and count(parameter)=0]"
		[Register ("onEventAction", "()V", "GetOnEventActionHandler")]
		protected virtual unsafe void OnEventAction ()
		{
			// Invokes the Java method virtually through the peer table, so a Java-side override is
			// honored.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onEventAction.()V", this, null);
		}

		static Delegate GetSetAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_Handler ()
		{
			if (cb_setAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_ == null)
				cb_setAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_);
			return cb_setAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_;
		}

		static void n_SetAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Controls.NavigationListDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.NavigationListDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener reference is borrowed (DoNotTransfer); a zero handle yields null, which
			// is passed on unchanged.
			global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetAnalyticsEventListener (listener);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='NavigationListDialogFragment']/method[@name='setAnalyticsEventListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.controls.NavigationListDialogFragment.AnalyticsEventListener']]"
		[Register ("setAnalyticsEventListener", "(Lcom/pdftron/pdf/controls/NavigationListDialogFragment$AnalyticsEventListener;)V", "GetSetAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_Handler")]
		public virtual unsafe void SetAnalyticsEventListener (global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener? listener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as a zero handle, which Java receives as null. A
				// non-null listener must derive from Java.Lang.Object for its handle to be read.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setAnalyticsEventListener.(Lcom/pdftron/pdf/controls/NavigationListDialogFragment$AnalyticsEventListener;)V", this, __args);
			} finally {
				// Keeps the listener reachable until the Java call returns, since only its raw
				// handle is held in the argument buffer.
				global::System.GC.KeepAlive (listener);
			}
		}

		// event AnalyticsEventListener AnalyticsEvent
		public event EventHandler AnalyticsEvent
		{
			add {
				// On add, EventHelper reuses the implementor from the weak reference or creates
				// one, installs it via SetAnalyticsEventListener, then appends value to its
				// Handler. For example, adding two handlers installs one implementor, and a single
				// onEventAction call runs both.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener, global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListenerImplementor>(
					ref weak_implementor_SetAnalyticsEventListener,
					__CreateIAnalyticsEventListenerImplementor,
					SetAnalyticsEventListener,
					(__h) => __h.Handler += value);
			}
			remove {
				// On remove, value is taken off Handler; once __IsEmpty reports no handlers left,
				// the Java listener is cleared by passing null.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener, global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListenerImplementor>(
					ref weak_implementor_SetAnalyticsEventListener,
					IAnalyticsEventListenerImplementor.__IsEmpty,
					(__v) => SetAnalyticsEventListener (null),
					(__h) => __h.Handler -= value);
			}

		}

		private global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListenerImplementor __CreateIAnalyticsEventListenerImplementor ()
		{
			// The fragment itself becomes the sender that every AnalyticsEvent handler receives.
			return new global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListenerImplementor (this);
		}
	}
}
