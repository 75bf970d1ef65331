/*
 * Gives managed code a wrapper over a Java dialog fragment class, reached entirely through JNI, so
 * it can create the fragment, configure it and react to its callbacks. Managed-to-Java calls pack
 * their arguments into JNI values and invoke the Java member named by an id string through the
 * shared `_members` table. Any returned local reference becomes a managed peer. Java-to-managed
 * calls enter through static `n_` methods, whose delegates are built lazily by the `Get...Handler`
 * methods named in each `Register` attribute. The managed events sit on the two listener setters:
 * one implementor object per setter is created on first subscription, found again through a weak
 * reference, and detached by passing null once its last handler is gone.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Dialog {
	/// <summary>
	/// <para>BookmarksDialogFragment is a dialog fragment that displays a list of bookmarks and annotations.</para>
	/// </summary>
	[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/BookmarksDialogFragment", DoNotGenerateAcw=true)]
	public class BookmarksDialogFragment : global::AndroidX.Fragment.App.DialogFragment, global::AndroidX.AppCompat.Widget.Toolbar.IOnMenuItemClickListener, global::Google.Android.Material.Tabs.TabLayout.IOnTabSelectedListener {

		/// <summary>
		/// Reads and writes the Java instance field directly. The id joins the field name with its
		/// JNI type code, so a Java setter never runs. Every access crosses JNI, and nothing is
		/// cached, so the value is always the current Java value.
		/// </summary>
		[Register ("mInitialTabIndex")]
		protected int MInitialTabIndex {
			get {
				const string __id = "mInitialTabIndex.I";
				return _members.InstanceFields.GetInt32Value (__id, this);
			}
			set {
				const string __id = "mInitialTabIndex.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// Exposes the Java tab layout field as a managed peer; a null Java field reads back as
		/// null.
		/// </summary>
		[Register ("mTabLayout")]
		protected global::pdftron.PDF.Controls.BookmarksTabLayout? MTabLayout {
			get {
				const string __id = "mTabLayout.Lcom/pdftron/pdf/controls/BookmarksTabLayout;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// `TransferLocalRef` hands the local reference from `GetObjectValue` to the peer
				// lookup, which releases it, so no explicit delete is needed here.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mTabLayout.Lcom/pdftron/pdf/controls/BookmarksTabLayout;";
				// A fresh local reference is made for the value, zero when it is null. It is
				// deleted in the finally block because the Java field keeps its own reference
				// after `SetValue`, and leaking locals on repeated sets could fill the JNI local
				// reference table.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same field pattern as the tab layout accessor, for the toolbar field.
		/// </summary>
		[Register ("mToolbar")]
		protected global::AndroidX.AppCompat.Widget.Toolbar? MToolbar {
			get {
				const string __id = "mToolbar.Landroidx/appcompat/widget/Toolbar;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::AndroidX.AppCompat.Widget.Toolbar> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mToolbar.Landroidx/appcompat/widget/Toolbar;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// `new` hides the base class's `class_ref`. It returns the handle of the Java class
		/// resolved once by `_members`.
		/// </summary>
		internal new static nint class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. `transfer` says whether this wrapper takes ownership of
		/// the incoming reference or only borrows it.
		/// </summary>
		protected BookmarksDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BookmarksDialogFragment ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means a Java instance is already bound to this object, and
			// building a second one would leave it unbound.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference o;
			// Passing the runtime type makes a managed subclass get its own matching Java class.
			// The handle is bound before `FinishCreateInstance` runs the Java `()V` constructor,
			// so callbacks made during that constructor can already find this managed peer.
			o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}


		/// <summary>
		/// Static factory that calls Java `newInstance()` and wraps the returned local reference as
		/// a managed fragment.
		/// </summary>
		[global::Android.Runtime.Register ("newInstance", "()Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;", "")]
		public static unsafe global::pdftron.PDF.Dialog.BookmarksDialogFragment NewInstance ()
		{
			const string __id = "newInstance.()Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("newInstance", "(Lcom/pdftron/pdf/dialog/BookmarksDialogFragment$DialogMode;)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;", "")]
		public static unsafe global::pdftron.PDF.Dialog.BookmarksDialogFragment NewInstance (global::pdftron.PDF.Dialog.BookmarksDialogFragment.DialogMode mode)
		{
			const string __id = "newInstance.(Lcom/pdftron/pdf/dialog/BookmarksDialogFragment$DialogMode;)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null mode is sent to Java as a null reference; otherwise the enum wrapper's
				// handle is passed.
				__args [0] = new JniArgumentValue ((mode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mode).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the mode wrapper reachable until the JNI call returns, so its handle
				// cannot be released by garbage collection while Java is still reading it.
				global::System.GC.KeepAlive (mode);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the native-callable delegate on first request and caches it in a static field, so
		/// registration reuses one delegate. The runtime finds this method by the name given in the
		/// `Register` attribute of `OnMenuItemClick`, which is why it has no direct callers.
		/// </summary>
		static Delegate GetOnMenuItemClick_Landroid_view_MenuItem_Handler ()
		{
			if (cb_onMenuItemClick_Landroid_view_MenuItem_ == null)
				cb_onMenuItemClick_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnMenuItemClick_Landroid_view_MenuItem_);
			return cb_onMenuItemClick_Landroid_view_MenuItem_;
		}

		/// <summary>
		/// Entry point when Java calls `onMenuItemClick`. Both references belong to the current JNI
		/// call frame, so they are looked up with `DoNotTransfer`. The call then goes through the
		/// virtual method, so a managed override receives the click.
		/// </summary>
		static bool n_OnMenuItemClick_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_menuItem)
		{
			global::pdftron.PDF.Dialog.BookmarksDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem? p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_menuItem, JniHandleOwnership.DoNotTransfer);
			return __this.OnMenuItemClick (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java implementation and returns its boolean. For a managed subclass,
		/// `InvokeVirtualBooleanMethod` dispatches non-virtually to the Java method, so a subclass
		/// calling this base method does not loop back into its own override.
		/// </summary>
		[Register ("onMenuItemClick", "(Landroid/view/MenuItem;)Z", "GetOnMenuItemClick_Landroid_view_MenuItem_Handler")]
		public virtual unsafe bool OnMenuItemClick (global::Android.Views.IMenuItem? menuItem)
		{
			const string __id = "onMenuItemClick.(Landroid/view/MenuItem;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((menuItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) menuItem).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (menuItem);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy, cached delegate for the tab-reselected callback, located by name from the
		/// `Register` attribute below.
		/// </summary>
		static Delegate GetOnTabReselected_Lcom_google_android_material_tabs_TabLayout_Tab_Handler ()
		{
			if (cb_onTabReselected_Lcom_google_android_material_tabs_TabLayout_Tab_ == null)
				cb_onTabReselected_Lcom_google_android_material_tabs_TabLayout_Tab_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnTabReselected_Lcom_google_android_material_tabs_TabLayout_Tab_);
			return cb_onTabReselected_Lcom_google_android_material_tabs_TabLayout_Tab_;
		}

		/// <summary>
		/// Java-to-managed bridge for `onTabReselected`. The tab is borrowed from the JNI frame and
		/// may be null.
		/// </summary>
		static void n_OnTabReselected_Lcom_google_android_material_tabs_TabLayout_Tab_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tab)
		{
			global::pdftron.PDF.Dialog.BookmarksDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Google.Android.Material.Tabs.TabLayout.Tab? p0 = global::Java.Lang.Object.GetObject<global::Google.Android.Material.Tabs.TabLayout.Tab> (native_tab, JniHandleOwnership.DoNotTransfer);
			__this.OnTabReselected (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards a reselected tab to the Java implementation; a null tab is passed to Java as
		/// null.
		/// </summary>
		[Register ("onTabReselected", "(Lcom/google/android/material/tabs/TabLayout$Tab;)V", "GetOnTabReselected_Lcom_google_android_material_tabs_TabLayout_Tab_Handler")]
		public virtual unsafe void OnTabReselected (global::Google.Android.Material.Tabs.TabLayout.Tab? tab)
		{
			const string __id = "onTabReselected.(Lcom/google/android/material/tabs/TabLayout$Tab;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((tab == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tab).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (tab);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy, cached delegate for the tab-selected callback.
		/// </summary>
		static Delegate GetOnTabSelected_Lcom_google_android_material_tabs_TabLayout_Tab_Handler ()
		{
			if (cb_onTabSelected_Lcom_google_android_material_tabs_TabLayout_Tab_ == null)
				cb_onTabSelected_Lcom_google_android_material_tabs_TabLayout_Tab_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnTabSelected_Lcom_google_android_material_tabs_TabLayout_Tab_);
			return cb_onTabSelected_Lcom_google_android_material_tabs_TabLayout_Tab_;
		}

		/// <summary>
		/// Java-to-managed bridge for `onTabSelected`; it routes through the virtual method so
		/// subclasses can intercept tab changes.
		/// </summary>
		static void n_OnTabSelected_Lcom_google_android_material_tabs_TabLayout_Tab_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tab)
		{
			global::pdftron.PDF.Dialog.BookmarksDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Google.Android.Material.Tabs.TabLayout.Tab? p0 = global::Java.Lang.Object.GetObject<global::Google.Android.Material.Tabs.TabLayout.Tab> (native_tab, JniHandleOwnership.DoNotTransfer);
			__this.OnTabSelected (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards a selected tab to the Java implementation. `KeepAlive` holds the tab wrapper
		/// until the call completes.
		/// </summary>
		[Register ("onTabSelected", "(Lcom/google/android/material/tabs/TabLayout$Tab;)V", "GetOnTabSelected_Lcom_google_android_material_tabs_TabLayout_Tab_Handler")]
		public virtual unsafe void OnTabSelected (global::Google.Android.Material.Tabs.TabLayout.Tab? tab)
		{
			const string __id = "onTabSelected.(Lcom/google/android/material/tabs/TabLayout$Tab;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((tab == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tab).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (tab);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy, cached delegate for the tab-unselected callback.
		/// </summary>
		static Delegate GetOnTabUnselected_Lcom_google_android_material_tabs_TabLayout_Tab_Handler ()
		{
			if (cb_onTabUnselected_Lcom_google_android_material_tabs_TabLayout_Tab_ == null)
				cb_onTabUnselected_Lcom_google_android_material_tabs_TabLayout_Tab_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnTabUnselected_Lcom_google_android_material_tabs_TabLayout_Tab_);
			return cb_onTabUnselected_Lcom_google_android_material_tabs_TabLayout_Tab_;
		}

		/// <summary>
		/// Java-to-managed bridge for `onTabUnselected`.
		/// </summary>
		static void n_OnTabUnselected_Lcom_google_android_material_tabs_TabLayout_Tab_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tab)
		{
			global::pdftron.PDF.Dialog.BookmarksDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Google.Android.Material.Tabs.TabLayout.Tab? p0 = global::Java.Lang.Object.GetObject<global::Google.Android.Material.Tabs.TabLayout.Tab> (native_tab, JniHandleOwnership.DoNotTransfer);
			__this.OnTabUnselected (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards an unselected tab to the Java implementation.
		/// </summary>
		[Register ("onTabUnselected", "(Lcom/google/android/material/tabs/TabLayout$Tab;)V", "GetOnTabUnselected_Lcom_google_android_material_tabs_TabLayout_Tab_Handler")]
		public virtual unsafe void OnTabUnselected (global::Google.Android.Material.Tabs.TabLayout.Tab? tab)
		{
			const string __id = "onTabUnselected.(Lcom/google/android/material/tabs/TabLayout$Tab;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((tab == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tab).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (tab);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy, cached delegate used when Java dispatches `setBookmarksDialogListener` to a
		/// managed override.
		/// </summary>
		static Delegate GetSetBookmarksDialogListener_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_BookmarksDialogListener_Handler ()
		{
			if (cb_setBookmarksDialogListener_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_BookmarksDialogListener_ == null)
				cb_setBookmarksDialogListener_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_BookmarksDialogListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBookmarksDialogListener_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_BookmarksDialogListener_);
			return cb_setBookmarksDialogListener_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_BookmarksDialogListener_;
		}

		/// <summary>
		/// Wraps the Java listener as the managed interface, going through the invoker when the
		/// Java object has no managed peer, and passes it to the virtual setter.
		/// </summary>
		static void n_SetBookmarksDialogListener_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_BookmarksDialogListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Dialog.BookmarksDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener? p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetBookmarksDialogListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sets the Java dismissal listener. Both dismissal events below call this with their
		/// shared implementor and later with null, so a direct call installs a listener in that
		/// same slot.
		/// </summary>
		[Register ("setBookmarksDialogListener", "(Lcom/pdftron/pdf/dialog/BookmarksDialogFragment$BookmarksDialogListener;)V", "GetSetBookmarksDialogListener_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_BookmarksDialogListener_Handler")]
		public virtual unsafe void SetBookmarksDialogListener (global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener? listener)
		{
			const string __id = "setBookmarksDialogListener.(Lcom/pdftron/pdf/dialog/BookmarksDialogFragment$BookmarksDialogListener;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy, cached delegate for the tabs-listener setter.
		/// </summary>
		static Delegate GetSetBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_Handler ()
		{
			if (cb_setBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_ == null)
				cb_setBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_);
			return cb_setBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_;
		}

		/// <summary>
		/// Java-to-managed bridge for `setBookmarksTabsListener`.
		/// </summary>
		static void n_SetBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Dialog.BookmarksDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener? p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetBookmarksTabsListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sets the Java tabs listener; the four tab events below install and clear their shared
		/// implementor through this method.
		/// </summary>
		[Register ("setBookmarksTabsListener", "(Lcom/pdftron/pdf/controls/BookmarksTabLayout$BookmarksTabsListener;)V", "GetSetBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_Handler")]
		public virtual unsafe void SetBookmarksTabsListener (global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener? listener)
		{
			const string __id = "setBookmarksTabsListener.(Lcom/pdftron/pdf/controls/BookmarksTabLayout$BookmarksTabsListener;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy, cached delegate for `setCurrentBookmark`, whose Java signature returns an object.
		/// </summary>
		static Delegate GetSetCurrentBookmark_Lcom_pdftron_pdf_Bookmark_Handler ()
		{
			if (cb_setCurrentBookmark_Lcom_pdftron_pdf_Bookmark_ == null)
				cb_setCurrentBookmark_Lcom_pdftron_pdf_Bookmark_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCurrentBookmark_Lcom_pdftron_pdf_Bookmark_);
			return cb_setCurrentBookmark_Lcom_pdftron_pdf_Bookmark_;
		}

		/// <summary>
		/// The managed result is turned into a new local reference with `ToLocalJniHandle` and
		/// returned to Java, which then owns that reference.
		/// </summary>
		static IntPtr n_SetCurrentBookmark_Lcom_pdftron_pdf_Bookmark_ (IntPtr jnienv, IntPtr native__this, IntPtr native_currentBookmark)
		{
			global::pdftron.PDF.Dialog.BookmarksDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Bookmark? p0 = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Bookmark> (native_currentBookmark, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCurrentBookmark (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes the bookmark to Java and wraps whatever fragment Java returns. Chained calls
		/// therefore operate on that returned object.
		/// </summary>
		[Register ("setCurrentBookmark", "(Lcom/pdftron/pdf/Bookmark;)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;", "GetSetCurrentBookmark_Lcom_pdftron_pdf_Bookmark_Handler")]
		public virtual unsafe global::pdftron.PDF.Dialog.BookmarksDialogFragment SetCurrentBookmark (global::pdftronprivate.PDF.Bookmark? currentBookmark)
		{
			const string __id = "setCurrentBookmark.(Lcom/pdftron/pdf/Bookmark;)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((currentBookmark == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currentBookmark).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (currentBookmark);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy, cached delegate for the one-argument `setDialogFragmentTabs` overload.
		/// </summary>
		static Delegate GetSetDialogFragmentTabs_Ljava_util_ArrayList_Handler ()
		{
			if (cb_setDialogFragmentTabs_Ljava_util_ArrayList_ == null)
				cb_setDialogFragmentTabs_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDialogFragmentTabs_Ljava_util_ArrayList_);
			return cb_setDialogFragmentTabs_Ljava_util_ArrayList_;
		}

		static IntPtr n_SetDialogFragmentTabs_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dialogFragmentTabs)
		{
			global::pdftron.PDF.Dialog.BookmarksDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Exposes the Java list as a managed `IList` view over the borrowed reference, without
			// copying ownership of it.
			global::System.Collections.Generic.IList<global::pdftron.PDF.Tools.Utils.DialogFragmentTab>? p0 = global::Android.Runtime.JavaList<global::pdftron.PDF.Tools.Utils.DialogFragmentTab>.FromJniHandle (native_dialogFragmentTabs, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetDialogFragmentTabs (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Converts the managed list into a Java list local reference, zero for null, before
		/// calling Java. That reference is deleted in the finally block whether the call succeeds
		/// or throws.
		/// </summary>
		[Register ("setDialogFragmentTabs", "(Ljava/util/ArrayList;)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;", "GetSetDialogFragmentTabs_Ljava_util_ArrayList_Handler")]
		public virtual unsafe global::pdftron.PDF.Dialog.BookmarksDialogFragment SetDialogFragmentTabs (global::System.Collections.Generic.IList<global::pdftron.PDF.Tools.Utils.DialogFragmentTab>? dialogFragmentTabs)
		{
			const string __id = "setDialogFragmentTabs.(Ljava/util/ArrayList;)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;";
			var native_dialogFragmentTabs = global::Android.Runtime.JavaList<global::pdftron.PDF.Tools.Utils.DialogFragmentTab>.ToLocalJniHandle (dialogFragmentTabs);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_dialogFragmentTabs);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_dialogFragmentTabs);
				global::System.GC.KeepAlive (dialogFragmentTabs);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy, cached delegate for the overload that also takes an initial tab index.
		/// </summary>
		static Delegate GetSetDialogFragmentTabs_Ljava_util_ArrayList_IHandler ()
		{
			if (cb_setDialogFragmentTabs_Ljava_util_ArrayList_I == null)
				cb_setDialogFragmentTabs_Ljava_util_ArrayList_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_SetDialogFragmentTabs_Ljava_util_ArrayList_I);
			return cb_setDialogFragmentTabs_Ljava_util_ArrayList_I;
		}

		/// <summary>
		/// Java-to-managed bridge; the int arrives by value, and only the list needs wrapping.
		/// </summary>
		static IntPtr n_SetDialogFragmentTabs_Ljava_util_ArrayList_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dialogFragmentTabs, int initialTabIndex)
		{
			global::pdftron.PDF.Dialog.BookmarksDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::pdftron.PDF.Tools.Utils.DialogFragmentTab>? p0 = global::Android.Runtime.JavaList<global::pdftron.PDF.Tools.Utils.DialogFragmentTab>.FromJniHandle (native_dialogFragmentTabs, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetDialogFragmentTabs (p0, initialTabIndex));
		}
#pragma warning restore 0169

		/// <summary>
		/// Same list conversion and cleanup as the one-argument overload, with the index added as
		/// the second JNI argument. The index is passed unchecked, so any range rule belongs to the
		/// Java side.
		/// </summary>
		[Register ("setDialogFragmentTabs", "(Ljava/util/ArrayList;I)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;", "GetSetDialogFragmentTabs_Ljava_util_ArrayList_IHandler")]
		public virtual unsafe global::pdftron.PDF.Dialog.BookmarksDialogFragment SetDialogFragmentTabs (global::System.Collections.Generic.IList<global::pdftron.PDF.Tools.Utils.DialogFragmentTab>? dialogFragmentTabs, int initialTabIndex)
		{
			const string __id = "setDialogFragmentTabs.(Ljava/util/ArrayList;I)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;";
			var native_dialogFragmentTabs = global::Android.Runtime.JavaList<global::pdftron.PDF.Tools.Utils.DialogFragmentTab>.ToLocalJniHandle (dialogFragmentTabs);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_dialogFragmentTabs);
				__args [1] = new JniArgumentValue (initialTabIndex);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_dialogFragmentTabs);
				global::System.GC.KeepAlive (dialogFragmentTabs);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy, cached delegate for `setPdfViewCtrl`.
		/// </summary>
		static Delegate GetSetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_Handler ()
		{
			if (cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ == null)
				cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_);
			return cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_;
		}

		/// <summary>
		/// Java-to-managed bridge; the returned fragment becomes a new local reference for Java.
		/// </summary>
		static IntPtr n_SetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pdfViewCtrl)
		{
			global::pdftron.PDF.Dialog.BookmarksDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFViewCtrl? p0 = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl> (native_pdfViewCtrl, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPdfViewCtrl (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Hands the view control's handle, or null, to Java and wraps the returned fragment.
		/// </summary>
		[Register ("setPdfViewCtrl", "(Lcom/pdftron/pdf/PDFViewCtrl;)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;", "GetSetPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_Handler")]
		public virtual unsafe global::pdftron.PDF.Dialog.BookmarksDialogFragment SetPdfViewCtrl (global::pdftronprivate.PDF.PDFViewCtrl? pdfViewCtrl)
		{
			const string __id = "setPdfViewCtrl.(Lcom/pdftron/pdf/PDFViewCtrl;)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (pdfViewCtrl);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy, cached delegate for `updateAnnotationFilterIcon`.
		/// </summary>
		static Delegate GetUpdateAnnotationFilterIcon_IHandler ()
		{
			if (cb_updateAnnotationFilterIcon_I == null)
				cb_updateAnnotationFilterIcon_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_UpdateAnnotationFilterIcon_I);
			return cb_updateAnnotationFilterIcon_I;
		}

		/// <summary>
		/// Java-to-managed bridge that passes the int resource id straight to the virtual method.
		/// </summary>
		static void n_UpdateAnnotationFilterIcon_I (IntPtr jnienv, IntPtr native__this, int iconRes)
		{
			global::pdftron.PDF.Dialog.BookmarksDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateAnnotationFilterIcon (iconRes);
		}
#pragma warning restore 0169

		/// <summary>
		/// Only a primitive is passed, so no local reference needs deleting and nothing needs
		/// keeping alive; there is no try/finally.
		/// </summary>
		[Register ("updateAnnotationFilterIcon", "(I)V", "GetUpdateAnnotationFilterIcon_IHandler")]
		public virtual unsafe void UpdateAnnotationFilterIcon (int iconRes)
		{
			const string __id = "updateAnnotationFilterIcon.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (iconRes);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// On add, `EventHelper` reuses the implementor in the weak field when it is still alive;
		/// otherwise it creates one and installs it with `SetBookmarksDialogListener`, then
		/// attaches the handler. Example: adding A here creates and installs the implementor;
		/// adding B to `BookmarksDialogWillDismiss` reuses it with no second setter call.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Dialog.BookmarksDialogFragment.BookmarksDialogDismissedEventArgs> BookmarksDialogDismissed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener, global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListenerImplementor> (
						ref weak_implementor_SetBookmarksDialogListener,
						__CreateIBookmarksDialogListenerImplementor,
							__v => {
								SetBookmarksDialogListener (__v);
							},
							__h => __h.OnBookmarksDialogDismissedHandler += value);
			}
			remove {
				// On remove, the handler is detached and `__IsEmpty` decides whether to clear the
				// Java listener. Continuing the example: removing A leaves B, so the listener
				// stays; removing B empties both handlers and calls
				// `SetBookmarksDialogListener(null)`.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener, global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListenerImplementor> (
						ref weak_implementor_SetBookmarksDialogListener,
						global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListenerImplementor.__IsEmpty,
						__v => SetBookmarksDialogListener (null),
						__h => __h.OnBookmarksDialogDismissedHandler -= value);
			}
		}

		/// <summary>
		/// Shares the same weak field and implementor as `BookmarksDialogDismissed`, so both events
		/// are served by a single Java listener.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Dialog.BookmarksDialogFragment.BookmarksDialogWillDismissEventArgs> BookmarksDialogWillDismiss {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener, global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListenerImplementor> (
						ref weak_implementor_SetBookmarksDialogListener,
						__CreateIBookmarksDialogListenerImplementor,
							__v => {
								SetBookmarksDialogListener (__v);
							},
							__h => __h.OnBookmarksDialogWillDismissHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener, global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListenerImplementor> (
						ref weak_implementor_SetBookmarksDialogListener,
						global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListenerImplementor.__IsEmpty,
						__v => SetBookmarksDialogListener (null),
						__h => __h.OnBookmarksDialogWillDismissHandler -= value);
			}
		}

		/// <summary>
		/// Passes this fragment as the sender, so every dismissal handler receives the fragment as
		/// its sender argument.
		/// </summary>
		global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListenerImplementor __CreateIBookmarksDialogListenerImplementor ()
		{
			return new global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListenerImplementor (this);
		}

		/// <summary>
		/// The four tab events share `weak_implementor_SetBookmarksTabsListener`. The first
		/// subscription to any of them installs one tabs-listener implementor, and it is cleared
		/// only when all four handler slots are empty.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.AnnotationClickedEventArgs> AnnotationClicked {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor> (
						ref weak_implementor_SetBookmarksTabsListener,
						__CreateIBookmarksTabsListenerImplementor,
							__v => {
								SetBookmarksTabsListener (__v);
							},
							__h => __h.OnAnnotationClickedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor> (
						ref weak_implementor_SetBookmarksTabsListener,
						global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor.__IsEmpty,
						__v => SetBookmarksTabsListener (null),
						__h => __h.OnAnnotationClickedHandler -= value);
			}
		}

		/// <summary>
		/// Same shared-implementor pattern, attaching to the export-annotations handler slot.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.ExportAnnotationsEventArgs> ExportAnnotations {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor> (
						ref weak_implementor_SetBookmarksTabsListener,
						__CreateIBookmarksTabsListenerImplementor,
							__v => {
								SetBookmarksTabsListener (__v);
							},
							__h => __h.OnExportAnnotationsHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor> (
						ref weak_implementor_SetBookmarksTabsListener,
						global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor.__IsEmpty,
						__v => SetBookmarksTabsListener (null),
						__h => __h.OnExportAnnotationsHandler -= value);
			}
		}

		/// <summary>
		/// Same shared-implementor pattern, attaching to the outline-clicked handler slot.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.OutlineClickedEventArgs> OutlineClicked {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor> (
						ref weak_implementor_SetBookmarksTabsListener,
						__CreateIBookmarksTabsListenerImplementor,
							__v => {
								SetBookmarksTabsListener (__v);
							},
							__h => __h.OnOutlineClickedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor> (
						ref weak_implementor_SetBookmarksTabsListener,
						global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor.__IsEmpty,
						__v => SetBookmarksTabsListener (null),
						__h => __h.OnOutlineClickedHandler -= value);
			}
		}

		/// <summary>
		/// Same shared-implementor pattern, attaching to the user-bookmark-click handler slot.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.UserBookmarkClickEventArgs> UserBookmarkClick {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor> (
						ref weak_implementor_SetBookmarksTabsListener,
						__CreateIBookmarksTabsListenerImplementor,
							__v => {
								SetBookmarksTabsListener (__v);
							},
							__h => __h.OnUserBookmarkClickHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor> (
						ref weak_implementor_SetBookmarksTabsListener,
						global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor.__IsEmpty,
						__v => SetBookmarksTabsListener (null),
						__h => __h.OnUserBookmarkClickHandler -= value);
			}
		}

		/// <summary>
		/// Creates the tabs-listener implementor with this fragment as the sender passed to its
		/// handlers.
		/// </summary>
		global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor __CreateIBookmarksTabsListenerImplementor ()
		{
			return new global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor (this);
		}

		/// <summary>
		/// Per-class table that resolves and caches Java field and method ids from the
		/// `name.signature` strings used throughout this class. Every wrapper call depends on it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/dialog/BookmarksDialogFragment", typeof (BookmarksDialogFragment));

		/// <summary>
		/// Delegate caches filled by the `Get...Handler` methods. They stay null until Java first
		/// needs the matching callback.
		/// </summary>
		static Delegate? cb_onMenuItemClick_Landroid_view_MenuItem_;
		static Delegate? cb_onTabReselected_Lcom_google_android_material_tabs_TabLayout_Tab_;
		static Delegate? cb_onTabSelected_Lcom_google_android_material_tabs_TabLayout_Tab_;
		static Delegate? cb_onTabUnselected_Lcom_google_android_material_tabs_TabLayout_Tab_;
		static Delegate? cb_setBookmarksDialogListener_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_BookmarksDialogListener_;
		static Delegate? cb_setBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_;
		static Delegate? cb_setCurrentBookmark_Lcom_pdftron_pdf_Bookmark_;
		static Delegate? cb_setDialogFragmentTabs_Ljava_util_ArrayList_;
		static Delegate? cb_setDialogFragmentTabs_Ljava_util_ArrayList_I;
		static Delegate? cb_setPdfViewCtrl_Lcom_pdftron_pdf_PDFViewCtrl_;
		static Delegate? cb_updateAnnotationFilterIcon_I;
		/// <summary>
		/// Hold the shared listener implementors without keeping them strongly reachable from this
		/// object. `EventHelper` treats a collected target as absent and creates a new implementor
		/// on the next subscription.
		/// </summary>
		System.WeakReference? weak_implementor_SetBookmarksDialogListener;
		System.WeakReference? weak_implementor_SetBookmarksTabsListener;

		/// <summary>
		/// Managed copy of the Java `BUNDLE_MODE` constant, used as a key string.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("BUNDLE_MODE")]
		public const string BundleMode = (string) "BookmarksDialogFragment_mode";

		/// <summary>
		/// Wraps a Java object that implements the dismissal listener but has no managed peer,
		/// letting managed code call it through the interface.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/BookmarksDialogFragment$BookmarksDialogListener", DoNotGenerateAcw=true)]
		internal class IBookmarksDialogListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener {

			/// <summary>
			/// Global reference to the wrapped object's own Java class, used for method-id lookups
			/// and released in `Dispose`.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override nint ThresholdClass {
				// Unlike the outer class, this returns the per-instance class, so dispatch is
				// based on the wrapped object's actual Java class.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Looks up or creates the managed peer for a handle; `transfer` decides whether that
			/// reference is consumed.
			/// </summary>
			public static global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener> (handle, transfer)!;
			}

			/// <summary>
			/// Runs before the base constructor. It throws `InvalidCastException` when the handle's
			/// object is not an instance of the Java listener interface, so no invoker is ever
			/// built around an incompatible object.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.dialog.BookmarksDialogFragment.BookmarksDialogListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The global reference is deleted only when set, and then zeroed, so disposing
				// twice never deletes the same reference again.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IBookmarksDialogListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The class comes back as a local reference, which dies with the current JNI
				// frame. It is promoted to a global reference for the invoker's lifetime and the
				// local copy is deleted right away.
				IntPtr jclass = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (jclass);
				JNIEnv.DeleteLocalRef (jclass);
			}

			static Delegate? cb_onBookmarksDialogDismissed_I;
#pragma warning disable 0169
			/// <summary>
			/// Lazy, cached delegate used when a managed class implementing the interface receives
			/// `onBookmarksDialogDismissed` from Java.
			/// </summary>
			static Delegate GetOnBookmarksDialogDismissed_IHandler ()
			{
				if (cb_onBookmarksDialogDismissed_I == null)
					cb_onBookmarksDialogDismissed_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnBookmarksDialogDismissed_I);
				return cb_onBookmarksDialogDismissed_I;
			}

			/// <summary>
			/// Resolves the managed implementation behind the Java reference and forwards the tab
			/// index unchanged.
			/// </summary>
			static void n_OnBookmarksDialogDismissed_I (IntPtr jnienv, IntPtr native__this, int tabIndex)
			{
				global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnBookmarksDialogDismissed (tabIndex);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method id cached per invoker on first call, looked up on the wrapped object's class,
			/// so later calls skip the lookup.
			/// </summary>
			IntPtr id_onBookmarksDialogDismissed_I;
			public unsafe void OnBookmarksDialogDismissed (int tabIndex)
			{
				if (id_onBookmarksDialogDismissed_I == IntPtr.Zero)
					id_onBookmarksDialogDismissed_I = JNIEnv.GetMethodID (class_ref, "onBookmarksDialogDismissed", "(I)V");
				// The int is packed into a single JNI value and the Java method is called on this
				// object's handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (tabIndex);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onBookmarksDialogDismissed_I, __args);
			}

			/// <summary>
			/// Lazy, cached delegate for `onBookmarksDialogWillDismiss`.
			/// </summary>
			static Delegate? cb_onBookmarksDialogWillDismiss_I;
#pragma warning disable 0169
			static Delegate GetOnBookmarksDialogWillDismiss_IHandler ()
			{
				if (cb_onBookmarksDialogWillDismiss_I == null)
					cb_onBookmarksDialogWillDismiss_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnBookmarksDialogWillDismiss_I);
				return cb_onBookmarksDialogWillDismiss_I;
			}

			/// <summary>
			/// Java-to-managed bridge for the will-dismiss callback, forwarding the tab index.
			/// </summary>
			static void n_OnBookmarksDialogWillDismiss_I (IntPtr jnienv, IntPtr native__this, int tabIndex)
			{
				global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnBookmarksDialogWillDismiss (tabIndex);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cached method id for `onBookmarksDialogWillDismiss`, filled on first
			/// call.
			/// </summary>
			IntPtr id_onBookmarksDialogWillDismiss_I;
			public unsafe void OnBookmarksDialogWillDismiss (int tabIndex)
			{
				if (id_onBookmarksDialogWillDismiss_I == IntPtr.Zero)
					id_onBookmarksDialogWillDismiss_I = JNIEnv.GetMethodID (class_ref, "onBookmarksDialogWillDismiss", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (tabIndex);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onBookmarksDialogWillDismiss_I, __args);
			}

			/// <summary>
			/// Member table for the listener interface. `java_class_ref` uses it in `Validate`'s
			/// instance check.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/dialog/BookmarksDialogFragment$BookmarksDialogListener", typeof (IBookmarksDialogListenerInvoker));
		}

		/// <summary>
		/// Carries the tab index from the dismissed callback to event handlers. It is set once in
		/// the constructor and read-only afterwards.
		/// </summary>
		public class BookmarksDialogDismissedEventArgs : global::System.EventArgs {

			public BookmarksDialogDismissedEventArgs (int tabIndex)
			{
				this.tabIndex = tabIndex;
			}

			int tabIndex;
			public int TabIndex {
				get { return tabIndex; }
			}
		}

		/// <summary>
		/// Carries the tab index from the will-dismiss callback to event handlers.
		/// </summary>
		public class BookmarksDialogWillDismissEventArgs : global::System.EventArgs {

			public BookmarksDialogWillDismissEventArgs (int tabIndex)
			{
				this.tabIndex = tabIndex;
			}

			int tabIndex;
			public int TabIndex {
				get { return tabIndex; }
			}
		}

		/// <summary>
		/// Java-visible object that receives both listener callbacks and raises them as managed
		/// events with the stored sender. Each callback reaches only its own handler field.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/dialog/BookmarksDialogFragment_BookmarksDialogListenerImplementor")]
		internal sealed class IBookmarksDialogListenerImplementor : global::Java.Lang.Object, global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListener {

			object sender;

			public EventHandler<global::pdftron.PDF.Dialog.BookmarksDialogFragment.BookmarksDialogDismissedEventArgs>? OnBookmarksDialogDismissedHandler;
			public EventHandler<global::pdftron.PDF.Dialog.BookmarksDialogFragment.BookmarksDialogWillDismissEventArgs>? OnBookmarksDialogWillDismissHandler;

			/// <summary>
			/// The base constructor receives a new Java instance as a local reference it takes
			/// over. `FinishCreateInstance` then runs the Java `()V` constructor on the bound
			/// handle.
			/// </summary>
			public IBookmarksDialogListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/dialog/BookmarksDialogFragment_BookmarksDialogListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnBookmarksDialogDismissed (int tabIndex)
			{
				// The handler is copied to a local before the null check, so a removal between the
				// check and the call cannot cause a null invocation. With no handler the callback
				// does nothing.
				var __h = OnBookmarksDialogDismissedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Dialog.BookmarksDialogFragment.BookmarksDialogDismissedEventArgs (tabIndex));
			}

			/// <summary>
			/// Same copy-then-invoke pattern for the will-dismiss callback, wrapping the index in
			/// its own argument type.
			/// </summary>
			public void OnBookmarksDialogWillDismiss (int tabIndex)
			{
				var __h = OnBookmarksDialogWillDismissHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Dialog.BookmarksDialogFragment.BookmarksDialogWillDismissEventArgs (tabIndex));
			}

			/// <summary>
			/// True only when both handler fields are null. The event remove paths use it to decide
			/// when to clear the Java listener.
			/// </summary>
			internal static bool __IsEmpty (global::pdftron.PDF.Dialog.BookmarksDialogFragment.IBookmarksDialogListenerImplementor value)
			{
				return value.OnBookmarksDialogDismissedHandler == null && value.OnBookmarksDialogWillDismissHandler == null;
			}
		}

		/// <summary>
		/// Wraps the Java `DialogMode` enum. Its constants are read from Java static fields, and
		/// each enum value is a Java object.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/BookmarksDialogFragment$DialogMode", DoNotGenerateAcw=true)]
		public sealed class DialogMode : global::Java.Lang.Enum {

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/dialog/BookmarksDialogFragment$DialogMode", typeof (DialogMode));

			internal static new IntPtr class_ref {
				get => _members.JniPeerType.PeerReference.Handle;
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override nint ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so instances come only from wrapping existing Java enum values, never from
			/// new constants.
			/// </summary>
			internal DialogMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment$DialogMode;", "")]
			public static unsafe global::pdftron.PDF.Dialog.BookmarksDialogFragment.DialogMode ValueOf (string? name)
			{
				// The name is copied into a new Java string local reference that is deleted in the
				// finally block. A name matching no constant makes the Java `valueOf` call throw.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/pdftron/pdf/dialog/BookmarksDialogFragment$DialogMode;", __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment.DialogMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[global::Android.Runtime.Register ("values", "()[Lcom/pdftron/pdf/dialog/BookmarksDialogFragment$DialogMode;", "")]
			public static unsafe global::pdftron.PDF.Dialog.BookmarksDialogFragment.DialogMode[] Values ()
			{
				const string __id = "values.()[Lcom/pdftron/pdf/dialog/BookmarksDialogFragment$DialogMode;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// `GetArray` copies the Java array into a new managed array and consumes the
					// array's local reference, so each call returns a separate array.
					return (global::pdftron.PDF.Dialog.BookmarksDialogFragment.DialogMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::pdftron.PDF.Dialog.BookmarksDialogFragment.DialogMode));
				} finally {
				}
			}

			/// <summary>
			/// Each access reads the Java static field again and wraps the returned reference.
			/// </summary>
			[global::Android.Runtime.Register ("DIALOG")]
			public static global::pdftron.PDF.Dialog.BookmarksDialogFragment.DialogMode Dialog {
				get {
					const string __id = "DIALOG.Lcom/pdftron/pdf/dialog/BookmarksDialogFragment$DialogMode;";
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment.DialogMode> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// Same static-field read as `Dialog`, for the `SHEET` constant.
			/// </summary>
			[global::Android.Runtime.Register ("SHEET")]
			public static global::pdftron.PDF.Dialog.BookmarksDialogFragment.DialogMode Sheet {
				get {
					const string __id = "SHEET.Lcom/pdftron/pdf/dialog/BookmarksDialogFragment$DialogMode;";
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment.DialogMode> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
		}

		/// <summary>
		/// The third `Register` argument names the invoker type, which the runtime uses to wrap
		/// Java objects that implement this interface without a managed peer.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/BookmarksDialogFragment$BookmarksDialogListener", "", "pdftron.PDF.Dialog.BookmarksDialogFragment/IBookmarksDialogListenerInvoker")]
		public interface IBookmarksDialogListener : IJavaObject, IJavaPeerable {

			/// <summary>
			/// The connector string names the handler method and the type that declares it, so a
			/// managed implementation can be registered to receive this callback from Java.
			/// </summary>
			[global::Android.Runtime.Register ("onBookmarksDialogDismissed", "(I)V", "GetOnBookmarksDialogDismissed_IHandler:pdftron.PDF.Dialog.BookmarksDialogFragment/IBookmarksDialogListenerInvoker, PDFViewCtrlTools")]
			void OnBookmarksDialogDismissed (int tabIndex);

			/// <summary>
			/// Called with the tab index before dismissal completes, by its name;
			/// `OnBookmarksDialogDismissed` receives the index afterwards.
			/// </summary>
			[global::Android.Runtime.Register ("onBookmarksDialogWillDismiss", "(I)V", "GetOnBookmarksDialogWillDismiss_IHandler:pdftron.PDF.Dialog.BookmarksDialogFragment/IBookmarksDialogListenerInvoker, PDFViewCtrlTools")]
			void OnBookmarksDialogWillDismiss (int tabIndex);
		}
	}
}
#pragma warning restore 1591
