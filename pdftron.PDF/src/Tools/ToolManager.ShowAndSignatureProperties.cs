/*
 * Exposes a group of ToolManager settings to .NET as properties, and each property forwards its
 * get or set across JNI to the Java method named in its Register attribute. Each static
 * handler-getter lazily builds a delegate for its n_ method and caches it in a cb_ field, and Java
 * calls that delegate when it dispatches one of these methods into managed code. The n_ method
 * finds the managed ToolManager for the incoming handle and reads or writes the matching .NET
 * property. Most settings are booleans, one is an int in dp, two carry Java object references, and
 * the theme is only read back as an int.
 */
using System;
using Android.Runtime;
using Java.Interop;

#nullable restore

namespace pdftron.PDF.Tools {
	/// <summary>
	/// Manages tools for processing PDF events.    {@link PDFViewCtrl } must be configured to use a {@link ToolManager } as its tool handler: <br/>    
	/// <code>
	/// ToolManager toolManager = new ToolManager(mPDFViewCtrl);   
	///  mPDFViewCtrl.setToolManager(toolManager);
	/// </code>
	/// </summary>
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate that lets Java reach n_SetShowAuthorDialog_Z. The setter's Register
		/// attribute names this method, and that name is what ties setShowAuthorDialog(Z)V to it.
		/// On the first call it wraps the n_ method with JNINativeWrapper.CreateDelegate and stores
		/// the result in cb_setShowAuthorDialog_Z. Later calls find the field already set and
		/// return the same delegate without building another.
		/// </summary>
		static Delegate GetSetShowAuthorDialog_ZHandler ()
		{
			// A null field means no delegate has been built yet for this Java method.
			if (cb_setShowAuthorDialog_Z is null)
				cb_setShowAuthorDialog_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetShowAuthorDialog_Z);
			return cb_setShowAuthorDialog_Z;
		}

		/// <summary>
		/// Entry point Java calls with its JNI environment pointer, the handle of the Java
		/// ToolManager and the boolean argument. It does no work of its own: it maps the handle to
		/// the managed peer and assigns ShowAuthorDialog, so a .NET override of the setter runs for
		/// a call that started in Java.
		/// </summary>
		static void n_SetShowAuthorDialog_Z (IntPtr jnienv, IntPtr native__this, bool show)
		{
			// DoNotTransfer leaves the JNI reference owned by the Java caller, so the peer lookup
			// must not delete it. The ! only silences the nullable warning; it performs no check
			// that a peer was found.
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The value is assigned through the virtual property rather than a direct Java call,
			// which is what lets a subclass override see it. If the setter is not overridden, it
			// sends the value back out to Java's setShowAuthorDialog.
			__this.ShowAuthorDialog = show;
		}
#pragma warning restore 0169

		/// <summary>
		/// Gets or sets the show author dialog.
		/// </summary>
		/// <value>The show author dialog.</value>
		/// <java-name>
		/// setShowAuthorDialog
		/// </java-name>
		public virtual unsafe bool ShowAuthorDialog {
			// Binds the getter to Java isShowAuthorDialog with JNI signature ()Z, meaning no
			// arguments and a boolean result. It also names the handler-getter that connects a
			// Java-side call to managed code.
			[global::Android.Runtime.Register ("isShowAuthorDialog", "()Z", "GetIsShowAuthorDialogHandler")]
			get {
				// The id joins the exact Java method name and its JNI signature with a dot, and
				// _members uses it to look up the Java method. Renaming the .NET property leaves
				// it untouched, but a typo here makes the lookup fail at run time.
				const string __id = "isShowAuthorDialog.()Z";
				try {
					// The argument pointer is null because ()Z takes no arguments. The Java
					// boolean comes back as a .NET bool.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}

			// setShowAuthorDialog has signature (Z)V: one boolean in, nothing returned. Its
			// handler-getter is the first method in this file.
			[global::Android.Runtime.Register ("setShowAuthorDialog", "(Z)V", "GetSetShowAuthorDialog_ZHandler")]
			set {
				// The id must carry (Z)V exactly as Java declares it, or the method lookup finds
				// nothing.
				const string __id = "setShowAuthorDialog.(Z)V";
				try {
					// A single stack slot is enough for the one boolean argument. stackalloc
					// avoids a heap allocation and is the reason the property is marked unsafe.
					// The pointer is valid only until this setter returns, which covers the Java
					// call because it completes before returning.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// JniArgumentValue stores the bool in the slot in the form JNI expects for a
					// jboolean argument.
					__args [0] = new JniArgumentValue (value);
					// Calls the Java setter with the one prepared argument. Nothing is kept on the
					// .NET side, so the Java object holds the only copy of the setting.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for Java isShowRichContentOption. It builds the delegate for
		/// n_IsShowRichContentOption on first use and caches it in cb_isShowRichContentOption.
		/// </summary>
		static Delegate GetIsShowRichContentOptionHandler ()
		{
			if (cb_isShowRichContentOption is null)
				cb_isShowRichContentOption = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowRichContentOption);
			return cb_isShowRichContentOption;
		}

		/// <summary>
		/// Java calls this to read the setting through managed code. It returns the virtual
		/// property, so an override decides the boolean Java sees.
		/// </summary>
		static bool n_IsShowRichContentOption (IntPtr jnienv, IntPtr native__this)
		{
			// The handle stays owned by the caller (DoNotTransfer); the lookup only finds the
			// existing managed peer.
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ShowRichContentOption;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Same lazy cache as the other handler-getters, here for the boolean setter
		/// setShowRichContentOption.
		/// </summary>
		static Delegate GetSetShowRichContentOption_ZHandler ()
		{
			if (cb_setShowRichContentOption_Z is null)
				cb_setShowRichContentOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetShowRichContentOption_Z);
			return cb_setShowRichContentOption_Z;
		}

		/// <summary>
		/// Forwards Java's boolean into the ShowRichContentOption setter on the managed peer, which
		/// then calls the Java setter unless overridden.
		/// </summary>
		static void n_SetShowRichContentOption_Z (IntPtr jnienv, IntPtr native__this, bool showRichContentOption)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ShowRichContentOption = showRichContentOption;
		}
#pragma warning restore 0169

		/// <summary>
		/// Gets or sets the should show rich content option.
		/// </summary>
		/// <value>The show rich content option.</value>
		/// <java-name>
		/// setShowRichContentOption
		/// </java-name>
		public virtual unsafe bool ShowRichContentOption {
			// The getter uses the is prefix on the Java side; the id below must match it exactly.
			[global::Android.Runtime.Register ("isShowRichContentOption", "()Z", "GetIsShowRichContentOptionHandler")]
			get {
				const string __id = "isShowRichContentOption.()Z";
				try {
					// No arguments are passed, so null replaces the argument array.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setShowRichContentOption", "(Z)V", "GetSetShowRichContentOption_ZHandler")]
			set {
				const string __id = "setShowRichContentOption.(Z)V";
				try {
					// One stack slot for the single boolean, live only for the duration of the
					// call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// Forwards the new value to Java; the setter does no validation or caching of
					// its own.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for n_IsShowRotateHandle in cb_isShowRotateHandle on first request
		/// and returns the cached one afterwards.
		/// </summary>
		static Delegate GetIsShowRotateHandleHandler ()
		{
			if (cb_isShowRotateHandle is null)
				cb_isShowRotateHandle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowRotateHandle);
			return cb_isShowRotateHandle;
		}

		/// <summary>
		/// Reports ShowRotateHandle of the managed peer back to Java as a jboolean.
		/// </summary>
		static bool n_IsShowRotateHandle (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ShowRotateHandle;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for setShowRotateHandle(Z)V, resolved through the name given in the
		/// setter's Register attribute.
		/// </summary>
		static Delegate GetSetShowRotateHandle_ZHandler ()
		{
			if (cb_setShowRotateHandle_Z is null)
				cb_setShowRotateHandle_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetShowRotateHandle_Z);
			return cb_setShowRotateHandle_Z;
		}

		/// <summary>
		/// Assigns the boolean from Java to ShowRotateHandle on the peer found for native__this.
		/// </summary>
		static void n_SetShowRotateHandle_Z (IntPtr jnienv, IntPtr native__this, bool showRotateHandle)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ShowRotateHandle = showRotateHandle;
		}
#pragma warning restore 0169

		/// <summary>
		/// Gets or sets the should display rotate handle.
		/// </summary>
		/// <value>The show rotate handle.</value>
		/// <java-name>
		/// setShowRotateHandle
		/// </java-name>
		public virtual unsafe bool ShowRotateHandle {
			// Register pairs isShowRotateHandle ()Z with GetIsShowRotateHandleHandler.
			[global::Android.Runtime.Register ("isShowRotateHandle", "()Z", "GetIsShowRotateHandleHandler")]
			get {
				const string __id = "isShowRotateHandle.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setShowRotateHandle", "(Z)V", "GetSetShowRotateHandle_ZHandler")]
			set {
				const string __id = "setShowRotateHandle.(Z)V";
				try {
					// Same single-slot stack argument as the other boolean setters.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the delegate through which Java reads ShowSignatureFromImage
		/// from managed code.
		/// </summary>
		static Delegate GetIsShowSignatureFromImageHandler ()
		{
			if (cb_isShowSignatureFromImage is null)
				cb_isShowSignatureFromImage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowSignatureFromImage);
			return cb_isShowSignatureFromImage;
		}

		/// <summary>
		/// Returns the managed property value; any exception thrown there is handled by the
		/// JNINativeWrapper delegate, not by this method.
		/// </summary>
		static bool n_IsShowSignatureFromImage (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ShowSignatureFromImage;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for setShowSignatureFromImage; the cache field is filled on first use.
		/// </summary>
		static Delegate GetSetShowSignatureFromImage_ZHandler ()
		{
			if (cb_setShowSignatureFromImage_Z is null)
				cb_setShowSignatureFromImage_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetShowSignatureFromImage_Z);
			return cb_setShowSignatureFromImage_Z;
		}

		/// <summary>
		/// Hands Java's boolean to the ShowSignatureFromImage setter on the managed peer.
		/// </summary>
		static void n_SetShowSignatureFromImage_Z (IntPtr jnienv, IntPtr native__this, bool showSignatureFromImage)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ShowSignatureFromImage = showSignatureFromImage;
		}
#pragma warning restore 0169

		/// <summary>
		/// Gets or sets the should show insert signature from image.
		/// </summary>
		/// <value>The show signature from image.</value>
		/// <java-name>
		/// setShowSignatureFromImage
		/// </java-name>
		public virtual unsafe bool ShowSignatureFromImage {
			[global::Android.Runtime.Register ("isShowSignatureFromImage", "()Z", "GetIsShowSignatureFromImageHandler")]
			get {
				const string __id = "isShowSignatureFromImage.()Z";
				try {
					// Reads the current value from the Java object on every access; nothing is
					// cached in .NET.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setShowSignatureFromImage", "(Z)V", "GetSetShowSignatureFromImage_ZHandler")]
			set {
				const string __id = "setShowSignatureFromImage.(Z)V";
				try {
					// The stack buffer holds the single boolean argument for the call below.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_IsShowSignaturePresets once and returns the cached delegate
		/// after that.
		/// </summary>
		static Delegate GetIsShowSignaturePresetsHandler ()
		{
			if (cb_isShowSignaturePresets is null)
				cb_isShowSignaturePresets = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowSignaturePresets);
			return cb_isShowSignaturePresets;
		}

		/// <summary>
		/// Returns ShowSignaturePresets of the managed ToolManager peer to Java.
		/// </summary>
		static bool n_IsShowSignaturePresets (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ShowSignaturePresets;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for setShowSignaturePresets(Z)V.
		/// </summary>
		static Delegate GetSetShowSignaturePresets_ZHandler ()
		{
			if (cb_setShowSignaturePresets_Z is null)
				cb_setShowSignaturePresets_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetShowSignaturePresets_Z);
			return cb_setShowSignaturePresets_Z;
		}

		/// <summary>
		/// Writes Java's value into the ShowSignaturePresets property on the managed peer.
		/// </summary>
		static void n_SetShowSignaturePresets_Z (IntPtr jnienv, IntPtr native__this, bool showSignaturePresets)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ShowSignaturePresets = showSignaturePresets;
		}
#pragma warning restore 0169

		/// <summary>
		/// Gets or sets the should show signature presets.
		/// </summary>
		/// <value>The show signature presets.</value>
		/// <java-name>
		/// setShowSignaturePresets
		/// </java-name>
		public virtual unsafe bool ShowSignaturePresets {
			[global::Android.Runtime.Register ("isShowSignaturePresets", "()Z", "GetIsShowSignaturePresetsHandler")]
			get {
				const string __id = "isShowSignaturePresets.()Z";
				try {
					// InvokeVirtualBooleanMethod calls isShowSignaturePresets on the Java object
					// and returns its result.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setShowSignaturePresets", "(Z)V", "GetSetShowSignaturePresets_ZHandler")]
			set {
				const string __id = "setShowSignaturePresets.(Z)V";
				try {
					// One JniArgumentValue on the stack carries the boolean.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for n_IsShowUndoRedo so the JNI registration reuses one wrapper.
		/// </summary>
		static Delegate GetIsShowUndoRedoHandler ()
		{
			if (cb_isShowUndoRedo is null)
				cb_isShowUndoRedo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShowUndoRedo);
			return cb_isShowUndoRedo;
		}

		/// <summary>
		/// Java reads ShowUndoRedo through this method; the result is the managed property value.
		/// </summary>
		static bool n_IsShowUndoRedo (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ShowUndoRedo;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for the undo/redo visibility setter.
		/// </summary>
		static Delegate GetSetShowUndoRedo_ZHandler ()
		{
			if (cb_setShowUndoRedo_Z is null)
				cb_setShowUndoRedo_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetShowUndoRedo_Z);
			return cb_setShowUndoRedo_Z;
		}

		/// <summary>
		/// Assigns the boolean from Java to ShowUndoRedo on the peer.
		/// </summary>
		static void n_SetShowUndoRedo_Z (IntPtr jnienv, IntPtr native__this, bool showUndoRedo)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ShowUndoRedo = showUndoRedo;
		}
#pragma warning restore 0169

		/// <summary>
		/// Gets or sets the should display undo and redo buttons.
		/// </summary>
		/// <value>The show undo redo.</value>
		/// <java-name>
		/// setShowUndoRedo
		/// </java-name>
		public virtual unsafe bool ShowUndoRedo {
			[global::Android.Runtime.Register ("isShowUndoRedo", "()Z", "GetIsShowUndoRedoHandler")]
			get {
				const string __id = "isShowUndoRedo.()Z";
				try {
					// Reads isShowUndoRedo from Java with no arguments.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setShowUndoRedo", "(Z)V", "GetSetShowUndoRedo_ZHandler")]
			set {
				const string __id = "setShowUndoRedo.(Z)V";
				try {
					// Single stack slot for the boolean passed to setShowUndoRedo.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for isSignSignatureFieldsWithStamps, cached in
		/// cb_isSignSignatureFieldsWithStamps.
		/// </summary>
		static Delegate GetIsSignSignatureFieldsWithStampsHandler ()
		{
			if (cb_isSignSignatureFieldsWithStamps is null)
				cb_isSignSignatureFieldsWithStamps = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSignSignatureFieldsWithStamps);
			return cb_isSignSignatureFieldsWithStamps;
		}

		/// <summary>
		/// Returns SignSignatureFieldsWithStamps from the managed peer to Java.
		/// </summary>
		static bool n_IsSignSignatureFieldsWithStamps (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SignSignatureFieldsWithStamps;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the delegate for the stamp-signing setter and keeps it in its cb_ field.
		/// </summary>
		static Delegate GetSetSignSignatureFieldsWithStamps_ZHandler ()
		{
			if (cb_setSignSignatureFieldsWithStamps_Z is null)
				cb_setSignSignatureFieldsWithStamps_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSignSignatureFieldsWithStamps_Z);
			return cb_setSignSignatureFieldsWithStamps_Z;
		}

		/// <summary>
		/// The Java argument is named useStamp; it is written to SignSignatureFieldsWithStamps
		/// unchanged.
		/// </summary>
		static void n_SetSignSignatureFieldsWithStamps_Z (IntPtr jnienv, IntPtr native__this, bool useStamp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SignSignatureFieldsWithStamps = useStamp;
		}
#pragma warning restore 0169

		/// <summary>
		/// Gets or sets whether to sign signature fields with stamps.
		/// </summary>
		/// <value>The sign signature fields with stamps.</value>
		/// <java-name>
		/// setSignSignatureFieldsWithStamps
		/// </java-name>
		public virtual unsafe bool SignSignatureFieldsWithStamps {
			// The Java getter and setter names differ only by their is and set prefixes; each is
			// registered separately.
			[global::Android.Runtime.Register ("isSignSignatureFieldsWithStamps", "()Z", "GetIsSignSignatureFieldsWithStampsHandler")]
			get {
				const string __id = "isSignSignatureFieldsWithStamps.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setSignSignatureFieldsWithStamps", "(Z)V", "GetSetSignSignatureFieldsWithStamps_ZHandler")]
			set {
				const string __id = "setSignSignatureFieldsWithStamps.(Z)V";
				try {
					// The boolean goes into one stack-allocated argument slot.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for isSnappingEnabledForMeasurementTools; the first call creates the
		/// delegate and later calls reuse it.
		/// </summary>
		static Delegate GetIsSnappingEnabledForMeasurementToolsHandler ()
		{
			if (cb_isSnappingEnabledForMeasurementTools is null)
				cb_isSnappingEnabledForMeasurementTools = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSnappingEnabledForMeasurementTools);
			return cb_isSnappingEnabledForMeasurementTools;
		}

		/// <summary>
		/// Returns the snapping flag from the managed property to Java.
		/// </summary>
		static bool n_IsSnappingEnabledForMeasurementTools (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SnappingEnabledForMeasurementTools;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for setSnappingEnabledForMeasurementTools(Z)V.
		/// </summary>
		static Delegate GetSetSnappingEnabledForMeasurementTools_ZHandler ()
		{
			if (cb_setSnappingEnabledForMeasurementTools_Z is null)
				cb_setSnappingEnabledForMeasurementTools_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSnappingEnabledForMeasurementTools_Z);
			return cb_setSnappingEnabledForMeasurementTools_Z;
		}

		/// <summary>
		/// Writes Java's enabled flag into SnappingEnabledForMeasurementTools on the peer.
		/// </summary>
		static void n_SetSnappingEnabledForMeasurementTools_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SnappingEnabledForMeasurementTools = enabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Whether snapping is enabled for measurement tools.
		/// </summary>
		/// <value>Whether snapping is enabled for measurement tools</value>
		/// <java-name>
		/// setSnappingEnabledForMeasurementTools
		/// </java-name>
		public virtual unsafe bool SnappingEnabledForMeasurementTools {
			[global::Android.Runtime.Register ("isSnappingEnabledForMeasurementTools", "()Z", "GetIsSnappingEnabledForMeasurementToolsHandler")]
			get {
				const string __id = "isSnappingEnabledForMeasurementTools.()Z";
				try {
					// Reads the snapping flag from the Java object on each access.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setSnappingEnabledForMeasurementTools", "(Z)V", "GetSetSnappingEnabledForMeasurementTools_ZHandler")]
			set {
				const string __id = "setSnappingEnabledForMeasurementTools.(Z)V";
				try {
					// A single stack slot carries the enabled flag to Java.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for n_GetStampDialogListener. Its delegate type returns a JNI handle
		/// rather than a primitive value.
		/// </summary>
		static Delegate GetGetStampDialogListenerHandler ()
		{
			if (cb_getStampDialogListener is null)
				cb_getStampDialogListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStampDialogListener);
			return cb_getStampDialogListener;
		}

		/// <summary>
		/// Returns the listener to Java as a JNI handle rather than a managed object.
		/// </summary>
		static IntPtr n_GetStampDialogListener (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java a new local reference to the listener's Java object,
			// which Java then owns. A null listener becomes a zero handle, which Java sees as
			// null.
			return JNIEnv.ToLocalJniHandle (__this.StampDialogListener);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for setStampDialogListener. Its long name encodes the Java parameter type
		/// so it stays distinct from other overloads.
		/// </summary>
		static Delegate GetSetStampDialogListener_Lcom_pdftron_pdf_tools_ToolManager_StampDialogListener_Handler ()
		{
			if (cb_setStampDialogListener_Lcom_pdftron_pdf_tools_ToolManager_StampDialogListener_ is null)
				cb_setStampDialogListener_Lcom_pdftron_pdf_tools_ToolManager_StampDialogListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetStampDialogListener_Lcom_pdftron_pdf_tools_ToolManager_StampDialogListener_);
			return cb_setStampDialogListener_Lcom_pdftron_pdf_tools_ToolManager_StampDialogListener_;
		}

		/// <summary>
		/// Java passes the listener as a raw handle. This method turns it into a managed interface
		/// reference before assigning the property.
		/// </summary>
		static void n_SetStampDialogListener_Lcom_pdftron_pdf_tools_ToolManager_StampDialogListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Uses the GetObject overload without jnienv. A null native_listener gives null, which
			// the ! does not prevent, so Java clearing its listener also clears the property here.
			var listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IStampDialogListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			__this.StampDialogListener = listener;
		}
#pragma warning restore 0169

		/// <summary>
		/// Set a listener that is called before opening a dialog for adding a stamp to a page.
		/// </summary>
		/// <value>The stamp dialog listener.</value>
		/// <java-name>
		/// setStampDialogListener
		/// </java-name>
		public virtual unsafe global::pdftron.PDF.Tools.ToolManager.IStampDialogListener? StampDialogListener {
			// The JNI signature names the nested Java type ToolManager$StampDialogListener as the
			// return type.
			[global::Android.Runtime.Register ("getStampDialogListener", "()Lcom/pdftron/pdf/tools/ToolManager$StampDialogListener;", "GetGetStampDialogListenerHandler")]
			get {
				const string __id = "getStampDialogListener.()Lcom/pdftron/pdf/tools/ToolManager$StampDialogListener;";
				try {
					// InvokeVirtualObjectMethod returns a JNI object reference, not a managed
					// object.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands ownership of that local reference to GetObject, which
					// releases it, so the getter leaks no local refs. If Java returns null, the
					// result is null. Otherwise it is the registered managed peer or a new
					// wrapper.
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IStampDialogListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// The setter takes the listener object and returns nothing, matching
			// (L…StampDialogListener;)V.
			[global::Android.Runtime.Register ("setStampDialogListener", "(Lcom/pdftron/pdf/tools/ToolManager$StampDialogListener;)V", "GetSetStampDialogListener_Lcom_pdftron_pdf_tools_ToolManager_StampDialogListener_Handler")]
			set {
				const string __id = "setStampDialogListener.(Lcom/pdftron/pdf/tools/ToolManager$StampDialogListener;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent as IntPtr.Zero, so Java receives null. A non-null value
					// is cast to Java.Lang.Object to read its Handle, so an implementation that
					// does not derive from Java.Lang.Object throws InvalidCastException here.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// GC.KeepAlive keeps the listener reachable until the Java call has returned.
					// Without it, the collector could finalize the wrapper and release its handle
					// while Java is still using it.
					global::System.GC.KeepAlive (value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for getStickyNoteShowPopup. This Java getter uses the get prefix rather
		/// than is.
		/// </summary>
		static Delegate GetGetStickyNoteShowPopupHandler ()
		{
			if (cb_getStickyNoteShowPopup is null)
				cb_getStickyNoteShowPopup = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetStickyNoteShowPopup);
			return cb_getStickyNoteShowPopup;
		}

		/// <summary>
		/// Returns StickyNoteShowPopup from the managed peer to Java.
		/// </summary>
		static bool n_GetStickyNoteShowPopup (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.StickyNoteShowPopup;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for the sticky-note popup setter.
		/// </summary>
		static Delegate GetSetStickyNoteShowPopup_ZHandler ()
		{
			if (cb_setStickyNoteShowPopup_Z is null)
				cb_setStickyNoteShowPopup_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetStickyNoteShowPopup_Z);
			return cb_setStickyNoteShowPopup_Z;
		}

		/// <summary>
		/// Copies Java's show flag into StickyNoteShowPopup.
		/// </summary>
		static void n_SetStickyNoteShowPopup_Z (IntPtr jnienv, IntPtr native__this, bool show)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StickyNoteShowPopup = show;
		}
#pragma warning restore 0169

		/// <summary>
		/// Gets or sets whether sticky notes will automatically show popup when opened.
		/// </summary>
		/// <value>Whether sticky notes will automatically show popup when opened</value>
		/// <java-name>
		/// setStickyNoteShowPopup
		/// </java-name>
		public virtual unsafe bool StickyNoteShowPopup {
			[global::Android.Runtime.Register ("getStickyNoteShowPopup", "()Z", "GetGetStickyNoteShowPopupHandler")]
			get {
				// The id keeps the Java spelling getStickyNoteShowPopup. Writing
				// isStickyNoteShowPopup here would not find the method.
				const string __id = "getStickyNoteShowPopup.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setStickyNoteShowPopup", "(Z)V", "GetSetStickyNoteShowPopup_ZHandler")]
			set {
				const string __id = "setStickyNoteShowPopup.(Z)V";
				try {
					// One stack slot carries the boolean.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for isStylusAsPen, cached after its first use.
		/// </summary>
		static Delegate GetIsStylusAsPenHandler ()
		{
			if (cb_isStylusAsPen is null)
				cb_isStylusAsPen = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsStylusAsPen);
			return cb_isStylusAsPen;
		}

		/// <summary>
		/// Returns the StylusAsPen flag of the managed peer to Java.
		/// </summary>
		static bool n_IsStylusAsPen (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.StylusAsPen;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for setStylusAsPen(Z)V.
		/// </summary>
		static Delegate GetSetStylusAsPen_ZHandler ()
		{
			if (cb_setStylusAsPen_Z is null)
				cb_setStylusAsPen_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetStylusAsPen_Z);
			return cb_setStylusAsPen_Z;
		}

		/// <summary>
		/// Writes Java's stylusAsPen argument to the StylusAsPen property.
		/// </summary>
		static void n_SetStylusAsPen_Z (IntPtr jnienv, IntPtr native__this, bool stylusAsPen)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StylusAsPen = stylusAsPen;
		}
#pragma warning restore 0169

		/// <summary>
		/// Whether stylus events will be recognized as pen events.
		/// </summary>
		/// <value>Whether stylus events will be recognized as pen events.</value>
		/// <java-name>
		/// setStylusAsPen
		/// </java-name>
		public virtual unsafe bool StylusAsPen {
			[global::Android.Runtime.Register ("isStylusAsPen", "()Z", "GetIsStylusAsPenHandler")]
			get {
				const string __id = "isStylusAsPen.()Z";
				try {
					// Reads the flag from Java each time; no managed field backs it.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setStylusAsPen", "(Z)V", "GetSetStylusAsPen_ZHandler")]
			set {
				const string __id = "setStylusAsPen.(Z)V";
				try {
					// The single boolean argument sits in a stack slot for the call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for n_GetTTS. The TextToSpeech object crosses JNI as a handle.
		/// </summary>
		static Delegate GetGetTTSHandler ()
		{
			if (cb_getTTS is null)
				cb_getTTS = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTTS);
			return cb_getTTS;
		}

		/// <summary>
		/// Returns the managed TTS value to Java as a new local reference, or a zero handle when it
		/// is null.
		/// </summary>
		static IntPtr n_GetTTS (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.TTS);
		}
#pragma warning restore 0169

		/// <summary>
		/// Gets the TTS speech object, this is may be null if {@link ToolManager#stopTTS() stopTTS()} was called.
		/// </summary>
		/// <value>The TTS object.</value>
		/// <java-name>
		/// getTTS
		/// </java-name>
		public virtual unsafe global::Android.Speech.Tts.TextToSpeech? TTS {
			// Only a getter is registered for getTTS, so TTS is read-only from .NET.
			[global::Android.Runtime.Register ("getTTS", "()Landroid/speech/tts/TextToSpeech;", "GetGetTTSHandler")]
			get {
				const string __id = "getTTS.()Landroid/speech/tts/TextToSpeech;";
				try {
					// Returns a JNI reference to the Java TextToSpeech object, which may be null.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets the wrapper take and free the local reference; a null
					// reference yields null.
					return global::Java.Lang.Object.GetObject<global::Android.Speech.Tts.TextToSpeech> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for getTapToCreateShapeHalfWidth. Its delegate type returns an int.
		/// </summary>
		static Delegate GetGetTapToCreateShapeHalfWidthHandler ()
		{
			if (cb_getTapToCreateShapeHalfWidth is null)
				cb_getTapToCreateShapeHalfWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTapToCreateShapeHalfWidth);
			return cb_getTapToCreateShapeHalfWidth;
		}

		/// <summary>
		/// Returns the half-width in dp from the managed property to Java as a 32-bit int.
		/// </summary>
		static int n_GetTapToCreateShapeHalfWidth (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.TapToCreateShapeHalfWidth;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for the int setter setTapToCreateShapeHalfWidth(I)V.
		/// </summary>
		static Delegate GetSetTapToCreateShapeHalfWidth_IHandler ()
		{
			if (cb_setTapToCreateShapeHalfWidth_I is null)
				cb_setTapToCreateShapeHalfWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTapToCreateShapeHalfWidth_I);
			return cb_setTapToCreateShapeHalfWidth_I;
		}

		/// <summary>
		/// Passes halfWidthInDp through unchanged. Zero and negative values are not rejected here
		/// and reach the property as given.
		/// </summary>
		static void n_SetTapToCreateShapeHalfWidth_I (IntPtr jnienv, IntPtr native__this, int halfWidthInDp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.TapToCreateShapeHalfWidth = halfWidthInDp;
		}
#pragma warning restore 0169

		/// <summary>
		/// Gets or sets the half-width used when creating a small predefined shape through a tap event,
		/// in dp.
		/// <para>This corresponds to half the width of the shape.</para>
		/// </summary>
		/// <value>Tap to create shape half width.</value>
		/// <java-name>
		/// setTapToCreateShapeHalfWidth
		/// </java-name>
		public virtual unsafe int TapToCreateShapeHalfWidth {
			// Signature ()I: no arguments, a Java int result.
			[global::Android.Runtime.Register ("getTapToCreateShapeHalfWidth", "()I", "GetGetTapToCreateShapeHalfWidthHandler")]
			get {
				const string __id = "getTapToCreateShapeHalfWidth.()I";
				try {
					// Reads the half-width as stored on the Java side. For example, a stored 12
					// means the shape spans 24 dp across.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setTapToCreateShapeHalfWidth", "(I)V", "GetSetTapToCreateShapeHalfWidth_IHandler")]
			set {
				const string __id = "setTapToCreateShapeHalfWidth.(I)V";
				try {
					// The int travels in one stack slot. No conversion from dp to pixels happens
					// here.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// Calls the Java setter; range checks, if any, are left to the Java method.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for isTextMarkupAdobeHack, built once and then reused.
		/// </summary>
		static Delegate GetIsTextMarkupAdobeHackHandler ()
		{
			if (cb_isTextMarkupAdobeHack is null)
				cb_isTextMarkupAdobeHack = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsTextMarkupAdobeHack);
			return cb_isTextMarkupAdobeHack;
		}

		/// <summary>
		/// Returns the TextMarkupAdobeHack flag from the managed peer to Java.
		/// </summary>
		static bool n_IsTextMarkupAdobeHack (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.TextMarkupAdobeHack;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Handler-getter for the corresponding setter, setTextMarkupAdobeHack(Z)V.
		/// </summary>
		static Delegate GetSetTextMarkupAdobeHack_ZHandler ()
		{
			if (cb_setTextMarkupAdobeHack_Z is null)
				cb_setTextMarkupAdobeHack_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetTextMarkupAdobeHack_Z);
			return cb_setTextMarkupAdobeHack_Z;
		}

		/// <summary>
		/// Writes Java's enable argument into TextMarkupAdobeHack on the peer.
		/// </summary>
		static void n_SetTextMarkupAdobeHack_Z (IntPtr jnienv, IntPtr native__this, bool enable)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.TextMarkupAdobeHack = enable;
		}
#pragma warning restore 0169

		/// <summary>
		/// Whether the Adobe hack for text annotations should be applied
		/// </summary>
		/// <value>
		///   <c>true</c> if text markup adobe hack; otherwise, <c>false</c>.</value>
		/// <java-name>
		/// setTextMarkupAdobeHack
		/// </java-name>
		public virtual unsafe bool TextMarkupAdobeHack {
			[global::Android.Runtime.Register ("isTextMarkupAdobeHack", "()Z", "GetIsTextMarkupAdobeHackHandler")]
			get {
				const string __id = "isTextMarkupAdobeHack.()Z";
				try {
					// Reads the flag from the Java object with no arguments.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setTextMarkupAdobeHack", "(Z)V", "GetSetTextMarkupAdobeHack_ZHandler")]
			set {
				const string __id = "setTextMarkupAdobeHack.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The boolean is wrapped into the single stack argument slot.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that lets Java read Theme from managed code.
		/// </summary>
		static Delegate GetGetThemeHandler ()
		{
			if (cb_getTheme is null)
				cb_getTheme = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTheme);
			return cb_getTheme;
		}

		/// <summary>
		/// Returns the peer's Theme to Java as a plain int; no conversion happens on the way.
		/// </summary>
		static int n_GetTheme (IntPtr jnienv, IntPtr native__this)
		{
			// The peer lookup leaves ownership of native__this with the Java caller, as in every
			// other n_ method here.
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Theme;
		}
#pragma warning restore 0169

	}
}
