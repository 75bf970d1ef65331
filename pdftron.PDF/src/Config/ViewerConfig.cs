/*
 * Exposes a set of boolean viewer settings held by a Java object as read-only C# properties. Each
 * setting follows the same pattern. A virtual getter asks the Java method for the value through
 * JNI. A static n_ callback lets Java read the value from a managed subclass that overrides the
 * getter. A static handler factory wraps that callback in a delegate and caches it in a static cb_
 * field. The Register attribute on each getter ties the Java method name and its JNI signature to
 * the factory's name, so the runtime can find the factory when it connects an override. The base
 * getters keep no managed state, and each call goes to Java.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Java.Util;
using Android.Content;
using Android.InputMethodServices;
using Android.OS;
using Android.Print;
using Android.Graphics;
using Android.Graphics.Pdf;

namespace pdftron.PDF.Config {
	public partial class ViewerConfig {
		/// <summary>
		/// Entry point Java calls when a managed subclass overrides IsShowBottomToolbar. jnienv is
		/// the JNI environment pointer, and native__this is the Java object's handle, which
		/// GetObject maps to its managed peer.
		/// </summary>
		static bool n_IsShowBottomToolbar (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the handle owned by the caller, so the managed side takes no
			// ownership of that reference. The property is read on the peer, so a C# override
			// decides the boolean handed back to Java.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowBottomToolbar;
		}

		/// <summary>
		/// Virtual so that a C# subclass can supply its own value. The base implementation stores
		/// nothing and asks the Java object on every read.
		/// </summary>
		public virtual unsafe bool IsShowBottomToolbar {
			// Links Java's isShowBottomToolbar, whose signature ()Z means no arguments and a
			// boolean result, to the factory named GetIsShowBottomToolbarHandler. The runtime
			// looks the factory up by that name.
			[global::Android.Runtime.Register ("isShowBottomToolbar", "()Z", "GetIsShowBottomToolbarHandler")]
			get {
				// Dispatches virtually on the Java object, so a Java subclass that overrides
				// isShowBottomToolbar is honoured. The key joins the method name and the JNI
				// signature with a dot, and null passes no arguments.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowBottomToolbar.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory named in the Register attribute of IsShowCloseTabOption. It returns the delegate
		/// that Java invokes when the getter is overridden in C#.
		/// </summary>
		static global::System.Delegate GetIsShowCloseTabOptionHandler ()
		{
			// The delegate is built on the first request and kept in the static field, so later
			// requests reuse it rather than wrapping n_IsShowCloseTabOption again.
			if (cb_isShowCloseTabOption == null)
				cb_isShowCloseTabOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowCloseTabOption));
			return cb_isShowCloseTabOption;
		}

		/// <summary>
		/// Maps native__this to its managed ViewerConfig and returns that object's
		/// IsShowCloseTabOption, so an override in C# is what Java sees.
		/// </summary>
		static bool n_IsShowCloseTabOption (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowCloseTabOption;
		}

		public virtual unsafe bool IsShowCloseTabOption {
			// The third argument must match the name of the factory above exactly, because it is
			// resolved by name rather than by reference.
			[global::Android.Runtime.Register ("isShowCloseTabOption", "()Z", "GetIsShowCloseTabOptionHandler")]
			get {
				// Calls Java's isShowCloseTabOption. The key string must match the Java name and
				// the ()Z signature, or the method lookup fails.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowCloseTabOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Hands out the cached delegate for n_IsShowCropOption. The delegate type _JniMarshal_PP_Z
		/// fits its shape of two IntPtr parameters and a bool result.
		/// </summary>
		static global::System.Delegate GetIsShowCropOptionHandler ()
		{
			// CreateDelegate wraps the static callback so that calls arriving from Java pass
			// through the runtime's handling for managed exceptions.
			if (cb_isShowCropOption == null)
				cb_isShowCropOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowCropOption));
			return cb_isShowCropOption;
		}

		static bool n_IsShowCropOption (IntPtr jnienv, IntPtr native__this)
		{
			// Reads the crop setting from the managed peer of the Java object that made the call.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowCropOption;
		}

		public virtual unsafe bool IsShowCropOption {
			[global::Android.Runtime.Register ("isShowCropOption", "()Z", "GetIsShowCropOptionHandler")]
			get {
				// Base getter. The result comes from Java's isShowCropOption on this instance, not
				// from a managed field.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowCropOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Lazily creates the delegate for n_IsShowDocumentSettingsOption, following the same
		/// caching rule as the other factories.
		/// </summary>
		static global::System.Delegate GetIsShowDocumentSettingsOptionHandler ()
		{
			if (cb_isShowDocumentSettingsOption == null)
				cb_isShowDocumentSettingsOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowDocumentSettingsOption));
			return cb_isShowDocumentSettingsOption;
		}

		static bool n_IsShowDocumentSettingsOption (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed peer's IsShowDocumentSettingsOption to Java. No argument besides
			// the object handle is involved.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowDocumentSettingsOption;
		}

		public virtual unsafe bool IsShowDocumentSettingsOption {
			[global::Android.Runtime.Register ("isShowDocumentSettingsOption", "()Z", "GetIsShowDocumentSettingsOptionHandler")]
			get {
				// Virtual Java call with no arguments, so the boolean reflects whatever the Java
				// side currently holds for the document settings option.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowDocumentSettingsOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory for the document slider callback. The cb_isShowDocumentSlider field holds the
		/// result after the first call.
		/// </summary>
		static global::System.Delegate GetIsShowDocumentSliderHandler ()
		{
			if (cb_isShowDocumentSlider == null)
				cb_isShowDocumentSlider = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowDocumentSlider));
			return cb_isShowDocumentSlider;
		}

		static bool n_IsShowDocumentSlider (IntPtr jnienv, IntPtr native__this)
		{
			// Routes a Java call for isShowDocumentSlider to the C# property on the managed peer.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowDocumentSlider;
		}

		public virtual unsafe bool IsShowDocumentSlider {
			[global::Android.Runtime.Register ("isShowDocumentSlider", "()Z", "GetIsShowDocumentSliderHandler")]
			get {
				// Reads the slider setting from Java each time. Repeated reads therefore see
				// changes made on the Java side.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowDocumentSlider.()Z", this, null);
			}
		}

		/// <summary>
		/// Supplies, and caches on first use, the delegate for the edit-menu callback.
		/// </summary>
		static global::System.Delegate GetIsShowEditMenuOptionHandler ()
		{
			if (cb_isShowEditMenuOption == null)
				cb_isShowEditMenuOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowEditMenuOption));
			return cb_isShowEditMenuOption;
		}

		static bool n_IsShowEditMenuOption (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the managed peer without taking ownership of native__this, then returns its
			// IsShowEditMenuOption.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowEditMenuOption;
		}

		public virtual unsafe bool IsShowEditMenuOption {
			[global::Android.Runtime.Register ("isShowEditMenuOption", "()Z", "GetIsShowEditMenuOptionHandler")]
			get {
				// Same invocation shape as the other getters: the method key, this instance and no
				// arguments.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowEditMenuOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory for n_IsShowEditPagesOption. Its name is the one given in the Register attribute
		/// below.
		/// </summary>
		static global::System.Delegate GetIsShowEditPagesOptionHandler ()
		{
			if (cb_isShowEditPagesOption == null)
				cb_isShowEditPagesOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowEditPagesOption));
			return cb_isShowEditPagesOption;
		}

		static bool n_IsShowEditPagesOption (IntPtr jnienv, IntPtr native__this)
		{
			// Java reaches this only for an overridden getter. The value comes from the C#
			// property of the peer.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowEditPagesOption;
		}

		public virtual unsafe bool IsShowEditPagesOption {
			[global::Android.Runtime.Register ("isShowEditPagesOption", "()Z", "GetIsShowEditPagesOptionHandler")]
			get {
				// Asks Java's isShowEditPagesOption for the current value.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowEditPagesOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Creates the delegate for the file attachment callback once and returns the cached copy
		/// afterwards.
		/// </summary>
		static global::System.Delegate GetIsShowFileAttachmentOptionHandler ()
		{
			if (cb_isShowFileAttachmentOption == null)
				cb_isShowFileAttachmentOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowFileAttachmentOption));
			return cb_isShowFileAttachmentOption;
		}

		static bool n_IsShowFileAttachmentOption (IntPtr jnienv, IntPtr native__this)
		{
			// Maps the Java handle to its managed ViewerConfig and reads
			// IsShowFileAttachmentOption.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowFileAttachmentOption;
		}

		public virtual unsafe bool IsShowFileAttachmentOption {
			[global::Android.Runtime.Register ("isShowFileAttachmentOption", "()Z", "GetIsShowFileAttachmentOptionHandler")]
			get {
				// Virtual Java dispatch for isShowFileAttachmentOption, with the ()Z signature
				// meaning no parameters and a boolean result.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowFileAttachmentOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory for the fill-and-sign toolbar callback. The null check makes creation happen on
		/// the first request only.
		/// </summary>
		static global::System.Delegate GetIsShowFillAndSignToolbarOptionHandler ()
		{
			if (cb_isShowFillAndSignToolbarOption == null)
				cb_isShowFillAndSignToolbarOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowFillAndSignToolbarOption));
			return cb_isShowFillAndSignToolbarOption;
		}

		static bool n_IsShowFillAndSignToolbarOption (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed value of IsShowFillAndSignToolbarOption to the Java caller.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowFillAndSignToolbarOption;
		}

		public virtual unsafe bool IsShowFillAndSignToolbarOption {
			[global::Android.Runtime.Register ("isShowFillAndSignToolbarOption", "()Z", "GetIsShowFillAndSignToolbarOptionHandler")]
			get {
				// Reads the fill-and-sign toolbar setting from the Java object.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowFillAndSignToolbarOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Supplies the cached delegate that routes Java's isShowFormToolbarOption to managed code.
		/// </summary>
		static global::System.Delegate GetIsShowFormToolbarOptionHandler ()
		{
			if (cb_isShowFormToolbarOption == null)
				cb_isShowFormToolbarOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowFormToolbarOption));
			return cb_isShowFormToolbarOption;
		}

		static bool n_IsShowFormToolbarOption (IntPtr jnienv, IntPtr native__this)
		{
			// Borrowed handle, managed peer lookup and property read, as in the other n_
			// callbacks.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowFormToolbarOption;
		}

		public virtual unsafe bool IsShowFormToolbarOption {
			[global::Android.Runtime.Register ("isShowFormToolbarOption", "()Z", "GetIsShowFormToolbarOptionHandler")]
			get {
				// Base value for the form toolbar option, taken from Java.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowFormToolbarOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Lazily wraps n_IsShowOpenFileOption and stores it in cb_isShowOpenFileOption.
		/// </summary>
		static global::System.Delegate GetIsShowOpenFileOptionHandler ()
		{
			if (cb_isShowOpenFileOption == null)
				cb_isShowOpenFileOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowOpenFileOption));
			return cb_isShowOpenFileOption;
		}

		static bool n_IsShowOpenFileOption (IntPtr jnienv, IntPtr native__this)
		{
			// Gives Java the open-file setting as the managed peer reports it.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowOpenFileOption;
		}

		public virtual unsafe bool IsShowOpenFileOption {
			[global::Android.Runtime.Register ("isShowOpenFileOption", "()Z", "GetIsShowOpenFileOptionHandler")]
			get {
				// Calls isShowOpenFileOption on the Java object with no arguments.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowOpenFileOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory for the open-URL callback, named in the attribute on IsShowOpenUrlOption.
		/// </summary>
		static global::System.Delegate GetIsShowOpenUrlOptionHandler ()
		{
			if (cb_isShowOpenUrlOption == null)
				cb_isShowOpenUrlOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowOpenUrlOption));
			return cb_isShowOpenUrlOption;
		}

		static bool n_IsShowOpenUrlOption (IntPtr jnienv, IntPtr native__this)
		{
			// Reads IsShowOpenUrlOption from the managed peer of native__this.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowOpenUrlOption;
		}

		public virtual unsafe bool IsShowOpenUrlOption {
			[global::Android.Runtime.Register ("isShowOpenUrlOption", "()Z", "GetIsShowOpenUrlOptionHandler")]
			get {
				// Java-side value of the open-URL option, fetched on each read.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowOpenUrlOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Caches the delegate for the outline list callback after the first call.
		/// </summary>
		static global::System.Delegate GetIsShowOutlineListHandler ()
		{
			if (cb_isShowOutlineList == null)
				cb_isShowOutlineList = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowOutlineList));
			return cb_isShowOutlineList;
		}

		static bool n_IsShowOutlineList (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the C# outline list setting to Java.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowOutlineList;
		}

		public virtual unsafe bool IsShowOutlineList {
			[global::Android.Runtime.Register ("isShowOutlineList", "()Z", "GetIsShowOutlineListHandler")]
			get {
				// Virtual call to Java's isShowOutlineList, so a Java subclass override applies.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowOutlineList.()Z", this, null);
			}
		}

		/// <summary>
		/// Supplies the delegate for the page number indicator callback and creates it only when
		/// the field is still null.
		/// </summary>
		static global::System.Delegate GetIsShowPageNumberIndicatorHandler ()
		{
			if (cb_isShowPageNumberIndicator == null)
				cb_isShowPageNumberIndicator = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowPageNumberIndicator));
			return cb_isShowPageNumberIndicator;
		}

		static bool n_IsShowPageNumberIndicator (IntPtr jnienv, IntPtr native__this)
		{
			// Maps the handle to its managed object and returns IsShowPageNumberIndicator.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowPageNumberIndicator;
		}

		public virtual unsafe bool IsShowPageNumberIndicator {
			[global::Android.Runtime.Register ("isShowPageNumberIndicator", "()Z", "GetIsShowPageNumberIndicatorHandler")]
			get {
				// Reads the page number indicator setting from Java.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowPageNumberIndicator.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory for n_IsShowPrintOption. It follows the same single-creation caching rule as the
		/// others.
		/// </summary>
		static global::System.Delegate GetIsShowPrintOptionHandler ()
		{
			if (cb_isShowPrintOption == null)
				cb_isShowPrintOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowPrintOption));
			return cb_isShowPrintOption;
		}

		static bool n_IsShowPrintOption (IntPtr jnienv, IntPtr native__this)
		{
			// Routes a Java read of the print option to the managed property.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowPrintOption;
		}

		public virtual unsafe bool IsShowPrintOption {
			[global::Android.Runtime.Register ("isShowPrintOption", "()Z", "GetIsShowPrintOptionHandler")]
			get {
				// Base getter that queries Java's isShowPrintOption.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowPrintOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Creates and caches the delegate for the quick navigation button callback.
		/// </summary>
		static global::System.Delegate GetIsShowQuickNavigationButtonHandler ()
		{
			if (cb_isShowQuickNavigationButton == null)
				cb_isShowQuickNavigationButton = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowQuickNavigationButton));
			return cb_isShowQuickNavigationButton;
		}

		static bool n_IsShowQuickNavigationButton (IntPtr jnienv, IntPtr native__this)
		{
			// Gives Java the managed value of IsShowQuickNavigationButton.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowQuickNavigationButton;
		}

		public virtual unsafe bool IsShowQuickNavigationButton {
			[global::Android.Runtime.Register ("isShowQuickNavigationButton", "()Z", "GetIsShowQuickNavigationButtonHandler")]
			get {
				// Fetches the quick navigation setting from the Java object.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowQuickNavigationButton.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory for the reflow option callback. The cached delegate lives in
		/// cb_isShowReflowOption.
		/// </summary>
		static global::System.Delegate GetIsShowReflowOptionHandler ()
		{
			if (cb_isShowReflowOption == null)
				cb_isShowReflowOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowReflowOption));
			return cb_isShowReflowOption;
		}

		static bool n_IsShowReflowOption (IntPtr jnienv, IntPtr native__this)
		{
			// Reads IsShowReflowOption from the managed peer without taking ownership of the
			// handle.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowReflowOption;
		}

		public virtual unsafe bool IsShowReflowOption {
			[global::Android.Runtime.Register ("isShowReflowOption", "()Z", "GetIsShowReflowOptionHandler")]
			get {
				// Virtual Java call for the reflow option, with no arguments passed.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowReflowOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Lazily builds the delegate that lets Java read IsShowRightToLeftOption from a C#
		/// override.
		/// </summary>
		static global::System.Delegate GetIsShowRightToLeftOptionHandler ()
		{
			if (cb_isShowRightToLeftOption == null)
				cb_isShowRightToLeftOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowRightToLeftOption));
			return cb_isShowRightToLeftOption;
		}

		static bool n_IsShowRightToLeftOption (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed right-to-left setting to the Java caller.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowRightToLeftOption;
		}

		public virtual unsafe bool IsShowRightToLeftOption {
			[global::Android.Runtime.Register ("isShowRightToLeftOption", "()Z", "GetIsShowRightToLeftOptionHandler")]
			get {
				// Asks Java's isShowRightToLeftOption for the base value.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowRightToLeftOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Caches the save-copy callback delegate on the first request.
		/// </summary>
		static global::System.Delegate GetIsShowSaveCopyOptionHandler ()
		{
			if (cb_isShowSaveCopyOption == null)
				cb_isShowSaveCopyOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowSaveCopyOption));
			return cb_isShowSaveCopyOption;
		}

		static bool n_IsShowSaveCopyOption (IntPtr jnienv, IntPtr native__this)
		{
			// Maps native__this to its peer and returns IsShowSaveCopyOption.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowSaveCopyOption;
		}

		public virtual unsafe bool IsShowSaveCopyOption {
			[global::Android.Runtime.Register ("isShowSaveCopyOption", "()Z", "GetIsShowSaveCopyOptionHandler")]
			get {
				// Reads the save-copy option from Java on each call.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowSaveCopyOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory for the search view callback, resolved by the name in the Register attribute.
		/// </summary>
		static global::System.Delegate GetIsShowSearchViewHandler ()
		{
			if (cb_isShowSearchView == null)
				cb_isShowSearchView = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowSearchView));
			return cb_isShowSearchView;
		}

		static bool n_IsShowSearchView (IntPtr jnienv, IntPtr native__this)
		{
			// Routes a Java call to the managed IsShowSearchView.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowSearchView;
		}

		public virtual unsafe bool IsShowSearchView {
			[global::Android.Runtime.Register ("isShowSearchView", "()Z", "GetIsShowSearchViewHandler")]
			get {
				// Virtual Java dispatch for isShowSearchView.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowSearchView.()Z", this, null);
			}
		}

		/// <summary>
		/// Creates the share-option delegate once and reuses it afterwards.
		/// </summary>
		static global::System.Delegate GetIsShowShareOptionHandler ()
		{
			if (cb_isShowShareOption == null)
				cb_isShowShareOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowShareOption));
			return cb_isShowShareOption;
		}

		static bool n_IsShowShareOption (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the peer's IsShowShareOption to Java.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowShareOption;
		}

		public virtual unsafe bool IsShowShareOption {
			[global::Android.Runtime.Register ("isShowShareOption", "()Z", "GetIsShowShareOptionHandler")]
			get {
				// Base share-option value, queried from Java.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowShareOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Supplies the cached delegate for the thumbnail view callback.
		/// </summary>
		static global::System.Delegate GetIsShowThumbnailViewHandler ()
		{
			if (cb_isShowThumbnailView == null)
				cb_isShowThumbnailView = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowThumbnailView));
			return cb_isShowThumbnailView;
		}

		static bool n_IsShowThumbnailView (IntPtr jnienv, IntPtr native__this)
		{
			// Reads IsShowThumbnailView from the managed object matching the Java handle.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowThumbnailView;
		}

		public virtual unsafe bool IsShowThumbnailView {
			[global::Android.Runtime.Register ("isShowThumbnailView", "()Z", "GetIsShowThumbnailViewHandler")]
			get {
				// Calls Java's isShowThumbnailView with no arguments.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowThumbnailView.()Z", this, null);
			}
		}

		/// <summary>
		/// Lazily wraps n_IsShowToolbarSwitcher for registration with Java.
		/// </summary>
		static global::System.Delegate GetIsShowToolbarSwitcherHandler ()
		{
			if (cb_isShowToolbarSwitcher == null)
				cb_isShowToolbarSwitcher = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowToolbarSwitcher));
			return cb_isShowToolbarSwitcher;
		}

		static bool n_IsShowToolbarSwitcher (IntPtr jnienv, IntPtr native__this)
		{
			// Gives Java the managed toolbar switcher setting.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowToolbarSwitcher;
		}

		public virtual unsafe bool IsShowToolbarSwitcher {
			[global::Android.Runtime.Register ("isShowToolbarSwitcher", "()Z", "GetIsShowToolbarSwitcherHandler")]
			get {
				// Fetches the toolbar switcher value from Java.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowToolbarSwitcher.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory for the top toolbar callback, cached in cb_isShowTopToolbar.
		/// </summary>
		static global::System.Delegate GetIsShowTopToolbarHandler ()
		{
			if (cb_isShowTopToolbar == null)
				cb_isShowTopToolbar = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowTopToolbar));
			return cb_isShowTopToolbar;
		}

		static bool n_IsShowTopToolbar (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed IsShowTopToolbar to the Java caller.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowTopToolbar;
		}

		public virtual unsafe bool IsShowTopToolbar {
			[global::Android.Runtime.Register ("isShowTopToolbar", "()Z", "GetIsShowTopToolbarHandler")]
			get {
				// Virtual Java call for the top toolbar setting.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowTopToolbar.()Z", this, null);
			}
		}

		/// <summary>
		/// Creates the user bookmarks list delegate on the first request only.
		/// </summary>
		static global::System.Delegate GetIsShowUserBookmarksListHandler ()
		{
			if (cb_isShowUserBookmarksList == null)
				cb_isShowUserBookmarksList = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowUserBookmarksList));
			return cb_isShowUserBookmarksList;
		}

		static bool n_IsShowUserBookmarksList (IntPtr jnienv, IntPtr native__this)
		{
			// Maps the handle to its peer and reads IsShowUserBookmarksList.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowUserBookmarksList;
		}

		public virtual unsafe bool IsShowUserBookmarksList {
			[global::Android.Runtime.Register ("isShowUserBookmarksList", "()Z", "GetIsShowUserBookmarksListHandler")]
			get {
				// Base value from Java's isShowUserBookmarksList.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowUserBookmarksList.()Z", this, null);
			}
		}

		/// <summary>
		/// Caches the delegate that routes the view-layers toolbar getter to managed code.
		/// </summary>
		static global::System.Delegate GetIsShowViewLayersToolbarOptionHandler ()
		{
			if (cb_isShowViewLayersToolbarOption == null)
				cb_isShowViewLayersToolbarOption = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsShowViewLayersToolbarOption));
			return cb_isShowViewLayersToolbarOption;
		}

		static bool n_IsShowViewLayersToolbarOption (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed IsShowViewLayersToolbarOption to Java.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsShowViewLayersToolbarOption;
		}

		public virtual unsafe bool IsShowViewLayersToolbarOption {
			[global::Android.Runtime.Register ("isShowViewLayersToolbarOption", "()Z", "GetIsShowViewLayersToolbarOptionHandler")]
			get {
				// Reads the view-layers toolbar option from Java.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isShowViewLayersToolbarOption.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory for the thumbnail editing callback. The method name in the Register attribute is
		/// isThumbnailViewEditingEnabled, not an isShow name.
		/// </summary>
		static global::System.Delegate GetIsThumbnailViewEditingEnabledHandler ()
		{
			if (cb_isThumbnailViewEditingEnabled == null)
				cb_isThumbnailViewEditingEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsThumbnailViewEditingEnabled));
			return cb_isThumbnailViewEditingEnabled;
		}

		static bool n_IsThumbnailViewEditingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Gives Java the managed IsThumbnailViewEditingEnabled value.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsThumbnailViewEditingEnabled;
		}

		public virtual unsafe bool IsThumbnailViewEditingEnabled {
			[global::Android.Runtime.Register ("isThumbnailViewEditingEnabled", "()Z", "GetIsThumbnailViewEditingEnabledHandler")]
			get {
				// Queries Java for whether thumbnail view editing is enabled.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isThumbnailViewEditingEnabled.()Z", this, null);
			}
		}

		/// <summary>
		/// Lazily wraps n_IsUseCompactViewer and stores it in its static field.
		/// </summary>
		static global::System.Delegate GetIsUseCompactViewerHandler ()
		{
			if (cb_isUseCompactViewer == null)
				cb_isUseCompactViewer = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsUseCompactViewer));
			return cb_isUseCompactViewer;
		}

		static bool n_IsUseCompactViewer (IntPtr jnienv, IntPtr native__this)
		{
			// Reads IsUseCompactViewer from the managed peer of native__this.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsUseCompactViewer;
		}

		public virtual unsafe bool IsUseCompactViewer {
			[global::Android.Runtime.Register ("isUseCompactViewer", "()Z", "GetIsUseCompactViewerHandler")]
			get {
				// Base compact-viewer value, fetched from Java on each read.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isUseCompactViewer.()Z", this, null);
			}
		}

		/// <summary>
		/// Creates and caches the delegate for the standard library callback.
		/// </summary>
		static global::System.Delegate GetIsUseStandardLibraryHandler ()
		{
			if (cb_isUseStandardLibrary == null)
				cb_isUseStandardLibrary = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsUseStandardLibrary));
			return cb_isUseStandardLibrary;
		}

		static bool n_IsUseStandardLibrary (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed IsUseStandardLibrary to Java.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsUseStandardLibrary;
		}

		public virtual unsafe bool IsUseStandardLibrary {
			[global::Android.Runtime.Register ("isUseStandardLibrary", "()Z", "GetIsUseStandardLibraryHandler")]
			get {
				// Virtual Java call for isUseStandardLibrary, with no arguments.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isUseStandardLibrary.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory for the support action bar callback, created on the first request.
		/// </summary>
		static global::System.Delegate GetIsUseSupportActionBarHandler ()
		{
			if (cb_isUseSupportActionBar == null)
				cb_isUseSupportActionBar = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsUseSupportActionBar));
			return cb_isUseSupportActionBar;
		}

		static bool n_IsUseSupportActionBar (IntPtr jnienv, IntPtr native__this)
		{
			// Routes a Java read of the support action bar setting to the C# property.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsUseSupportActionBar;
		}

		public virtual unsafe bool IsUseSupportActionBar {
			[global::Android.Runtime.Register ("isUseSupportActionBar", "()Z", "GetIsUseSupportActionBarHandler")]
			get {
				// Reads the support action bar setting from the Java object.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isUseSupportActionBar.()Z", this, null);
			}
		}

		/// <summary>
		/// Supplies the cached delegate for the bookmark creation callback.
		/// </summary>
		static global::System.Delegate GetIsUserBookmarkCreationEnabledHandler ()
		{
			if (cb_isUserBookmarkCreationEnabled == null)
				cb_isUserBookmarkCreationEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsUserBookmarkCreationEnabled));
			return cb_isUserBookmarkCreationEnabled;
		}

		static bool n_IsUserBookmarkCreationEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Maps the handle to its peer and returns IsUserBookmarkCreationEnabled.
			return global::Java.Lang.Object.GetObject<ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsUserBookmarkCreationEnabled;
		}

		public virtual unsafe bool IsUserBookmarkCreationEnabled {
			[global::Android.Runtime.Register ("isUserBookmarkCreationEnabled", "()Z", "GetIsUserBookmarkCreationEnabledHandler")]
			get {
				// Base value from Java's isUserBookmarkCreationEnabled.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isUserBookmarkCreationEnabled.()Z", this, null);
			}
		}

		/// <summary>
		/// Factory for the bookmarks list editing callback. It wraps
		/// n_IsUserBookmarksListEditingEnabled on the first call and keeps the delegate in
		/// cb_isUserBookmarksListEditingEnabled.
		/// </summary>
		static global::System.Delegate GetIsUserBookmarksListEditingEnabledHandler ()
		{
			// As with every factory here, the null check means the first caller builds the
			// delegate and later callers get the stored one.
			if (cb_isUserBookmarksListEditingEnabled == null)
				cb_isUserBookmarksListEditingEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsUserBookmarksListEditingEnabled));
			return cb_isUserBookmarksListEditingEnabled;
		}
	}
}
