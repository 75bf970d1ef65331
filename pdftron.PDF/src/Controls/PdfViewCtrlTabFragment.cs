/*
 * Lets C# code drive a Java tab fragment, and lets Java reach C# overrides of it. Each Java member
 * is handled in two directions. A managed property or method looks the Java member up by name and
 * JNI signature in the shared _members table and calls it. A static n_ callback, built on first
 * request by a Get...Handler method, is what Java invokes on objects whose class comes from a C#
 * subclass, and it forwards to the virtual managed member. Three C# events share one weakly held
 * listener implementor. The nested ITabListenerInvoker wraps a Java TabListener and calls it
 * through method IDs cached per wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;
using Android.Views;
using Java.Lang;
using Android.Content;

namespace pdftron.PDF.Controls
{
	[Register ("com/pdftron/pdf/controls/PdfViewCtrlTabFragment", DoNotGenerateAcw=true)]
	[Obsolete ("This class is obsoleted in this android platform")]
	public partial class PdfViewCtrlTabFragment : pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment, global::Com.Pdftron.Pdf.Controls.NativeThumbnailSlider.IOnThumbnailSliderTrackingListener, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Pdftron.Pdf.Controls.UndoRedoPopupWindow.IOnUndoRedoListener
	{
		/// <summary>
		/// Holds this class's JNI name and managed type. Every field access, method call and
		/// constructor below finds its Java ID through this table, using a "name.signature" string.
		/// The table keeps resolved IDs, so each member is looked up once rather than on every
		/// call.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/PdfViewCtrlTabFragment", typeof (PdfViewCtrlTabFragment));

		
		/// <summary>
		/// Reads and writes the Java field directly instead of calling a getter, so no Java logic
		/// runs on either access. The __id pairs the field name with its JNI type. That type names
		/// the Java AnnotationToolbar class, while the managed wrapper type is
		/// NativeAnnotationToolbar.
		/// </summary>
		[RegisterAttribute ("mAnnotationToolbar")]
		protected global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar MAnnotationToolbar {
			get {
				const string __id = "mAnnotationToolbar.Lcom/pdftron/pdf/controls/AnnotationToolbar;";
				// GetObjectValue returns a new local reference. TransferLocalRef lets the wrapper
				// lookup take that reference over and release it. A null Java field comes back as
				// a zero handle and so as a null property value.
				return global::Java.Lang.Object.GetObject<global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar>(_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mAnnotationToolbar.Lcom/pdftron/pdf/controls/AnnotationToolbar;";
				// The setter makes its own local reference for the value and stores it into the
				// field. The Java field then holds the object by itself, which is why the local
				// reference can be deleted in finally. That deletion also runs if SetValue throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Each read wraps whichever ArrayList object the Java field holds at that moment.
		/// Assigning replaces the field with a Java list built from the given IList.
		/// </summary>
		[RegisterAttribute ("mAnnotationToolbarListeners")]
		protected global::System.Collections.IList MAnnotationToolbarListeners {
			get {
				const string __id = "mAnnotationToolbarListeners.Ljava/util/ArrayList;";
				// JavaList.FromJniHandle wraps the returned reference as an IList and takes
				// ownership of it through TransferLocalRef.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mAnnotationToolbarListeners.Ljava/util/ArrayList;";
				// ToLocalJniHandle turns the managed list into a Java list reference. As in the
				// other setters, that local reference is freed once the field holds the object.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same raw field pattern as MAnnotationToolbar, here for the bottom bar. Its Java type is
		/// ThumbnailSlider and its managed wrapper is NativeThumbnailSlider.
		/// </summary>
		[RegisterAttribute ("mBottomNavBar")]
		protected global::Com.Pdftron.Pdf.Controls.NativeThumbnailSlider MBottomNavBar {
			get {
				const string __id = "mBottomNavBar.Lcom/pdftron/pdf/controls/ThumbnailSlider;";
				return global::Java.Lang.Object.GetObject<global::Com.Pdftron.Pdf.Controls.NativeThumbnailSlider>(_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mBottomNavBar.Lcom/pdftron/pdf/controls/ThumbnailSlider;";
				// A null value yields a zero handle, which stores a Java null into the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Handle of this type's Java class object, kept alive by _members. The new modifier hides
		/// the base fragment's class_ref, so code in this class gets its own Java class rather than
		/// the parent's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the interop runtime this type's member table, so lookups made on behalf of this
		/// instance use the table for this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type of this binding
		/// level. The runtime compares an instance's actual type against them when choosing between
		/// virtual and non-virtual Java calls.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists and needs a managed peer. It wraps the given
		/// reference instead of creating a new Java object, and transfer says whether this wrapper
		/// now owns that reference.
		/// </summary>
		protected PdfViewCtrlTabFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Public no-argument constructor bound to Java's ()V constructor. It passes a zero handle
		/// to the base, so no Java object exists until the steps below run.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe PdfViewCtrlTabFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the Java side created this object first and is
			// activating its managed peer. Building a second Java instance would detach the two,
			// so the constructor stops.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// StartCreateInstance is given the runtime type, not this class. For a C# subclass,
			// that makes the Java class registered for the subclass the one that gets
			// instantiated.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The returned local reference becomes this object's handle. TransferLocalRef lets the
			// base class manage it from here on.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Construction is completed only after SetHandle. The Java constructor then runs
			// against an object whose managed peer is already linked, so virtual callbacks made
			// during construction can find it.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Cached delegate for Java's getAnnotationToolbar. It stays null until the runtime first
		/// asks for it, then is reused for every later request.
		/// </summary>
		static Delegate cb_getAnnotationToolbar;
		#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the AnnotationToolbar getter names this method. The runtime
		/// calls it when binding native methods for a Java class built from a C# subclass.
		/// CreateDelegate wraps n_GetAnnotationToolbar so managed exceptions go through the
		/// runtime's handler instead of escaping into JNI.
		/// </summary>
		static Delegate GetGetAnnotationToolbarHandler ()
		{
			if (cb_getAnnotationToolbar == null)
				cb_getAnnotationToolbar = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnnotationToolbar);
			return cb_getAnnotationToolbar;
		}

		/// <summary>
		/// Runs when Java calls getAnnotationToolbar on an object whose class comes from a C#
		/// subclass. The managed peer is found with DoNotTransfer, because the reference belongs to
		/// the JNI frame. Reading the virtual property lets a C# override decide the result.
		/// </summary>
		static IntPtr n_GetAnnotationToolbar (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is converted into a fresh local reference that Java receives as
			// the method's return value. A null result becomes a null Java reference.
			return JNIEnv.ToLocalJniHandle (__this.AnnotationToolbar);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java getter rather than reading the mAnnotationToolbar field, so any Java
		/// logic in getAnnotationToolbar runs. Callers get a wrapper around the returned object, or
		/// null.
		/// </summary>
		public virtual unsafe global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar AnnotationToolbar {
			[Register ("getAnnotationToolbar", "()Lcom/pdftron/pdf/controls/AnnotationToolbar;", "GetGetAnnotationToolbarHandler")]
			get {
				const string __id = "getAnnotationToolbar.()Lcom/pdftron/pdf/controls/AnnotationToolbar;";
				
				// InvokeVirtualObjectMethod chooses virtual or non-virtual dispatch from this
				// object's type. A C# override that calls base.AnnotationToolbar therefore reaches
				// the Java body instead of looping back through n_GetAnnotationToolbar.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The method result is a local reference; TransferLocalRef hands it to the
				// wrapper, which frees it.
				return global::Java.Lang.Object.GetObject<global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getContentLayoutRes;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for getContentLayoutRes on first request and returns the same
		/// instance after that, like every other Get...Handler in the class.
		/// </summary>
		static Delegate GetGetContentLayoutResHandler ()
		{
			if (cb_getContentLayoutRes == null)
				cb_getContentLayoutRes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetContentLayoutRes);
			return cb_getContentLayoutRes;
		}

		/// <summary>
		/// A JNI int and a C# int are both 32-bit, so the property's value goes back to Java with
		/// no conversion.
		/// </summary>
		static int n_GetContentLayoutRes (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContentLayoutRes;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected override of the base fragment's property. The int comes back unchanged from
		/// the Java getter, with no range check on the managed side.
		/// </summary>
		protected override unsafe int ContentLayoutRes {
			[Register ("getContentLayoutRes", "()I", "GetGetContentLayoutResHandler")]
			get {
				const string __id = "getContentLayoutRes.()I";
				
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_isAnnotationMode;
#pragma warning disable 0169
		static Delegate GetIsAnnotationModeHandler ()
		{
			if (cb_isAnnotationMode == null)
				cb_isAnnotationMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAnnotationMode);
			return cb_isAnnotationMode;
		}

		/// <summary>
		/// Java's boolean (Z) and C# bool map directly, so the virtual property's value is returned
		/// to Java unchanged.
		/// </summary>
		static bool n_IsAnnotationMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAnnotationMode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Overrides the base fragment's property. The value is re-read from Java on every access
		/// and is not cached on the managed side.
		/// </summary>
		public override unsafe bool IsAnnotationMode {
			[Register ("isAnnotationMode", "()Z", "GetIsAnnotationModeHandler")]
			get {
				const string __id = "isAnnotationMode.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_isThumbSliderVisible;
#pragma warning disable 0169
		static Delegate GetIsThumbSliderVisibleHandler ()
		{
			if (cb_isThumbSliderVisible == null)
				cb_isThumbSliderVisible = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsThumbSliderVisible);
			return cb_isThumbSliderVisible;
		}

		static bool n_IsThumbSliderVisible (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsThumbSliderVisible;
		}
#pragma warning restore 0169

		/// <summary>
		/// Declared virtual rather than override, so this class is the first managed level that
		/// exposes it. Like IsAnnotationMode, each access calls Java again.
		/// </summary>
		public virtual unsafe bool IsThumbSliderVisible {
			[Register ("isThumbSliderVisible", "()Z", "GetIsThumbSliderVisibleHandler")]
			get {
				const string __id = "isThumbSliderVisible.()Z";
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_addAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the delegate for addAnnotationToolbarListener. The long name encodes the JNI
		/// parameter type, keeping the cached field and handler distinct from any other overload.
		/// </summary>
		static Delegate GetAddAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_Handler ()
		{
			if (cb_addAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_ == null)
				cb_addAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_);
			return cb_addAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_;
		}

		/// <summary>
		/// Called by Java with two references that belong to the JNI frame. The fragment and the
		/// listener are both looked up with DoNotTransfer, so neither is freed here.
		/// </summary>
		static void n_AddAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener reference is wrapped as the managed IAnnotationToolbarListener before
			// the virtual method runs. A C# override therefore receives an ordinary interface
			// value.
			global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener listener = global::Java.Lang.Object.GetObject<global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.AddAnnotationToolbarListener (listener);
		}

		/// <summary>
		/// Adds a listener on the Java side. The AnnotationToolbarClosed, AnnotationToolbarShown
		/// and ShowAnnotationToolbarByShortcut events below register their shared implementor
		/// through this same method.
		/// </summary>
		[Register ("addAnnotationToolbarListener", "(Lcom/pdftron/pdf/controls/AnnotationToolbar$AnnotationToolbarListener;)V", "GetAddAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_Handler")]
		public virtual unsafe void AddAnnotationToolbarListener (global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener listener)
		{
			const string __id = "addAnnotationToolbarListener.(Lcom/pdftron/pdf/controls/AnnotationToolbar$AnnotationToolbarListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener goes to Java as a null reference. Any other listener must derive
				// from Java.Lang.Object, because its handle is taken through that cast; an object
				// that only implements the interface throws InvalidCastException here.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed listener reachable until Java returns. Otherwise a finalizer
				// could release its handle while the call is still using it.
				GC.KeepAlive (listener);
			}
		}

		static Delegate cb_createAnnotationToolbar;
#pragma warning disable 0169
		static Delegate GetCreateAnnotationToolbarHandler ()
		{
			if (cb_createAnnotationToolbar == null)
				cb_createAnnotationToolbar = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CreateAnnotationToolbar);
			return cb_createAnnotationToolbar;
		}

		static void n_CreateAnnotationToolbar (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The forwarded call takes no arguments, so only the fragment reference has to be
			// resolved.
			__this.CreateAnnotationToolbar ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes no arguments and returns nothing, so nothing is marshalled; the Java call is the
		/// only work.
		/// </summary>
		[Register ("createAnnotationToolbar", "()V", "GetCreateAnnotationToolbarHandler")]
		public virtual unsafe void CreateAnnotationToolbar ()
		{
			const string __id = "createAnnotationToolbar.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_getGenericMotionEnabledViews;
#pragma warning disable 0169
		static Delegate GetGetGenericMotionEnabledViewsHandler ()
		{
			if (cb_getGenericMotionEnabledViews == null)
				cb_getGenericMotionEnabledViews = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetGenericMotionEnabledViews);
			return cb_getGenericMotionEnabledViews;
		}

		/// <summary>
		/// Runs when Java asks a C#-backed fragment for its views. JNIEnv.NewArray creates a new
		/// Java View[] from the managed array returned by the override, and that new array is what
		/// Java receives.
		/// </summary>
		static IntPtr n_GetGenericMotionEnabledViews (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetGenericMotionEnabledViews ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected override of the base fragment's method. The Java array is turned into a
		/// managed View[] with each element wrapped, and TransferLocalRef frees the array reference
		/// after the conversion.
		/// </summary>
		[Register ("getGenericMotionEnabledViews", "()[Landroid/view/View;", "GetGetGenericMotionEnabledViewsHandler")]
		protected override unsafe global::Android.Views.View[] GetGenericMotionEnabledViews ()
		{
			const string __id = "getGenericMotionEnabledViews.()[Landroid/view/View;";
			
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return (global::Android.Views.View[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.Views.View));
		}

		static Delegate cb_hideAnnotationToolbar;
#pragma warning disable 0169
		static Delegate GetHideAnnotationToolbarHandler ()
		{
			if (cb_hideAnnotationToolbar == null)
				cb_hideAnnotationToolbar = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HideAnnotationToolbar);
			return cb_hideAnnotationToolbar;
		}

		/// <summary>
		/// Forwards Java's hideAnnotationToolbar to the managed virtual method, so a C# override
		/// replaces the Java behaviour for calls that come from Java.
		/// </summary>
		static void n_HideAnnotationToolbar (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HideAnnotationToolbar ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Public and virtual, so a C# subclass can override it. Java callers reach that override
		/// through n_HideAnnotationToolbar, while a base call from inside the override runs the
		/// Java body.
		/// </summary>
		[Register ("hideAnnotationToolbar", "()V", "GetHideAnnotationToolbarHandler")]
		public virtual unsafe void HideAnnotationToolbar ()
		{
			const string __id = "hideAnnotationToolbar.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_hidePageNumberIndicator;
#pragma warning disable 0169
		static Delegate GetHidePageNumberIndicatorHandler ()
		{
			if (cb_hidePageNumberIndicator == null)
				cb_hidePageNumberIndicator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HidePageNumberIndicator);
			return cb_hidePageNumberIndicator;
		}

		static void n_HidePageNumberIndicator (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HidePageNumberIndicator ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected, unlike HideAnnotationToolbar: from C# only this class and subclasses can call
		/// it. Java code in the fragment still reaches a C# override through the registered
		/// callback.
		/// </summary>
		[Register ("hidePageNumberIndicator", "()V", "GetHidePageNumberIndicatorHandler")]
		protected virtual unsafe void HidePageNumberIndicator ()
		{
			const string __id = "hidePageNumberIndicator.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_onHideToolbars;
#pragma warning disable 0169
		static Delegate GetOnHideToolbarsHandler ()
		{
			if (cb_onHideToolbars == null)
				cb_onHideToolbars = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OnHideToolbars);
			return cb_onHideToolbars;
		}

		/// <summary>
		/// The override's bool is returned to Java as-is; the meaning of true or false is set by
		/// the Java method or the override.
		/// </summary>
		static bool n_OnHideToolbars (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnHideToolbars ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Overrides the base fragment's method and returns Java's boolean result unchanged.
		/// </summary>
		[Register ("onHideToolbars", "()Z", "GetOnHideToolbarsHandler")]
		public override unsafe bool OnHideToolbars ()
		{
			const string __id = "onHideToolbars.()Z";
			
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		static Delegate cb_onThumbSliderStartTrackingTouch;
#pragma warning disable 0169
		static Delegate GetOnThumbSliderStartTrackingTouchHandler ()
		{
			if (cb_onThumbSliderStartTrackingTouch == null)
				cb_onThumbSliderStartTrackingTouch = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnThumbSliderStartTrackingTouch);
			return cb_onThumbSliderStartTrackingTouch;
		}

		/// <summary>
		/// Forwards the start of slider tracking to the virtual method. No arguments come from
		/// Java.
		/// </summary>
		static void n_OnThumbSliderStartTrackingTouch (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnThumbSliderStartTrackingTouch ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Parameterless: only the fragment reference crosses into Java.
		/// </summary>
		[Register ("onThumbSliderStartTrackingTouch", "()V", "GetOnThumbSliderStartTrackingTouchHandler")]
		public virtual unsafe void OnThumbSliderStartTrackingTouch ()
		{
			const string __id = "onThumbSliderStartTrackingTouch.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_onThumbSliderStopTrackingTouch_I;
#pragma warning disable 0169
		static Delegate GetOnThumbSliderStopTrackingTouch_IHandler ()
		{
			if (cb_onThumbSliderStopTrackingTouch_I == null)
				cb_onThumbSliderStopTrackingTouch_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnThumbSliderStopTrackingTouch_I);
			return cb_onThumbSliderStopTrackingTouch_I;
		}

		/// <summary>
		/// pageNum arrives as a raw JNI int and is forwarded unchanged. No range or page-count
		/// check happens on the managed side.
		/// </summary>
		static void n_OnThumbSliderStopTrackingTouch_I (IntPtr jnienv, IntPtr native__this, int pageNum)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnThumbSliderStopTrackingTouch (pageNum);
		}
#pragma warning restore 0169

		/// <summary>
		/// The single int fills the one argument slot of the (I)V signature.
		/// </summary>
		[Register ("onThumbSliderStopTrackingTouch", "(I)V", "GetOnThumbSliderStopTrackingTouch_IHandler")]
		public virtual unsafe void OnThumbSliderStopTrackingTouch (int pageNum)
		{
			const string __id = "onThumbSliderStopTrackingTouch.(I)V";
			
			// stackalloc keeps the argument slot on the stack for the length of the call, so
			// nothing is pinned and nothing is allocated on the heap.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (pageNum);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_onUndoRedoCalled;
#pragma warning disable 0169
		static Delegate GetOnUndoRedoCalledHandler ()
		{
			if (cb_onUndoRedoCalled == null)
				cb_onUndoRedoCalled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnUndoRedoCalled);
			return cb_onUndoRedoCalled;
		}

		/// <summary>
		/// Forwards Java's onUndoRedoCalled to the managed virtual method with no arguments.
		/// </summary>
		static void n_OnUndoRedoCalled (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnUndoRedoCalled ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Part of the UndoRedoPopupWindow.IOnUndoRedoListener contract the class lists. It
		/// marshals nothing and only calls the Java method.
		/// </summary>
		[Register ("onUndoRedoCalled", "()V", "GetOnUndoRedoCalledHandler")]
		public virtual unsafe void OnUndoRedoCalled ()
		{
			const string __id = "onUndoRedoCalled.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_preparingNavChange;
#pragma warning disable 0169
		static Delegate GetPreparingNavChangeHandler ()
		{
			if (cb_preparingNavChange == null)
				cb_preparingNavChange = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PreparingNavChange);
			return cb_preparingNavChange;
		}

		/// <summary>
		/// Java reaches a C# override of PreparingNavChange through this callback.
		/// </summary>
		static void n_PreparingNavChange (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PreparingNavChange ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected override of the base fragment's method. A base call from a C# override runs
		/// the Java body.
		/// </summary>
		[Register ("preparingNavChange", "()V", "GetPreparingNavChangeHandler")]
		protected override unsafe void PreparingNavChange ()
		{
			const string __id = "preparingNavChange.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_removeAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_;
#pragma warning disable 0169
		static Delegate GetRemoveAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_Handler ()
		{
			if (cb_removeAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_ == null)
				cb_removeAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_);
			return cb_removeAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_;
		}

		/// <summary>
		/// Same unpacking as the add callback: both references are looked up without taking
		/// ownership.
		/// </summary>
		static void n_RemoveAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener listener = global::Java.Lang.Object.GetObject<global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAnnotationToolbarListener (listener);
		}

		/// <summary>
		/// Removes a listener on the Java side. The three event remove accessors call it once the
		/// shared implementor has no handlers left.
		/// </summary>
		[Register ("removeAnnotationToolbarListener", "(Lcom/pdftron/pdf/controls/AnnotationToolbar$AnnotationToolbarListener;)V", "GetRemoveAnnotationToolbarListener_Lcom_pdftron_pdf_controls_AnnotationToolbar_AnnotationToolbarListener_Handler")]
		public virtual unsafe void RemoveAnnotationToolbarListener (global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener listener)
		{
			const string __id = "removeAnnotationToolbarListener.(Lcom/pdftron/pdf/controls/AnnotationToolbar$AnnotationToolbarListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Uses the same null and cast rules as AddAnnotationToolbarListener, so a listener
				// that was added can be passed back here unchanged.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// As in the add method, the managed listener stays reachable until the Java call
				// has returned.
				GC.KeepAlive (listener);
			}
		}

		static Delegate cb_resetHidePageNumberIndicatorTimer;
#pragma warning disable 0169
		static Delegate GetResetHidePageNumberIndicatorTimerHandler ()
		{
			if (cb_resetHidePageNumberIndicatorTimer == null)
				cb_resetHidePageNumberIndicatorTimer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetHidePageNumberIndicatorTimer);
			return cb_resetHidePageNumberIndicatorTimer;
		}

		/// <summary>
		/// Forwards the Java timer reset to the managed virtual method.
		/// </summary>
		static void n_ResetHidePageNumberIndicatorTimer (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetHidePageNumberIndicatorTimer ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Only forwards to Java; the page number indicator timer has no managed state in this
		/// class, so reset and stop act entirely on the Java side.
		/// </summary>
		[Register ("resetHidePageNumberIndicatorTimer", "()V", "GetResetHidePageNumberIndicatorTimerHandler")]
		protected virtual unsafe void ResetHidePageNumberIndicatorTimer ()
		{
			const string __id = "resetHidePageNumberIndicatorTimer.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_setTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment_TabListener_;
#pragma warning disable 0169
		static Delegate GetSetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment_TabListener_Handler ()
		{
			if (cb_setTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment_TabListener_ == null)
				cb_setTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment_TabListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment_TabListener_);
			return cb_setTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment_TabListener_;
		}

		/// <summary>
		/// The TabListener reference is wrapped as this class's nested ITabListener. When the Java
		/// object has no managed peer, the wrapper is an ITabListenerInvoker.
		/// </summary>
		static void n_SetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment_TabListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetTabListener (listener);
		}

		/// <summary>
		/// Hands Java a single listener reference. A C# implementation must derive from
		/// Java.Lang.Object because of the cast used to read its handle.
		/// </summary>
		[Register ("setTabListener", "(Lcom/pdftron/pdf/controls/PdfViewCtrlTabFragment$TabListener;)V", "GetSetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabFragment_TabListener_Handler")]
		public virtual unsafe void SetTabListener (global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener listener)
		{
			const string __id = "setTabListener.(Lcom/pdftron/pdf/controls/PdfViewCtrlTabFragment$TabListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive until Java has taken the reference.
				GC.KeepAlive (listener);
			}
		}

		static Delegate cb_setThumbSliderVisible_ZZ;
#pragma warning disable 0169
		static Delegate GetSetThumbSliderVisible_ZZHandler ()
		{
			if (cb_setThumbSliderVisible_ZZ == null)
				cb_setThumbSliderVisible_ZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZ_V) n_SetThumbSliderVisible_ZZ);
			return cb_setThumbSliderVisible_ZZ;
		}

		/// <summary>
		/// The two booleans arrive in JNI order, visible first and then animateThumbSlider, and are
		/// forwarded in that order.
		/// </summary>
		static void n_SetThumbSliderVisible_ZZ (IntPtr jnienv, IntPtr native__this, bool visible, bool animateThumbSlider)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThumbSliderVisible (visible, animateThumbSlider);
		}
#pragma warning restore 0169

		/// <summary>
		/// Overrides the base fragment's method. Each bool fills one (ZZ) slot; swapping them would
		/// still type-check but invert the meaning.
		/// </summary>
		[Register ("setThumbSliderVisible", "(ZZ)V", "GetSetThumbSliderVisible_ZZHandler")]
		public override unsafe void SetThumbSliderVisible (bool visible, bool animateThumbSlider)
		{
			const string __id = "setThumbSliderVisible.(ZZ)V";
			
			// Two slots, one per boolean in the signature; the array size must match the
			// signature's parameter count.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (visible);
			__args [1] = new JniArgumentValue (animateThumbSlider);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setViewerTopMargin_I;
#pragma warning disable 0169
		static Delegate GetSetViewerTopMargin_IHandler ()
		{
			if (cb_setViewerTopMargin_I == null)
				cb_setViewerTopMargin_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetViewerTopMargin_I);
			return cb_setViewerTopMargin_I;
		}

		/// <summary>
		/// The int is forwarded as-is to the virtual setter.
		/// </summary>
		static void n_SetViewerTopMargin_I (IntPtr jnienv, IntPtr native__this, int height)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewerTopMargin (height);
		}
#pragma warning restore 0169

		/// <summary>
		/// height goes to Java as a plain int. Its unit and valid range belong to the Java method;
		/// nothing is checked here.
		/// </summary>
		[Register ("setViewerTopMargin", "(I)V", "GetSetViewerTopMargin_IHandler")]
		public virtual unsafe void SetViewerTopMargin (int height)
		{
			const string __id = "setViewerTopMargin.(I)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (height);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setVisibilityOfImaginedToolbar_Z;
#pragma warning disable 0169
		static Delegate GetSetVisibilityOfImaginedToolbar_ZHandler ()
		{
			if (cb_setVisibilityOfImaginedToolbar_Z == null)
				cb_setVisibilityOfImaginedToolbar_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetVisibilityOfImaginedToolbar_Z);
			return cb_setVisibilityOfImaginedToolbar_Z;
		}

		/// <summary>
		/// A single boolean crosses from Java to the managed setter.
		/// </summary>
		static void n_SetVisibilityOfImaginedToolbar_Z (IntPtr jnienv, IntPtr native__this, bool visible)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVisibilityOfImaginedToolbar (visible);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends one boolean to Java; no managed state records it.
		/// </summary>
		[Register ("setVisibilityOfImaginedToolbar", "(Z)V", "GetSetVisibilityOfImaginedToolbar_ZHandler")]
		public virtual unsafe void SetVisibilityOfImaginedToolbar (bool visible)
		{
			const string __id = "setVisibilityOfImaginedToolbar.(Z)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (visible);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_showAnnotationToolbar_ILcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_Z;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type's letters follow the argument kinds (int, object, int, object,
		/// boolean) after the JNI environment and this pointer.
		/// </summary>
		static Delegate GetShowAnnotationToolbar_ILcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_ZHandler ()
		{
			if (cb_showAnnotationToolbar_ILcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_Z == null)
				cb_showAnnotationToolbar_ILcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILILZ_V) n_ShowAnnotationToolbar_ILcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_Z);
			return cb_showAnnotationToolbar_ILcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_Z;
		}

		/// <summary>
		/// Unpacks five JNI arguments in signature order: the mode int, an Annot reference,
		/// pageNum, a ToolMode reference and a boolean.
		/// </summary>
		static void n_ShowAnnotationToolbar_ILcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_Z (IntPtr jnienv, IntPtr native__this, int mode, IntPtr native_inkAnnot, int pageNum, IntPtr native_toolMode, bool dismissAfterUse)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both object arguments are wrapped without taking ownership, because Java's frame
			// owns them.
			global::pdftronprivate.PDF.Annot inkAnnot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_inkAnnot, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.ToolMode toolMode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_toolMode, JniHandleOwnership.DoNotTransfer);
			__this.ShowAnnotationToolbar (mode, inkAnnot, pageNum, toolMode, dismissAfterUse);
		}
#pragma warning restore 0169

		/// <summary>
		/// Opens the annotation toolbar through Java with the given mode, annotation, page number,
		/// tool mode and dismiss flag. No argument is validated on the managed side.
		/// </summary>
		[Register ("showAnnotationToolbar", "(ILcom/pdftron/pdf/Annot;ILcom/pdftron/pdf/tools/ToolManager$ToolMode;Z)V", "GetShowAnnotationToolbar_ILcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_ZHandler")]
		public virtual unsafe void ShowAnnotationToolbar (int mode, global::pdftronprivate.PDF.Annot inkAnnot, int pageNum, global::pdftron.PDF.Tools.ToolManager.ToolMode toolMode, bool dismissAfterUse)
		{
			const string __id = "showAnnotationToolbar.(ILcom/pdftron/pdf/Annot;ILcom/pdftron/pdf/tools/ToolManager$ToolMode;Z)V";
			try {
				// Five argument slots are filled in the order of the (int, Annot, int, ToolMode,
				// boolean) signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (mode);
				// A null inkAnnot or toolMode is sent to Java as a null reference rather than
				// rejected.
				__args [1] = new JniArgumentValue ((inkAnnot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inkAnnot).Handle);
				__args [2] = new JniArgumentValue (pageNum);
				__args [3] = new JniArgumentValue ((toolMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolMode).Handle);
				__args [4] = new JniArgumentValue (dismissAfterUse);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The two object arguments are kept alive until Java returns. The int and bool
				// arguments need no such care, since their values are copied into the slots.
				GC.KeepAlive (inkAnnot);
				GC.KeepAlive (toolMode);
			}
		}

		static Delegate cb_sliderRefreshPageCount;
#pragma warning disable 0169
		static Delegate GetSliderRefreshPageCountHandler ()
		{
			if (cb_sliderRefreshPageCount == null)
				cb_sliderRefreshPageCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SliderRefreshPageCount);
			return cb_sliderRefreshPageCount;
		}

		/// <summary>
		/// Forwards the refresh request to the managed override without arguments.
		/// </summary>
		static void n_SliderRefreshPageCount (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SliderRefreshPageCount ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected override; it only asks the Java fragment to refresh the slider's page count.
		/// </summary>
		[Register ("sliderRefreshPageCount", "()V", "GetSliderRefreshPageCountHandler")]
		protected override unsafe void SliderRefreshPageCount ()
		{
			const string __id = "sliderRefreshPageCount.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_sliderSetReversed_Z;
#pragma warning disable 0169
		static Delegate GetSliderSetReversed_ZHandler ()
		{
			if (cb_sliderSetReversed_Z == null)
				cb_sliderSetReversed_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SliderSetReversed_Z);
			return cb_sliderSetReversed_Z;
		}

		/// <summary>
		/// The reversed flag is forwarded unchanged.
		/// </summary>
		static void n_SliderSetReversed_Z (IntPtr jnienv, IntPtr native__this, bool reversed)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SliderSetReversed (reversed);
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected override that passes one boolean to Java's sliderSetReversed.
		/// </summary>
		[Register ("sliderSetReversed", "(Z)V", "GetSliderSetReversed_ZHandler")]
		protected override unsafe void SliderSetReversed (bool reversed)
		{
			const string __id = "sliderSetReversed.(Z)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (reversed);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_sliderSetVisibility_I;
#pragma warning disable 0169
		static Delegate GetSliderSetVisibility_IHandler ()
		{
			if (cb_sliderSetVisibility_I == null)
				cb_sliderSetVisibility_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SliderSetVisibility_I);
			return cb_sliderSetVisibility_I;
		}

		/// <summary>
		/// The visibility int from Java is handed to the managed override untouched.
		/// </summary>
		static void n_SliderSetVisibility_I (IntPtr jnienv, IntPtr native__this, int visibility)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SliderSetVisibility (visibility);
		}
#pragma warning restore 0169

		/// <summary>
		/// visibility is forwarded as a raw int, with no check against any set of allowed values on
		/// this side.
		/// </summary>
		[Register ("sliderSetVisibility", "(I)V", "GetSliderSetVisibility_IHandler")]
		protected override unsafe void SliderSetVisibility (int visibility)
		{
			const string __id = "sliderSetVisibility.(I)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (visibility);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_sliderUpdateProgress_I;
#pragma warning disable 0169
		static Delegate GetSliderUpdateProgress_IHandler ()
		{
			if (cb_sliderUpdateProgress_I == null)
				cb_sliderUpdateProgress_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SliderUpdateProgress_I);
			return cb_sliderUpdateProgress_I;
		}

		/// <summary>
		/// curPage crosses from Java unchanged.
		/// </summary>
		static void n_SliderUpdateProgress_I (IntPtr jnienv, IntPtr native__this, int curPage)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SliderUpdateProgress (curPage);
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected override; curPage goes to Java as a plain int with no bounds check here.
		/// </summary>
		[Register ("sliderUpdateProgress", "(I)V", "GetSliderUpdateProgress_IHandler")]
		protected override unsafe void SliderUpdateProgress (int curPage)
		{
			const string __id = "sliderUpdateProgress.(I)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (curPage);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_stopHidePageNumberIndicatorTimer;
#pragma warning disable 0169
		static Delegate GetStopHidePageNumberIndicatorTimerHandler ()
		{
			if (cb_stopHidePageNumberIndicatorTimer == null)
				cb_stopHidePageNumberIndicatorTimer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopHidePageNumberIndicatorTimer);
			return cb_stopHidePageNumberIndicatorTimer;
		}

		/// <summary>
		/// Forwards Java's timer stop to the managed virtual method.
		/// </summary>
		static void n_StopHidePageNumberIndicatorTimer (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopHidePageNumberIndicatorTimer ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Like ResetHidePageNumberIndicatorTimer, a call with no arguments and no managed state.
		/// </summary>
		[Register ("stopHidePageNumberIndicatorTimer", "()V", "GetStopHidePageNumberIndicatorTimerHandler")]
		protected virtual unsafe void StopHidePageNumberIndicatorTimer ()
		{
			const string __id = "stopHidePageNumberIndicatorTimer.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// One weak reference shared by all three annotation toolbar events, so they share a single
		/// Java listener implementor. Being weak, it does not keep the implementor alive on its
		/// own; a collected one is replaced on the next add.
		/// </summary>
		WeakReference weak_implementor_AddAnnotationToolbarListener;

		/// <summary>
		/// Closed notifications from the annotation toolbar listener are raised as this plain
		/// EventHandler event.
		/// </summary>
		public event EventHandler AnnotationToolbarClosed {
			// When there is no live implementor, EventHelper creates one through
			// __CreateIAnnotationToolbarListenerImplementor and registers it once with
			// AddAnnotationToolbarListener. It then attaches this handler to the implementor's
			// Closed delegate.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener, global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListenerImplementor>(
					ref weak_implementor_AddAnnotationToolbarListener,
					__CreateIAnnotationToolbarListenerImplementor,
					AddAnnotationToolbarListener,
					__h => __h.OnAnnotationToolbarClosedHandler += value); }
			// The handler is detached first. Only when __IsEmpty reports no handlers left for any
			// of the three events is the implementor unregistered through
			// RemoveAnnotationToolbarListener and the weak reference cleared.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener, global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListenerImplementor>(
					ref weak_implementor_AddAnnotationToolbarListener,
					global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListenerImplementor.__IsEmpty,
					__v => RemoveAnnotationToolbarListener (__v),
					__h => __h.OnAnnotationToolbarClosedHandler -= value); }
		}
		/// <summary>
		/// Uses the same weak reference as AnnotationToolbarClosed, so subscribing here reuses an
		/// existing implementor instead of adding a second Java listener.
		/// </summary>
		public event EventHandler AnnotationToolbarShown {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener, global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListenerImplementor>(
					ref weak_implementor_AddAnnotationToolbarListener,
					__CreateIAnnotationToolbarListenerImplementor,
					AddAnnotationToolbarListener,
					__h => __h.OnAnnotationToolbarShownHandler += value); }
			// Removing a Shown handler unregisters the Java listener only if no Closed or shortcut
			// handlers remain on the same implementor.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener, global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListenerImplementor>(
					ref weak_implementor_AddAnnotationToolbarListener,
					global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListenerImplementor.__IsEmpty,
					__v => RemoveAnnotationToolbarListener (__v),
					__h => __h.OnAnnotationToolbarShownHandler -= value); }
		}
		/// <summary>
		/// Unlike the other two events, this one carries ShowAnnotationToolbarByShortcutEventArgs.
		/// It still registers through the same shared implementor and weak reference.
		/// </summary>
		public event EventHandler<global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.ShowAnnotationToolbarByShortcutEventArgs> ShowAnnotationToolbarByShortcut {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener, global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListenerImplementor>(
					ref weak_implementor_AddAnnotationToolbarListener,
					__CreateIAnnotationToolbarListenerImplementor,
					AddAnnotationToolbarListener,
					__h => __h.OnShowAnnotationToolbarByShortcutHandler += value); }
			// Detaches the shortcut handler, then unregisters and clears the implementor only when
			// it is empty.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListener, global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListenerImplementor>(
					ref weak_implementor_AddAnnotationToolbarListener,
					global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListenerImplementor.__IsEmpty,
					__v => RemoveAnnotationToolbarListener (__v),
					__h => __h.OnShowAnnotationToolbarByShortcutHandler -= value); }
		}
		/// <summary>
		/// Factory that EventHelper calls when no live implementor exists. Each call constructs a
		/// new implementor around this fragment.
		/// </summary>
		global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListenerImplementor __CreateIAnnotationToolbarListenerImplementor ()
		{
			return new global::Com.Pdftron.Pdf.Controls.NativeAnnotationToolbar.IAnnotationToolbarListenerImplementor (this);
		}
		/// <summary>
		/// Wraps a Java object that implements TabListener but has no managed peer, so C# code can
		/// call it through ITabListener. Each member looks up the matching Java method on the
		/// object's own class and calls it there.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/PdfViewCtrlTabFragment$TabListener", DoNotGenerateAcw=true)]
		internal class ITabListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener {

			/// <summary>
			/// Member table for the TabListener interface itself. The method IDs below are taken
			/// from the concrete object's class in class_ref instead.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/PdfViewCtrlTabFragment$TabListener", typeof (ITabListenerInvoker));

			/// <summary>
			/// The interface's class handle, used by Validate to test incoming objects. It is
			/// separate from the per-object class_ref field.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the wrapped object's concrete class, held in class_ref, rather than the
			/// interface class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class. It is created in the
			/// constructor, released in Dispose, and every id_ method ID below is looked up on it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the existing managed peer or a wrapper for handle as ITabListener, with
			/// transfer deciding ownership. The new modifier hides Java.Lang.Object's GetObject.
			/// </summary>
			public static new global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor. It throws InvalidCastException, naming both types,
			/// when the handle is not a TabListener, so no invoker is built around the wrong kind
			/// of object.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.controls.PdfViewCtrlTabFragment.TabListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference before the base dispose and zeroes it, so a
			/// second Dispose does not delete it twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The handle passes through Validate before the base constructor stores it.
			/// </summary>
			public ITabListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The object's class arrives as a local reference. It is promoted to a global
				// reference that outlives this call, and the local one is deleted at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
			
			static Delegate cb_getToolbarHeight;
#pragma warning disable 0169
			static Delegate GetGetToolbarHeightHandler ()
			{
				if (cb_getToolbarHeight == null)
					cb_getToolbarHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetToolbarHeight);
				return cb_getToolbarHeight;
			}

			/// <summary>
			/// Runs when Java calls getToolbarHeight on a C# implementation. The peer is resolved
			/// through the base fragment's ITabListener type, the type the shared callbacks in this
			/// invoker are written against.
			/// </summary>
			static int n_GetToolbarHeight (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ToolbarHeight;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method IDs are looked up by name and signature on first use and cached per invoker;
			/// zero means not yet looked up.
			/// </summary>
			IntPtr id_getToolbarHeight;
			public int ToolbarHeight {
				get {
					if (id_getToolbarHeight == IntPtr.Zero)
						id_getToolbarHeight = JNIEnv.GetMethodID (class_ref, "getToolbarHeight", "()I");
					// An ordinary virtual JNI call on the wrapped object; the int result is
					// returned as-is.
					return JNIEnv.CallIntMethod  (Handle, id_getToolbarHeight);
				}
			}

			static Delegate cb_onBackPressed;
#pragma warning disable 0169
			static Delegate GetOnBackPressedHandler ()
			{
				if (cb_onBackPressed == null)
					cb_onBackPressed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OnBackPressed);
				return cb_onBackPressed;
			}

			/// <summary>
			/// Returns the C# implementation's boolean straight to Java.
			/// </summary>
			static bool n_OnBackPressed (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.OnBackPressed ();
			}
#pragma warning restore 0169

			IntPtr id_onBackPressed;
			/// <summary>
			/// The Java boolean result is returned unchanged.
			/// </summary>
			public bool OnBackPressed ()
			{
				if (id_onBackPressed == IntPtr.Zero)
					id_onBackPressed = JNIEnv.GetMethodID (class_ref, "onBackPressed", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_onBackPressed);
			}

			static Delegate cb_onDownloadedSuccessful;
#pragma warning disable 0169
			static Delegate GetOnDownloadedSuccessfulHandler ()
			{
				if (cb_onDownloadedSuccessful == null)
					cb_onDownloadedSuccessful = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDownloadedSuccessful);
				return cb_onDownloadedSuccessful;
			}

			/// <summary>
			/// Forwards a parameterless Java notification to the managed implementation.
			/// </summary>
			static void n_OnDownloadedSuccessful (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnDownloadedSuccessful ();
			}
#pragma warning restore 0169

			IntPtr id_onDownloadedSuccessful;
			/// <summary>
			/// No arguments are marshalled; only the cached ID and the object's handle are needed.
			/// </summary>
			public void OnDownloadedSuccessful ()
			{
				if (id_onDownloadedSuccessful == IntPtr.Zero)
					id_onDownloadedSuccessful = JNIEnv.GetMethodID (class_ref, "onDownloadedSuccessful", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onDownloadedSuccessful);
			}

			static Delegate cb_onFullTextSearchFindText_Z;
#pragma warning disable 0169
			static Delegate GetOnFullTextSearchFindText_ZHandler ()
			{
				if (cb_onFullTextSearchFindText_Z == null)
					cb_onFullTextSearchFindText_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_OnFullTextSearchFindText_Z);
				return cb_onFullTextSearchFindText_Z;
			}

			/// <summary>
			/// The status object from the managed implementation becomes a new local reference for
			/// Java; a null status becomes a null reference.
			/// </summary>
			static IntPtr n_OnFullTextSearchFindText_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.OnFullTextSearchFindText (p0));
			}
#pragma warning restore 0169

			IntPtr id_onFullTextSearchFindText_Z;
			/// <summary>
			/// The boolean argument is passed through a JValue. The SearchResultStatus result
			/// arrives as a local reference that GetObject takes over and frees, giving null when
			/// Java returns null.
			/// </summary>
			public global::Com.Pdftron.Pdf.Controls.SearchResultsView.SearchResultStatus OnFullTextSearchFindText (bool p0)
			{
				if (id_onFullTextSearchFindText_Z == IntPtr.Zero)
					id_onFullTextSearchFindText_Z = JNIEnv.GetMethodID (class_ref, "onFullTextSearchFindText", "(Z)Lcom/pdftron/pdf/controls/SearchResultsView$SearchResultStatus;");
				return global::Java.Lang.Object.GetObject<global::Com.Pdftron.Pdf.Controls.SearchResultsView.SearchResultStatus> (JNIEnv.CallObjectMethod  (Handle, id_onFullTextSearchFindText_Z, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_;
#pragma warning disable 0169
			static Delegate GetOnHandleKeyShortcutEvent_ILandroid_view_KeyEvent_Handler ()
			{
				if (cb_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_ == null)
					cb_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_OnHandleKeyShortcutEvent_ILandroid_view_KeyEvent_);
				return cb_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_;
			}

			/// <summary>
			/// The key code int and the KeyEvent reference are unpacked in that order. The KeyEvent
			/// is wrapped without taking ownership.
			/// </summary>
			static bool n_OnHandleKeyShortcutEvent_ILandroid_view_KeyEvent_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.KeyEvent p1 = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_p1, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.OnHandleKeyShortcutEvent (p0, p1);
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_;
			/// <summary>
			/// Two JValue slots: p0 as an int, then the KeyEvent, whose wrapper supplies its Java
			/// handle.
			/// </summary>
			public unsafe bool OnHandleKeyShortcutEvent (int p0, global::Android.Views.KeyEvent p1)
			{
				if (id_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_ == IntPtr.Zero)
					id_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_ = JNIEnv.GetMethodID (class_ref, "onHandleKeyShortcutEvent", "(ILandroid/view/KeyEvent;)Z");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The boolean result from Java is stored and returned without change.
				bool __ret = JNIEnv.CallBooleanMethod (Handle, id_onHandleKeyShortcutEvent_ILandroid_view_KeyEvent_, __args);
				return __ret;
			}

			static Delegate cb_onInkEditSelected_Lcom_pdftron_pdf_Annot_I;
#pragma warning disable 0169
			static Delegate GetOnInkEditSelected_Lcom_pdftron_pdf_Annot_IHandler ()
			{
				if (cb_onInkEditSelected_Lcom_pdftron_pdf_Annot_I == null)
					cb_onInkEditSelected_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnInkEditSelected_Lcom_pdftron_pdf_Annot_I);
				return cb_onInkEditSelected_Lcom_pdftron_pdf_Annot_I;
			}

			/// <summary>
			/// The Annot reference is wrapped without taking ownership, then forwarded with the int
			/// in the same order.
			/// </summary>
			static void n_OnInkEditSelected_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::pdftronprivate.PDF.Annot p0 = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnInkEditSelected (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onInkEditSelected_Lcom_pdftron_pdf_Annot_I;
			/// <summary>
			/// Arguments follow the (Annot, int) signature: the annotation reference first, then
			/// p1.
			/// </summary>
			public unsafe void OnInkEditSelected (global::pdftronprivate.PDF.Annot p0, int p1)
			{
				if (id_onInkEditSelected_Lcom_pdftron_pdf_Annot_I == IntPtr.Zero)
					id_onInkEditSelected_Lcom_pdftron_pdf_Annot_I = JNIEnv.GetMethodID (class_ref, "onInkEditSelected", "(Lcom/pdftron/pdf/Annot;I)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onInkEditSelected_Lcom_pdftron_pdf_Annot_I, __args);
			}

			static Delegate cb_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILLL_V) n_OnOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_);
				return cb_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// The three Java strings are copied into managed strings before the call.
			/// DoNotTransfer leaves their references with the JNI frame.
			/// </summary>
			static void n_OnOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
				__this.OnOpenAddNewTab (p0, p1, p2, p3);
			}
#pragma warning restore 0169

			IntPtr id_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			/// <summary>
			/// Forwards an int and three strings to Java's onOpenAddNewTab in signature order.
			/// </summary>
			public unsafe void OnOpenAddNewTab (int p0, string p1, string p2, string p3)
			{
				if (id_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onOpenAddNewTab", "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
				// Each managed string becomes a new Java string with its own local reference.
				// These are deleted after the call so repeated calls do not fill the thread's
				// local reference table.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				IntPtr native_p3 = JNIEnv.NewString (p3);
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				JNIEnv.CallVoidMethod (Handle, id_onOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args);
				// The three string references are released only after CallVoidMethod returns,
				// because Java reads them during the call.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}

			static Delegate cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
#pragma warning disable 0169
			/// <summary>
			/// The delegate supplier for OnOpenAnnotationToolbar carries the Obsolete attribute, as
			/// does its callback below.
			/// </summary>
			[global::System.ObsoleteAttribute]
			static Delegate GetOnOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
			{
				if (cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
					cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
				return cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			}

			/// <summary>
			/// Unwraps the ToolMode reference without taking ownership and forwards it.
			/// </summary>
			[global::System.ObsoleteAttribute]
			static void n_OnOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::pdftron.PDF.Tools.ToolManager.ToolMode p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnOpenAnnotationToolbar (p0);
			}
#pragma warning restore 0169

			IntPtr id_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			/// <summary>
			/// One JValue slot carrying the ToolMode wrapper's handle.
			/// </summary>
			public unsafe void OnOpenAnnotationToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode p0)
			{
				if (id_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == IntPtr.Zero)
					id_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNIEnv.GetMethodID (class_ref, "onOpenAnnotationToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_, __args);
			}

			static Delegate cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
#pragma warning disable 0169
			/// <summary>
			/// Like the annotation toolbar handler, this supplier and its callback are marked
			/// Obsolete.
			/// </summary>
			[global::System.ObsoleteAttribute]
			static Delegate GetOnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
			{
				if (cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
					cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
				return cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			}

			[global::System.ObsoleteAttribute]
			static void n_OnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::pdftron.PDF.Tools.ToolManager.ToolMode p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnOpenEditToolbar (p0);
			}
#pragma warning restore 0169

			IntPtr id_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			/// <summary>
			/// Same shape as OnOpenAnnotationToolbar; only the Java method name looked up differs.
			/// </summary>
			public unsafe void OnOpenEditToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode p0)
			{
				if (id_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == IntPtr.Zero)
					id_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNIEnv.GetMethodID (class_ref, "onOpenEditToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_, __args);
			}

			static Delegate cb_onOutlineOptionSelected;
#pragma warning disable 0169
			static Delegate GetOnOutlineOptionSelectedHandler ()
			{
				if (cb_onOutlineOptionSelected == null)
					cb_onOutlineOptionSelected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnOutlineOptionSelected);
				return cb_onOutlineOptionSelected;
			}

			/// <summary>
			/// A parameterless notification forwarded to the managed implementation.
			/// </summary>
			static void n_OnOutlineOptionSelected (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnOutlineOptionSelected ();
			}
#pragma warning restore 0169

			IntPtr id_onOutlineOptionSelected;
			public void OnOutlineOptionSelected ()
			{
				if (id_onOutlineOptionSelected == IntPtr.Zero)
					id_onOutlineOptionSelected = JNIEnv.GetMethodID (class_ref, "onOutlineOptionSelected", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onOutlineOptionSelected);
			}

			static Delegate cb_onPageThumbnailOptionSelected_ZLjava_lang_Integer_;
#pragma warning disable 0169
			static Delegate GetOnPageThumbnailOptionSelected_ZLjava_lang_Integer_Handler ()
			{
				if (cb_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ == null)
					cb_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZL_V) n_OnPageThumbnailOptionSelected_ZLjava_lang_Integer_);
				return cb_onPageThumbnailOptionSelected_ZLjava_lang_Integer_;
			}

			/// <summary>
			/// The boxed java.lang.Integer stays a Java.Lang.Integer wrapper instead of becoming an
			/// int, so a null value from Java arrives as null.
			/// </summary>
			static void n_OnPageThumbnailOptionSelected_ZLjava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Integer p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnPageThumbnailOptionSelected (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onPageThumbnailOptionSelected_ZLjava_lang_Integer_;
			/// <summary>
			/// The boolean comes first, then the Integer object, matching (Z, Integer) in the
			/// signature.
			/// </summary>
			public unsafe void OnPageThumbnailOptionSelected (bool p0, global::Java.Lang.Integer p1)
			{
				if (id_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ == IntPtr.Zero)
					id_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "onPageThumbnailOptionSelected", "(ZLjava/lang/Integer;)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onPageThumbnailOptionSelected_ZLjava_lang_Integer_, __args);
			}

			static Delegate cb_onSearchOptionSelected;
#pragma warning disable 0169
			static Delegate GetOnSearchOptionSelectedHandler ()
			{
				if (cb_onSearchOptionSelected == null)
					cb_onSearchOptionSelected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSearchOptionSelected);
				return cb_onSearchOptionSelected;
			}

			static void n_OnSearchOptionSelected (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnSearchOptionSelected ();
			}
#pragma warning restore 0169

			IntPtr id_onSearchOptionSelected;
			/// <summary>
			/// Parameterless call. The ID is fetched on first use, like the other id_ fields.
			/// </summary>
			public void OnSearchOptionSelected ()
			{
				if (id_onSearchOptionSelected == IntPtr.Zero)
					id_onSearchOptionSelected = JNIEnv.GetMethodID (class_ref, "onSearchOptionSelected", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onSearchOptionSelected);
			}

			static Delegate cb_onSearchProgressHide;
#pragma warning disable 0169
			static Delegate GetOnSearchProgressHideHandler ()
			{
				if (cb_onSearchProgressHide == null)
					cb_onSearchProgressHide = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSearchProgressHide);
				return cb_onSearchProgressHide;
			}

			/// <summary>
			/// Parameterless notifications forwarded to the managed implementation.
			/// </summary>
			static void n_OnSearchProgressHide (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnSearchProgressHide ();
			}
#pragma warning restore 0169

			IntPtr id_onSearchProgressHide;
			/// <summary>
			/// Paired with OnSearchProgressShow; both only call the Java method with no arguments.
			/// </summary>
			public void OnSearchProgressHide ()
			{
				if (id_onSearchProgressHide == IntPtr.Zero)
					id_onSearchProgressHide = JNIEnv.GetMethodID (class_ref, "onSearchProgressHide", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onSearchProgressHide);
			}

			static Delegate cb_onSearchProgressShow;
#pragma warning disable 0169
			static Delegate GetOnSearchProgressShowHandler ()
			{
				if (cb_onSearchProgressShow == null)
					cb_onSearchProgressShow = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSearchProgressShow);
				return cb_onSearchProgressShow;
			}

			static void n_OnSearchProgressShow (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnSearchProgressShow ();
			}
#pragma warning restore 0169

			IntPtr id_onSearchProgressShow;
			public void OnSearchProgressShow ()
			{
				if (id_onSearchProgressShow == IntPtr.Zero)
					id_onSearchProgressShow = JNIEnv.GetMethodID (class_ref, "onSearchProgressShow", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onSearchProgressShow);
			}

			static Delegate cb_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II;
#pragma warning disable 0169
			static Delegate GetOnShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IIHandler ()
			{
				if (cb_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II == null)
					cb_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLII_V) n_OnShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II);
				return cb_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II;
			}

			/// <summary>
			/// Three strings are copied into managed strings and two ints are passed through, in
			/// signature order.
			/// </summary>
			static void n_OnShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3, int p4)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.OnShowTabInfo (p0, p1, p2, p3, p4);
			}
#pragma warning restore 0169

			IntPtr id_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II;
			/// <summary>
			/// Strings come first and ints last, matching (String, String, String, int, int). The
			/// three Java strings are freed after the call.
			/// </summary>
			public unsafe void OnShowTabInfo (string p0, string p1, string p2, int p3, int p4)
			{
				if (id_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II == IntPtr.Zero)
					id_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II = JNIEnv.GetMethodID (class_ref, "onShowTabInfo", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				JNIEnv.CallVoidMethod (Handle, id_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II, __args);
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}

			static Delegate cb_onTabDocumentLoaded_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnTabDocumentLoaded_Ljava_lang_String_Handler ()
			{
				if (cb_onTabDocumentLoaded_Ljava_lang_String_ == null)
					cb_onTabDocumentLoaded_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnTabDocumentLoaded_Ljava_lang_String_);
				return cb_onTabDocumentLoaded_Ljava_lang_String_;
			}

			/// <summary>
			/// The single string argument is copied into a managed string before forwarding.
			/// </summary>
			static void n_OnTabDocumentLoaded_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnTabDocumentLoaded (p0);
			}
#pragma warning restore 0169

			IntPtr id_onTabDocumentLoaded_Ljava_lang_String_;
			/// <summary>
			/// One temporary Java string is created for p0 and deleted once Java returns.
			/// </summary>
			public unsafe void OnTabDocumentLoaded (string p0)
			{
				if (id_onTabDocumentLoaded_Ljava_lang_String_ == IntPtr.Zero)
					id_onTabDocumentLoaded_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onTabDocumentLoaded", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_onTabDocumentLoaded_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate cb_onTabError_ILjava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnTabError_ILjava_lang_String_Handler ()
			{
				if (cb_onTabError_ILjava_lang_String_ == null)
					cb_onTabError_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnTabError_ILjava_lang_String_);
				return cb_onTabError_ILjava_lang_String_;
			}

			/// <summary>
			/// The int code stays a value; the message string is copied out of its Java reference.
			/// </summary>
			static void n_OnTabError_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnTabError (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onTabError_ILjava_lang_String_;
			/// <summary>
			/// The int code comes first, then the message string, whose local reference is freed
			/// once Java returns.
			/// </summary>
			public unsafe void OnTabError (int p0, string p1)
			{
				if (id_onTabError_ILjava_lang_String_ == IntPtr.Zero)
					id_onTabError_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onTabError", "(ILjava/lang/String;)V");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod (Handle, id_onTabError_ILjava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p1);
			}

			static Delegate cb_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
#pragma warning disable 0169
			static Delegate GetOnTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IHandler ()
			{
				if (cb_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I == null)
					cb_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLI_V) n_OnTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I);
				return cb_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
			}

			/// <summary>
			/// Four strings and a trailing int are unpacked in signature order.
			/// </summary>
			static void n_OnTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, int p4)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
				__this.OnTabIdentityChanged (p0, p1, p2, p3, p4);
			}
#pragma warning restore 0169

			IntPtr id_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
			/// <summary>
			/// Five JValue slots, four of them temporary Java strings. Those four local references
			/// are deleted after the call, in creation order.
			/// </summary>
			public unsafe void OnTabIdentityChanged (string p0, string p1, string p2, string p3, int p4)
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
				JNIEnv.CallVoidMethod (Handle, id_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I, __args);
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}

			static Delegate cb_onTabJumpToSdCardFolder;
#pragma warning disable 0169
			static Delegate GetOnTabJumpToSdCardFolderHandler ()
			{
				if (cb_onTabJumpToSdCardFolder == null)
					cb_onTabJumpToSdCardFolder = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnTabJumpToSdCardFolder);
				return cb_onTabJumpToSdCardFolder;
			}

			/// <summary>
			/// Parameterless notification forwarded to the managed implementation.
			/// </summary>
			static void n_OnTabJumpToSdCardFolder (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnTabJumpToSdCardFolder ();
			}
#pragma warning restore 0169

			IntPtr id_onTabJumpToSdCardFolder;
			public void OnTabJumpToSdCardFolder ()
			{
				if (id_onTabJumpToSdCardFolder == IntPtr.Zero)
					id_onTabJumpToSdCardFolder = JNIEnv.GetMethodID (class_ref, "onTabJumpToSdCardFolder", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onTabJumpToSdCardFolder);
			}

			static Delegate cb_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z;
#pragma warning disable 0169
			static Delegate GetOnTabPaused_Lcom_pdftron_pdf_model_FileInfo_ZHandler ()
			{
				if (cb_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z == null)
					cb_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_OnTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z);
				return cb_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z;
			}

			/// <summary>
			/// The FileInfo reference is wrapped without taking ownership and forwarded with the
			/// boolean.
			/// </summary>
			static void n_OnTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::pdftron.PDF.Model.FileInfo p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.FileInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnTabPaused (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z;
			/// <summary>
			/// FileInfo is passed as its Java handle through a JValue, followed by the boolean.
			/// </summary>
			public unsafe void OnTabPaused (global::pdftron.PDF.Model.FileInfo p0, bool p1)
			{
				if (id_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z == IntPtr.Zero)
					id_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z = JNIEnv.GetMethodID (class_ref, "onTabPaused", "(Lcom/pdftron/pdf/model/FileInfo;Z)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z, __args);
			}

			static Delegate cb_onTabSingleTapConfirmed;
#pragma warning disable 0169
			static Delegate GetOnTabSingleTapConfirmedHandler ()
			{
				if (cb_onTabSingleTapConfirmed == null)
					cb_onTabSingleTapConfirmed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnTabSingleTapConfirmed);
				return cb_onTabSingleTapConfirmed;
			}

			/// <summary>
			/// Parameterless notification, resolved through the base fragment's ITabListener.
			/// </summary>
			static void n_OnTabSingleTapConfirmed (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnTabSingleTapConfirmed ();
			}
#pragma warning restore 0169

			IntPtr id_onTabSingleTapConfirmed;
			public void OnTabSingleTapConfirmed ()
			{
				if (id_onTabSingleTapConfirmed == IntPtr.Zero)
					id_onTabSingleTapConfirmed = JNIEnv.GetMethodID (class_ref, "onTabSingleTapConfirmed", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onTabSingleTapConfirmed);
			}

			static Delegate cb_onTabThumbSliderStopTrackingTouch;
#pragma warning disable 0169
			static Delegate GetOnTabThumbSliderStopTrackingTouchHandler ()
			{
				if (cb_onTabThumbSliderStopTrackingTouch == null)
					cb_onTabThumbSliderStopTrackingTouch = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnTabThumbSliderStopTrackingTouch);
				return cb_onTabThumbSliderStopTrackingTouch;
			}

			/// <summary>
			/// No page number is passed, unlike the fragment's own
			/// OnThumbSliderStopTrackingTouch(int).
			/// </summary>
			static void n_OnTabThumbSliderStopTrackingTouch (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnTabThumbSliderStopTrackingTouch ();
			}
#pragma warning restore 0169

			IntPtr id_onTabThumbSliderStopTrackingTouch;
			public void OnTabThumbSliderStopTrackingTouch ()
			{
				if (id_onTabThumbSliderStopTrackingTouch == IntPtr.Zero)
					id_onTabThumbSliderStopTrackingTouch = JNIEnv.GetMethodID (class_ref, "onTabThumbSliderStopTrackingTouch", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onTabThumbSliderStopTrackingTouch);
			}

			static Delegate cb_onToggleReflow;
#pragma warning disable 0169
			static Delegate GetOnToggleReflowHandler ()
			{
				if (cb_onToggleReflow == null)
					cb_onToggleReflow = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnToggleReflow);
				return cb_onToggleReflow;
			}

			static void n_OnToggleReflow (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnToggleReflow ();
			}
#pragma warning restore 0169

			IntPtr id_onToggleReflow;
			/// <summary>
			/// Parameterless call with a cached method ID.
			/// </summary>
			public void OnToggleReflow ()
			{
				if (id_onToggleReflow == IntPtr.Zero)
					id_onToggleReflow = JNIEnv.GetMethodID (class_ref, "onToggleReflow", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onToggleReflow);
			}

			static Delegate cb_onUndoRedoPopupClosed;
#pragma warning disable 0169
			/// <summary>
			/// The OnUndoRedoPopupClosed handler and callback carry the Obsolete attribute, but the
			/// call path is the same as the other parameterless members.
			/// </summary>
			[global::System.ObsoleteAttribute]
			static Delegate GetOnUndoRedoPopupClosedHandler ()
			{
				if (cb_onUndoRedoPopupClosed == null)
					cb_onUndoRedoPopupClosed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnUndoRedoPopupClosed);
				return cb_onUndoRedoPopupClosed;
			}

			[global::System.ObsoleteAttribute]
			static void n_OnUndoRedoPopupClosed (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnUndoRedoPopupClosed ();
			}
#pragma warning restore 0169

			IntPtr id_onUndoRedoPopupClosed;
			public void OnUndoRedoPopupClosed ()
			{
				if (id_onUndoRedoPopupClosed == IntPtr.Zero)
					id_onUndoRedoPopupClosed = JNIEnv.GetMethodID (class_ref, "onUndoRedoPopupClosed", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onUndoRedoPopupClosed);
			}

			static Delegate cb_onUpdateOptionsMenu;
#pragma warning disable 0169
			static Delegate GetOnUpdateOptionsMenuHandler ()
			{
				if (cb_onUpdateOptionsMenu == null)
					cb_onUpdateOptionsMenu = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnUpdateOptionsMenu);
				return cb_onUpdateOptionsMenu;
			}

			static void n_OnUpdateOptionsMenu (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnUpdateOptionsMenu ();
			}
#pragma warning restore 0169

			IntPtr id_onUpdateOptionsMenu;
			/// <summary>
			/// Parameterless call with a cached method ID, like the other void notifications.
			/// </summary>
			public void OnUpdateOptionsMenu ()
			{
				if (id_onUpdateOptionsMenu == IntPtr.Zero)
					id_onUpdateOptionsMenu = JNIEnv.GetMethodID (class_ref, "onUpdateOptionsMenu", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onUpdateOptionsMenu);
			}

			static Delegate cb_onViewModeOptionSelected;
#pragma warning disable 0169
			static Delegate GetOnViewModeOptionSelectedHandler ()
			{
				if (cb_onViewModeOptionSelected == null)
					cb_onViewModeOptionSelected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnViewModeOptionSelected);
				return cb_onViewModeOptionSelected;
			}

			static void n_OnViewModeOptionSelected (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnViewModeOptionSelected ();
			}
#pragma warning restore 0169

			IntPtr id_onViewModeOptionSelected;
			public void OnViewModeOptionSelected ()
			{
				if (id_onViewModeOptionSelected == IntPtr.Zero)
					id_onViewModeOptionSelected = JNIEnv.GetMethodID (class_ref, "onViewModeOptionSelected", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_onViewModeOptionSelected);
			}

			static Delegate cb_resetHideToolbarsTimer;
#pragma warning disable 0169
			static Delegate GetResetHideToolbarsTimerHandler ()
			{
				if (cb_resetHideToolbarsTimer == null)
					cb_resetHideToolbarsTimer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetHideToolbarsTimer);
				return cb_resetHideToolbarsTimer;
			}

			static void n_ResetHideToolbarsTimer (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ResetHideToolbarsTimer ();
			}
#pragma warning restore 0169

			IntPtr id_resetHideToolbarsTimer;
			/// <summary>
			/// Parameterless call to the Java implementation of resetHideToolbarsTimer.
			/// </summary>
			public void ResetHideToolbarsTimer ()
			{
				if (id_resetHideToolbarsTimer == IntPtr.Zero)
					id_resetHideToolbarsTimer = JNIEnv.GetMethodID (class_ref, "resetHideToolbarsTimer", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_resetHideToolbarsTimer);
			}

			static Delegate cb_setToolbarsVisible_Z;
#pragma warning disable 0169
			static Delegate GetSetToolbarsVisible_ZHandler ()
			{
				if (cb_setToolbarsVisible_Z == null)
					cb_setToolbarsVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetToolbarsVisible_Z);
				return cb_setToolbarsVisible_Z;
			}

			/// <summary>
			/// The boolean is forwarded as-is to the managed implementation.
			/// </summary>
			static void n_SetToolbarsVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SetToolbarsVisible (p0);
			}
#pragma warning restore 0169

			IntPtr id_setToolbarsVisible_Z;
			/// <summary>
			/// One boolean in a single JValue slot; no managed state records it.
			/// </summary>
			public unsafe void SetToolbarsVisible (bool p0)
			{
				if (id_setToolbarsVisible_Z == IntPtr.Zero)
					id_setToolbarsVisible_Z = JNIEnv.GetMethodID (class_ref, "setToolbarsVisible", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_setToolbarsVisible_Z, __args);
			}

			static Delegate cb_setViewerOverlayUIVisible_Z;
#pragma warning disable 0169
			static Delegate GetSetViewerOverlayUIVisible_ZHandler ()
			{
				if (cb_setViewerOverlayUIVisible_Z == null)
					cb_setViewerOverlayUIVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetViewerOverlayUIVisible_Z);
				return cb_setViewerOverlayUIVisible_Z;
			}

			static void n_SetViewerOverlayUIVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SetViewerOverlayUIVisible (p0);
			}
#pragma warning restore 0169

			IntPtr id_setViewerOverlayUIVisible_Z;
			/// <summary>
			/// One boolean in a single JValue slot, forwarded to Java's setViewerOverlayUIVisible
			/// with no other effect on the managed side.
			/// </summary>
			public unsafe void SetViewerOverlayUIVisible (bool p0)
			{
				if (id_setViewerOverlayUIVisible_Z == IntPtr.Zero)
					id_setViewerOverlayUIVisible_Z = JNIEnv.GetMethodID (class_ref, "setViewerOverlayUIVisible", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_setViewerOverlayUIVisible_Z, __args);
			}

		}
	}
}
