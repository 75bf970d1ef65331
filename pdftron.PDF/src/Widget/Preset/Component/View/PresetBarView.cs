/*
 * Exposes a Java view class to managed code so it can be constructed, its public methods called,
 * its protected fields read and written, and its three click callbacks used as .NET events.
 * Managed calls go through the shared _members object to the Java virtual method whose name and
 * signature are given in each id string. When Java calls a method that a managed subclass
 * overrides, it enters through the matching static n_ handler, which finds the managed peer and
 * calls its virtual member. Adding an event handler creates a Java listener object (an
 * Implementor), holds it weakly, and registers it through the matching add-listener method.
 * Invoker classes wrap listener objects that exist only on the Java side.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword

namespace pdftron.PDF.Widget.Preset.Component.View {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.widget.preset.component.view']/class[@name='PresetBarView']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/widget/preset/component/view/PresetBarView", DoNotGenerateAcw=true)]
	public class PresetBarView : global::Java.Lang.Object {
		/// <summary>Int constant <c>MAX_NUMBER_OF_PRESETS</c> value is 4</summary>
		[global::Android.Runtime.Register ("MAX_NUMBER_OF_PRESETS")]
		public const int MaxNumberOfPresets     = (int) 4;

		/// <summary>Fields containing information about the native Java class.</summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/preset/component/view/PresetBarView", typeof (PresetBarView));

		/// <summary>
		/// JNI handle of the Java class, read from the cached peer-members object on each access
		/// and visible to other code in this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			// The handle belongs to the peer-members cache, so callers must not delete it.
			get => _members.JniPeerType.PeerReference.Handle;
		}

		/// <summary>
		/// Hands the runtime the static _members cache, so every field and method lookup for any
		/// instance goes through the one class description built above.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			// The same object for every instance; method and field IDs resolved through it are
			// cached there and shared.
			get => _members;
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime which Java class and managed type this
		/// binding matches, so an instance of a managed subclass can be told apart from a plain
		/// wrapper.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Same handle as class_ref; both come from the single cached peer type.
			get => _members.JniPeerType.PeerReference.Handle;
		}
	
		/// <summary>
		/// The managed type registered with _members; an instance whose runtime type differs from
		/// it is a managed subclass.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Set when _members was built with typeof (PresetBarView).
			get => _members.ManagedPeerType;
		}
	
		/// <summary>
		/// The runtime calls this constructor when it wraps an existing Java object; transfer
		/// states whether the wrapper takes over the given reference or only borrows it.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060", Justification = "This is a generated stub. Suppress the IDE warning to keep the productivity wins we create this stub to make available.")]
		protected PresetBarView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java object through the Java constructor that takes a ViewGroup.
		/// </summary>
		[Register (".ctor", "(Landroid/view/ViewGroup;)V", "")]
		public unsafe PresetBarView (global::Android.Views.ViewGroup parent) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature: one ViewGroup argument, void return, as constructors have.
			const string __id = "(Landroid/view/ViewGroup;)V";

			// A handle already exists when Java created the object first and the runtime is now
			// building its managed peer; returning here stops a second Java object from being
			// made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The try/finally only keeps parent reachable; it does not catch a failure from the
			// Java constructor.
			try {
				// One argument slot on the stack; it lives only for this call and never reaches
				// the garbage collector.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null parent is passed to Java as a null reference; what the Java constructor
				// does with it is decided there.
				__args [0] = new JniArgumentValue ((parent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
				// Passing the runtime type lets the runtime allocate the Java class of a managed
				// subclass rather than always the base class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The new local reference is handed to this wrapper before the Java constructor
				// runs, so any overridden method that Java calls during construction already finds
				// this managed object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the allocated object with the same argument array.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only parent's raw handle was passed, so this keeps the managed wrapper, and the
				// Java reference it holds, alive until the call has returned.
				GC.KeepAlive (parent);
			}
		}

		/// <summary>
		/// Cached callback for Java calls to getContext; built on first request and then reused for
		/// every instance.
		/// </summary>
		static Delegate cb_getContext;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Context; the runtime asks for it when a managed
		/// subclass overrides Context, so Java calls reach managed code.
		/// </summary>
		static Delegate GetGetContextHandler ()
		{
			// Lazy creation; two threads racing here both build a delegate and one assignment
			// wins, with no other effect.
			if (cb_getContext == null)
				cb_getContext = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetContext);
			return cb_getContext;
		}

		/// <summary>
		/// Entry from Java: looks up the managed peer without taking ownership of its handle, then
		/// reads the virtual Context, so a managed override runs.
		/// </summary>
		static IntPtr n_GetContext (IntPtr jnienv, IntPtr native__this)
		{
			// ToLocalJniHandle turns the managed result into a new local reference for Java to
			// receive; a null Context becomes a null reference.
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Context);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getContext through virtual dispatch, so an override in any Java subclass is
		/// honoured.
		/// </summary>
		public virtual unsafe global::Android.Content.Context Context {
			[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
			get {
				// The id joins the Java method name and its JNI signature; _members resolves it
				// once and caches the method ID.
				const string __id = "getContext.()Landroid/content/Context;";
				// No arguments, so the argument pointer is null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The wrapper takes ownership of the returned local reference; a null Java result
				// gives null, and an object already known to the runtime comes back as its
				// existing wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached callback for Java calls to getParent, made on first request in the same way as
		/// cb_getContext.
		/// </summary>
		static Delegate cb_getParent;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Parent; used only when a managed subclass overrides
		/// that property.
		/// </summary>
		static Delegate GetGetParentHandler ()
		{
			if (cb_getParent == null)
				cb_getParent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetParent);
			return cb_getParent;
		}

		/// <summary>
		/// Entry from Java: finds the managed peer, reads the virtual Parent and returns it to Java
		/// as a new local reference.
		/// </summary>
		static IntPtr n_GetParent (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Parent);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getParent, whose return type is View; this is a different member from the
		/// ViewGroup field exposed as MParent.
		/// </summary>
		public virtual unsafe global::Android.Views.View Parent {
			[Register ("getParent", "()Landroid/view/View;", "GetGetParentHandler")]
			get {
				// Name plus JNI signature, resolved and cached by _members.
				const string __id = "getParent.()Landroid/view/View;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Takes ownership of the returned local reference; null stays null.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to addOnCloseButtonClickListener that must reach a
		/// managed override.
		/// </summary>
		static Delegate cb_addOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once; its name is given in the Register attribute on
		/// AddOnCloseButtonClickListener.
		/// </summary>
		static Delegate GetAddOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_Handler ()
		{
			if (cb_addOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_ == null)
				cb_addOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_);
			return cb_addOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_;
		}

		/// <summary>
		/// Entry from Java with raw handles for this object and the listener; neither is owned
		/// here, so both are wrapped with DoNotTransfer.
		/// </summary>
		static void n_AddOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A listener made on the Java side gets wrapped in IOnCloseButtonClickListenerInvoker,
			// the type named in the interface's Register attribute; a managed listener comes back
			// as itself.
			var listener = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so a managed override sees the listener.
			__this.AddOnCloseButtonClickListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to addOnPresetButtonClickListener; the Java listener type
		/// is OnPresetViewButtonClickListener.
		/// </summary>
		static Delegate cb_addOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request; named in the Register attribute on
		/// AddOnPresetButtonClickListener.
		/// </summary>
		static Delegate GetAddOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_Handler ()
		{
			if (cb_addOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_ == null)
				cb_addOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_);
			return cb_addOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_;
		}

		/// <summary>
		/// Java entry: wraps this object and the listener without taking their references, then
		/// calls the virtual add method.
		/// </summary>
		static void n_AddOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.AddOnPresetButtonClickListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to addOnStyleButtonClickListener.
		/// </summary>
		static Delegate cb_addOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request; named in the Register attribute on
		/// AddOnStyleButtonClickListener.
		/// </summary>
		static Delegate GetAddOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_Handler ()
		{
			if (cb_addOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_ == null)
				cb_addOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_);
			return cb_addOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_;
		}

		/// <summary>
		/// Java entry: wraps the peer and the style listener, then forwards to the virtual method.
		/// </summary>
		static void n_AddOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.AddOnStyleButtonClickListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for hidePresetBar; the _Z suffix marks its single boolean parameter.
		/// </summary>
		static Delegate cb_hidePresetBar_Z;
#pragma warning disable 0169
		/// <summary>
		/// Built once; _JniMarshal_PPZ_V is the shape env pointer, object pointer, boolean, no
		/// return.
		/// </summary>
		static Delegate GetHidePresetBar_ZHandler ()
		{
			if (cb_hidePresetBar_Z == null)
				cb_hidePresetBar_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_HidePresetBar_Z);
			return cb_hidePresetBar_Z;
		}

		/// <summary>
		/// The boolean comes across directly, with no reference to manage.
		/// </summary>
		static void n_HidePresetBar_Z (IntPtr jnienv, IntPtr native__this, bool animate)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HidePresetBar (animate);
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected Java field mClose; every get reads the field afresh from Java, so the value is
		/// never cached on the managed side.
		/// </summary>
		[Register ("mClose")]
		protected AndroidX.AppCompat.Widget.AppCompatImageView MClose {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "DN0000", Scope="member", Target="get:pdftron.PDF.Widget.Preset.Component.View.PresetBarView.mClose", Justification="Not an Dispose pattern")]
			get {
				// GetObjectValue returns a local reference that the wrapper then owns; a null
				// field gives null.
				return Java.Lang.Object.GetObject<AndroidX.AppCompat.Widget.AppCompatImageView> (_members.InstanceFields.GetObjectValue ("mClose.Landroidx/appcompat/widget/AppCompatImageView;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Makes a local reference for the value; null becomes a zero handle, which stores
				// null in the field.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The Java field keeps its own reference once set, so the temporary local
					// reference is no longer needed.
					_members.InstanceFields.SetValue ("mClose.Landroidx/appcompat/widget/AppCompatImageView;", this, new JniObjectReference (local_value));
			} finally {
					// Deleted even when the write throws, so the thread's limited local-reference
					// table does not fill up.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Protected Java FrameLayout field mCloseContainer, read and written straight through JNI
		/// on each access.
		/// </summary>
		[Register ("mCloseContainer")]
		protected Android.Widget.FrameLayout MCloseContainer {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "DN0000", Scope="member", Target="get:pdftron.PDF.Widget.Preset.Component.View.PresetBarView.mCloseContainer", Justification="Not an Dispose pattern")]
			get {
				// Local reference from the field read, owned by the returned wrapper.
				return Java.Lang.Object.GetObject<Android.Widget.FrameLayout> (_members.InstanceFields.GetObjectValue ("mCloseContainer.Landroid/widget/FrameLayout;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A temporary local reference for the write; a null value clears the field.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mCloseContainer.Landroid/widget/FrameLayout;", this, new JniObjectReference (local_value));
			} finally {
					// Released in finally for the same reason as in MClose.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Protected Java boolean field mCompactMode; a primitive, so no references are made or
		/// freed.
		/// </summary>
		[Register ("mCompactMode")]
		protected bool MCompactMode {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "DN0000", Scope="member", Target="get:pdftron.PDF.Widget.Preset.Component.View.PresetBarView.mCompactMode", Justification="Not an Dispose pattern")]
			get {
				// The field name is followed by the JNI type code Z for boolean.
				return _members.InstanceFields.GetBooleanValue ("mCompactMode.Z", this);
			}
			set {
				// Writes only the field, without calling the Java setCompactMode method;
				// SetCompactMode is the call that goes through Java code.
				_members.InstanceFields.SetValue ("mCompactMode.Z", this, value);
			}
		}

		/// <summary>
		/// Protected Java FrameLayout field mOverlayContainer, accessed through JNI on every get
		/// and set.
		/// </summary>
		[Register ("mOverlayContainer")]
		protected Android.Widget.FrameLayout MOverlayContainer {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "DN0000", Scope="member", Target="get:pdftron.PDF.Widget.Preset.Component.View.PresetBarView.mOverlayContainer", Justification="Not an Dispose pattern")]
			get {
				// The returned wrapper owns the local reference from the read.
				return Java.Lang.Object.GetObject<Android.Widget.FrameLayout> (_members.InstanceFields.GetObjectValue ("mOverlayContainer.Landroid/widget/FrameLayout;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Temporary local reference for the stored value; zero for null.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mOverlayContainer.Landroid/widget/FrameLayout;", this, new JniObjectReference (local_value));
			} finally {
					// Freed whether or not the write succeeded.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Protected Java field mParent of type ViewGroup, separate from the Parent property, which
		/// calls getParent and returns View.
		/// </summary>
		[Register ("mParent")]
		protected Android.Views.ViewGroup MParent {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "DN0000", Scope="member", Target="get:pdftron.PDF.Widget.Preset.Component.View.PresetBarView.mParent", Justification="Not an Dispose pattern")]
			get {
				// Reads the field each time; the wrapper takes over the local reference.
				return Java.Lang.Object.GetObject<Android.Views.ViewGroup> (_members.InstanceFields.GetObjectValue ("mParent.Landroid/view/ViewGroup;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A null value becomes a zero handle and clears the field.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mParent.Landroid/view/ViewGroup;", this, new JniObjectReference (local_value));
			} finally {
					// The local reference is dropped after the field holds its own.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Protected Java field holding the PresetBarTheme object, read and written directly.
		/// </summary>
		[Register ("mPresetBarTheme")]
		protected global::pdftron.PDF.Widget.Preset.Component.PresetBarTheme MPresetBarTheme {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "DN0000", Scope="member", Target="get:pdftron.PDF.Widget.Preset.Component.View.PresetBarView.mPresetBarTheme", Justification="Not an Dispose pattern")]
			get {
				// Wraps the field's current value; null when the Java field is null.
				return Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.PresetBarTheme> (_members.InstanceFields.GetObjectValue ("mPresetBarTheme.Lcom/pdftron/pdf/widget/preset/component/PresetBarTheme;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Local reference for the new theme object, or zero for null.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mPresetBarTheme.Lcom/pdftron/pdf/widget/preset/component/PresetBarTheme;", this, new JniObjectReference (local_value));
			} finally {
					// Released in finally so a failed write does not leak it.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Protected java.util.List field mPresetButtons, presented as a non-generic IList.
		/// </summary>
		[Register ("mPresetButtons")]
		protected System.Collections.IList MPresetButtons {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "DN0000", Scope="member", Target="get:pdftron.PDF.Widget.Preset.Component.View.PresetBarView.mPresetButtons", Justification="Not an Dispose pattern")]
			get {
				// FromJniHandle wraps the Java List so reads and writes through the IList act on
				// the Java list; a null field gives null.
				return Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("mPresetButtons.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// JavaList.ToLocalJniHandle turns the managed IList into a local reference to a
				// Java List before it is stored.
				IntPtr local_value = Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mPresetButtons.Ljava/util/List;", this, new JniObjectReference (local_value));
			} finally {
					// The temporary local reference is removed after the field is set.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Protected Java LinearLayout field mPresetContainer, accessed fresh on each get and set.
		/// </summary>
		[Register ("mPresetContainer")]
		protected Android.Widget.LinearLayout MPresetContainer {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "DN0000", Scope="member", Target="get:pdftron.PDF.Widget.Preset.Component.View.PresetBarView.mPresetContainer", Justification="Not an Dispose pattern")]
			get {
				// The wrapper owns the local reference from the read.
				return Java.Lang.Object.GetObject<Android.Widget.LinearLayout> (_members.InstanceFields.GetObjectValue ("mPresetContainer.Landroid/widget/LinearLayout;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A zero handle for null clears the field.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mPresetContainer.Landroid/widget/LinearLayout;", this, new JniObjectReference (local_value));
			} finally {
					// Released whether or not the write throws.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Protected java.util.List field mPresetContainersList, exposed as IList like
		/// MPresetButtons.
		/// </summary>
		[Register ("mPresetContainersList")]
		protected System.Collections.IList MPresetContainersList {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "DN0000", Scope="member", Target="get:pdftron.PDF.Widget.Preset.Component.View.PresetBarView.mPresetContainersList", Justification="Not an Dispose pattern")]
			get {
				// Wraps the Java List; a null field gives null.
				return Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("mPresetContainersList.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Converts the managed list to a Java List reference for storing.
				IntPtr local_value = Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mPresetContainersList.Ljava/util/List;", this, new JniObjectReference (local_value));
			} finally {
					// Temporary reference released in finally.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Protected Java ViewGroup field mRootContainer.
		/// </summary>
		[Register ("mRootContainer")]
		protected Android.Views.ViewGroup MRootContainer {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "DN0000", Scope="member", Target="get:pdftron.PDF.Widget.Preset.Component.View.PresetBarView.mRootContainer", Justification="Not an Dispose pattern")]
			get {
				// Read on every access; the wrapper takes the local reference.
				return Java.Lang.Object.GetObject<Android.Views.ViewGroup> (_members.InstanceFields.GetObjectValue ("mRootContainer.Landroid/view/ViewGroup;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Local reference for the value to store; null becomes zero.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mRootContainer.Landroid/view/ViewGroup;", this, new JniObjectReference (local_value));
			} finally {
					// Freed after the write, even on failure.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to removeOnCloseButtonClickListener that must reach a
		/// managed override.
		/// </summary>
		static Delegate cb_removeOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request; named in the Register attribute on
		/// RemoveOnCloseButtonClickListener.
		/// </summary>
		static Delegate GetRemoveOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_Handler ()
		{
			if (cb_removeOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_ == null)
				cb_removeOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_);
			return cb_removeOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_;
		}

		/// <summary>
		/// Java entry: wraps the peer and the listener without ownership, then calls the virtual
		/// remove method.
		/// </summary>
		static void n_RemoveOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveOnCloseButtonClickListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to removeOnPresetButtonClickListener.
		/// </summary>
		static Delegate cb_removeOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_;
#pragma warning disable 0169
		/// <summary>
		/// Built once; named in the Register attribute on RemoveOnPresetButtonClickListener.
		/// </summary>
		static Delegate GetRemoveOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_Handler ()
		{
			if (cb_removeOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_ == null)
				cb_removeOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_);
			return cb_removeOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_;
		}

		/// <summary>
		/// Java entry for removing a preset listener; a Java-only listener is wrapped by its
		/// Invoker.
		/// </summary>
		static void n_RemoveOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveOnPresetButtonClickListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to removeOnStyleButtonClickListener.
		/// </summary>
		static Delegate cb_removeOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_;
#pragma warning disable 0169
		/// <summary>
		/// Built once; named in the Register attribute on RemoveOnStyleButtonClickListener.
		/// </summary>
		static Delegate GetRemoveOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_Handler ()
		{
			if (cb_removeOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_ == null)
				cb_removeOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_);
			return cb_removeOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_;
		}

		/// <summary>
		/// Java entry for removing a style listener, forwarded to the virtual managed method.
		/// </summary>
		static void n_RemoveOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveOnStyleButtonClickListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for setCompactMode, whose one parameter is a boolean.
		/// </summary>
		static Delegate cb_setCompactMode_Z;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request for a managed override of SetCompactMode.
		/// </summary>
		static Delegate GetSetCompactMode_ZHandler ()
		{
			if (cb_setCompactMode_Z == null)
				cb_setCompactMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCompactMode_Z);
			return cb_setCompactMode_Z;
		}

		/// <summary>
		/// Java entry: finds the peer and passes the boolean straight on.
		/// </summary>
		static void n_SetCompactMode_Z (IntPtr jnienv, IntPtr native__this, bool compactMode)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCompactMode (compactMode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for setSinglePreset(boolean).
		/// </summary>
		static Delegate cb_setSinglePreset_Z;
#pragma warning disable 0169
		/// <summary>
		/// Built once; named in the Register attribute on SetSinglePreset.
		/// </summary>
		static Delegate GetSetSinglePreset_ZHandler ()
		{
			if (cb_setSinglePreset_Z == null)
				cb_setSinglePreset_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSinglePreset_Z);
			return cb_setSinglePreset_Z;
		}

		/// <summary>
		/// Java entry: forwards the flag to the virtual managed method.
		/// </summary>
		static void n_SetSinglePreset_Z (IntPtr jnienv, IntPtr native__this, bool singlePreset)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSinglePreset (singlePreset);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for showPresetBar(boolean), with the same shape as hidePresetBar.
		/// </summary>
		static Delegate cb_showPresetBar_Z;
#pragma warning disable 0169
		/// <summary>
		/// Built once; named in the Register attribute on ShowPresetBar.
		/// </summary>
		static Delegate GetShowPresetBar_ZHandler ()
		{
			if (cb_showPresetBar_Z == null)
				cb_showPresetBar_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ShowPresetBar_Z);
			return cb_showPresetBar_Z;
		}

		/// <summary>
		/// Java entry: passes the animate flag to the virtual managed method.
		/// </summary>
		static void n_ShowPresetBar_Z (IntPtr jnienv, IntPtr native__this, bool animate)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowPresetBar (animate);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for updatePresetState, which takes a PresetBarState object.
		/// </summary>
		static Delegate cb_updatePresetState_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_;
#pragma warning disable 0169
		/// <summary>
		/// Built once; _JniMarshal_PPL_V marks one object-reference parameter and no return.
		/// </summary>
		static Delegate GetUpdatePresetState_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_Handler ()
		{
			if (cb_updatePresetState_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_ == null)
				cb_updatePresetState_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdatePresetState_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_);
			return cb_updatePresetState_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_;
		}

		/// <summary>
		/// Java entry: wraps the state object without ownership, then calls the virtual managed
		/// method.
		/// </summary>
		static void n_UpdatePresetState_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_presetBarState)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var presetBarState = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.Model.PresetBarState> (native_presetBarState, JniHandleOwnership.DoNotTransfer);
			__this.UpdatePresetState (presetBarState);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for updatePresetStyle, which takes the same PresetBarState type as
		/// updatePresetState.
		/// </summary>
		static Delegate cb_updatePresetStyle_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_;
#pragma warning disable 0169
		/// <summary>
		/// Built once; named in the Register attribute on UpdatePresetStyle.
		/// </summary>
		static Delegate GetUpdatePresetStyle_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_Handler ()
		{
			if (cb_updatePresetStyle_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_ == null)
				cb_updatePresetStyle_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdatePresetStyle_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_);
			return cb_updatePresetStyle_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_;
		}

		/// <summary>
		/// Java entry: wraps the state object and forwards it.
		/// </summary>
		static void n_UpdatePresetStyle_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_presetBarState)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var presetBarState = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.Model.PresetBarState> (native_presetBarState, JniHandleOwnership.DoNotTransfer);
			__this.UpdatePresetStyle (presetBarState);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for updateSinglePreset, which takes a SinglePresetState instead of a
		/// PresetBarState.
		/// </summary>
		static Delegate cb_updateSinglePreset_Lcom_pdftron_pdf_widget_preset_component_model_SinglePresetState_;
#pragma warning disable 0169
		/// <summary>
		/// Built once; named in the Register attribute on UpdateSinglePreset.
		/// </summary>
		static Delegate GetUpdateSinglePreset_Lcom_pdftron_pdf_widget_preset_component_model_SinglePresetState_Handler ()
		{
			if (cb_updateSinglePreset_Lcom_pdftron_pdf_widget_preset_component_model_SinglePresetState_ == null)
				cb_updateSinglePreset_Lcom_pdftron_pdf_widget_preset_component_model_SinglePresetState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdateSinglePreset_Lcom_pdftron_pdf_widget_preset_component_model_SinglePresetState_);
			return cb_updateSinglePreset_Lcom_pdftron_pdf_widget_preset_component_model_SinglePresetState_;
		}

		/// <summary>
		/// Java entry: wraps the single-preset state and forwards it.
		/// </summary>
		static void n_UpdateSinglePreset_Lcom_pdftron_pdf_widget_preset_component_model_SinglePresetState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_presetState)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var presetState = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.Model.SinglePresetState> (native_presetState, JniHandleOwnership.DoNotTransfer);
			__this.UpdateSinglePreset (presetState);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for updateTheme, which has no parameters.
		/// </summary>
		static Delegate cb_updateTheme;
#pragma warning disable 0169
		/// <summary>
		/// Built once; _JniMarshal_PP_V carries only the env and object pointers.
		/// </summary>
		static Delegate GetUpdateThemeHandler ()
		{
			if (cb_updateTheme == null)
				cb_updateTheme = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UpdateTheme);
			return cb_updateTheme;
		}

		/// <summary>
		/// Java entry: finds the peer and calls its virtual UpdateTheme.
		/// </summary>
		static void n_UpdateTheme (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateTheme ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Registers a close listener on the Java object; the CloseButtonClick event uses this
		/// method too.
		/// </summary>
		[Register ("addOnCloseButtonClickListener", "(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnCloseButtonClickListener;)V", "GetAddOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_Handler")]
		public unsafe virtual void AddOnCloseButtonClickListener (global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListener listener)
		{
			const string __id = "addOnCloseButtonClickListener.(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnCloseButtonClickListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is passed to Java as a null reference; what Java does with it is
				// not handled here.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Virtual dispatch, so a Java subclass's override runs.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive until Java has returned, since only its handle
				// was passed.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Weak reference to the single implementor that backs CloseButtonClick; this object does
		/// not keep it alive, and once it is collected the next add builds a new one.
		/// </summary>
		WeakReference weak_implementor_AddOnCloseButtonClickListener;

		/// <summary>
		/// .NET event over the Java close listener; every managed handler shares one Java listener
		/// object.
		/// </summary>
		public event EventHandler CloseButtonClick {
			add {
				// Reuses the live implementor if there is one, otherwise creates it with the
				// factory and registers it through AddOnCloseButtonClickListener, then adds the
				// delegate to its Handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListener, global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListenerImplementor>(
						ref weak_implementor_AddOnCloseButtonClickListener,
						__CreateIOnCloseButtonClickListenerImplementor,
						AddOnCloseButtonClickListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes the delegate, then uses __IsEmpty to decide whether the implementor has
				// no handlers left and should be unregistered through
				// RemoveOnCloseButtonClickListener.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListener, global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListenerImplementor> (
						ref weak_implementor_AddOnCloseButtonClickListener, 
						global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListenerImplementor.__IsEmpty, 
						__v => RemoveOnCloseButtonClickListener (__v),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the event helper; passes this view, so handlers receive it as sender.
		/// </summary>
		global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListenerImplementor __CreateIOnCloseButtonClickListenerImplementor ()
		{
			return new global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListenerImplementor (this);
		}

		/// <summary>
		/// Registers a preset-button listener; the PresetButtonClick event uses this method too.
		/// </summary>
		[Register ("addOnPresetButtonClickListener", "(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnPresetViewButtonClickListener;)V", "GetAddOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_Handler")]
		public unsafe virtual void AddOnPresetButtonClickListener (global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListener listener)
		{
			const string __id = "addOnPresetButtonClickListener.(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnPresetViewButtonClickListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener becomes a null Java reference.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds the listener until the Java call is done.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Weak link to the implementor behind PresetButtonClick, managed by the event helper.
		/// </summary>
		WeakReference? weak_implementor_AddOnPresetButtonClickListener;

		/// <summary>
		/// Event raised with PresetViewButtonClickEventArgs carrying the int that Java passes to
		/// onPresetButtonClicked.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.PresetViewButtonClickEventArgs> PresetButtonClick {
			add {
				// The first add creates and registers the implementor; later adds only append to
				// its Handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListener, global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListenerImplementor>(
						ref weak_implementor_AddOnPresetButtonClickListener,
						__CreateIOnPresetViewButtonClickListenerImplementor,
						AddOnPresetButtonClickListener,
						__h => __h.Handler += value);
			}
			remove {
				// Unregisters the Java listener only after its Handler has become null.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListener, global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListenerImplementor> (
						ref weak_implementor_AddOnPresetButtonClickListener, 
						global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListenerImplementor.__IsEmpty, 
						__v => RemoveOnPresetButtonClickListener (__v),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Makes the preset implementor with this view as sender.
		/// </summary>
		global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListenerImplementor __CreateIOnPresetViewButtonClickListenerImplementor ()
		{
			return new global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListenerImplementor (this);
		}

		/// <summary>
		/// Registers a style-button listener; the StyleButtonClick event uses this method too.
		/// </summary>
		[Register ("addOnStyleButtonClickListener", "(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnStyleButtonClickListener;)V", "GetAddOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_Handler")]
		public unsafe virtual void AddOnStyleButtonClickListener (global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListener listener)
		{
			const string __id = "addOnStyleButtonClickListener.(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnStyleButtonClickListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is passed as a null reference.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the wrapper reachable through the call.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Weak link to the implementor behind StyleButtonClick.
		/// </summary>
		WeakReference? weak_implementor_AddOnStyleButtonClickListener;

		/// <summary>
		/// Plain EventHandler event over the Java style listener; no data beyond the sender.
		/// </summary>
		public event EventHandler StyleButtonClick {
			add {
				// Creates and registers the implementor when none is alive, then adds the
				// delegate.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListener, global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListenerImplementor>(
						ref weak_implementor_AddOnStyleButtonClickListener,
						__CreateIOnStyleButtonClickListenerImplementor,
						AddOnStyleButtonClickListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes the delegate and unregisters the Java listener once __IsEmpty reports no
				// handlers.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListener, global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListenerImplementor> (
						ref weak_implementor_AddOnStyleButtonClickListener, 
						global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListenerImplementor.__IsEmpty, 
						__v => RemoveOnStyleButtonClickListener (__v),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Makes the style implementor with this view as sender.
		/// </summary>
		global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListenerImplementor __CreateIOnStyleButtonClickListenerImplementor ()
		{
			return new global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListenerImplementor (this);
		}

		/// <summary>
		/// Forwards to Java hidePresetBar with the animate flag; a primitive argument, so nothing
		/// needs GC.KeepAlive.
		/// </summary>
		[Register ("hidePresetBar", "(Z)V", "GetHidePresetBar_ZHandler")]
		public unsafe virtual void HidePresetBar (bool animate)
		{
			const string __id = "hidePresetBar.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The boolean goes straight into the JNI argument slot.
			__args [0] = new JniArgumentValue (animate);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Unregisters a close listener on the Java side; the CloseButtonClick remove path also
		/// calls this.
		/// </summary>
		[Register ("removeOnCloseButtonClickListener", "(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnCloseButtonClickListener;)V", "GetRemoveOnCloseButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnCloseButtonClickListener_Handler")]
		public unsafe virtual void RemoveOnCloseButtonClickListener (global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListener listener)
		{
			const string __id = "removeOnCloseButtonClickListener.(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnCloseButtonClickListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener becomes a null Java reference.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive until the Java call returns.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Unregisters a preset-button listener through Java.
		/// </summary>
		[Register ("removeOnPresetButtonClickListener", "(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnPresetViewButtonClickListener;)V", "GetRemoveOnPresetButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnPresetViewButtonClickListener_Handler")]
		public unsafe virtual void RemoveOnPresetButtonClickListener (global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListener listener)
		{
			const string __id = "removeOnPresetButtonClickListener.(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnPresetViewButtonClickListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Handle of the listener, or zero for null.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds the wrapper through the call.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Unregisters a style-button listener through Java.
		/// </summary>
		[Register ("removeOnStyleButtonClickListener", "(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnStyleButtonClickListener;)V", "GetRemoveOnStyleButtonClickListener_Lcom_pdftron_pdf_widget_preset_component_view_PresetBarView_OnStyleButtonClickListener_Handler")]
		public unsafe virtual void RemoveOnStyleButtonClickListener (global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListener listener)
		{
			const string __id = "removeOnStyleButtonClickListener.(Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView$OnStyleButtonClickListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Handle of the listener, or zero for null.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds the wrapper through the call.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Calls Java setCompactMode, unlike the MCompactMode setter, which only writes the field.
		/// </summary>
		[Register ("setCompactMode", "(Z)V", "GetSetCompactMode_ZHandler")]
		public unsafe virtual void SetCompactMode (bool compactMode)
		{
			const string __id = "setCompactMode.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The flag is passed by value; no reference handling is needed.
			__args [0] = new JniArgumentValue (compactMode);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Forwards the single-preset flag to Java setSinglePreset.
		/// </summary>
		[Register ("setSinglePreset", "(Z)V", "GetSetSinglePreset_ZHandler")]
		public unsafe virtual void SetSinglePreset (bool singlePreset)
		{
			const string __id = "setSinglePreset.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Boolean argument placed directly in the slot.
			__args [0] = new JniArgumentValue (singlePreset);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Forwards to Java showPresetBar with the animate flag, the counterpart of HidePresetBar.
		/// </summary>
		[Register ("showPresetBar", "(Z)V", "GetShowPresetBar_ZHandler")]
		public unsafe virtual void ShowPresetBar (bool animate)
		{
			const string __id = "showPresetBar.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Boolean argument placed directly in the slot.
			__args [0] = new JniArgumentValue (animate);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Passes a PresetBarState to Java updatePresetState.
		/// </summary>
		[Register ("updatePresetState", "(Lcom/pdftron/pdf/widget/preset/component/model/PresetBarState;)V", "GetUpdatePresetState_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_Handler")]
		public unsafe virtual void UpdatePresetState (global::pdftron.PDF.Widget.Preset.Component.Model.PresetBarState presetBarState)
		{
			const string __id = "updatePresetState.(Lcom/pdftron/pdf/widget/preset/component/model/PresetBarState;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null state is passed as a null Java reference.
				__args [0] = new JniArgumentValue ((presetBarState == null) ? IntPtr.Zero : ((global::Java.Lang.Object) presetBarState).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the state wrapper alive until Java returns.
				GC.KeepAlive (presetBarState);
			}
		}

		/// <summary>
		/// Passes a PresetBarState to Java updatePresetStyle, a separate Java method that takes the
		/// same argument type as updatePresetState.
		/// </summary>
		[Register ("updatePresetStyle", "(Lcom/pdftron/pdf/widget/preset/component/model/PresetBarState;)V", "GetUpdatePresetStyle_Lcom_pdftron_pdf_widget_preset_component_model_PresetBarState_Handler")]
		public unsafe virtual void UpdatePresetStyle (global::pdftron.PDF.Widget.Preset.Component.Model.PresetBarState presetBarState)
		{
			const string __id = "updatePresetStyle.(Lcom/pdftron/pdf/widget/preset/component/model/PresetBarState;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Handle of the state, or zero for null.
				__args [0] = new JniArgumentValue ((presetBarState == null) ? IntPtr.Zero : ((global::Java.Lang.Object) presetBarState).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the state wrapper reachable through the call.
				GC.KeepAlive (presetBarState);
			}
		}

		/// <summary>
		/// Passes a SinglePresetState to Java updateSinglePreset.
		/// </summary>
		[Register ("updateSinglePreset", "(Lcom/pdftron/pdf/widget/preset/component/model/SinglePresetState;)V", "GetUpdateSinglePreset_Lcom_pdftron_pdf_widget_preset_component_model_SinglePresetState_Handler")]
		public unsafe virtual void UpdateSinglePreset (global::pdftron.PDF.Widget.Preset.Component.Model.SinglePresetState presetState)
		{
			const string __id = "updateSinglePreset.(Lcom/pdftron/pdf/widget/preset/component/model/SinglePresetState;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Handle of the single-preset state, or zero for null.
				__args [0] = new JniArgumentValue ((presetState == null) ? IntPtr.Zero : ((global::Java.Lang.Object) presetState).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the wrapper alive through the call.
				GC.KeepAlive (presetState);
			}
		}

		/// <summary>
		/// Calls Java updateTheme, which takes no arguments.
		/// </summary>
		[Register ("updateTheme", "()V", "GetUpdateThemeHandler")]
		public unsafe virtual void UpdateTheme ()
		{
			const string __id = "updateTheme.()V";
			// A null argument pointer, since the signature is ()V.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.widget.preset.component.view']/interface[@name='PresetBarView.OnCloseButtonClickListener']"
		[Register ("com/pdftron/pdf/widget/preset/component/view/PresetBarView$OnCloseButtonClickListener", "", "pdftron.PDF.Widget.Preset.Component.View.PresetBarView/IOnCloseButtonClickListenerInvoker")]
		public interface IOnCloseButtonClickListener : IJavaObject {
			/// <summary>
			/// The third Register value names the connector method and the type and assembly that
			/// hold it, so a managed implementation can receive Java calls.
			/// </summary>
			[Register ("onCloseButtonClicked", "()V", "GetOnCloseButtonClickedHandler:pdftron.PDF.Widget.Preset.Component.View.PresetBarView/IOnCloseButtonClickListenerInvoker, PDFViewCtrlTools")]
			void OnCloseButtonClicked ();
		}
	
		/// <summary>
		/// Wraps a Java object that implements the close listener but has no managed peer, so
		/// managed code can call it through the interface.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/widget/preset/component/view/PresetBarView$OnCloseButtonClickListener", DoNotGenerateAcw=true)]
		internal class IOnCloseButtonClickListenerInvoker : global::Java.Lang.Object, IOnCloseButtonClickListener {
			/// <summary>
			/// Peer data for the Java interface type, shared by every invoker of this kind.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/preset/component/view/PresetBarView$OnCloseButtonClickListener", typeof (IOnCloseButtonClickListenerInvoker));

			/// <summary>
			/// Handle of the Java interface, used only by Validate to check incoming objects.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the concrete class of the wrapped object, not the interface, because the
			/// method lookup goes through that class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's concrete Java class; set in the constructor
			/// and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the existing wrapper for a handle, or makes one; transfer states who owns
			/// the reference.
			/// </summary>
			public static IOnCloseButtonClickListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnCloseButtonClickListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor takes the handle, so a wrong object is refused
			/// before any wrapper exists.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// Throws InvalidCastException naming the object's actual Java class when it does
				// not implement the listener.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.widget.preset.component.view.PresetBarView.OnCloseButtonClickListener"));
				return handle;
			}

			/// <summary>
			/// Releases the class reference, then zeroes it, so a second Dispose does not delete it
			/// again.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				// Base disposal afterwards releases the object handle itself.
				base.Dispose (disposing);
			}

		/// <summary>
		/// Validates the handle, then keeps a global reference to the object's class for the method
		/// lookup in OnCloseButtonClicked.
		/// </summary>
		public IOnCloseButtonClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass gives a local reference, valid only for this call.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				// Promoted to a global reference so it remains valid across calls and threads.
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local copy is removed once the global reference exists.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate through which Java calls onCloseButtonClicked on a managed
			/// implementation.
			/// </summary>
			static Delegate cb_onCloseButtonClicked;
#pragma warning disable 0169
			/// <summary>
			/// Named in the interface method's Register attribute; built on first request.
			/// </summary>
			static Delegate GetOnCloseButtonClickedHandler ()
			{
				if (cb_onCloseButtonClicked == null)
					cb_onCloseButtonClicked = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnCloseButtonClicked);
				return cb_onCloseButtonClicked;
			}

			/// <summary>
			/// Java entry: finds the managed listener behind the handle and calls its
			/// OnCloseButtonClicked.
			/// </summary>
			static void n_OnCloseButtonClicked (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnCloseButtonClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnCloseButtonClicked ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached for each instance, since it is looked up on that object's concrete
			/// class.
			/// </summary>
			IntPtr id_onCloseButtonClicked;
			/// <summary>
			/// Calls the Java object's onCloseButtonClicked; the ID is looked up on the first call
			/// and reused after that.
			/// </summary>
			public unsafe void OnCloseButtonClicked ()
			{
				if (id_onCloseButtonClicked == IntPtr.Zero)
					id_onCloseButtonClicked = JNIEnv.GetMethodID (class_ref, "onCloseButtonClicked", "()V");
				// CallVoidMethod dispatches virtually on the Java object.
				JNIEnv.CallVoidMethod (Handle, id_onCloseButtonClicked);
			}

		}
	
		/// <summary>
		/// Java listener object created from managed code; each close callback from Java arrives
		/// here and is raised as a .NET event.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/widget/preset/component/view/PresetBarView_OnCloseButtonClickListenerImplementor")]
		internal sealed class IOnCloseButtonClickListenerImplementor : global::Java.Lang.Object, IOnCloseButtonClickListener {
			/// <summary>
			/// The object passed as sender to every handler; here always the PresetBarView that
			/// created this implementor.
			/// </summary>
			object sender;
		
			/// <summary>
			/// Allocates the Java listener with its no-argument constructor and takes over the
			/// local reference.
			/// </summary>
			public IOnCloseButtonClickListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/widget/preset/component/view/PresetBarView_OnCloseButtonClickListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Completes Java construction before sender is stored.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Multicast delegate; the event's add and remove change it, and null means no
			/// handlers.
			/// </summary>
			public EventHandler? Handler;
#pragma warning restore 0169
		
			/// <summary>
			/// Called by Java when the close button is clicked.
			/// </summary>
			public void OnCloseButtonClicked ()
			{
				// Read into a local first so a handler removed on another thread between the check
				// and the call cannot turn it null.
				var __h = Handler;
				if (__h != null)
					__h (sender, new EventArgs ());
			}
		
			/// <summary>
			/// Used by the event's remove path to tell when the Java listener should be
			/// unregistered.
			/// </summary>
			internal static bool __IsEmpty (IOnCloseButtonClickListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Carries the int argument of onPresetButtonClicked to handlers of PresetButtonClick.
		/// </summary>
		public class PresetViewButtonClickEventArgs : EventArgs
		{
			/// <summary>
			/// Stores the value exactly as received from Java; it is not checked here.
			/// </summary>
			public PresetViewButtonClickEventArgs (int p0)
			{
				this.p0 = p0;
			}

			/// <summary>
			/// Read-only after construction.
			/// </summary>
			int p0;
			public int P0 {
				get { return p0; }
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.widget.preset.component.view']/interface[@name='PresetBarView.OnPresetViewButtonClickListener']"
		[Register ("com/pdftron/pdf/widget/preset/component/view/PresetBarView$OnPresetViewButtonClickListener", "", "pdftron.PDF.Widget.Preset.Component.View.PresetBarView/IOnPresetViewButtonClickListenerInvoker")]
		public interface IOnPresetViewButtonClickListener : IJavaObject {
			/// <summary>
			/// One int parameter, JNI signature (I)V; the connector is found in the invoker type
			/// named here.
			/// </summary>
			[Register ("onPresetButtonClicked", "(I)V", "GetOnPresetButtonClicked_IHandler:pdftron.PDF.Widget.Preset.Component.View.PresetBarView/IOnPresetViewButtonClickListenerInvoker, PDFViewCtrlTools")]
			void OnPresetButtonClicked (int p0);
		}
	
		/// <summary>
		/// Wraps a Java-only implementation of the preset listener so managed code can call it.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/widget/preset/component/view/PresetBarView$OnPresetViewButtonClickListener", DoNotGenerateAcw=true)]
		internal class IOnPresetViewButtonClickListenerInvoker : global::Java.Lang.Object, IOnPresetViewButtonClickListener {
			/// <summary>
			/// Peer data for the Java interface type, shared by all invokers of this kind.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/preset/component/view/PresetBarView$OnPresetViewButtonClickListener", typeof (IOnPresetViewButtonClickListenerInvoker));

			/// <summary>
			/// Interface handle used by Validate.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The concrete class of the wrapped object, as held in class_ref.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's class, owned by this invoker.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the wrapper for a handle, creating it when needed.
			/// </summary>
			public static IOnPresetViewButtonClickListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnPresetViewButtonClickListener> (handle, transfer);
			}

			/// <summary>
			/// Refuses objects that do not implement the Java listener interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// Throws InvalidCastException naming the actual Java class.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.widget.preset.component.view.PresetBarView.OnPresetViewButtonClickListener"));
				return handle;
			}

			/// <summary>
			/// Frees the class reference once and zeroes it, then lets the base free the object
			/// handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

		/// <summary>
		/// Validates the handle, then stores a global reference to its class.
		/// </summary>
		public IOnPresetViewButtonClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Local class reference, replaced by a global one and then deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for Java calls to onPresetButtonClicked(int) on a managed listener.
			/// </summary>
			static Delegate cb_onPresetButtonClicked_I;
#pragma warning disable 0169
			/// <summary>
			/// Built on first request; _JniMarshal_PPI_V adds one int parameter.
			/// </summary>
			static Delegate GetOnPresetButtonClicked_IHandler ()
			{
				if (cb_onPresetButtonClicked_I == null)
					cb_onPresetButtonClicked_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnPresetButtonClicked_I);
				return cb_onPresetButtonClicked_I;
			}

			/// <summary>
			/// Java entry: finds the managed listener and passes the int on unchanged.
			/// </summary>
			static void n_OnPresetButtonClicked_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnPresetViewButtonClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnPresetButtonClicked (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for onPresetButtonClicked, cached per instance.
			/// </summary>
			IntPtr id_onPresetButtonClicked_I;
			/// <summary>
			/// Looks up the method ID once, then calls the Java listener with the int.
			/// </summary>
			public unsafe void OnPresetButtonClicked (int p0)
			{
				if (id_onPresetButtonClicked_I == IntPtr.Zero)
					id_onPresetButtonClicked_I = JNIEnv.GetMethodID (class_ref, "onPresetButtonClicked", "(I)V");
				// One JValue slot on the stack for the int argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Virtual dispatch on the wrapped Java object.
				JNIEnv.CallVoidMethod (Handle, id_onPresetButtonClicked_I, __args);
			}

		}
	
		/// <summary>
		/// Java listener created from managed code; each onPresetButtonClicked call becomes a
		/// PresetButtonClick event.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/widget/preset/component/view/PresetBarView_OnPresetViewButtonClickListenerImplementor")]
		internal sealed class IOnPresetViewButtonClickListenerImplementor : global::Java.Lang.Object, IOnPresetViewButtonClickListener {
			/// <summary>
			/// Sender passed to handlers; the owning PresetBarView.
			/// </summary>
			object sender;
		
			/// <summary>
			/// Creates the Java object with its no-argument constructor and owns the resulting
			/// reference.
			/// </summary>
			public IOnPresetViewButtonClickListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/widget/preset/component/view/PresetBarView_OnPresetViewButtonClickListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Finishes Java construction, then records the sender.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Typed handler list; null when no handlers remain.
			/// </summary>
			public EventHandler<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.PresetViewButtonClickEventArgs>? Handler;
#pragma warning restore 0169
		
			/// <summary>
			/// Called by Java with the int argument of the callback.
			/// </summary>
			public void OnPresetButtonClicked (int p0)
			{
				// Copied to a local so a concurrent removal cannot null it between the check and
				// the call.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.PresetViewButtonClickEventArgs (p0));
			}
		
			/// <summary>
			/// Tells the remove path when to unregister the Java listener.
			/// </summary>
			internal static bool __IsEmpty (IOnPresetViewButtonClickListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.widget.preset.component.view']/interface[@name='PresetBarView.OnStyleButtonClickListener']"
		[Register ("com/pdftron/pdf/widget/preset/component/view/PresetBarView$OnStyleButtonClickListener", "", "pdftron.PDF.Widget.Preset.Component.View.PresetBarView/IOnStyleButtonClickListenerInvoker")]
		public interface IOnStyleButtonClickListener : IJavaObject {
			/// <summary>
			/// No parameters, JNI signature ()V; the connector is found in the style invoker type.
			/// </summary>
			[Register ("onStyleButtonClicked", "()V", "GetOnStyleButtonClickedHandler:pdftron.PDF.Widget.Preset.Component.View.PresetBarView/IOnStyleButtonClickListenerInvoker, PDFViewCtrlTools")]
			void OnStyleButtonClicked ();
		}
	
		/// <summary>
		/// Wraps a Java-only implementation of the style listener for managed callers.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/widget/preset/component/view/PresetBarView$OnStyleButtonClickListener", DoNotGenerateAcw=true)]
		internal class IOnStyleButtonClickListenerInvoker : global::Java.Lang.Object, IOnStyleButtonClickListener {
			/// <summary>
			/// Peer data for the Java interface type, shared by all style invokers.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/preset/component/view/PresetBarView$OnStyleButtonClickListener", typeof (IOnStyleButtonClickListenerInvoker));

			/// <summary>
			/// Interface handle used by Validate.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The concrete class of the wrapped object, from class_ref.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's class, released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the wrapper for a handle, creating it when needed.
			/// </summary>
			public static IOnStyleButtonClickListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnStyleButtonClickListener> (handle, transfer);
			}

			/// <summary>
			/// Refuses objects that are not instances of the Java style listener.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// Throws InvalidCastException naming the actual Java class.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.widget.preset.component.view.PresetBarView.OnStyleButtonClickListener"));
				return handle;
			}

			/// <summary>
			/// Frees the class reference once, zeroes it, then disposes the base.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

		/// <summary>
		/// Validates the handle and keeps a global reference to its class.
		/// </summary>
		public IOnStyleButtonClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Local class reference, promoted to global and then deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for Java calls to onStyleButtonClicked on a managed listener.
			/// </summary>
			static Delegate cb_onStyleButtonClicked;
#pragma warning disable 0169
			/// <summary>
			/// Built on first request and reused after that.
			/// </summary>
			static Delegate GetOnStyleButtonClickedHandler ()
			{
				if (cb_onStyleButtonClicked == null)
					cb_onStyleButtonClicked = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnStyleButtonClicked);
				return cb_onStyleButtonClicked;
			}

			/// <summary>
			/// Java entry: finds the managed listener and calls OnStyleButtonClicked.
			/// </summary>
			static void n_OnStyleButtonClicked (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView.IOnStyleButtonClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnStyleButtonClicked ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per instance.
			/// </summary>
			IntPtr id_onStyleButtonClicked;
			/// <summary>
			/// Looks up onStyleButtonClicked on the object's class the first time, then calls it.
			/// </summary>
			public unsafe void OnStyleButtonClicked ()
			{
				if (id_onStyleButtonClicked == IntPtr.Zero)
					id_onStyleButtonClicked = JNIEnv.GetMethodID (class_ref, "onStyleButtonClicked", "()V");
				// Virtual JNI call with no arguments.
				JNIEnv.CallVoidMethod (Handle, id_onStyleButtonClicked);
			}

		}
	
		/// <summary>
		/// Java listener created from managed code; each onStyleButtonClicked call becomes a
		/// StyleButtonClick event.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/widget/preset/component/view/PresetBarView_OnStyleButtonClickListenerImplementor")]
		internal sealed class IOnStyleButtonClickListenerImplementor : global::Java.Lang.Object, IOnStyleButtonClickListener {
			/// <summary>
			/// Sender given to handlers; the owning PresetBarView.
			/// </summary>
			object sender;
		
			/// <summary>
			/// Creates the Java object with its no-argument constructor and owns the reference.
			/// </summary>
			public IOnStyleButtonClickListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/widget/preset/component/view/PresetBarView_OnStyleButtonClickListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Finishes Java construction before sender is stored.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}
		
#pragma warning disable 0169
			/// <summary>
			/// Handlers for StyleButtonClick; null when none remain.
			/// </summary>
			public EventHandler? Handler;
#pragma warning restore 0169
		
			/// <summary>
			/// Called by Java when the style button is clicked.
			/// </summary>
			public void OnStyleButtonClicked ()
			{
				// Local copy so a handler removed on another thread cannot cause a null call.
				var __h = Handler;
				if (__h != null)
					__h (sender, new EventArgs ());
			}
		
			/// <summary>
			/// Reports when the last handler is gone so the event's remove path can unregister the
			/// Java listener.
			/// </summary>
			internal static bool __IsEmpty (IOnStyleButtonClickListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

	}
}
