/*
 * Exposes a Java tab fragment to managed code and lets managed subclasses override its Java
 * methods. Most Java methods appear twice: a managed member that calls into Java through the
 * shared _members table with a name-plus-signature key, and a static n_ callback that Java calls
 * when a managed subclass overrides the method. The n_ callback is built by a Get...Handler
 * connector, cached in a cb_ field, and forwards to the managed member. Two Java fields are read
 * and written through the same table. The nested ITabListenerInvoker wraps a Java listener object
 * so managed code can call its interface methods; it caches a global reference to that object's
 * class and looks up each method ID on first use. References handed across JNI are either
 * transferred to a wrapper that frees them or deleted right after the call.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace pdftron.PDF.Controls {

	[global::Android.Runtime.Register ("com/pdftron/pdf/controls/PdfViewCtrlTabFragment2", DoNotGenerateAcw=true)]
	public partial class PdfViewCtrlTabFragment2 : global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment, global::pdftron.PDF.Widget.Seekbar.DocumentSlider.IOnDocumentSliderTrackingListener {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/field[@name='mDocumentSlider']"
		[Register ("mDocumentSlider")]
		protected pdftron.PDF.Widget.Seekbar.DocumentSlider MDocumentSlider {
			// Reads the Java field through JNI, using the field ID that _members resolves for the
			// key below and caches after first use.
			get {
				// The key is the Java field name followed by its JNI type signature. Both parts
				// must match the Java class exactly, or the lookup fails the first time this
				// property is read.
				const string __id = "mDocumentSlider.Lcom/pdftron/pdf/widget/seekbar/DocumentSlider;";
				// A Java null comes back as a zero handle, which GetObject turns into a null
				// result.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// TransferLocalRef hands the local reference from the field read to GetObject,
				// which frees it. An existing managed peer for the same Java object is reused
				// rather than a second wrapper being made.
				return global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Seekbar.DocumentSlider> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// The setter writes the Java field. A null value clears it, because the handle made
			// from null is zero.
			set {
				const string __id = "mDocumentSlider.Lcom/pdftron/pdf/widget/seekbar/DocumentSlider;";
				// ToLocalJniHandle makes a fresh local reference to the value's Java object, or
				// zero for null, so the JNI call gets a reference it may use within this frame.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				// Once SetValue returns, the Java field holds its own reference to the object, so
				// the local one made above is no longer needed.
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				// Deleting in finally keeps the local reference table from growing even when the
				// JNI write throws.
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/field[@name='mDocumentSliderVertical']"
		[Register ("mDocumentSliderVertical")]
		protected pdftron.PDF.Widget.Seekbar.DocumentSlider MDocumentSliderVertical {
			// Same read path as MDocumentSlider, against the vertical slider field. The two fields
			// are independent Java fields and either may be null.
			get {
				const string __id = "mDocumentSliderVertical.Lcom/pdftron/pdf/widget/seekbar/DocumentSlider;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// The local reference from the field read is freed by GetObject, as in the
				// horizontal getter.
				return global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Seekbar.DocumentSlider> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mDocumentSliderVertical.Lcom/pdftron/pdf/widget/seekbar/DocumentSlider;";
				// Same local-reference lifecycle as the other setter: created here, then released
				// in finally once Java holds the value.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				// Released whether or not SetValue succeeded.
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/field[@name='HIDE_NAVIGATION_BAR_TIMER']"
		[Register ("HIDE_NAVIGATION_BAR_TIMER")]
		protected const int HideNavigationBarTimer = 2000;
		/// <summary>
		/// Each cb_ field caches the delegate built by its Get...Handler connector. The delegate is
		/// created once and stays reachable from this static field while Java holds the native
		/// entry point registered from it.
		/// </summary>
		static Delegate? cb_getActiveSeekBar;
		static Delegate? cb_getContentLayoutRes;
		static Delegate? cb_isAnnotationMode;
		static Delegate? cb_isThumbSliderVisible;
		static Delegate? cb_getGenericMotionEnabledViews;
		static Delegate? cb_onDocumentSliderStartTrackingTouch;
		/// <summary>
		/// The suffix after the Java name encodes the parameter types, so each overload keeps its
		/// own cache slot.
		/// </summary>
		static Delegate? cb_onDocumentSliderStopTrackingTouch_I;
		static Delegate? cb_onHideToolbars;
		static Delegate? cb_preparingNavChange;
		static Delegate? cb_setTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment2_TabListener_;
		/// <summary>
		/// The _ZZ and _ZZZ suffixes follow the JNI signatures of the two setThumbSliderVisible
		/// overloads, so the two overloads never share a delegate.
		/// </summary>
		static Delegate? cb_setThumbSliderVisible_ZZ;
		static Delegate? cb_setThumbSliderVisible_ZZZ;
		static Delegate? cb_sliderRefreshPageCount;
		static Delegate? cb_sliderSetReversed_Z;
		static Delegate? cb_sliderSetVisibility_I;
		static Delegate? cb_sliderUpdateProgress_I;
		static Delegate? cb_startSeekBarTimer;
		static Delegate? cb_stopSeekBarTimer;
		/// <summary>
		/// Hides the base class's class_ref with this type's own Java class handle, taken from the
		/// shared _members table, so code in this class resolves against this Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The runtime and base classes ask this property for the member table, so calls resolve
		/// against this Java class instead of the base fragment's.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension type is preserved via another reference.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Extension type is preserved via another reference.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the same static table that every __id key in this class is looked up in.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension type is preserved via another reference.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Extension type is preserved via another reference.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, tells the runtime at which type a managed subclass
			// begins. That boundary decides whether calls into Java are dispatched virtually or
			// non-virtually.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension type is preserved via another reference.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Extension type is preserved via another reference.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type paired with this Java class in _members.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Binds the Java class name to this managed type. Every key used below is looked up here,
		/// and resolved method and field IDs are cached after first use.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/PdfViewCtrlTabFragment2", typeof (PdfViewCtrlTabFragment2));

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. The transfer argument
		/// says whether the wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected PdfViewCtrlTabFragment2 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/constructor[@name='PdfViewCtrlTabFragment2' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The only problematic types involved are the ones which trigger the IL2026 warning.")]
		public unsafe PdfViewCtrlTabFragment2 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle here means the Java object already exists, for example when Java
			// created it and the runtime is now building its managed peer. In that case creating a
			// second Java object must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() makes a managed subclass allocate an instance of its own Java
				// counterpart rather than this base Java class, so Java can reach the subclass's
				// overrides.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The handle must be set before FinishCreateInstance so the constructor call has a
				// target. TransferLocalRef lets the wrapper turn the local reference into one it
				// owns.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor, matching the ()V key, on the object
				// allocated above.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Connector named in the Register attribute on ActiveSeekBar. The runtime asks for it when
		/// registering native methods for a managed subclass, and it builds the delegate only on
		/// the first request.
		/// </summary>
		static Delegate GetGetActiveSeekBarHandler ()
		{
			// JNINativeWrapper wraps n_GetActiveSeekBar with the runtime's exception handling for
			// calls that arrive from Java. A managed exception is therefore handled before it
			// unwinds into native code.
			if (cb_getActiveSeekBar == null)
				cb_getActiveSeekBar = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetActiveSeekBar);
			return cb_getActiveSeekBar;
		}

		/// <summary>
		/// Entry point Java calls when getActiveSeekBar is invoked on an object whose managed type
		/// overrides it. It finds the managed peer for the Java reference and forwards to the
		/// virtual property.
		/// </summary>
		static IntPtr n_GetActiveSeekBar (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the incoming reference belongs to the JNI call and is
			// released by the VM when the call returns.
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The new local reference becomes the Java method's result. A null property value
			// yields a zero handle, which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__this.ActiveSeekBar);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='getActiveSeekBar' and count(parameter)=0]"
		public virtual unsafe pdftron.PDF.Widget.Seekbar.DocumentSlider ActiveSeekBar {
			// Links Java's getActiveSeekBar, its signature and the connector above to this getter,
			// so a managed override can be called from Java.
			[Register ("getActiveSeekBar", "()Lcom/pdftron/pdf/widget/seekbar/DocumentSlider;", "GetGetActiveSeekBarHandler")]
			get {
				const string __id = "getActiveSeekBar.()Lcom/pdftron/pdf/widget/seekbar/DocumentSlider;";

				// Calls virtually when this object is exactly this type. Otherwise it calls
				// non-virtually on this Java class, so a managed override that calls base reaches
				// the Java body instead of looping back through its own Java override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject frees the returned local reference. The null-forgiving operator adds
				// no check, so a null from Java comes back as null despite the non-nullable type.
				return global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Seekbar.DocumentSlider> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Connector for ContentLayoutRes, with the same create-once caching as the other handlers.
		/// </summary>
		static Delegate GetGetContentLayoutResHandler ()
		{
			if (cb_getContentLayoutRes == null)
				cb_getContentLayoutRes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetContentLayoutRes);
			return cb_getContentLayoutRes;
		}

		/// <summary>
		/// Returns the int directly, because primitive results need no reference handling across
		/// JNI.
		/// </summary>
		static int n_GetContentLayoutRes (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ContentLayoutRes;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='getContentLayoutRes' and count(parameter)=0]"
		protected override unsafe int ContentLayoutRes {
			// A protected Java getter still needs a connector, since Java code can call a managed
			// override of it.
			[Register ("getContentLayoutRes", "()I", "GetGetContentLayoutResHandler")]
			get {
				const string __id = "getContentLayoutRes.()I";

				// The value comes back from Java unchanged. No check on the managed side confirms
				// that it names a valid layout resource.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Connector for IsAnnotationMode, used when a managed subclass overrides the property.
		/// </summary>
		static Delegate GetIsAnnotationModeHandler ()
		{
			if (cb_isAnnotationMode == null)
				cb_isAnnotationMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAnnotationMode);
			return cb_isAnnotationMode;
		}

		/// <summary>
		/// Same pattern as n_GetActiveSeekBar, but with a bool result, which needs no reference
		/// handling.
		/// </summary>
		static bool n_IsAnnotationMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsAnnotationMode;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='isAnnotationMode' and count(parameter)=0]"
		public override unsafe bool IsAnnotationMode {
			// Overrides the base fragment's property, so calls made through a base-typed reference
			// also land here before being forwarded to Java's isAnnotationMode.
			[Register ("isAnnotationMode", "()Z", "GetIsAnnotationModeHandler")]
			get {
				const string __id = "isAnnotationMode.()Z";

				// The same virtual or non-virtual choice as the object calls above applies to the
				// boolean form.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Connector for IsThumbSliderVisible.
		/// </summary>
		static Delegate GetIsThumbSliderVisibleHandler ()
		{
			if (cb_isThumbSliderVisible == null)
				cb_isThumbSliderVisible = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsThumbSliderVisible);
			return cb_isThumbSliderVisible;
		}

		/// <summary>
		/// Forwards Java's call to the managed property and returns its bool unchanged.
		/// </summary>
		static bool n_IsThumbSliderVisible (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsThumbSliderVisible;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='isThumbSliderVisible' and count(parameter)=0]"
		public virtual unsafe bool IsThumbSliderVisible {
			// Declared virtual here rather than override, so this Java getter first appears at
			// this level of the managed hierarchy.
			[Register ("isThumbSliderVisible", "()Z", "GetIsThumbSliderVisibleHandler")]
			get {
				const string __id = "isThumbSliderVisible.()Z";

				// Returns Java's boolean as is.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Connector for GetGenericMotionEnabledViews.
		/// </summary>
		static Delegate GetGetGenericMotionEnabledViewsHandler ()
		{
			if (cb_getGenericMotionEnabledViews == null)
				cb_getGenericMotionEnabledViews = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGenericMotionEnabledViews);
			return cb_getGenericMotionEnabledViews;
		}

		/// <summary>
		/// Java expects a Java array, so the managed override's result is copied into a new Java
		/// array. The local reference to that array becomes the return value.
		/// </summary>
		static IntPtr n_GetGenericMotionEnabledViews (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewArray copies every element reference into the new Java array. Later changes to
			// the managed array do not reach Java.
			return JNIEnv.NewArray (__this.GetGenericMotionEnabledViews ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='getGenericMotionEnabledViews' and count(parameter)=0]"
		[Register ("getGenericMotionEnabledViews", "()[Landroid/view/View;", "GetGetGenericMotionEnabledViewsHandler")]
		protected override unsafe global::Android.Views.View[] GetGenericMotionEnabledViews ()
		{
			const string __id = "getGenericMotionEnabledViews.()[Landroid/view/View;";

			// Java returns a local reference to a View array.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetArray copies the elements into a new managed View array and releases the array
			// reference through TransferLocalRef. Later changes on either side are not mirrored.
			return (global::Android.Views.View[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.Views.View));
		}

		/// <summary>
		/// Connector for the tracking-listener method this class implements from the slider's
		/// listener interface.
		/// </summary>
		static Delegate GetOnDocumentSliderStartTrackingTouchHandler ()
		{
			if (cb_onDocumentSliderStartTrackingTouch == null)
				cb_onDocumentSliderStartTrackingTouch = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDocumentSliderStartTrackingTouch);
			return cb_onDocumentSliderStartTrackingTouch;
		}

		/// <summary>
		/// Entry point for Java calls to onDocumentSliderStartTrackingTouch on objects whose
		/// managed type overrides it. It forwards with no arguments.
		/// </summary>
		static void n_OnDocumentSliderStartTrackingTouch (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnDocumentSliderStartTrackingTouch ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='onDocumentSliderStartTrackingTouch' and count(parameter)=0]"
		[Register ("onDocumentSliderStartTrackingTouch", "()V", "GetOnDocumentSliderStartTrackingTouchHandler")]
		public virtual unsafe void OnDocumentSliderStartTrackingTouch ()
		{
			// The key's ()V part must match the Java method's empty parameter list.
			const string __id = "onDocumentSliderStartTrackingTouch.()V";

			// The argument pointer is null because the Java method takes no parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Connector for the one-argument stop-tracking callback. The _I suffix marks its int
		/// parameter.
		/// </summary>
		static Delegate GetOnDocumentSliderStopTrackingTouch_IHandler ()
		{
			if (cb_onDocumentSliderStopTrackingTouch_I == null)
				cb_onDocumentSliderStopTrackingTouch_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnDocumentSliderStopTrackingTouch_I);
			return cb_onDocumentSliderStopTrackingTouch_I;
		}

		/// <summary>
		/// pageNum arrives as a plain jint and is forwarded unchanged. No range check is made at
		/// this layer.
		/// </summary>
		static void n_OnDocumentSliderStopTrackingTouch_I (IntPtr jnienv, IntPtr native__this, int pageNum)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnDocumentSliderStopTrackingTouch (pageNum);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='onDocumentSliderStopTrackingTouch' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onDocumentSliderStopTrackingTouch", "(I)V", "GetOnDocumentSliderStopTrackingTouch_IHandler")]
		public virtual unsafe void OnDocumentSliderStopTrackingTouch (int pageNum)
		{
			const string __id = "onDocumentSliderStopTrackingTouch.(I)V";

			// One argument slot on the stack, matching the single int in the (I)V signature. The
			// slot count and order must always match the signature.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (pageNum);
			// Dispatch follows the same virtual or non-virtual rule as the other calls into Java.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector for OnHideToolbars.
		/// </summary>
		static Delegate GetOnHideToolbarsHandler ()
		{
			if (cb_onHideToolbars == null)
				cb_onHideToolbars = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnHideToolbars);
			return cb_onHideToolbars;
		}

		/// <summary>
		/// Returns the managed override's bool to Java as the method result.
		/// </summary>
		static bool n_OnHideToolbars (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.OnHideToolbars ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='onHideToolbars' and count(parameter)=0]"
		[Register ("onHideToolbars", "()Z", "GetOnHideToolbarsHandler")]
		public override unsafe bool OnHideToolbars ()
		{
			const string __id = "onHideToolbars.()Z";

			// The boolean Java reports is returned unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Connector for the protected PreparingNavChange.
		/// </summary>
		static Delegate GetPreparingNavChangeHandler ()
		{
			if (cb_preparingNavChange == null)
				cb_preparingNavChange = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PreparingNavChange);
			return cb_preparingNavChange;
		}

		/// <summary>
		/// Protected members still get an entry point, because Java can call an override of a
		/// protected Java method.
		/// </summary>
		static void n_PreparingNavChange (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PreparingNavChange ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='preparingNavChange' and count(parameter)=0]"
		[Register ("preparingNavChange", "()V", "GetPreparingNavChangeHandler")]
		protected override unsafe void PreparingNavChange ()
		{
			const string __id = "preparingNavChange.()V";

			// Forwards the call to Java. No managed state is read or changed here.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Connector for SetTabListener. Its long name encodes the listener's Java type.
		/// </summary>
		static Delegate GetSetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment2_TabListener_Handler ()
		{
			if (cb_setTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment2_TabListener_ == null)
				cb_setTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment2_TabListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment2_TabListener_);
			return cb_setTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment2_TabListener_;
		}

		/// <summary>
		/// Entry point for Java calls to setTabListener on an object whose managed type overrides
		/// it.
		/// </summary>
		static void n_SetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment2_TabListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Resolves the Java listener to a managed ITabListener. A Java listener with no
			// managed peer is wrapped by the runtime, for this interface by ITabListenerInvoker
			// below, and a Java null gives null.
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener? listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetTabListener (listener);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='setTabListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.controls.PdfViewCtrlTabFragment2.TabListener']]"
		[Register ("setTabListener", "(Lcom/pdftron/pdf/controls/PdfViewCtrlTabFragment2$TabListener;)V", "GetSetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment2_TabListener_Handler")]
		public virtual unsafe void SetTabListener (global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener? listener)
		{
			const string __id = "setTabListener.(Lcom/pdftron/pdf/controls/PdfViewCtrlTabFragment2$TabListener;)V";

			// The cast to Java.Lang.Object requires the listener to derive from it. Any other
			// implementation throws InvalidCastException before Java is called.
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null listener is passed as a zero reference, which Java receives as null.
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive keeps the managed listener, and with it its handle, from being
				// collected while Java is still reading the argument.
				System.GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Connector for the two-flag overload.
		/// </summary>
		static Delegate GetSetThumbSliderVisible_ZZHandler ()
		{
			if (cb_setThumbSliderVisible_ZZ == null)
				cb_setThumbSliderVisible_ZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, bool>) n_SetThumbSliderVisible_ZZ);
			return cb_setThumbSliderVisible_ZZ;
		}

		/// <summary>
		/// Both flags are forwarded in the same order they arrived.
		/// </summary>
		static void n_SetThumbSliderVisible_ZZ (IntPtr jnienv, IntPtr native__this, bool visible, bool animateThumbSlider)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetThumbSliderVisible (visible, animateThumbSlider);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='setThumbSliderVisible' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='boolean']]"
		[Register ("setThumbSliderVisible", "(ZZ)V", "GetSetThumbSliderVisible_ZZHandler")]
		public override unsafe void SetThumbSliderVisible (bool visible, bool animateThumbSlider)
		{
			// (ZZ) selects the two-argument Java overload. The three-argument one has its own key
			// and connector.
			const string __id = "setThumbSliderVisible.(ZZ)V";

			// Arguments fill the slots in Java parameter order: visible first, then
			// animateThumbSlider.
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (visible);
			__args [1] = new JniArgumentValue (animateThumbSlider);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector for the three-flag overload. It is kept apart from the two-flag one by the
		/// _ZZZ suffix.
		/// </summary>
		static Delegate GetSetThumbSliderVisible_ZZZHandler ()
		{
			if (cb_setThumbSliderVisible_ZZZ == null)
				cb_setThumbSliderVisible_ZZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, bool, bool>) n_SetThumbSliderVisible_ZZZ);
			return cb_setThumbSliderVisible_ZZZ;
		}

		/// <summary>
		/// Forwards the three flags to the managed overload in their Java order.
		/// </summary>
		static void n_SetThumbSliderVisible_ZZZ (IntPtr jnienv, IntPtr native__this, bool visible, bool animateThumbSlider, bool showPageNumberIndicator)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetThumbSliderVisible (visible, animateThumbSlider, showPageNumberIndicator);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='setThumbSliderVisible' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[Register ("setThumbSliderVisible", "(ZZZ)V", "GetSetThumbSliderVisible_ZZZHandler")]
		public virtual unsafe void SetThumbSliderVisible (bool visible, bool animateThumbSlider, bool showPageNumberIndicator)
		{
			// (ZZZ) selects the three-argument Java overload.
			const string __id = "setThumbSliderVisible.(ZZZ)V";

			// Three slots in signature order. All three are boolean, so swapping two of them would
			// pass the flags to the wrong Java parameters without any error.
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (visible);
			__args [1] = new JniArgumentValue (animateThumbSlider);
			__args [2] = new JniArgumentValue (showPageNumberIndicator);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector for SliderRefreshPageCount.
		/// </summary>
		static Delegate GetSliderRefreshPageCountHandler ()
		{
			if (cb_sliderRefreshPageCount == null)
				cb_sliderRefreshPageCount = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SliderRefreshPageCount);
			return cb_sliderRefreshPageCount;
		}

		/// <summary>
		/// Forwards Java's call to the managed override with no arguments.
		/// </summary>
		static void n_SliderRefreshPageCount (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SliderRefreshPageCount ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='sliderRefreshPageCount' and count(parameter)=0]"
		[Register ("sliderRefreshPageCount", "()V", "GetSliderRefreshPageCountHandler")]
		protected override unsafe void SliderRefreshPageCount ()
		{
			const string __id = "sliderRefreshPageCount.()V";

			// No managed state changes here; the call is forwarded entirely to Java.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Connector for SliderSetReversed.
		/// </summary>
		static Delegate GetSliderSetReversed_ZHandler ()
		{
			if (cb_sliderSetReversed_Z == null)
				cb_sliderSetReversed_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SliderSetReversed_Z);
			return cb_sliderSetReversed_Z;
		}

		/// <summary>
		/// reversed is forwarded as received.
		/// </summary>
		static void n_SliderSetReversed_Z (IntPtr jnienv, IntPtr native__this, bool reversed)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SliderSetReversed (reversed);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='sliderSetReversed' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("sliderSetReversed", "(Z)V", "GetSliderSetReversed_ZHandler")]
		protected override unsafe void SliderSetReversed (bool reversed)
		{
			const string __id = "sliderSetReversed.(Z)V";

			// One slot, matching (Z)V.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (reversed);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector for SliderSetVisibility.
		/// </summary>
		static Delegate GetSliderSetVisibility_IHandler ()
		{
			if (cb_sliderSetVisibility_I == null)
				cb_sliderSetVisibility_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SliderSetVisibility_I);
			return cb_sliderSetVisibility_I;
		}

		/// <summary>
		/// visibility is an int passed through unchanged. This layer does not restrict it to any
		/// set of values.
		/// </summary>
		static void n_SliderSetVisibility_I (IntPtr jnienv, IntPtr native__this, int visibility)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SliderSetVisibility (visibility);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='sliderSetVisibility' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("sliderSetVisibility", "(I)V", "GetSliderSetVisibility_IHandler")]
		protected override unsafe void SliderSetVisibility (int visibility)
		{
			const string __id = "sliderSetVisibility.(I)V";

			// One int slot, matching (I)V.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (visibility);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector for SliderUpdateProgress.
		/// </summary>
		static Delegate GetSliderUpdateProgress_IHandler ()
		{
			if (cb_sliderUpdateProgress_I == null)
				cb_sliderUpdateProgress_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SliderUpdateProgress_I);
			return cb_sliderUpdateProgress_I;
		}

		/// <summary>
		/// curPage is forwarded unchanged. This layer does not check it against any page count.
		/// </summary>
		static void n_SliderUpdateProgress_I (IntPtr jnienv, IntPtr native__this, int curPage)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SliderUpdateProgress (curPage);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='sliderUpdateProgress' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("sliderUpdateProgress", "(I)V", "GetSliderUpdateProgress_IHandler")]
		protected override unsafe void SliderUpdateProgress (int curPage)
		{
			const string __id = "sliderUpdateProgress.(I)V";

			// One int slot carries curPage to Java.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (curPage);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector for StartSeekBarTimer.
		/// </summary>
		static Delegate GetStartSeekBarTimerHandler ()
		{
			if (cb_startSeekBarTimer == null)
				cb_startSeekBarTimer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartSeekBarTimer);
			return cb_startSeekBarTimer;
		}

		/// <summary>
		/// Forwards Java's call to the managed override with no arguments.
		/// </summary>
		static void n_StartSeekBarTimer (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StartSeekBarTimer ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='startSeekBarTimer' and count(parameter)=0]"
		[Register ("startSeekBarTimer", "()V", "GetStartSeekBarTimerHandler")]
		public virtual unsafe void StartSeekBarTimer ()
		{
			const string __id = "startSeekBarTimer.()V";

			// No managed state is kept for this; the call is forwarded entirely to Java.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Connector for StopSeekBarTimer, the counterpart of the start call above.
		/// </summary>
		static Delegate GetStopSeekBarTimerHandler ()
		{
			if (cb_stopSeekBarTimer == null)
				cb_stopSeekBarTimer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopSeekBarTimer);
			return cb_stopSeekBarTimer;
		}

		/// <summary>
		/// Forwards Java's call to the managed override with no arguments.
		/// </summary>
		static void n_StopSeekBarTimer (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2 __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopSeekBarTimer ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/method[@name='stopSeekBarTimer' and count(parameter)=0]"
		[Register ("stopSeekBarTimer", "()V", "GetStopSeekBarTimerHandler")]
		public virtual unsafe void StopSeekBarTimer ()
		{
			const string __id = "stopSeekBarTimer.()V";

			// Forwarded to Java like StartSeekBarTimer. No managed flag tracks whether a start
			// preceded it.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Wraps a Java object that implements the TabListener interface so managed code can call
		/// it through ITabListener. DoNotGenerateAcw means no Java callable wrapper is made for it,
		/// since it only wraps existing Java objects.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/PdfViewCtrlTabFragment2$TabListener", DoNotGenerateAcw=true)]
		internal class ITabListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener {

			/// <summary>
			/// Global reference to the wrapped object's concrete Java class. This instance owns it
			/// and releases it in Dispose, and every method ID below is looked up against it.
			/// Inside this type it hides the outer class's static class_ref.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The interface's Java class, used by Validate. It reads the _members declared at the
			/// end of this class, which hides the outer fragment's table inside this type.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension type is preserved via another reference.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Extension type is preserved via another reference.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns the interface's table, not the fragment's.
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension type is preserved via another reference.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Extension type is preserved via another reference.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Uses the concrete class held by this instance rather than the interface class.
				get { return class_ref; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension type is preserved via another reference.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Extension type is preserved via another reference.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// The managed type paired with the interface's Java name in this class's table.
				get { return _members.ManagedPeerType; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2070:'this' argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The parameter of method does not have matching annotations.", Justification = "We're fine with Castify OR Xamarin.Android.JavaObjectExtensions.Cast<TResult> failing here.")]
			public static pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// Resolves a handle to an ITabListener, reusing an existing peer or wrapping the
				// object. transfer decides whether the handle's reference is taken over.
				return global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as the base-constructor argument, so a handle whose object does not implement
			/// the interface is rejected before the wrapper takes ownership of it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// JNI's IsInstanceOf treats a null reference as an instance of any class, so a
				// zero handle passes this check.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.controls.PdfViewCtrlTabFragment2.TabListener"));
				return handle;
			}

			/// <summary>
			/// Releases the class reference before the base dispose.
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
			/// Validate runs first, so the class lookup below only happens for objects that
			/// implement the interface.
			/// </summary>
			public ITabListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns the object's runtime class, which may be any implementing
				// class, as a local reference valid only in the current JNI frame.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				// Promoted to a global reference so it outlives this frame and stays valid until
				// Dispose.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local reference is no longer needed once the global one exists.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cache for the delegate Java calls when a managed ITabListener implementation is
			/// exposed to Java, with the same create-once rule as the fragment's handlers.
			/// </summary>
			static Delegate? cb_getToolbarHeight;
#pragma warning disable 0169
			/// <summary>
			/// Reached by name at registration rather than by direct calls, which is why the
			/// never-used warning is switched off around it.
			/// </summary>
			static Delegate GetGetToolbarHeightHandler ()
			{
				if (cb_getToolbarHeight == null)
					cb_getToolbarHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetToolbarHeight);
				return cb_getToolbarHeight;
			}

			/// <summary>
			/// Java-to-managed path: finds the managed implementation for the Java reference and
			/// returns its ToolbarHeight.
			/// </summary>
			static int n_GetToolbarHeight (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.ToolbarHeight;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per instance, because each instance may wrap a different concrete
			/// class. Zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_getToolbarHeight;
			public int ToolbarHeight {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabFragment2']/interface[@name='PdfViewCtrlTabFragment2.TabListener']/method[@name='getToolbarHeight' and count(parameter)=0]"
				get {
					// Lazy lookup on first use against the concrete class. A class without the
					// method makes GetMethodID fail here rather than at construction.
					if (id_getToolbarHeight == IntPtr.Zero)
						id_getToolbarHeight = JNIEnv.GetMethodID (class_ref, "getToolbarHeight", "()I");
					// The call goes to the wrapped object's handle, and the int result returns
					// unchanged.
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getToolbarHeight);
				}
			}

			/// <summary>
			/// Delegate cache for the Java-to-managed path of OnBackPressed.
			/// </summary>
			static Delegate? cb_onBackPressed;
#pragma warning disable 0169
			static Delegate GetOnBackPressedHandler ()
			{
				if (cb_onBackPressed == null)
					cb_onBackPressed = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnBackPressed);
				return cb_onBackPressed;
			}

			/// <summary>
			/// Forwards Java's call to the managed implementation and returns its bool as the Java
			/// result.
			/// </summary>
			static bool n_OnBackPressed (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.OnBackPressed ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Lazily filled method ID, zero until the first call.
			/// </summary>
			IntPtr id_onBackPressed;
			public bool OnBackPressed ()
			{
				// Looked up on the concrete class, so the implementing class's method is found.
				if (id_onBackPressed == IntPtr.Zero)
					id_onBackPressed = JNIEnv.GetMethodID (class_ref, "onBackPressed", "()Z");
				// Returns whatever boolean the Java implementation reports.
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onBackPressed);
			}

			/// <summary>
			/// Delegate cache for OnDownloadedSuccessful.
			/// </summary>
			static Delegate? cb_onDownloadedSuccessful;
#pragma warning disable 0169
			static Delegate GetOnDownloadedSuccessfulHandler ()
			{
				if (cb_onDownloadedSuccessful == null)
					cb_onDownloadedSuccessful = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDownloadedSuccessful);
				return cb_onDownloadedSuccessful;
			}

			/// <summary>
			/// Forwards Java's call with no arguments.
			/// </summary>
			static void n_OnDownloadedSuccessful (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnDownloadedSuccessful ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID, filled on first call.
			/// </summary>
			IntPtr id_onDownloadedSuccessful;
			public void OnDownloadedSuccessful ()
			{
				if (id_onDownloadedSuccessful == IntPtr.Zero)
					id_onDownloadedSuccessful = JNIEnv.GetMethodID (class_ref, "onDownloadedSuccessful", "()V");
				// No arguments and no result; the call is forwarded as is.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onDownloadedSuccessful);
			}

			/// <summary>
			/// Delegate cache for OnFullTextSearchFindText. The _Z suffix marks its single bool
			/// parameter.
			/// </summary>
			static Delegate? cb_onFullTextSearchFindText_Z;
#pragma warning disable 0169
			static Delegate GetOnFullTextSearchFindText_ZHandler ()
			{
				if (cb_onFullTextSearchFindText_Z == null)
					cb_onFullTextSearchFindText_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_OnFullTextSearchFindText_Z);
				return cb_onFullTextSearchFindText_Z;
			}

			/// <summary>
			/// The managed result, a Java-backed status object, is returned as a new local
			/// reference, which Java takes as the method result.
			/// </summary>
			static IntPtr n_OnFullTextSearchFindText_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.OnFullTextSearchFindText (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for the (Z) overload.
			/// </summary>
			IntPtr id_onFullTextSearchFindText_Z;
			/// <summary>
			/// Uses the older JValue argument form; the single bool fills the one slot of the (Z)
			/// signature.
			/// </summary>
			public unsafe global::pdftron.PDF.Controls.SearchResultsView.SearchResultStatus OnFullTextSearchFindText (bool p0)
			{
				// The lookup key includes the return type, so a Java method with the same name and
				// parameters but a different result type would not match.
				if (id_onFullTextSearchFindText_Z == IntPtr.Zero)
					id_onFullTextSearchFindText_Z = JNIEnv.GetMethodID (class_ref, "onFullTextSearchFindText", "(Z)Lcom/pdftron/pdf/controls/SearchResultsView$SearchResultStatus;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The status object's local reference is transferred to GetObject, which frees it.
				// The null-forgiving operator does not guard against a null from Java.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.SearchResultsView.SearchResultStatus> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_onFullTextSearchFindText_Z, __args), JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Delegate cache for OnHandleKeyShortcutEvent.
			/// </summary>
			static Delegate? cb_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_;
#pragma warning disable 0169
			static Delegate GetOnHandleKeyShortcutEvent_ILandroid_view_KeyEvent_Handler ()
			{
				if (cb_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_ == null)
					cb_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, bool>) n_OnHandleKeyShortcutEvent_ILandroid_view_KeyEvent_);
				return cb_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_;
			}

			/// <summary>
			/// p0 arrives as an int. p1 arrives as a reference resolved to a KeyEvent peer, or null
			/// for a zero reference.
			/// </summary>
			static bool n_OnHandleKeyShortcutEvent_ILandroid_view_KeyEvent_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// DoNotTransfer, because the event reference belongs to the incoming JNI call.
				global::Android.Views.KeyEvent? p1 = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_p1, JniHandleOwnership.DoNotTransfer);
				return __this.OnHandleKeyShortcutEvent (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for the (int, KeyEvent) form.
			/// </summary>
			IntPtr id_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_;
			public unsafe bool OnHandleKeyShortcutEvent (int p0, global::Android.Views.KeyEvent? p1)
			{
				if (id_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_ == IntPtr.Zero)
					id_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_ = JNIEnv.GetMethodID (class_ref, "onHandleKeyShortcutEvent", "(ILandroid/view/KeyEvent;)Z");
				// Two slots: the int first, then the event, matching (ILandroid/view/KeyEvent;)Z.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// The KeyEvent is passed by its handle, so Java receives the same event object the
				// managed wrapper refers to.
				__args [1] = new JValue (p1);
				// The boolean result from Java is returned unchanged.
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_, __args);
			}

			/// <summary>
			/// Delegate cache for OnInkEditSelected. Its name encodes an Annot and an int
			/// parameter.
			/// </summary>
			static Delegate? cb_onInkEditSelected_Lcom_pdftron_pdf_Annot_I;
#pragma warning disable 0169
			static Delegate GetOnInkEditSelected_Lcom_pdftron_pdf_Annot_IHandler ()
			{
				if (cb_onInkEditSelected_Lcom_pdftron_pdf_Annot_I == null)
					cb_onInkEditSelected_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnInkEditSelected_Lcom_pdftron_pdf_Annot_I);
				return cb_onInkEditSelected_Lcom_pdftron_pdf_Annot_I;
			}

			/// <summary>
			/// Forwards an annotation object and an int from Java to the managed implementation.
			/// </summary>
			static void n_OnInkEditSelected_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// p0 is resolved to an Annot peer with DoNotTransfer, since the reference belongs
				// to the incoming call.
				global::pdftronprivate.PDF.Annot? p0 = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnInkEditSelected (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onInkEditSelected_Lcom_pdftron_pdf_Annot_I;
			/// <summary>
			/// Annotation object first, then the int, as in (Lcom/pdftron/pdf/Annot;I)V.
			/// </summary>
			public unsafe void OnInkEditSelected (global::pdftronprivate.PDF.Annot? p0, int p1)
			{
				if (id_onInkEditSelected_Lcom_pdftron_pdf_Annot_I == IntPtr.Zero)
					id_onInkEditSelected_Lcom_pdftron_pdf_Annot_I = JNIEnv.GetMethodID (class_ref, "onInkEditSelected", "(Lcom/pdftron/pdf/Annot;I)V");
				JValue* __args = stackalloc JValue [2];
				// The annotation is passed by its existing handle; no new reference is made or
				// deleted here.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onInkEditSelected_Lcom_pdftron_pdf_Annot_I, __args);
			}

			/// <summary>
			/// Delegate cache for OnOpenAddNewTab: one int followed by three strings.
			/// </summary>
			static Delegate? cb_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, IntPtr, IntPtr>) n_OnOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_);
				return cb_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts each incoming Java string before forwarding, with the int kept in first
			/// position.
			/// </summary>
			static void n_OnOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Each Java string is copied into a managed string. A zero reference becomes null,
				// and the Java references stay owned by the call frame.
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				string? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
				__this.OnOpenAddNewTab (p0, p1, p2, p3);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for the four-parameter form.
			/// </summary>
			IntPtr id_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			public unsafe void OnOpenAddNewTab (int p0, string? p1, string? p2, string? p3)
			{
				if (id_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onOpenAddNewTab", "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
				// NewString makes a local Java string for each argument; a null string is passed
				// as a zero reference.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				IntPtr native_p3 = JNIEnv.NewString (p3);
				// Four slots in signature order: the int, then the three strings in the order
				// given.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args);
				// The three local strings are deleted after the call. Without this they would stay
				// in the current native frame, and repeated calls in a long frame would pile up
				// local references toward the VM's limit.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}

			/// <summary>
			/// Delegate cache for onOpenAnnotationToolbar. The Obsolete marks below only draw
			/// compiler warnings on direct use and do not stop the runtime from reaching the
			/// handler by name.
			/// </summary>
			static Delegate? cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
#pragma warning disable 0169
			[global::System.Obsolete]
			static Delegate GetOnOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
			{
				if (cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
					cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
				return cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			}

			[global::System.Obsolete]
			static void n_OnOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// ToolMode is resolved as an object wrapper from its reference, not as a numeric
				// value, so it can be null.
				global::pdftron.PDF.Tools.ToolManager.ToolMode? p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnOpenAnnotationToolbar (p0);
			}
#pragma warning restore 0169

			IntPtr id_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			/// <summary>
			/// Passes the tool mode to Java by its handle.
			/// </summary>
			public unsafe void OnOpenAnnotationToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode? p0)
			{
				if (id_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == IntPtr.Zero)
					id_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNIEnv.GetMethodID (class_ref, "onOpenAnnotationToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// No result is returned and nothing is released, because no new reference was
				// made.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_, __args);
			}

			/// <summary>
			/// Delegate cache for onOpenEditToolbar. It follows the same obsolete pattern as
			/// onOpenAnnotationToolbar.
			/// </summary>
			static Delegate? cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
#pragma warning disable 0169
			[global::System.Obsolete]
			static Delegate GetOnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
			{
				if (cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
					cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
				return cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			}

			[global::System.Obsolete]
			static void n_OnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The tool mode reference belongs to the incoming call, hence DoNotTransfer.
				global::pdftron.PDF.Tools.ToolManager.ToolMode? p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnOpenEditToolbar (p0);
			}
#pragma warning restore 0169

			IntPtr id_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			/// <summary>
			/// Passes the tool mode by handle, like OnOpenAnnotationToolbar.
			/// </summary>
			public unsafe void OnOpenEditToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode? p0)
			{
				if (id_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == IntPtr.Zero)
					id_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNIEnv.GetMethodID (class_ref, "onOpenEditToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_, __args);
			}

			/// <summary>
			/// Delegate cache for OnOutlineOptionSelected.
			/// </summary>
			static Delegate? cb_onOutlineOptionSelected;
#pragma warning disable 0169
			static Delegate GetOnOutlineOptionSelectedHandler ()
			{
				if (cb_onOutlineOptionSelected == null)
					cb_onOutlineOptionSelected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnOutlineOptionSelected);
				return cb_onOutlineOptionSelected;
			}

			/// <summary>
			/// Forwards Java's call with no arguments.
			/// </summary>
			static void n_OnOutlineOptionSelected (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnOutlineOptionSelected ();
			}
#pragma warning restore 0169

			IntPtr id_onOutlineOptionSelected;
			/// <summary>
			/// Like the other no-argument void methods here, it only forwards the call; no managed
			/// state is touched.
			/// </summary>
			public void OnOutlineOptionSelected ()
			{
				if (id_onOutlineOptionSelected == IntPtr.Zero)
					id_onOutlineOptionSelected = JNIEnv.GetMethodID (class_ref, "onOutlineOptionSelected", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onOutlineOptionSelected);
			}

			/// <summary>
			/// Delegate cache for OnPageThumbnailOptionSelected: a bool followed by a boxed
			/// Integer.
			/// </summary>
			static Delegate? cb_onPageThumbnailOptionSelected_ZLjava_lang_Integer_;
#pragma warning disable 0169
			static Delegate GetOnPageThumbnailOptionSelected_ZLjava_lang_Integer_Handler ()
			{
				if (cb_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ == null)
					cb_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, IntPtr>) n_OnPageThumbnailOptionSelected_ZLjava_lang_Integer_);
				return cb_onPageThumbnailOptionSelected_ZLjava_lang_Integer_;
			}

			static void n_OnPageThumbnailOptionSelected_ZLjava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// p1 is a boxed Java Integer, so it can be null where a plain int could not.
				global::Java.Lang.Integer? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnPageThumbnailOptionSelected (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onPageThumbnailOptionSelected_ZLjava_lang_Integer_;
			/// <summary>
			/// bool first, then the Integer object, matching (ZLjava/lang/Integer;)V.
			/// </summary>
			public unsafe void OnPageThumbnailOptionSelected (bool p0, global::Java.Lang.Integer? p1)
			{
				if (id_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ == IntPtr.Zero)
					id_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "onPageThumbnailOptionSelected", "(ZLjava/lang/Integer;)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// The Integer is passed by its handle; a managed value is not boxed here.
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onPageThumbnailOptionSelected_ZLjava_lang_Integer_, __args);
			}

			/// <summary>
			/// Delegate cache for OnSearchOptionSelected.
			/// </summary>
			static Delegate? cb_onSearchOptionSelected;
#pragma warning disable 0169
			static Delegate GetOnSearchOptionSelectedHandler ()
			{
				if (cb_onSearchOptionSelected == null)
					cb_onSearchOptionSelected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSearchOptionSelected);
				return cb_onSearchOptionSelected;
			}

			static void n_OnSearchOptionSelected (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnSearchOptionSelected ();
			}
#pragma warning restore 0169

			IntPtr id_onSearchOptionSelected;
			/// <summary>
			/// Forwarded with no arguments.
			/// </summary>
			public void OnSearchOptionSelected ()
			{
				if (id_onSearchOptionSelected == IntPtr.Zero)
					id_onSearchOptionSelected = JNIEnv.GetMethodID (class_ref, "onSearchOptionSelected", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSearchOptionSelected);
			}

			/// <summary>
			/// Delegate cache for OnSearchProgressHide.
			/// </summary>
			static Delegate? cb_onSearchProgressHide;
#pragma warning disable 0169
			static Delegate GetOnSearchProgressHideHandler ()
			{
				if (cb_onSearchProgressHide == null)
					cb_onSearchProgressHide = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSearchProgressHide);
				return cb_onSearchProgressHide;
			}

			static void n_OnSearchProgressHide (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnSearchProgressHide ();
			}
#pragma warning restore 0169

			IntPtr id_onSearchProgressHide;
			/// <summary>
			/// Forwarded with no arguments. Nothing on the managed side pairs it with
			/// OnSearchProgressShow.
			/// </summary>
			public void OnSearchProgressHide ()
			{
				if (id_onSearchProgressHide == IntPtr.Zero)
					id_onSearchProgressHide = JNIEnv.GetMethodID (class_ref, "onSearchProgressHide", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSearchProgressHide);
			}

			/// <summary>
			/// Delegate cache for OnSearchProgressShow.
			/// </summary>
			static Delegate? cb_onSearchProgressShow;
#pragma warning disable 0169
			static Delegate GetOnSearchProgressShowHandler ()
			{
				if (cb_onSearchProgressShow == null)
					cb_onSearchProgressShow = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSearchProgressShow);
				return cb_onSearchProgressShow;
			}

			static void n_OnSearchProgressShow (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnSearchProgressShow ();
			}
#pragma warning restore 0169

			IntPtr id_onSearchProgressShow;
			/// <summary>
			/// Forwarded with no arguments.
			/// </summary>
			public void OnSearchProgressShow ()
			{
				if (id_onSearchProgressShow == IntPtr.Zero)
					id_onSearchProgressShow = JNIEnv.GetMethodID (class_ref, "onSearchProgressShow", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSearchProgressShow);
			}

			/// <summary>
			/// Delegate cache for OnShowTabInfo: three strings followed by two ints.
			/// </summary>
			static Delegate? cb_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II;
#pragma warning disable 0169
			static Delegate GetOnShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IIHandler ()
			{
				if (cb_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II == null)
					cb_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_OnShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II);
				return cb_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II;
			}

			/// <summary>
			/// The three strings are converted in order and the two ints pass through unchanged.
			/// </summary>
			static void n_OnShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3, int p4)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.OnShowTabInfo (p0, p1, p2, p3, p4);
			}
#pragma warning restore 0169

			IntPtr id_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II;
			/// <summary>
			/// For example, calling it with ("a", null, "c", 1, 2) puts a zero reference in the
			/// second slot, so Java gets null for that string while the ints arrive as 1 and 2.
			/// </summary>
			public unsafe void OnShowTabInfo (string? p0, string? p1, string? p2, int p3, int p4)
			{
				if (id_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II == IntPtr.Zero)
					id_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II = JNIEnv.GetMethodID (class_ref, "onShowTabInfo", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				// Five slots: the three strings, then the two ints, as in
				// (Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)V.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II, __args);
				// All three local strings are released after the call; the ints need no release.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}

			/// <summary>
			/// Delegate cache for OnTabDocumentLoaded.
			/// </summary>
			static Delegate? cb_onTabDocumentLoaded_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnTabDocumentLoaded_Ljava_lang_String_Handler ()
			{
				if (cb_onTabDocumentLoaded_Ljava_lang_String_ == null)
					cb_onTabDocumentLoaded_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnTabDocumentLoaded_Ljava_lang_String_);
				return cb_onTabDocumentLoaded_Ljava_lang_String_;
			}

			/// <summary>
			/// The one string is copied to a managed string before forwarding.
			/// </summary>
			static void n_OnTabDocumentLoaded_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnTabDocumentLoaded (p0);
			}
#pragma warning restore 0169

			IntPtr id_onTabDocumentLoaded_Ljava_lang_String_;
			public unsafe void OnTabDocumentLoaded (string? p0)
			{
				if (id_onTabDocumentLoaded_Ljava_lang_String_ == IntPtr.Zero)
					id_onTabDocumentLoaded_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onTabDocumentLoaded", "(Ljava/lang/String;)V");
				// One local Java string is made for the argument and deleted once the call
				// returns.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTabDocumentLoaded_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			/// <summary>
			/// Delegate cache for OnTabError: an int code and a message string.
			/// </summary>
			static Delegate? cb_onTabError_ILjava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnTabError_ILjava_lang_String_Handler ()
			{
				if (cb_onTabError_ILjava_lang_String_ == null)
					cb_onTabError_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnTabError_ILjava_lang_String_);
				return cb_onTabError_ILjava_lang_String_;
			}

			/// <summary>
			/// The int passes through unchanged and the string is copied.
			/// </summary>
			static void n_OnTabError_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnTabError (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onTabError_ILjava_lang_String_;
			/// <summary>
			/// The int comes first, then the message string, as in (ILjava/lang/String;)V.
			/// </summary>
			public unsafe void OnTabError (int p0, string? p1)
			{
				if (id_onTabError_ILjava_lang_String_ == IntPtr.Zero)
					id_onTabError_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onTabError", "(ILjava/lang/String;)V");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTabError_ILjava_lang_String_, __args);
				// Only the string needed a local reference, so only it is deleted.
				JNIEnv.DeleteLocalRef (native_p1);
			}

			/// <summary>
			/// Delegate cache for OnTabIdentityChanged: four strings followed by an int.
			/// </summary>
			static Delegate? cb_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
#pragma warning disable 0169
			static Delegate GetOnTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IHandler ()
			{
				if (cb_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I == null)
					cb_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int>) n_OnTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I);
				return cb_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
			}

			/// <summary>
			/// The four strings are converted in order before forwarding.
			/// </summary>
			static void n_OnTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, int p4)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				string? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
				__this.OnTabIdentityChanged (p0, p1, p2, p3, p4);
			}
#pragma warning restore 0169

			IntPtr id_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
			/// <summary>
			/// Four local strings are created and all four are deleted after the call, with the int
			/// last in the argument list.
			/// </summary>
			public unsafe void OnTabIdentityChanged (string? p0, string? p1, string? p2, string? p3, int p4)
			{
				if (id_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I == IntPtr.Zero)
					id_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onTabIdentityChanged", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				IntPtr native_p3 = JNIEnv.NewString (p3);
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (p4);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I, __args);
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}

			/// <summary>
			/// Delegate cache for OnTabJumpToSdCardFolder.
			/// </summary>
			static Delegate? cb_onTabJumpToSdCardFolder;
#pragma warning disable 0169
			static Delegate GetOnTabJumpToSdCardFolderHandler ()
			{
				if (cb_onTabJumpToSdCardFolder == null)
					cb_onTabJumpToSdCardFolder = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnTabJumpToSdCardFolder);
				return cb_onTabJumpToSdCardFolder;
			}

			static void n_OnTabJumpToSdCardFolder (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnTabJumpToSdCardFolder ();
			}
#pragma warning restore 0169

			IntPtr id_onTabJumpToSdCardFolder;
			/// <summary>
			/// Forwarded with no arguments.
			/// </summary>
			public void OnTabJumpToSdCardFolder ()
			{
				if (id_onTabJumpToSdCardFolder == IntPtr.Zero)
					id_onTabJumpToSdCardFolder = JNIEnv.GetMethodID (class_ref, "onTabJumpToSdCardFolder", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTabJumpToSdCardFolder);
			}

			/// <summary>
			/// Delegate cache for OnTabPaused: a FileInfo object and a bool.
			/// </summary>
			static Delegate? cb_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z;
#pragma warning disable 0169
			static Delegate GetOnTabPaused_Lcom_pdftron_pdf_model_FileInfo_ZHandler ()
			{
				if (cb_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z == null)
					cb_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_OnTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z);
				return cb_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z;
			}

			static void n_OnTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The file-info reference is resolved to a peer, or null, without taking
				// ownership.
				global::pdftron.PDF.Model.FileInfo? p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.FileInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnTabPaused (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z;
			/// <summary>
			/// Object first, then the flag, matching (Lcom/pdftron/pdf/model/FileInfo;Z)V.
			/// </summary>
			public unsafe void OnTabPaused (global::pdftron.PDF.Model.FileInfo? p0, bool p1)
			{
				if (id_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z == IntPtr.Zero)
					id_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z = JNIEnv.GetMethodID (class_ref, "onTabPaused", "(Lcom/pdftron/pdf/model/FileInfo;Z)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z, __args);
			}

			/// <summary>
			/// Delegate cache for OnTabSingleTapConfirmed.
			/// </summary>
			static Delegate? cb_onTabSingleTapConfirmed;
#pragma warning disable 0169
			static Delegate GetOnTabSingleTapConfirmedHandler ()
			{
				if (cb_onTabSingleTapConfirmed == null)
					cb_onTabSingleTapConfirmed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnTabSingleTapConfirmed);
				return cb_onTabSingleTapConfirmed;
			}

			static void n_OnTabSingleTapConfirmed (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnTabSingleTapConfirmed ();
			}
#pragma warning restore 0169

			IntPtr id_onTabSingleTapConfirmed;
			/// <summary>
			/// Forwarded with no arguments.
			/// </summary>
			public void OnTabSingleTapConfirmed ()
			{
				if (id_onTabSingleTapConfirmed == IntPtr.Zero)
					id_onTabSingleTapConfirmed = JNIEnv.GetMethodID (class_ref, "onTabSingleTapConfirmed", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTabSingleTapConfirmed);
			}

			/// <summary>
			/// Delegate cache for OnTabThumbSliderStopTrackingTouch.
			/// </summary>
			static Delegate? cb_onTabThumbSliderStopTrackingTouch;
#pragma warning disable 0169
			static Delegate GetOnTabThumbSliderStopTrackingTouchHandler ()
			{
				if (cb_onTabThumbSliderStopTrackingTouch == null)
					cb_onTabThumbSliderStopTrackingTouch = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnTabThumbSliderStopTrackingTouch);
				return cb_onTabThumbSliderStopTrackingTouch;
			}

			static void n_OnTabThumbSliderStopTrackingTouch (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnTabThumbSliderStopTrackingTouch ();
			}
#pragma warning restore 0169

			IntPtr id_onTabThumbSliderStopTrackingTouch;
			/// <summary>
			/// Forwarded with no arguments. Unlike the fragment's stop-tracking method, it carries
			/// no page number.
			/// </summary>
			public void OnTabThumbSliderStopTrackingTouch ()
			{
				if (id_onTabThumbSliderStopTrackingTouch == IntPtr.Zero)
					id_onTabThumbSliderStopTrackingTouch = JNIEnv.GetMethodID (class_ref, "onTabThumbSliderStopTrackingTouch", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTabThumbSliderStopTrackingTouch);
			}

			/// <summary>
			/// Delegate cache for OnToggleReflow.
			/// </summary>
			static Delegate? cb_onToggleReflow;
#pragma warning disable 0169
			static Delegate GetOnToggleReflowHandler ()
			{
				if (cb_onToggleReflow == null)
					cb_onToggleReflow = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnToggleReflow);
				return cb_onToggleReflow;
			}

			static void n_OnToggleReflow (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnToggleReflow ();
			}
#pragma warning restore 0169

			IntPtr id_onToggleReflow;
			/// <summary>
			/// Forwarded with no arguments; any toggle state lives on the Java side.
			/// </summary>
			public void OnToggleReflow ()
			{
				if (id_onToggleReflow == IntPtr.Zero)
					id_onToggleReflow = JNIEnv.GetMethodID (class_ref, "onToggleReflow", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onToggleReflow);
			}

			/// <summary>
			/// Delegate cache for onUndoRedoPopupClosed, marked obsolete like the toolbar
			/// callbacks.
			/// </summary>
			static Delegate? cb_onUndoRedoPopupClosed;
#pragma warning disable 0169
			[global::System.Obsolete]
			static Delegate GetOnUndoRedoPopupClosedHandler ()
			{
				if (cb_onUndoRedoPopupClosed == null)
					cb_onUndoRedoPopupClosed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnUndoRedoPopupClosed);
				return cb_onUndoRedoPopupClosed;
			}

			[global::System.Obsolete]
			static void n_OnUndoRedoPopupClosed (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnUndoRedoPopupClosed ();
			}
#pragma warning restore 0169

			IntPtr id_onUndoRedoPopupClosed;
			/// <summary>
			/// Forwarded with no arguments and without an Obsolete mark on the calling side.
			/// </summary>
			public void OnUndoRedoPopupClosed ()
			{
				if (id_onUndoRedoPopupClosed == IntPtr.Zero)
					id_onUndoRedoPopupClosed = JNIEnv.GetMethodID (class_ref, "onUndoRedoPopupClosed", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onUndoRedoPopupClosed);
			}

			/// <summary>
			/// Delegate cache for OnUpdateOptionsMenu.
			/// </summary>
			static Delegate? cb_onUpdateOptionsMenu;
#pragma warning disable 0169
			static Delegate GetOnUpdateOptionsMenuHandler ()
			{
				if (cb_onUpdateOptionsMenu == null)
					cb_onUpdateOptionsMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnUpdateOptionsMenu);
				return cb_onUpdateOptionsMenu;
			}

			static void n_OnUpdateOptionsMenu (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnUpdateOptionsMenu ();
			}
#pragma warning restore 0169

			IntPtr id_onUpdateOptionsMenu;
			/// <summary>
			/// Forwarded with no arguments.
			/// </summary>
			public void OnUpdateOptionsMenu ()
			{
				if (id_onUpdateOptionsMenu == IntPtr.Zero)
					id_onUpdateOptionsMenu = JNIEnv.GetMethodID (class_ref, "onUpdateOptionsMenu", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onUpdateOptionsMenu);
			}

			/// <summary>
			/// Delegate cache for OnViewModeOptionSelected.
			/// </summary>
			static Delegate? cb_onViewModeOptionSelected;
#pragma warning disable 0169
			static Delegate GetOnViewModeOptionSelectedHandler ()
			{
				if (cb_onViewModeOptionSelected == null)
					cb_onViewModeOptionSelected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnViewModeOptionSelected);
				return cb_onViewModeOptionSelected;
			}

			static void n_OnViewModeOptionSelected (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnViewModeOptionSelected ();
			}
#pragma warning restore 0169

			IntPtr id_onViewModeOptionSelected;
			/// <summary>
			/// Forwarded with no arguments.
			/// </summary>
			public void OnViewModeOptionSelected ()
			{
				if (id_onViewModeOptionSelected == IntPtr.Zero)
					id_onViewModeOptionSelected = JNIEnv.GetMethodID (class_ref, "onViewModeOptionSelected", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onViewModeOptionSelected);
			}

			/// <summary>
			/// Delegate cache for ResetHideToolbarsTimer.
			/// </summary>
			static Delegate? cb_resetHideToolbarsTimer;
#pragma warning disable 0169
			static Delegate GetResetHideToolbarsTimerHandler ()
			{
				if (cb_resetHideToolbarsTimer == null)
					cb_resetHideToolbarsTimer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResetHideToolbarsTimer);
				return cb_resetHideToolbarsTimer;
			}

			static void n_ResetHideToolbarsTimer (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.ResetHideToolbarsTimer ();
			}
#pragma warning restore 0169

			IntPtr id_resetHideToolbarsTimer;
			/// <summary>
			/// Forwarded with no arguments; no timer state is kept in this wrapper.
			/// </summary>
			public void ResetHideToolbarsTimer ()
			{
				if (id_resetHideToolbarsTimer == IntPtr.Zero)
					id_resetHideToolbarsTimer = JNIEnv.GetMethodID (class_ref, "resetHideToolbarsTimer", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_resetHideToolbarsTimer);
			}

			/// <summary>
			/// Delegate cache for SetToolbarsVisible.
			/// </summary>
			static Delegate? cb_setToolbarsVisible_Z;
#pragma warning disable 0169
			static Delegate GetSetToolbarsVisible_ZHandler ()
			{
				if (cb_setToolbarsVisible_Z == null)
					cb_setToolbarsVisible_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetToolbarsVisible_Z);
				return cb_setToolbarsVisible_Z;
			}

			static void n_SetToolbarsVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.SetToolbarsVisible (p0);
			}
#pragma warning restore 0169

			IntPtr id_setToolbarsVisible_Z;
			/// <summary>
			/// The single bool fills the one slot of (Z)V.
			/// </summary>
			public unsafe void SetToolbarsVisible (bool p0)
			{
				if (id_setToolbarsVisible_Z == IntPtr.Zero)
					id_setToolbarsVisible_Z = JNIEnv.GetMethodID (class_ref, "setToolbarsVisible", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setToolbarsVisible_Z, __args);
			}

			/// <summary>
			/// Delegate cache for SetViewerOverlayUIVisible.
			/// </summary>
			static Delegate? cb_setViewerOverlayUIVisible_Z;
#pragma warning disable 0169
			static Delegate GetSetViewerOverlayUIVisible_ZHandler ()
			{
				if (cb_setViewerOverlayUIVisible_Z == null)
					cb_setViewerOverlayUIVisible_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetViewerOverlayUIVisible_Z);
				return cb_setViewerOverlayUIVisible_Z;
			}

			static void n_SetViewerOverlayUIVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment2.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.SetViewerOverlayUIVisible (p0);
			}
#pragma warning restore 0169

			IntPtr id_setViewerOverlayUIVisible_Z;
			/// <summary>
			/// The single bool fills the one slot of (Z)V, the same shape as SetToolbarsVisible but
			/// a separate Java method.
			/// </summary>
			public unsafe void SetViewerOverlayUIVisible (bool p0)
			{
				if (id_setViewerOverlayUIVisible_Z == IntPtr.Zero)
					id_setViewerOverlayUIVisible_Z = JNIEnv.GetMethodID (class_ref, "setViewerOverlayUIVisible", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setViewerOverlayUIVisible_Z, __args);
			}

			/// <summary>
			/// Declared last but static, so it is initialized before any instance is used. It is
			/// keyed to the interface's Java name, where the $ marks TabListener as a type nested
			/// in the fragment class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/PdfViewCtrlTabFragment2$TabListener", typeof (ITabListenerInvoker));
		}
	}
}
