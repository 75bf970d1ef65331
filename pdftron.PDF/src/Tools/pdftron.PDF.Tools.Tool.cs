/*
 * Exposes a Java annotation tool class to .NET so managed code can call its methods, read and
 * write its fields, and override its getters and setters in subclasses. Calls go both ways. Each
 * overridable property has a static handler factory and a static n_ callback, and when Java calls
 * that method on a managed subclass, the factory's cached delegate runs the callback. The callback
 * finds the managed object behind the JNI handle and forwards to the property. The property
 * getters and setters, and the protected field accessors, call into Java through the shared
 * _members cache, looking up each member by name and JNI signature.
 */
using Android.Runtime;
using Java.Interop;
using System;

#pragma warning disable 1591

namespace pdftron.PDF.Tools
{
	public abstract partial class Tool : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.ITool {
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate that lets Java reach n_GetAnnotCanvasRect on the first call, then
		/// returns the same cached delegate. The Register attribute on AnnotCanvasRect names this
		/// method, so renaming it stops Java from finding managed overrides.
		/// </summary>
		static Delegate GetGetAnnotCanvasRectHandler ()
		{
			// The null check keeps the cost of wrapping to the first request. After that, every
			// call from Java reuses the one delegate.
			if (cb_getAnnotCanvasRect == null)
				cb_getAnnotCanvasRect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnnotCanvasRect);
			return cb_getAnnotCanvasRect;
		}

		/// <summary>
		/// Runs when Java calls getAnnotCanvasRect on an object with a managed subclass. It
		/// resolves the managed peer of native__this, reads the property, which may be overridden,
		/// and turns the rectangle into a new local reference that is handed back to Java.
		/// </summary>
		static IntPtr n_GetAnnotCanvasRect (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the caller's JNI frame owns native__this. Taking
			// ownership would delete a reference Java still relies on.
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The property value is a managed wrapper, so it must be turned back into a JNI handle
			// before it can cross to Java.
			return JNIEnv.ToLocalJniHandle (__this.AnnotCanvasRect);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Same pattern as the handler above, for getAnnotRect. The cast chooses the delegate shape
		/// that matches n_GetAnnotRect's parameters and its handle return.
		/// </summary>
		static Delegate GetGetAnnotRectHandler ()
		{
			if (cb_getAnnotRect == null)
				cb_getAnnotRect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnnotRect);
			return cb_getAnnotRect;
		}

		/// <summary>
		/// Forwards Java's getAnnotRect call to the managed AnnotRect property and returns a new
		/// local reference to the rectangle.
		/// </summary>
		static IntPtr n_GetAnnotRect (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AnnotRect);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that routes Java's getBundle call to the managed Bundle property.
		/// </summary>
		static Delegate GetGetBundleHandler ()
		{
			if (cb_getBundle == null)
				cb_getBundle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBundle);
			return cb_getBundle;
		}

		/// <summary>
		/// Resolves the managed peer and returns a new local reference to the Bundle that the
		/// managed property yields.
		/// </summary>
		static IntPtr n_GetBundle (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Bundle);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// This cast uses a delegate shape that returns an int, to match n_GetCreateAnnotType.
		/// </summary>
		static Delegate GetGetCreateAnnotTypeHandler ()
		{
			if (cb_getCreateAnnotType == null)
				cb_getCreateAnnotType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCreateAnnotType);
			return cb_getCreateAnnotType;
		}

		/// <summary>
		/// Plain ints cross JNI unchanged, so this callback returns the property value with no
		/// handle conversion.
		/// </summary>
		static int n_GetCreateAnnotType (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreateAnnotType;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getCurrentDefaultToolMode, whose result is an object handle.
		/// </summary>
		static Delegate GetGetCurrentDefaultToolModeHandler ()
		{
			if (cb_getCurrentDefaultToolMode == null)
				cb_getCurrentDefaultToolMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCurrentDefaultToolMode);
			return cb_getCurrentDefaultToolMode;
		}

		/// <summary>
		/// The tool mode is an interface-typed object, so it is converted to a local JNI handle
		/// just like the rectangles.
		/// </summary>
		static IntPtr n_GetCurrentDefaultToolMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CurrentDefaultToolMode);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for isForceSameNextToolMode. This delegate shape returns a boolean.
		/// </summary>
		static Delegate GetIsForceSameNextToolModeHandler ()
		{
			if (cb_isForceSameNextToolMode == null)
				cb_isForceSameNextToolMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsForceSameNextToolMode);
			return cb_isForceSameNextToolMode;
		}

		/// <summary>
		/// Booleans are passed directly across JNI with no handle conversion.
		/// </summary>
		static bool n_IsForceSameNextToolMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ForceSameNextToolMode;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the setter. This shape takes one boolean argument and returns
		/// nothing.
		/// </summary>
		static Delegate GetSetForceSameNextToolMode_ZHandler ()
		{
			if (cb_setForceSameNextToolMode_Z == null)
				cb_setForceSameNextToolMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetForceSameNextToolMode_Z);
			return cb_setForceSameNextToolMode_Z;
		}

		/// <summary>
		/// Java passes the new value in mode. Assigning it through the managed property lets an
		/// override in a managed subclass see every value Java sets.
		/// </summary>
		static void n_SetForceSameNextToolMode_Z (IntPtr jnienv, IntPtr native__this, bool mode)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ForceSameNextToolMode = mode;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for isCreatingAnnotation.
		/// </summary>
		static Delegate GetIsCreatingAnnotationHandler ()
		{
			if (cb_isCreatingAnnotation == null)
				cb_isCreatingAnnotation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsCreatingAnnotation);
			return cb_isCreatingAnnotation;
		}

		/// <summary>
		/// Reads IsCreatingAnnotation on the resolved managed peer, so an override decides the
		/// answer Java receives.
		/// </summary>
		static bool n_IsCreatingAnnotation (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCreatingAnnotation;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for isEditAnnotTool.
		/// </summary>
		static Delegate GetIsEditAnnotToolHandler ()
		{
			if (cb_isEditAnnotTool == null)
				cb_isEditAnnotTool = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEditAnnotTool);
			return cb_isEditAnnotTool;
		}

		/// <summary>
		/// Forwards to IsEditAnnotTool on the managed peer and returns the boolean unchanged.
		/// </summary>
		static bool n_IsEditAnnotTool (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEditAnnotTool;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for isEditingAnnot.
		/// </summary>
		static Delegate GetIsEditingAnnotHandler ()
		{
			if (cb_isEditingAnnot == null)
				cb_isEditingAnnot = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEditingAnnot);
			return cb_isEditingAnnot;
		}

		/// <summary>
		/// Forwards to IsEditingAnnot on the managed peer.
		/// </summary>
		static bool n_IsEditingAnnot (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEditingAnnot;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for isQuickMenuShown.
		/// </summary>
		static Delegate GetIsQuickMenuShownHandler ()
		{
			if (cb_isQuickMenuShown == null)
				cb_isQuickMenuShown = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsQuickMenuShown);
			return cb_isQuickMenuShown;
		}

		/// <summary>
		/// Forwards to IsQuickMenuShown on the managed peer.
		/// </summary>
		static bool n_IsQuickMenuShown (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsQuickMenuShown;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getModeAHLabel. The shape returns an int.
		/// </summary>
		static Delegate GetGetModeAHLabelHandler ()
		{
			if (cb_getModeAHLabel == null)
				cb_getModeAHLabel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetModeAHLabel);
			return cb_getModeAHLabel;
		}

		/// <summary>
		/// Returns the managed ModeAHLabel value straight to Java as an int.
		/// </summary>
		static int n_GetModeAHLabel (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ModeAHLabel;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getQuickMenuAnalyticType.
		/// </summary>
		static Delegate GetGetQuickMenuAnalyticTypeHandler ()
		{
			if (cb_getQuickMenuAnalyticType == null)
				cb_getQuickMenuAnalyticType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetQuickMenuAnalyticType);
			return cb_getQuickMenuAnalyticType;
		}

		/// <summary>
		/// Returns the managed QuickMenuAnalyticType value straight to Java as an int.
		/// </summary>
		static int n_GetQuickMenuAnalyticType (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.QuickMenuAnalyticType;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getSnappingEnabled.
		/// </summary>
		static Delegate GetGetSnappingEnabledHandler ()
		{
			if (cb_getSnappingEnabled == null)
				cb_getSnappingEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetSnappingEnabled);
			return cb_getSnappingEnabled;
		}

		/// <summary>
		/// Forwards to the SnappingEnabled getter on the managed peer.
		/// </summary>
		static bool n_GetSnappingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SnappingEnabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setSnappingEnabled, which takes one boolean.
		/// </summary>
		static Delegate GetSetSnappingEnabled_ZHandler ()
		{
			if (cb_setSnappingEnabled_Z == null)
				cb_setSnappingEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSnappingEnabled_Z);
			return cb_setSnappingEnabled_Z;
		}

		/// <summary>
		/// Assigns Java's value through the managed SnappingEnabled setter, so a managed override
		/// receives it.
		/// </summary>
		static void n_SetSnappingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SnappingEnabled = enabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Gives the JNI class reference for the Java Tool class held by _members. ThresholdClass
		/// returns this value.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override unsafe global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override unsafe global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override unsafe global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument says whether this wrapper
		/// takes over the JNI reference passed in.
		/// </summary>
		protected Tool (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Reads and writes the Java field itself, skipping the isForceSameNextToolMode and
		/// setForceSameNextToolMode methods and any overrides of them. The text after the dot is
		/// the JNI type descriptor, and Z means boolean.
		/// </summary>
		[Register ("mForceSameNextToolMode")]
		protected bool MForceSameNextToolMode {
			get { return _members.InstanceFields.GetBooleanValue ("mForceSameNextToolMode.Z", this); }
			set { _members.InstanceFields.SetValue ("mForceSameNextToolMode.Z", this, value); }
		}

		/// <summary>
		/// Reads the Java ArrayList field and wraps it as a managed list. TransferLocalRef makes
		/// the wrapper own and release the local reference that the field read returns.
		/// </summary>
		[Register ("mGroupAnnots")]
		protected System.Collections.IList MGroupAnnots {
			get {
				const string __id = "mGroupAnnots.Ljava/util/ArrayList;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Converts the managed list to a local Java reference, stores it in the field,
				// then deletes the local reference. The field keeps its own reference to the
				// object.
				const string __id = "mGroupAnnots.Ljava/util/ArrayList;";
				// Deleting in finally releases the local reference even when SetValue throws, so
				// repeated sets cannot fill the JNI local reference table.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);	try { 		_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally { 		JNIEnv.DeleteLocalRef (native_value); 		}			}
		}

		/// <summary>
		/// Boolean field, accessed directly by name, so no Java getter logic runs.
		/// </summary>
		[Register ("mHasInteractPermission")]
		protected bool MHasInteractPermission {
			get { return _members.InstanceFields.GetBooleanValue ("mHasInteractPermission.Z", this); }
			set { _members.InstanceFields.SetValue ("mHasInteractPermission.Z", this, value); }
		}

		/// <summary>
		/// Boolean field, accessed directly by name.
		/// </summary>
		[Register ("mHasMenuPermission")]
		protected bool MHasMenuPermission {
			get { return _members.InstanceFields.GetBooleanValue ("mHasMenuPermission.Z", this); }
			set { _members.InstanceFields.SetValue ("mHasMenuPermission.Z", this, value); }
		}

		/// <summary>
		/// Boolean field, accessed directly by name.
		/// </summary>
		[Register ("mHasSelectionPermission")]
		protected bool MHasSelectionPermission {
			get { return _members.InstanceFields.GetBooleanValue ("mHasSelectionPermission.Z", this); }
			set { _members.InstanceFields.SetValue ("mHasSelectionPermission.Z", this, value); }
		}

		/// <summary>
		/// Boolean field, accessed directly by name.
		/// </summary>
		[Register ("mIsStylus")]
		protected bool MIsStylus {
			get { return _members.InstanceFields.GetBooleanValue ("mIsStylus.Z", this); }
			set { _members.InstanceFields.SetValue ("mIsStylus.Z", this, value); }
		}

		/// <summary>
		/// Boolean field, accessed directly by name.
		/// </summary>
		[Register ("mJustSwitchedFromAnotherTool")]
		protected bool MJustSwitchedFromAnotherTool {
			get { return _members.InstanceFields.GetBooleanValue ("mJustSwitchedFromAnotherTool.Z", this); }
			set { _members.InstanceFields.SetValue ("mJustSwitchedFromAnotherTool.Z", this, value); }
		}

		/// <summary>
		/// Java String array field, exposed as a list of strings. The setter converts the list to a
		/// local array reference and releases it in finally.
		/// </summary>
		[Register ("mMruMenuItems")]
		protected global::System.Collections.Generic.IList<string> MMruMenuItems {
			get {
				// In the descriptor, "[" marks an array and "Ljava/lang/String;" is the element
				// type.
				const string __id = "mMruMenuItems.[Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mMruMenuItems.[Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JavaArray<string>.ToLocalJniHandle (value);	try { 		_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally { 		JNIEnv.DeleteLocalRef (native_value); 		}			}
		}

		/// <summary>
		/// Boolean field, accessed directly by name.
		/// </summary>
		[Register ("mMultiStrokeMode")]
		protected bool MMultiStrokeMode {
			get { return _members.InstanceFields.GetBooleanValue ("mMultiStrokeMode.Z", this); }
			set { _members.InstanceFields.SetValue ("mMultiStrokeMode.Z", this, value); }
		}

		/// <summary>
		/// Object field typed by the ToolModeBase interface. This reads the stored field, whereas
		/// NextToolMode below goes through Java's getNextToolMode.
		/// </summary>
		[Register ("mNextToolMode")]
		protected global::pdftron.PDF.Tools.ToolManager.IToolModeBase MNextToolMode {
			get {
				// In the descriptor, "$" joins the nested type ToolModeBase to its outer class
				// ToolManager.
				const string __id = "mNextToolMode.Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mNextToolMode.Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
				// Converts the managed mode object into a local JNI reference. The reference is
				// released in the finally below after the field holds the value.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Second String array field, handled the same way as MMruMenuItems.
		/// </summary>
		[Register ("mOverflowMenuItems")]
		protected global::System.Collections.Generic.IList<string> MOverflowMenuItems {
			get {
				const string __id = "mOverflowMenuItems.[Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mOverflowMenuItems.[Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JavaArray<string>.ToLocalJniHandle (value);	try { 		_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally { 		JNIEnv.DeleteLocalRef (native_value); 		}			}
		}

		/// <summary>
		/// Float field. In the descriptor, F is the JNI code for float.
		/// </summary>
		[Register ("mPageNumPosAdjust")]
		protected float MPageNumPosAdjust {
			get { return _members.InstanceFields.GetSingleValue ("mPageNumPosAdjust.F", this); }
			set { _members.InstanceFields.SetValue ("mPageNumPosAdjust.F", this, value); }
		}

		/// <summary>
		/// Object field holding the view control that this tool was built with.
		/// </summary>
		[Register ("mPdfViewCtrl")]
		protected pdftronprivate.PDF.PDFViewCtrl MPdfViewCtrl {
			get {
				const string __id = "mPdfViewCtrl.Lcom/pdftron/pdf/PDFViewCtrl;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mPdfViewCtrl.Lcom/pdftron/pdf/PDFViewCtrl;";
				// The local reference exists only to pass the value into SetValue, and the finally
				// below deletes it.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Object field for the quick menu, accessed directly without Java's isQuickMenuShown
		/// logic.
		/// </summary>
		[Register ("mQuickMenu")]
		protected global::pdftron.PDF.Tools.QuickMenu MQuickMenu {
			get {
				const string __id = "mQuickMenu.Lcom/pdftron/pdf/tools/QuickMenu;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.QuickMenu> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mQuickMenu.Lcom/pdftron/pdf/tools/QuickMenu;";
				// Converts the menu to a local reference that lasts only for the SetValue call.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Object field for the rotate handle view.
		/// </summary>
		[Register ("mRotateHandle")]
		protected global::pdftron.PDF.Widget.RotateHandleView MRotateHandle {
			get {
				const string __id = "mRotateHandle.Lcom/pdftron/pdf/widget/RotateHandleView;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.RotateHandleView> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mRotateHandle.Lcom/pdftron/pdf/widget/RotateHandleView;";
				// Converts the view to a local reference that lasts only for the SetValue call.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("mSelectPageNum")]
		protected int MSelectPageNum {
			get { return _members.InstanceFields.GetInt32Value ("mSelectPageNum.I", this); }
			set { _members.InstanceFields.SetValue ("mSelectPageNum.I", this, value); }
		}

		/// <summary>
		/// Boolean field, accessed directly by name.
		/// </summary>
		[Register ("mStylusUsed")]
		protected bool MStylusUsed {
			get { return _members.InstanceFields.GetBooleanValue ("mStylusUsed.Z", this); }
			set { _members.InstanceFields.SetValue ("mStylusUsed.Z", this, value); }
		}

		/// <summary>
		/// Object field holding an Android RectF, read and written as a whole reference.
		/// </summary>
		[Register ("mTempPageDrawingRectF")]
		protected global::Android.Graphics.RectF MTempPageDrawingRectF {
			get {
				const string __id = "mTempPageDrawingRectF.Landroid/graphics/RectF;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mTempPageDrawingRectF.Landroid/graphics/RectF;";
				// Converts the rectangle to a local reference that lasts only for the SetValue
				// call.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Boolean field, accessed directly by name.
		/// </summary>
		[Register ("mTimedModeEnabled")]
		protected bool MTimedModeEnabled {
			get { return _members.InstanceFields.GetBooleanValue ("mTimedModeEnabled.Z", this); }
			set { _members.InstanceFields.SetValue ("mTimedModeEnabled.Z", this, value); }
		}

		/// <summary>
		/// Boolean field, accessed directly by name.
		/// </summary>
		[Register ("mUpFromCalloutCreate")]
		protected bool MUpFromCalloutCreate {
			get { return _members.InstanceFields.GetBooleanValue ("mUpFromCalloutCreate.Z", this); }
			set { _members.InstanceFields.SetValue ("mUpFromCalloutCreate.Z", this, value); }
		}

		/// <summary>
		/// Static Java field, so StaticFields reads it with no instance. One value is shared by
		/// every Tool in the process.
		/// </summary>
		[Register ("sDebug")]
		protected static bool SDebug {
			get { return _members.StaticFields.GetBooleanValue ("sDebug.Z"); }
			set { _members.StaticFields.SetValue ("sDebug.Z", value); }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/constructor[@name='Tool' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl']]"
		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe Tool (pdftronprivate.PDF.PDFViewCtrl ctrl) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists and this managed peer is only
			// being attached to it. Creating a second Java object here would orphan one of the
			// two.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot on the stack, matching the single PDFViewCtrl parameter. It is
				// freed when the constructor returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null ctrl is sent as a null JNI reference, and the Java constructor decides
				// how to handle it.
				__args [0] = new JniArgumentValue (ctrl == null ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				// GetType() picks the Java class to allocate. For a managed subclass, that is the
				// subclass's Java counterpart, not the base Tool class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", GetType (), __args);
				// The handle is bound before the Java constructor runs. If that constructor calls
				// an overridable method, the callback can then find this managed object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the already allocated object, using the same
				// signature and arguments.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Keeps ctrl reachable until the JNI calls that used its raw handle have finished.
				global::System.GC.KeepAlive (ctrl);
			}
		}

		/// <summary>
		/// Calls Java's getAnnotCanvasRect through virtual dispatch and wraps the result. Managed
		/// subclasses may override it, and Java then reaches the override through
		/// n_GetAnnotCanvasRect.
		/// </summary>
		protected virtual unsafe global::Android.Graphics.RectF AnnotCanvasRect {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getAnnotCanvasRect' and count(parameter)=0]"
			[Register ("getAnnotCanvasRect", "()Landroid/graphics/RectF;", "GetGetAnnotCanvasRectHandler")]
			get {
				const string __id = "getAnnotCanvasRect.()Landroid/graphics/RectF;";
				try {
					// No arguments are passed because the Java method takes none.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned local reference to the wrapper, which
					// becomes responsible for releasing it.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls Java's getAnnotRect through virtual dispatch. A managed override is also reachable
		/// from Java through n_GetAnnotRect.
		/// </summary>
		protected virtual unsafe global::Android.Graphics.RectF AnnotRect {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getAnnotRect' and count(parameter)=0]"
			[Register ("getAnnotRect", "()Landroid/graphics/RectF;", "GetGetAnnotRectHandler")]
			get {
				const string __id = "getAnnotRect.()Landroid/graphics/RectF;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls Java's getBundle through virtual dispatch and wraps the returned Bundle.
		/// </summary>
		public virtual unsafe global::Android.OS.Bundle Bundle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getBundle' and count(parameter)=0]"
			[Register ("getBundle", "()Landroid/os/Bundle;", "GetGetBundleHandler")]
			get {
				const string __id = "getBundle.()Landroid/os/Bundle;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls Java's getCurrentDefaultToolMode and resolves the result as the ToolModeBase
		/// interface.
		/// </summary>
		public virtual unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase CurrentDefaultToolMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getCurrentDefaultToolMode' and count(parameter)=0]"
			[Register ("getCurrentDefaultToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetCurrentDefaultToolModeHandler")]
			get {
				const string __id = "getCurrentDefaultToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Pairs Java's isForceSameNextToolMode with setForceSameNextToolMode. Unlike
		/// MForceSameNextToolMode, it runs any override of those methods.
		/// </summary>
		public virtual unsafe bool ForceSameNextToolMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='isForceSameNextToolMode' and count(parameter)=0]"
			[Register ("isForceSameNextToolMode", "()Z", "GetIsForceSameNextToolModeHandler")]
			get {
				const string __id = "isForceSameNextToolMode.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='setForceSameNextToolMode' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setForceSameNextToolMode", "(Z)V", "GetSetForceSameNextToolMode_ZHandler")]
			set {
				const string __id = "setForceSameNextToolMode.(Z)V";
				try {
					// The single stack slot carries the new boolean to the Java setter.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls Java's isCreatingAnnotation through virtual dispatch.
		/// </summary>
		public virtual unsafe bool IsCreatingAnnotation {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='isCreatingAnnotation' and count(parameter)=0]"
			[Register ("isCreatingAnnotation", "()Z", "GetIsCreatingAnnotationHandler")]
			get {
				const string __id = "isCreatingAnnotation.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls Java's isEditAnnotTool through virtual dispatch.
		/// </summary>
		public virtual unsafe bool IsEditAnnotTool {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='isEditAnnotTool' and count(parameter)=0]"
			[Register ("isEditAnnotTool", "()Z", "GetIsEditAnnotToolHandler")]
			get {
				const string __id = "isEditAnnotTool.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls Java's isEditingAnnot through virtual dispatch.
		/// </summary>
		public virtual unsafe bool IsEditingAnnot {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='isEditingAnnot' and count(parameter)=0]"
			[Register ("isEditingAnnot", "()Z", "GetIsEditingAnnotHandler")]
			get {
				const string __id = "isEditingAnnot.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls Java's isQuickMenuShown through virtual dispatch.
		/// </summary>
		public virtual unsafe bool IsQuickMenuShown {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='isQuickMenuShown' and count(parameter)=0]"
			[Register ("isQuickMenuShown", "()Z", "GetIsQuickMenuShownHandler")]
			get {
				const string __id = "isQuickMenuShown.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls Java's getModeAHLabel and returns the int unchanged.
		/// </summary>
		protected virtual unsafe int ModeAHLabel {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getModeAHLabel' and count(parameter)=0]"
			[Register ("getModeAHLabel", "()I", "GetGetModeAHLabelHandler")]
			get {
				const string __id = "getModeAHLabel.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Not virtual, and its Register entry names no handler, so managed code cannot override
		/// it. The nonvirtual call always runs Tool's own Java getNextToolMode, even on subclasses.
		/// </summary>
		public unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase NextToolMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getNextToolMode' and count(parameter)=0]"
			[Register ("getNextToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "")]
			get {
				const string __id = "getNextToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls Java's getQuickMenuAnalyticType and returns the int unchanged.
		/// </summary>
		protected virtual unsafe int QuickMenuAnalyticType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getQuickMenuAnalyticType' and count(parameter)=0]"
			[Register ("getQuickMenuAnalyticType", "()I", "GetGetQuickMenuAnalyticTypeHandler")]
			get {
				const string __id = "getQuickMenuAnalyticType.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Pairs Java's getSnappingEnabled with setSnappingEnabled. Overrides are reached from Java
		/// through the n_ callbacks above.
		/// </summary>
		public virtual unsafe bool SnappingEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getSnappingEnabled' and count(parameter)=0]"
			[Register ("getSnappingEnabled", "()Z", "GetGetSnappingEnabledHandler")]
			get {
				const string __id = "getSnappingEnabled.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='setSnappingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setSnappingEnabled", "(Z)V", "GetSetSnappingEnabled_ZHandler")]
			set {
				const string __id = "setSnappingEnabled.(Z)V";
				try {
					// The single stack slot carries the new boolean to the Java setter.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

	}
}
