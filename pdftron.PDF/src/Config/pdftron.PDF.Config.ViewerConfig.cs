/*
 * Exposes a Java ViewerConfig object to .NET as a managed peer, so C# code can read its viewer
 * settings through JNI and pass it on as an Android Parcelable. Every setting uses the same three
 * parts: a virtual property getter calls the matching Java getter through the shared _members
 * table; a static handler builds a delegate; an n_ callback lets Java code reach a managed
 * subclass that overrides the property. Objects come from one of three constructors: the public
 * one creates a fresh Java object, the Parcel one rebuilds one from a parcel, and the protected
 * handle one wraps a Java object that already exists. The static cb_ fields cache those callback
 * delegates, so each one is built at most once per process.
 */
using System;
using System.Runtime.CompilerServices;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Config {
	[global::Android.Runtime.Register ("com/pdftron/pdf/config/ViewerConfig", DoNotGenerateAcw=true)]
	public partial class ViewerConfig : global::Java.Lang.Object, global::Android.OS.IParcelable {
		/// <summary>
		/// Static callback slots, one per Java getter name. Each slot holds the delegate that lets
		/// Java reach an override on a managed subclass; it stays null until something fills it.
		/// </summary>
		static Delegate? cb_isShowCloseTabOption;
		static Delegate? cb_isShowCropOption;
		static Delegate? cb_isShowDocumentSettingsOption;
		static Delegate? cb_isShowDocumentSlider;
		static Delegate? cb_isShowEditMenuOption;
		static Delegate? cb_isShowEditPagesOption;
		static Delegate? cb_isShowFileAttachmentOption;
		static Delegate? cb_isShowFillAndSignToolbarOption;
		static Delegate? cb_isShowFormToolbarOption;
		static Delegate? cb_isShowOpenFileOption;
		static Delegate? cb_isShowOpenUrlOption;
		static Delegate? cb_isShowOutlineList;
		static Delegate? cb_isShowPageNumberIndicator;
		static Delegate? cb_isShowPrintOption;
		static Delegate? cb_isShowQuickNavigationButton;
		static Delegate? cb_isShowReflowOption;
		static Delegate? cb_isShowRightToLeftOption;
		static Delegate? cb_isShowSaveCopyOption;
		static Delegate? cb_isShowSearchView;
		static Delegate? cb_isShowShareOption;
		static Delegate? cb_isShowThumbnailView;
		static Delegate? cb_isShowToolbarSwitcher;
		static Delegate? cb_isShowTopToolbar;
		static Delegate? cb_isShowUserBookmarksList;
		static Delegate? cb_isShowViewLayersToolbarOption;
		static Delegate? cb_isThumbnailViewEditingEnabled;
		static Delegate? cb_isUseCompactViewer;
		static Delegate? cb_isUseStandardLibrary;
		static Delegate? cb_isUseSupportActionBar;
		static Delegate? cb_isUserBookmarkCreationEnabled;
		static Delegate? cb_isUserBookmarksListEditingEnabled;
		static Delegate? cb_getLayoutInDisplayCutoutMode;
		static Delegate? cb_getMaximumTabCount;
		static Delegate? cb_getOpenUrlCachePath;
		static Delegate? cb_getPdfViewCtrlConfig;
		static Delegate? cb_getReflowOrientation;
		static Delegate? cb_getSaveCopyExportPath;
		static Delegate? cb_getToolManagerBuilder;
		static Delegate? cb_getToolManagerBuilderStyleRes;
		static Delegate? cb_getToolbarBuilders;
		static Delegate? cb_getToolbarTitle;
		static Delegate? cb_annotationsListEditingEnabled;
		static Delegate? cb_describeContents;
		static Delegate? cb_getHideThumbnailFilterModes;
		static Delegate? cb_getHideViewModeIds;
		static Delegate? cb_getToolbarsToHide;
		static Delegate? cb_skipReadOnlyCheck;
		static Delegate? cb_writeToParcel_Landroid_os_Parcel_I;

		/// <summary>
		/// Reads the Java static CREATOR field on every access rather than caching it. Android uses
		/// this creator to rebuild parcelled ViewerConfig objects.
		/// </summary>
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator? Creator {
			get {
				// Field name, a dot, then the JNI type of the field, so the lookup matches both
				// name and type: a Parcelable.Creator, where the dollar sign marks a nested
				// interface.
				const string __id = "CREATOR.Landroid/os/Parcelable$Creator;";

				// GetObjectValue returns a fresh local JNI reference to the creator object held in
				// the static field.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands that local reference to the wrapper, which then owns and
				// releases it. A null field yields a null result, which is why the return type is
				// nullable.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw JNI handle of the Java class bound to this type. The class handle is reached through
		/// _members rather than looked up per call.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the shared member table, so the base Java.Lang.Object uses the same class
			// binding and method ID cache as this type.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Gives the base class the Java class this wrapper is bound to; the value matches
			// class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Gives the base class the managed type this wrapper is bound to. Together with
			// ThresholdClass it describes the Java and .NET pair this binding covers.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object without creating a new one. The transfer value decides
		/// whether the wrapper takes over the passed reference or only borrows it.
		/// </summary>
		protected ViewerConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/constructor[@name='ViewerConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ViewerConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java no-argument constructor: "()" means no parameters and "V"
			// means it returns void.
			const string __id = "()V";

			// A nonzero handle means a Java object is already attached to this instance, for
			// example when Java created the object first and is activating its managed peer.
			// Returning here stops a second Java object from being created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() rather than a fixed type lets a managed subclass be created as
				// its own Java class. No arguments go to the constructor, so null is passed for
				// the argument array.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// Binds this wrapper to the new Java object before construction finishes.
				// Callbacks made during the Java constructor can then find this managed instance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the Java construction begun by StartCreateInstance; the two calls must
				// use the same signature id and the same arguments.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/constructor[@name='ViewerConfig' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
		[Register (".ctor", "(Landroid/os/Parcel;)V", "")]
		protected unsafe ViewerConfig (global::Android.OS.Parcel? @in) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Signature of the Java constructor that takes one android.os.Parcel and returns void.
			const string __id = "(Landroid/os/Parcel;)V";

			// Same guard as the default constructor: if this instance is already attached to a
			// Java object, no new one is made from the parcel.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Stack storage for the single constructor argument; it lives only until this
				// method returns, which is long enough for both create calls.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null parcel is passed to Java as a zero handle, which is a Java null.
				// Otherwise the parcel wrapper's own JNI handle is passed.
				__args [0] = new JniArgumentValue ((@in == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @in).Handle);
				// The argument block is passed to both StartCreateInstance and
				// FinishCreateInstance, so the object is built from the same parcel in each step.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the managed Parcel wrapper reachable until both JNI calls have returned.
				// This stops it from being collected, and its handle freed, while Java still uses
				// the raw handle.
				global::System.GC.KeepAlive (@in);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getBottomBarBuilder that must reach a managed
		/// override; it is filled on first request by the handler below.
		/// </summary>
		static Delegate? cb_getBottomBarBuilder;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getter's Register attribute, so it is looked up by name when Java needs the
		/// callback for a subclass that overrides BottomBarBuilder.
		/// </summary>
		static Delegate GetGetBottomBarBuilderHandler ()
		{
			// Builds the delegate once and reuses it on later calls. The cast picks a delegate
			// type whose shape matches n_GetBottomBarBuilder: environment pointer, object pointer,
			// returning a handle.
			if (cb_getBottomBarBuilder == null)
				cb_getBottomBarBuilder = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBottomBarBuilder);
			return cb_getBottomBarBuilder;
		}

		/// <summary>
		/// Entry point from Java: jnienv is the calling thread's JNI environment and native__this
		/// is the Java object whose getter was called.
		/// </summary>
		static IntPtr n_GetBottomBarBuilder (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the Java caller owns native__this; the wrapper only borrows
			// the reference. The "!" asserts that a managed peer is always found.
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the possibly overridden managed property and returns a new local reference,
			// which the Java caller then owns.
			return JNIEnv.ToLocalJniHandle (__this.BottomBarBuilder);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getBottomBarBuilder' and count(parameter)=0]"
		public virtual unsafe global::pdftron.PDF.Widget.Bottombar.Builder.BottomBarBuilder? BottomBarBuilder {
			// Maps this getter to the Java method name, its JNI signature and the handler method
			// name used when a subclass overrides the property.
			[Register ("getBottomBarBuilder", "()Lcom/pdftron/pdf/widget/bottombar/builder/BottomBarBuilder;", "GetGetBottomBarBuilderHandler")]
			get {
				// Cache key for the method ID: Java name, a dot, then the signature, here no
				// parameters returning a BottomBarBuilder object.
				const string __id = "getBottomBarBuilder.()Lcom/pdftron/pdf/widget/bottombar/builder/BottomBarBuilder;";
				try {
					// A virtual call, so an override in a Java subclass of ViewerConfig is what
					// runs. The result is a local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Takes ownership of the returned local reference and wraps it as a
					// BottomBarBuilder. A null Java result gives null.
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Bottombar.Builder.BottomBarBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getConversionCachePath overrides, filled by
		/// GetGetConversionCachePathHandler on first use.
		/// </summary>
		static Delegate? cb_getConversionCachePath;
#pragma warning disable 0169
		static Delegate GetGetConversionCachePathHandler ()
		{
			// Lazily creates the delegate around n_GetConversionCachePath; later calls return the
			// same cached instance.
			if (cb_getConversionCachePath == null)
				cb_getConversionCachePath = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConversionCachePath);
			return cb_getConversionCachePath;
		}

		static IntPtr n_GetConversionCachePath (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the managed peer of the calling Java object without taking over the
			// caller's reference.
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed string result into a new Java string handle, which is returned
			// to the Java caller.
			return JNIEnv.NewString (__this.ConversionCachePath);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getConversionCachePath' and count(parameter)=0]"
		public virtual unsafe string? ConversionCachePath {
			// The signature "()Ljava/lang/String;" means no parameters and a java.lang.String
			// return, matching the string conversion below.
			[Register ("getConversionCachePath", "()Ljava/lang/String;", "GetGetConversionCachePathHandler")]
			get {
				const string __id = "getConversionCachePath.()Ljava/lang/String;";
				try {
					// Calls the Java getter as an object-returning method, since a Java String is
					// an object reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the Java string into a .NET string and, with TransferLocalRef,
					// releases the local reference afterwards. A Java null comes back as null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getConversionOptions; it follows the same lazy pattern as
		/// ConversionCachePath.
		/// </summary>
		static Delegate? cb_getConversionOptions;
#pragma warning disable 0169
		static Delegate GetGetConversionOptionsHandler ()
		{
			if (cb_getConversionOptions == null)
				cb_getConversionOptions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConversionOptions);
			return cb_getConversionOptions;
		}

		static IntPtr n_GetConversionOptions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's string value is turned back into a Java string before it is returned
			// through JNI.
			return JNIEnv.NewString (__this.ConversionOptions);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getConversionOptions' and count(parameter)=0]"
		public virtual unsafe string? ConversionOptions {
			[Register ("getConversionOptions", "()Ljava/lang/String;", "GetGetConversionOptionsHandler")]
			get {
				// This id must match the Register attribute's name and signature, or the method
				// lookup in _members finds a different entry.
				const string __id = "getConversionOptions.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The string conversion takes ownership of the returned reference, so no
					// separate release is needed here.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getInitialToolbarTag overrides.
		/// </summary>
		static Delegate? cb_getInitialToolbarTag;
#pragma warning disable 0169
		static Delegate GetGetInitialToolbarTagHandler ()
		{
			if (cb_getInitialToolbarTag == null)
				cb_getInitialToolbarTag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInitialToolbarTag);
			return cb_getInitialToolbarTag;
		}

		static IntPtr n_GetInitialToolbarTag (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed override's tag as a new Java string handle.
			return JNIEnv.NewString (__this.InitialToolbarTag);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getInitialToolbarTag' and count(parameter)=0]"
		public virtual unsafe string? InitialToolbarTag {
			[Register ("getInitialToolbarTag", "()Ljava/lang/String;", "GetGetInitialToolbarTagHandler")]
			get {
				// Java name and signature of the getter, joined by a dot, as with every other id
				// in this type.
				const string __id = "getInitialToolbarTag.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the Java String to a .NET string; a Java null becomes a null .NET
					// string.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Boolean callbacks like this one use the delegate type for a method returning a JNI
		/// boolean rather than a handle.
		/// </summary>
		static Delegate? cb_isAutoHideToolbarEnabled;
#pragma warning disable 0169
		static Delegate GetIsAutoHideToolbarEnabledHandler ()
		{
			// Built once; the cast matches n_IsAutoHideToolbarEnabled, which returns bool instead
			// of IntPtr.
			if (cb_isAutoHideToolbarEnabled == null)
				cb_isAutoHideToolbarEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAutoHideToolbarEnabled);
			return cb_isAutoHideToolbarEnabled;
		}

		static bool n_IsAutoHideToolbarEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Borrows the caller's reference to find the managed peer; the Java caller still owns
			// native__this.
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A bool needs no handle conversion: the override's value goes straight back to Java.
			return __this.IsAutoHideToolbarEnabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isAutoHideToolbarEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsAutoHideToolbarEnabled {
			// The signature "()Z" means no parameters and a boolean return.
			[Register ("isAutoHideToolbarEnabled", "()Z", "GetIsAutoHideToolbarEnabledHandler")]
			get {
				// For example, "isAutoHideToolbarEnabled.()Z" is the name
				// "isAutoHideToolbarEnabled", a dot, and the signature "()Z".
				const string __id = "isAutoHideToolbarEnabled.()Z";
				try {
					// Uses the boolean invoke helper, so the value comes back as a bool with no
					// reference to release.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isDocumentEditingEnabled overrides.
		/// </summary>
		static Delegate? cb_isDocumentEditingEnabled;
#pragma warning disable 0169
		static Delegate GetIsDocumentEditingEnabledHandler ()
		{
			if (cb_isDocumentEditingEnabled == null)
				cb_isDocumentEditingEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDocumentEditingEnabled);
			return cb_isDocumentEditingEnabled;
		}

		static bool n_IsDocumentEditingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed property, which may be a subclass override, to the Java caller.
			return __this.IsDocumentEditingEnabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isDocumentEditingEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsDocumentEditingEnabled {
			[Register ("isDocumentEditingEnabled", "()Z", "GetIsDocumentEditingEnabledHandler")]
			get {
				// Id "isDocumentEditingEnabled.()Z": the Java method name and its no-argument
				// boolean signature.
				const string __id = "isDocumentEditingEnabled.()Z";
				try {
					// A virtual JNI call, so Java subclass overrides are respected.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isFullscreenModeEnabled overrides.
		/// </summary>
		static Delegate? cb_isFullscreenModeEnabled;
#pragma warning disable 0169
		static Delegate GetIsFullscreenModeEnabledHandler ()
		{
			if (cb_isFullscreenModeEnabled == null)
				cb_isFullscreenModeEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsFullscreenModeEnabled);
			return cb_isFullscreenModeEnabled;
		}

		static bool n_IsFullscreenModeEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards the Java call to the managed getter and returns its bool.
			return __this.IsFullscreenModeEnabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isFullscreenModeEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsFullscreenModeEnabled {
			[Register ("isFullscreenModeEnabled", "()Z", "GetIsFullscreenModeEnabledHandler")]
			get {
				const string __id = "isFullscreenModeEnabled.()Z";
				try {
					// Reads the fullscreen flag from the Java object each time; the value is not
					// cached on the managed side.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isImageInReflowEnabled overrides.
		/// </summary>
		static Delegate? cb_isImageInReflowEnabled;
#pragma warning disable 0169
		static Delegate GetIsImageInReflowEnabledHandler ()
		{
			if (cb_isImageInReflowEnabled == null)
				cb_isImageInReflowEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsImageInReflowEnabled);
			return cb_isImageInReflowEnabled;
		}

		static bool n_IsImageInReflowEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns whatever the managed property reports, so a subclass can change the answer
			// Java sees.
			return __this.IsImageInReflowEnabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isImageInReflowEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsImageInReflowEnabled {
			[Register ("isImageInReflowEnabled", "()Z", "GetIsImageInReflowEnabledHandler")]
			get {
				const string __id = "isImageInReflowEnabled.()Z";
				try {
					// Each access makes a new JNI call; callers reading the flag often pay that
					// cost each time.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isLongPressQuickMenuEnabled overrides.
		/// </summary>
		static Delegate? cb_isLongPressQuickMenuEnabled;
#pragma warning disable 0169
		static Delegate GetIsLongPressQuickMenuEnabledHandler ()
		{
			if (cb_isLongPressQuickMenuEnabled == null)
				cb_isLongPressQuickMenuEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsLongPressQuickMenuEnabled);
			return cb_isLongPressQuickMenuEnabled;
		}

		static bool n_IsLongPressQuickMenuEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Bridges the Java call to the managed property for this object.
			return __this.IsLongPressQuickMenuEnabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isLongPressQuickMenuEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsLongPressQuickMenuEnabled {
			[Register ("isLongPressQuickMenuEnabled", "()Z", "GetIsLongPressQuickMenuEnabledHandler")]
			get {
				const string __id = "isLongPressQuickMenuEnabled.()Z";
				try {
					// Boolean getter invoked through the shared _members table by its
					// name-and-signature id.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isMultiTabEnabled overrides.
		/// </summary>
		static Delegate? cb_isMultiTabEnabled;
#pragma warning disable 0169
		static Delegate GetIsMultiTabEnabledHandler ()
		{
			if (cb_isMultiTabEnabled == null)
				cb_isMultiTabEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsMultiTabEnabled);
			return cb_isMultiTabEnabled;
		}

		static bool n_IsMultiTabEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Hands the managed value for the multi-tab flag back to Java.
			return __this.IsMultiTabEnabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isMultiTabEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsMultiTabEnabled {
			[Register ("isMultiTabEnabled", "()Z", "GetIsMultiTabEnabledHandler")]
			get {
				const string __id = "isMultiTabEnabled.()Z";
				try {
					// Queries the Java object directly, so the result follows the Java object's
					// current state.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isNavigationListAsSheetOnLargeDevice overrides.
		/// </summary>
		static Delegate? cb_isNavigationListAsSheetOnLargeDevice;
#pragma warning disable 0169
		static Delegate GetIsNavigationListAsSheetOnLargeDeviceHandler ()
		{
			if (cb_isNavigationListAsSheetOnLargeDevice == null)
				cb_isNavigationListAsSheetOnLargeDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsNavigationListAsSheetOnLargeDevice);
			return cb_isNavigationListAsSheetOnLargeDevice;
		}

		static bool n_IsNavigationListAsSheetOnLargeDevice (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the managed property on the peer found for native__this and returns it as the
			// JNI boolean.
			return __this.IsNavigationListAsSheetOnLargeDevice;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isNavigationListAsSheetOnLargeDevice' and count(parameter)=0]"
		public virtual unsafe bool IsNavigationListAsSheetOnLargeDevice {
			[Register ("isNavigationListAsSheetOnLargeDevice", "()Z", "GetIsNavigationListAsSheetOnLargeDeviceHandler")]
			get {
				const string __id = "isNavigationListAsSheetOnLargeDevice.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isPageStackEnabled overrides.
		/// </summary>
		static Delegate? cb_isPageStackEnabled;
#pragma warning disable 0169
		static Delegate GetIsPageStackEnabledHandler ()
		{
			if (cb_isPageStackEnabled == null)
				cb_isPageStackEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPageStackEnabled);
			return cb_isPageStackEnabled;
		}

		static bool n_IsPageStackEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed answer for the page stack flag.
			return __this.IsPageStackEnabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isPageStackEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsPageStackEnabled {
			[Register ("isPageStackEnabled", "()Z", "GetIsPageStackEnabledHandler")]
			get {
				const string __id = "isPageStackEnabled.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isPermanentToolbars overrides.
		/// </summary>
		static Delegate? cb_isPermanentToolbars;
#pragma warning disable 0169
		static Delegate GetIsPermanentToolbarsHandler ()
		{
			if (cb_isPermanentToolbars == null)
				cb_isPermanentToolbars = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPermanentToolbars);
			return cb_isPermanentToolbars;
		}

		static bool n_IsPermanentToolbars (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the managed property; no conversion is needed for a bool.
			return __this.IsPermanentToolbars;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isPermanentToolbars' and count(parameter)=0]"
		public virtual unsafe bool IsPermanentToolbars {
			[Register ("isPermanentToolbars", "()Z", "GetIsPermanentToolbarsHandler")]
			get {
				const string __id = "isPermanentToolbars.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isRememberLastToolbar overrides.
		/// </summary>
		static Delegate? cb_isRememberLastToolbar;
#pragma warning disable 0169
		static Delegate GetIsRememberLastToolbarHandler ()
		{
			if (cb_isRememberLastToolbar == null)
				cb_isRememberLastToolbar = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRememberLastToolbar);
			return cb_isRememberLastToolbar;
		}

		static bool n_IsRememberLastToolbar (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed property's value to the Java caller.
			return __this.IsRememberLastToolbar;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isRememberLastToolbar' and count(parameter)=0]"
		public virtual unsafe bool IsRememberLastToolbar {
			[Register ("isRememberLastToolbar", "()Z", "GetIsRememberLastToolbarHandler")]
			get {
				const string __id = "isRememberLastToolbar.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isRememberLastUsedTool overrides.
		/// </summary>
		static Delegate? cb_isRememberLastUsedTool;
#pragma warning disable 0169
		static Delegate GetIsRememberLastUsedToolHandler ()
		{
			if (cb_isRememberLastUsedTool == null)
				cb_isRememberLastUsedTool = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRememberLastUsedTool);
			return cb_isRememberLastUsedTool;
		}

		static bool n_IsRememberLastUsedTool (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Hands the managed flag back to Java unchanged.
			return __this.IsRememberLastUsedTool;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isRememberLastUsedTool' and count(parameter)=0]"
		public virtual unsafe bool IsRememberLastUsedTool {
			[Register ("isRememberLastUsedTool", "()Z", "GetIsRememberLastUsedToolHandler")]
			get {
				const string __id = "isRememberLastUsedTool.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isRestrictDownloadUsage overrides.
		/// </summary>
		static Delegate? cb_isRestrictDownloadUsage;
#pragma warning disable 0169
		static Delegate GetIsRestrictDownloadUsageHandler ()
		{
			if (cb_isRestrictDownloadUsage == null)
				cb_isRestrictDownloadUsage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRestrictDownloadUsage);
			return cb_isRestrictDownloadUsage;
		}

		static bool n_IsRestrictDownloadUsage (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed answer, which may come from an override.
			return __this.IsRestrictDownloadUsage;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isRestrictDownloadUsage' and count(parameter)=0]"
		public virtual unsafe bool IsRestrictDownloadUsage {
			[Register ("isRestrictDownloadUsage", "()Z", "GetIsRestrictDownloadUsageHandler")]
			get {
				const string __id = "isRestrictDownloadUsage.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isRightToLeftModeEnabled overrides.
		/// </summary>
		static Delegate? cb_isRightToLeftModeEnabled;
#pragma warning disable 0169
		static Delegate GetIsRightToLeftModeEnabledHandler ()
		{
			if (cb_isRightToLeftModeEnabled == null)
				cb_isRightToLeftModeEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRightToLeftModeEnabled);
			return cb_isRightToLeftModeEnabled;
		}

		static bool n_IsRightToLeftModeEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Bridges Java to the managed right-to-left property.
			return __this.IsRightToLeftModeEnabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isRightToLeftModeEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsRightToLeftModeEnabled {
			[Register ("isRightToLeftModeEnabled", "()Z", "GetIsRightToLeftModeEnabledHandler")]
			get {
				const string __id = "isRightToLeftModeEnabled.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isShowAnnotationToolbarOption overrides.
		/// </summary>
		static Delegate? cb_isShowAnnotationToolbarOption;
#pragma warning disable 0169
		static Delegate GetIsShowAnnotationToolbarOptionHandler ()
		{
			if (cb_isShowAnnotationToolbarOption == null)
				cb_isShowAnnotationToolbarOption = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowAnnotationToolbarOption);
			return cb_isShowAnnotationToolbarOption;
		}

		static bool n_IsShowAnnotationToolbarOption (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed property value for the annotation toolbar option.
			return __this.IsShowAnnotationToolbarOption;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isShowAnnotationToolbarOption' and count(parameter)=0]"
		public virtual unsafe bool IsShowAnnotationToolbarOption {
			[Register ("isShowAnnotationToolbarOption", "()Z", "GetIsShowAnnotationToolbarOptionHandler")]
			get {
				const string __id = "isShowAnnotationToolbarOption.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isShowAnnotationsList overrides.
		/// </summary>
		static Delegate? cb_isShowAnnotationsList;
#pragma warning disable 0169
		static Delegate GetIsShowAnnotationsListHandler ()
		{
			if (cb_isShowAnnotationsList == null)
				cb_isShowAnnotationsList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowAnnotationsList);
			return cb_isShowAnnotationsList;
		}

		static bool n_IsShowAnnotationsList (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsShowAnnotationsList;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isShowAnnotationsList' and count(parameter)=0]"
		public virtual unsafe bool IsShowAnnotationsList {
			[Register ("isShowAnnotationsList", "()Z", "GetIsShowAnnotationsListHandler")]
			get {
				const string __id = "isShowAnnotationsList.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isShowAppBar overrides.
		/// </summary>
		static Delegate? cb_isShowAppBar;
#pragma warning disable 0169
		static Delegate GetIsShowAppBarHandler ()
		{
			if (cb_isShowAppBar == null)
				cb_isShowAppBar = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowAppBar);
			return cb_isShowAppBar;
		}

		static bool n_IsShowAppBar (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsShowAppBar;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isShowAppBar' and count(parameter)=0]"
		public virtual unsafe bool IsShowAppBar {
			[Register ("isShowAppBar", "()Z", "GetIsShowAppBarHandler")]
			get {
				const string __id = "isShowAppBar.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isShowBookmarksView overrides.
		/// </summary>
		static Delegate? cb_isShowBookmarksView;
#pragma warning disable 0169
		static Delegate GetIsShowBookmarksViewHandler ()
		{
			if (cb_isShowBookmarksView == null)
				cb_isShowBookmarksView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowBookmarksView);
			return cb_isShowBookmarksView;
		}

		static bool n_IsShowBookmarksView (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsShowBookmarksView;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isShowBookmarksView' and count(parameter)=0]"
		public virtual unsafe bool IsShowBookmarksView {
			[Register ("isShowBookmarksView", "()Z", "GetIsShowBookmarksViewHandler")]
			get {
				const string __id = "isShowBookmarksView.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isShowBottomNavBar overrides.
		/// </summary>
		static Delegate? cb_isShowBottomNavBar;
#pragma warning disable 0169
		static Delegate GetIsShowBottomNavBarHandler ()
		{
			if (cb_isShowBottomNavBar == null)
				cb_isShowBottomNavBar = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowBottomNavBar);
			return cb_isShowBottomNavBar;
		}

		static bool n_IsShowBottomNavBar (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsShowBottomNavBar;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isShowBottomNavBar' and count(parameter)=0]"
		public virtual unsafe bool IsShowBottomNavBar {
			[Register ("isShowBottomNavBar", "()Z", "GetIsShowBottomNavBarHandler")]
			get {
				const string __id = "isShowBottomNavBar.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for isShowBottomToolbar overrides, filled on first use by the handler
		/// below.
		/// </summary>
		static Delegate? cb_isShowBottomToolbar;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate the runtime binds to Java's isShowBottomToolbar when a managed
		/// subclass overrides it.
		/// </summary>
		static Delegate GetIsShowBottomToolbarHandler ()
		{
			// Creates the delegate only while the slot is empty, using the boolean-returning
			// delegate shape used by the other is-getters.
			if (cb_isShowBottomToolbar == null)
				cb_isShowBottomToolbar = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowBottomToolbar);
			// Returns the cached delegate, so every request after the first gets the same
			// instance.
			return cb_isShowBottomToolbar;
		}
#pragma warning restore 0169
	}
}
