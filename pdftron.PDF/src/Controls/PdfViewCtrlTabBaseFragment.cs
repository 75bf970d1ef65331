/*
 * Exposes the fields and methods of a Java tab fragment to C# through JNI. Each protected property
 * reads or writes one Java field, found by a "name.type" id through the shared _members table, and
 * turns Java references into managed wrappers and back, freeing any local reference it creates.
 * The constructors either take over an existing Java object or create a new one. The static
 * Get...Handler methods build and cache delegates that let Java call the n_ methods. Those methods
 * find the managed object for the Java this and forward to the matching virtual property, whose
 * accessors call the Java method of the same name.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace pdftron.PDF.Controls {
	public abstract partial class PdfViewCtrlTabBaseFragment {
		/// <summary>
		/// Object field pattern shared by the properties below: the id joins the Java field name
		/// and its JNI type signature, and both must match the Java field exactly or the field
		/// cannot be found.
		/// </summary>
		[Register ("mSearchOverlay")]
		protected NativeFindTextOverlay MSearchOverlay {
			get {
				const string __id = "mSearchOverlay.Lcom/pdftron/pdf/controls/FindTextOverlay;";
				// GetObjectValue returns a new local reference, and TransferLocalRef hands it to
				// GetObject, which releases it, so the getter leaves no local reference behind; a
				// null field yields null.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<NativeFindTextOverlay> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mSearchOverlay.Lcom/pdftron/pdf/controls/FindTextOverlay;";
				// ToLocalJniHandle gives a local reference to the wrapper's Java object, or zero
				// for null, so assigning null stores null in the Java field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Deleted in finally so the local reference is freed even if SetValue throws;
					// the Java field keeps its own reference to the object after the store.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same object field pattern; the managed type comes from pdftronprivate.PDF while the id
		/// names the Java Annot class.
		/// </summary>
		[Register ("mSelectedAnnot")]
		protected global::pdftronprivate.PDF.Annot MSelectedAnnot {
			get {
				const string __id = "mSelectedAnnot.Lcom/pdftron/pdf/Annot;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<global::pdftronprivate.PDF.Annot> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mSelectedAnnot.Lcom/pdftron/pdf/Annot;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// String fields are copied: the getter builds a new managed string and the setter builds a
		/// new Java string, so changing a returned string never changes the field.
		/// </summary>
		[Register ("mSelectedFileAttachmentName")]
		protected string MSelectedFileAttachmentName {
			get {
				const string __id = "mSelectedFileAttachmentName.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// GetString takes ownership of the local reference and returns null when the field
				// holds null.
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mSelectedFileAttachmentName.Ljava/lang/String;";
				// NewString makes a Java string from value, with a zero handle for null, that
				// exists only as a local reference until SetValue stores it.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Primitive fields need no reference handling: signature Z marks a Java boolean, read and
		/// written directly by id.
		/// </summary>
		[Register ("mShouldNotifyWhenConversionFinishes")]
		protected bool MShouldNotifyWhenConversionFinishes {
			get {
				const string __id = "mShouldNotifyWhenConversionFinishes.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mShouldNotifyWhenConversionFinishes.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		[Register ("mShowingSpecialFileAlertDialog")]
		protected bool MShowingSpecialFileAlertDialog {
			get {
				const string __id = "mShowingSpecialFileAlertDialog.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mShowingSpecialFileAlertDialog.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// Same object field pattern as MSearchOverlay, typed as the platform AlertDialog.
		/// </summary>
		[Register ("mSpecialFileAlertDialog")]
		protected global::Android.App.AlertDialog MSpecialFileAlertDialog {
			get {
				const string __id = "mSpecialFileAlertDialog.Landroid/app/AlertDialog;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<global::Android.App.AlertDialog> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mSpecialFileAlertDialog.Landroid/app/AlertDialog;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("mSpinnerSize")]
		protected int MSpinnerSize {
			get {
				const string __id = "mSpinnerSize.I";
				return _members.InstanceFields.GetInt32Value (__id, this);
			}
			set {
				const string __id = "mSpinnerSize.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		[Register ("mStateEnabled")]
		protected bool MStateEnabled {
			get {
				const string __id = "mStateEnabled.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mStateEnabled.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// The field is typed as a plain View, so the getter returns a View wrapper and any
		/// narrower type needs a cast.
		/// </summary>
		[Register ("mStubPDFViewCtrl")]
		protected global::Android.Views.View MStubPDFViewCtrl {
			get {
				const string __id = "mStubPDFViewCtrl.Landroid/view/View;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<global::Android.Views.View> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mStubPDFViewCtrl.Landroid/view/View;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same string copying pattern as MSelectedFileAttachmentName.
		/// </summary>
		[Register ("mTabConversionTempPath")]
		protected string MTabConversionTempPath {
			get {
				const string __id = "mTabConversionTempPath.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mTabConversionTempPath.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The id names the nested TabListener interface with $, the form JNI uses for nested
		/// types, and the getter returns it through the ITabListener interface.
		/// </summary>
		[Register ("mTabListener")]
		protected PdfViewCtrlTabBaseFragment.ITabListener MTabListener {
			get {
				const string __id = "mTabListener.Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$TabListener;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<PdfViewCtrlTabBaseFragment.ITabListener> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mTabListener.Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$TabListener;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Plain Java int, so it can never be null, unlike the boxed MTargetWidget.
		/// </summary>
		[Register ("mTabSource")]
		protected int MTabSource {
			get {
				const string __id = "mTabSource.I";
				return _members.InstanceFields.GetInt32Value (__id, this);
			}
			set {
				const string __id = "mTabSource.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		[Register ("mTabTag")]
		protected string MTabTag {
			get {
				const string __id = "mTabTag.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mTabTag.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("mTabTitle")]
		protected string MTabTitle {
			get {
				const string __id = "mTabTitle.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mTabTitle.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// A boxed java.lang.Long rather than a long, so the field can hold null, which the getter
		/// returns as null.
		/// </summary>
		[Register ("mTargetWidget")]
		protected global::Java.Lang.Long MTargetWidget {
			get {
				const string __id = "mTargetWidget.Ljava/lang/Long;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<global::Java.Lang.Long> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mTargetWidget.Ljava/lang/Long;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Holds a Java Runnable; the getter returns it through IRunnable, and assigning it changes
		/// only the field, not any code that has already read it.
		/// </summary>
		[Register ("mTickSaveDocCallback")]
		protected global::Java.Lang.IRunnable MTickSaveDocCallback {
			get {
				const string __id = "mTickSaveDocCallback.Ljava/lang/Runnable;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<global::Java.Lang.IRunnable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mTickSaveDocCallback.Ljava/lang/Runnable;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same object field pattern, typed as the Java ToolManager wrapper.
		/// </summary>
		[Register ("mToolManager")]
		protected global::pdftron.PDF.Tools.ToolManager MToolManager {
			get {
				const string __id = "mToolManager.Lcom/pdftron/pdf/tools/ToolManager;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<global::pdftron.PDF.Tools.ToolManager> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mToolManager.Lcom/pdftron/pdf/tools/ToolManager;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("mToolbarOpenedFromMouseMovement")]
		protected bool MToolbarOpenedFromMouseMovement {
			get {
				const string __id = "mToolbarOpenedFromMouseMovement.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mToolbarOpenedFromMouseMovement.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		[Register ("mUniversalConverted")]
		protected bool MUniversalConverted {
			get {
				const string __id = "mUniversalConverted.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mUniversalConverted.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// Same object field pattern, typed as the platform ProgressBar.
		/// </summary>
		[Register ("mUniversalDocSpinner")]
		protected global::Android.Widget.ProgressBar MUniversalDocSpinner {
			get {
				const string __id = "mUniversalDocSpinner.Landroid/widget/ProgressBar;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<global::Android.Widget.ProgressBar> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mUniversalDocSpinner.Landroid/widget/ProgressBar;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("mUsedCacheCalled")]
		protected bool MUsedCacheCalled {
			get {
				const string __id = "mUsedCacheCalled.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mUsedCacheCalled.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		[Register ("mViewerConfig")]
		protected global::pdftron.PDF.Config.ViewerConfig MViewerConfig {
			get {
				const string __id = "mViewerConfig.Lcom/pdftron/pdf/config/ViewerConfig;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<global::pdftron.PDF.Config.ViewerConfig> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mViewerConfig.Lcom/pdftron/pdf/config/ViewerConfig;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("mViewerHost")]
		protected global::Android.Views.ViewGroup MViewerHost {
			get {
				const string __id = "mViewerHost.Landroid/view/ViewGroup;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<global::Android.Views.ViewGroup> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mViewerHost.Landroid/view/ViewGroup;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("mWaitingForSetPage")]
		protected bool MWaitingForSetPage {
			get {
				const string __id = "mWaitingForSetPage.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mWaitingForSetPage.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// Plain int read and written directly; the value is whatever Java last stored, with 0
		/// before any store.
		/// </summary>
		[Register ("mWaitingForSetPageNum")]
		protected int MWaitingForSetPageNum {
			get {
				const string __id = "mWaitingForSetPageNum.I";
				return _members.InstanceFields.GetInt32Value (__id, this);
			}
			set {
				const string __id = "mWaitingForSetPageNum.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		[Register ("mWasSavedAndClosedShown")]
		protected bool MWasSavedAndClosedShown {
			get {
				const string __id = "mWasSavedAndClosedShown.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mWasSavedAndClosedShown.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// Static field: it uses StaticFields with no instance, so one value is shared by every
		/// instance of the Java class.
		/// </summary>
		[Register ("sDebug")]
		protected static bool SDebug {
			get {
				const string __id = "sDebug.Z";
				return _members.StaticFields.GetBooleanValue (__id);
			}
			set {
				const string __id = "sDebug.Z";
				_members.StaticFields.SetValue (__id, value);
			}
		}

		/// <summary>
		/// The getter returns a managed wrapper; a C# lock on that wrapper takes only a managed
		/// lock, not the monitor of the Java object.
		/// </summary>
		[Register ("saveDocumentLock")]
		protected global::Java.Lang.Object SaveDocumentLock {
			get {
				const string __id = "saveDocumentLock.Ljava/lang/Object;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return GetObject<global::Java.Lang.Object> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "saveDocumentLock.Ljava/lang/Object;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Raw handle of the Java class reference held by _members, for code that needs the class
		/// itself rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns _members so the base type uses this class's field and method table.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Comes from the same _members table as class_ref, so both report the same Java class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type recorded in _members, paired with ThresholdClass above.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference.
		/// </summary>
		protected PdfViewCtrlTabBaseFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe PdfViewCtrlTabBaseFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A non-zero Handle means the Java object already exists, so no second Java instance
			// is created.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() lets the Java instance be created for the Java type of the actual
			// managed subclass, since this class is abstract.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// SetHandle must run before FinishCreateInstance, which runs the Java constructor, so
			// that a callback into managed code during construction can find this object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Builds the delegate Java calls for getBookmarkDialogCurrentTab on first use and caches
		/// it in cb_getBookmarkDialogCurrentTab, so every later call returns the same delegate; the
		/// getter's Register attribute names this method.
		/// </summary>
		static Delegate GetGetBookmarkDialogCurrentTabHandler ()
		{
			if (cb_getBookmarkDialogCurrentTab == null)
				cb_getBookmarkDialogCurrentTab = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetBookmarkDialogCurrentTab));
			return cb_getBookmarkDialogCurrentTab;
		}

		static int n_GetBookmarkDialogCurrentTab (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the Java caller; GetObject finds or
			// creates the managed peer for it.
			var __this = GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so a managed override answers the Java call.
			return __this.BookmarkDialogCurrentTab;
		}

		static Delegate GetSetBookmarkDialogCurrentTab_IHandler ()
		{
			// Same lazy caching as the getter handler, for the setter with one int argument.
			if (cb_setBookmarkDialogCurrentTab_I == null)
				cb_setBookmarkDialogCurrentTab_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetBookmarkDialogCurrentTab_I));
			return cb_setBookmarkDialogCurrentTab_I;
		}

		static void n_SetBookmarkDialogCurrentTab_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			var __this = GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns through the virtual property, so a managed override of the setter receives
			// the Java value.
			__this.BookmarkDialogCurrentTab = index;
		}

		/// <summary>
		/// Pairs the Java getter and setter; the accessors call into Java, while the n_ methods
		/// above let Java reach a managed override.
		/// </summary>
		public virtual unsafe int BookmarkDialogCurrentTab {
			[Register ("getBookmarkDialogCurrentTab", "()I", "GetGetBookmarkDialogCurrentTabHandler")]
			get {
				const string __id = "getBookmarkDialogCurrentTab.()I";
				// Calls the Java method by name and signature on this object and returns its int
				// unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setBookmarkDialogCurrentTab", "(I)V", "GetSetBookmarkDialogCurrentTab_IHandler")] set {
				const string __id = "setBookmarkDialogCurrentTab.(I)V";
				// A one-slot argument array on the stack holds the int passed to the Java setter
				// and lives only for this call.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate GetGetBookmarksNavigationListHandler ()
		{
			// Same lazy caching, here for a method that returns an object.
			if (cb_getBookmarksNavigationList == null)
				cb_getBookmarksNavigationList = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBookmarksNavigationList));
			return cb_getBookmarksNavigationList;
		}

		static IntPtr n_GetBookmarksNavigationList (IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives the Java caller a new local reference to the returned
			// fragment, or zero for null.
			return JNIEnv.ToLocalJniHandle (__this.BookmarksNavigationList);
		}

		public virtual unsafe global::pdftron.PDF.Dialog.BookmarksDialogFragment BookmarksNavigationList {
			[Register ("getBookmarksNavigationList", "()Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;", "GetGetBookmarksNavigationListHandler")]
			get {
				const string __id = "getBookmarksNavigationList.()Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;";
				// The returned local reference goes straight to GetObject with TransferLocalRef,
				// which wraps it or yields null and leaves no local reference.
				return GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetContentLayoutResHandler ()
		{
			// Same lazy caching for getContentLayoutRes; the delegate returns an int.
			if (cb_getContentLayoutRes == null)
				cb_getContentLayoutRes = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetContentLayoutRes));
			return cb_getContentLayoutRes;
		}

		static int n_GetContentLayoutRes (IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the virtual ContentLayoutRes value to Java as a plain int.
			return __this.ContentLayoutRes;
		}

		static Delegate GetGetCurrentFileInfoHandler ()
		{
			// Same lazy caching for getCurrentFileInfo, which returns an object.
			if (cb_getCurrentFileInfo == null)
				cb_getCurrentFileInfo = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCurrentFileInfo));
			return cb_getCurrentFileInfo;
		}

		static IntPtr n_GetCurrentFileInfo (IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed FileInfo to a local reference for Java, or zero when it is
			// null.
			return JNIEnv.ToLocalJniHandle (__this.CurrentFileInfo);
		}

		public virtual unsafe global::pdftron.PDF.Model.FileInfo CurrentFileInfo {
			[Register ("getCurrentFileInfo", "()Lcom/pdftron/pdf/model/FileInfo;", "GetGetCurrentFileInfoHandler")]
			get {
				const string __id = "getCurrentFileInfo.()Lcom/pdftron/pdf/model/FileInfo;";
				// Wraps the FileInfo returned by Java, or yields null when Java returns null.
				return GetObject<global::pdftron.PDF.Model.FileInfo> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetCurrentFileSizeHandler ()
		{
			// Same lazy caching for getCurrentFileSize, whose delegate returns a long.
			if (cb_getCurrentFileSize == null)
				cb_getCurrentFileSize = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_J (n_GetCurrentFileSize));
			return cb_getCurrentFileSize;
		}

		static long n_GetCurrentFileSize (IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The long passes back to Java as is, with no reference handling.
			return __this.CurrentFileSize;
		}

		public virtual unsafe long CurrentFileSize {
			[Register ("getCurrentFileSize", "()J", "GetGetCurrentFileSizeHandler")]
			get {
				const string __id = "getCurrentFileSize.()J";
				// InvokeVirtualInt64Method returns the Java long directly.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate GetGetCurrentPageInfoHandler ()
		{
			// Same lazy caching for getCurrentPageInfo, which returns an object.
			if (cb_getCurrentPageInfo == null)
				cb_getCurrentPageInfo = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCurrentPageInfo));
			return cb_getCurrentPageInfo;
		}

		static IntPtr n_GetCurrentPageInfo (IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed PageBackButtonInfo to a local reference for Java, or zero for
			// null.
			return JNIEnv.ToLocalJniHandle (__this.CurrentPageInfo);
		}

		public virtual unsafe global::pdftron.PDF.Tools.Utils.PageBackButtonInfo CurrentPageInfo {
			[Register ("getCurrentPageInfo", "()Lcom/pdftron/pdf/utils/PageBackButtonInfo;", "GetGetCurrentPageInfoHandler")]
			get {
				const string __id = "getCurrentPageInfo.()Lcom/pdftron/pdf/utils/PageBackButtonInfo;";
				// The id uses the Java package of the class, while the managed type lives under
				// Tools.Utils; both must name the same Java class.
				return GetObject<global::pdftron.PDF.Tools.Utils.PageBackButtonInfo> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetExportDirectoryHandler ()
		{
			// Same lazy caching for getExportDirectory, stored in cb_getExportDirectory so the
			// delegate is built once.
			if (cb_getExportDirectory == null)
				cb_getExportDirectory = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetExportDirectory));
			return cb_getExportDirectory;
		}
	}
}
