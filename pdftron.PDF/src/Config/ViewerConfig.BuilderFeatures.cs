/*
 * Exposes the Java ViewerConfig.Builder's setters and its build method to C#, with three members
 * for each Java method. The public virtual method packs its arguments into JNI values, calls the
 * Java method through _members by a "name.signature" id, and wraps the returned handle as a
 * managed object. The static n_ method is the reverse path: Java calls it through the delegate
 * that the matching Get…Handler creates on first use and caches in a cb_ field. Strings and arrays
 * are copied across the boundary, and arrays are copied back afterwards. Setters return a Builder,
 * so calls can be chained and end with Build.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Config {
	public partial class ViewerConfig : global::Java.Lang.Object, global::Android.OS.IParcelable {

		public partial class Builder : global::Java.Lang.Object {
			
			/// <summary>
			/// Java calls this when it invokes annotationsListEditingEnabled on an object that has
			/// a managed peer. It finds the peer with DoNotTransfer because the caller still owns
			/// native__this, and it goes through the virtual method so a managed override runs.
			/// ToLocalJniHandle turns the returned Builder into a new local reference that Java
			/// receives as the result.
			/// </summary>
			static IntPtr n_AnnotationsListEditingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool annotationsListEditingEnabled)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.AnnotationsListEditingEnabled (annotationsListEditingEnabled));
			}
			
			/// <summary>
			/// The Register attribute below names this method, and the runtime calls it to get the
			/// native callback. The delegate is built once and kept in
			/// cb_annotationsListEditingEnabled_Z, so later calls reuse it. The cast to
			/// _JniMarshal_PPZ_L fixes the delegate's shape to match
			/// n_AnnotationsListEditingEnabled_Z: JNI environment, object handle and boolean in, a
			/// handle out.
			/// </summary>
			static Delegate GetAnnotationsListEditingEnabled_ZHandler ()
			{
				if (cb_annotationsListEditingEnabled_Z == null)
					cb_annotationsListEditingEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_AnnotationsListEditingEnabled_Z);
				return cb_annotationsListEditingEnabled_Z;
			}

			/// <summary>
			/// Binds this method to the Java method name and JNI signature. "(Z)" means one boolean
			/// parameter, and the return type is a ViewerConfig$Builder reference. The third
			/// argument is the handler getter above.
			/// </summary>
			[global::Android.Runtime.Register ("annotationsListEditingEnabled", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetAnnotationsListEditingEnabled_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder AnnotationsListEditingEnabled (bool annotationsListEditingEnabled)
			{
				// _members uses this "name.signature" string to look up the Java method, so it
				// must match the signature in the Register attribute exactly.
				const string __id = "annotationsListEditingEnabled.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// A one-slot argument buffer on the stack. It needs no heap allocation, and the
				// pointer is valid only while this method runs.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (annotationsListEditingEnabled);
				// Makes a virtual call on the Java object this wrapper stands for, which returns a
				// JNI object reference for the Builder.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets the wrapper take over the local reference, so nothing else
				// has to delete it. The "!" only silences the nullable warning; a zero handle from
				// Java would still give null here.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			
			/// <summary>
			/// Marked obsolete like AutoHideToolbarEnabled, which it calls. Using an obsolete
			/// member from one that is not itself obsolete would raise a warning.
			/// </summary>
			[global::System.Obsolete]
			static IntPtr n_AutoHideToolbarEnabled_Z (IntPtr jnienv, IntPtr native__this, bool shouldAutoHide)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.AutoHideToolbarEnabled (shouldAutoHide));
			}
			
			[global::System.Obsolete]
			static Delegate? GetAutoHideToolbarEnabled_ZHandler ()
			{
				if (cb_autoHideToolbarEnabled_Z == null)
					cb_autoHideToolbarEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_AutoHideToolbarEnabled_Z);
				return cb_autoHideToolbarEnabled_Z;
			}

			/// <summary>
			/// Callers of this setter get an obsolete warning with the message "deprecated". It
			/// still forwards the boolean to Java like the other setters do.
			/// </summary>
			[global::System.Obsolete ("deprecated")]
			[global::Android.Runtime.Register ("autoHideToolbarEnabled", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetAutoHideToolbarEnabled_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder AutoHideToolbarEnabled (bool shouldAutoHide)
			{
				const string __id = "autoHideToolbarEnabled.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (shouldAutoHide);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			
			/// <summary>
			/// The second argument is a Java object handle. GetObject finds or creates its managed
			/// peer, and a zero handle gives null, which reaches BottomBarBuilder unchanged.
			/// </summary>
			static IntPtr n_BottomBarBuilder_Lcom_pdftron_pdf_widget_bottombar_builder_BottomBarBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_builderToSet)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::pdftron.PDF.Widget.Bottombar.Builder.BottomBarBuilder? builderToSet = global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Bottombar.Builder.BottomBarBuilder> (native_builderToSet, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.BottomBarBuilder (builderToSet));
			}
			
			/// <summary>
			/// Same lazy caching as the other handlers. _JniMarshal_PPL_L takes an object handle
			/// where the boolean setters take a bool.
			/// </summary>
			static Delegate GetBottomBarBuilder_Lcom_pdftron_pdf_widget_bottombar_builder_BottomBarBuilder_Handler ()
			{
				if (cb_bottomBarBuilder_Lcom_pdftron_pdf_widget_bottombar_builder_BottomBarBuilder_ == null)
					cb_bottomBarBuilder_Lcom_pdftron_pdf_widget_bottombar_builder_BottomBarBuilder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_BottomBarBuilder_Lcom_pdftron_pdf_widget_bottombar_builder_BottomBarBuilder_);
				return cb_bottomBarBuilder_Lcom_pdftron_pdf_widget_bottombar_builder_BottomBarBuilder_;
			}

			/// <summary>
			/// The JNI signature takes a BottomBarBuilder object and returns the Builder.
			/// </summary>
			[global::Android.Runtime.Register ("bottomBarBuilder", "(Lcom/pdftron/pdf/widget/bottombar/builder/BottomBarBuilder;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetBottomBarBuilder_Lcom_pdftron_pdf_widget_bottombar_builder_BottomBarBuilder_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder BottomBarBuilder (global::pdftron.PDF.Widget.Bottombar.Builder.BottomBarBuilder? builderToSet)
			{
				try {
					const string __id = "bottomBarBuilder.(Lcom/pdftron/pdf/widget/bottombar/builder/BottomBarBuilder;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null builderToSet is sent as a zero handle, so Java receives null.
					// Otherwise the peer's existing handle is passed, and no new reference is
					// made.
					__args [0] = new JniArgumentValue ((builderToSet == null) ? IntPtr.Zero : ((global::Java.Lang.Object)builderToSet).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Keeps builderToSet reachable until the JNI call has returned. Without it the
					// peer could be collected while Java is still using its handle.
					GC.KeepAlive (builderToSet);
				}
			}
			
			/// <summary>
			/// A callback with no extra arguments; the delegate type _JniMarshal_PP_L takes only
			/// the environment and object handles.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Build ());
			}
			
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Ends the chain. The signature has no parameters and returns a ViewerConfig rather
			/// than a Builder.
			/// </summary>
			[global::Android.Runtime.Register ("build", "()Lcom/pdftron/pdf/config/ViewerConfig;", "GetBuildHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig Build ()
			{
				const string __id = "build.()Lcom/pdftron/pdf/config/ViewerConfig;";
				// Passes null for the argument pointer because the method takes no parameters.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned reference is wrapped as a ViewerConfig under the same ownership
				// rule as the setters' Builder results.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			
			static IntPtr n_ConversionCachePath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_convertedPath)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetString copies the Java string into a managed string; a zero handle gives
				// null. DoNotTransfer leaves the caller's reference alone.
				string? convertedPath = global::Android.Runtime.JNIEnv.GetString (native_convertedPath, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ConversionCachePath (convertedPath));
			}
			
			static Delegate GetConversionCachePath_Ljava_lang_String_Handler ()
			{
				if (cb_conversionCachePath_Ljava_lang_String_ == null)
					cb_conversionCachePath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ConversionCachePath_Ljava_lang_String_);
				return cb_conversionCachePath_Ljava_lang_String_;
			}

			[global::Android.Runtime.Register ("conversionCachePath", "(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetConversionCachePath_Ljava_lang_String_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ConversionCachePath (string? convertedPath)
			{
				// NewString creates a Java string as a local reference that this method owns; a
				// null convertedPath gives a zero handle, which Java receives as null.
				IntPtr native_convertedPath = global::Android.Runtime.JNIEnv.NewString (convertedPath);
				try {
					const string __id = "conversionCachePath.(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_convertedPath);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Deletes that local reference even when the call throws. Local reference
					// slots are limited, so repeated calls without this could fill the table.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_convertedPath);
				}
			}
			
			static IntPtr n_ConversionOptions_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conversionOptions)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Same string conversion as the cache-path callback. A null or zero handle becomes
				// a null conversionOptions.
				string? conversionOptions = global::Android.Runtime.JNIEnv.GetString (native_conversionOptions, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ConversionOptions (conversionOptions));
			}
			
			static Delegate GetConversionOptions_Ljava_lang_String_Handler ()
			{
				if (cb_conversionOptions_Ljava_lang_String_ == null)
					cb_conversionOptions_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ConversionOptions_Ljava_lang_String_);
				return cb_conversionOptions_Ljava_lang_String_;
			}

			[global::Android.Runtime.Register ("conversionOptions", "(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetConversionOptions_Ljava_lang_String_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ConversionOptions (string? conversionOptions)
			{
				// Same ownership as in ConversionCachePath: the string is created here and deleted
				// in finally.
				IntPtr native_conversionOptions = global::Android.Runtime.JNIEnv.NewString (conversionOptions);
				try {
					const string __id = "conversionOptions.(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_conversionOptions);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_conversionOptions);
				}
			}
			
			/// <summary>
			/// A boolean setter callback. It differs from the annotations-list one only in the Java
			/// method it serves.
			/// </summary>
			static IntPtr n_DocumentEditingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool documentEditingEnabled)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.DocumentEditingEnabled (documentEditingEnabled));
			}
			
			static Delegate GetDocumentEditingEnabled_ZHandler ()
			{
				if (cb_documentEditingEnabled_Z == null)
					cb_documentEditingEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_DocumentEditingEnabled_Z);
				return cb_documentEditingEnabled_Z;
			}

			/// <summary>
			/// Follows the same boolean-setter pattern, with the signature "(Z)" returning the
			/// Builder.
			/// </summary>
			[global::Android.Runtime.Register ("documentEditingEnabled", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetDocumentEditingEnabled_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder DocumentEditingEnabled (bool documentEditingEnabled)
			{
				const string __id = "documentEditingEnabled.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (documentEditingEnabled);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			
			static IntPtr n_FullscreenModeEnabled_Z (IntPtr jnienv, IntPtr native__this, bool fullscreenModeEnabled)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.FullscreenModeEnabled (fullscreenModeEnabled));
			}
			
			static Delegate GetFullscreenModeEnabled_ZHandler ()
			{
				if (cb_fullscreenModeEnabled_Z == null)
					cb_fullscreenModeEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_FullscreenModeEnabled_Z);
				return cb_fullscreenModeEnabled_Z;
			}

			/// <summary>
			/// Another boolean setter; the value is passed to Java as is.
			/// </summary>
			[global::Android.Runtime.Register ("fullscreenModeEnabled", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetFullscreenModeEnabled_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder FullscreenModeEnabled (bool fullscreenModeEnabled)
			{
				const string __id = "fullscreenModeEnabled.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (fullscreenModeEnabled);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			
			/// <summary>
			/// GetArray copies the Java array into a new managed FilterModes array, and a zero
			/// handle gives null. After the managed method runs, CopyArray writes the elements back
			/// into the Java array. This way, any change an override makes to the array is seen by
			/// the Java caller.
			/// </summary>
			static IntPtr n_HideThumbnailFilterModes_arrayLcom_pdftron_pdf_controls_ThumbnailsViewFragment_FilterModes_ (IntPtr jnienv, IntPtr native__this, IntPtr native_modes)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::pdftron.PDF.Controls.ThumbnailsViewFragment.FilterModes[]? modes = (global::pdftron.PDF.Controls.ThumbnailsViewFragment.FilterModes[]?) global::Android.Runtime.JNIEnv.GetArray (native_modes, JniHandleOwnership.DoNotTransfer, typeof (global::pdftron.PDF.Controls.ThumbnailsViewFragment.FilterModes));
				IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.HideThumbnailFilterModes (modes));
				// The copy-back runs only when an array was received; with null there is nothing
				// to write.
				if (modes != null) global::Android.Runtime.JNIEnv.CopyArray (modes, native_modes);
				return __ret;
			}
			
			static Delegate GetHideThumbnailFilterModes_arrayLcom_pdftron_pdf_controls_ThumbnailsViewFragment_FilterModes_Handler ()
			{
				if (cb_hideThumbnailFilterModes_arrayLcom_pdftron_pdf_controls_ThumbnailsViewFragment_FilterModes_ == null)
					cb_hideThumbnailFilterModes_arrayLcom_pdftron_pdf_controls_ThumbnailsViewFragment_FilterModes_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_HideThumbnailFilterModes_arrayLcom_pdftron_pdf_controls_ThumbnailsViewFragment_FilterModes_);
				return cb_hideThumbnailFilterModes_arrayLcom_pdftron_pdf_controls_ThumbnailsViewFragment_FilterModes_;
			}

			/// <summary>
			/// The leading "[" in the signature marks an array of FilterModes objects.
			/// </summary>
			[global::Android.Runtime.Register ("hideThumbnailFilterModes", "([Lcom/pdftron/pdf/controls/ThumbnailsViewFragment$FilterModes;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetHideThumbnailFilterModes_arrayLcom_pdftron_pdf_controls_ThumbnailsViewFragment_FilterModes_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder HideThumbnailFilterModes (global::pdftron.PDF.Controls.ThumbnailsViewFragment.FilterModes[]? modes)
			{
				// NewArray builds a Java array holding the managed elements as a local reference;
				// a null modes gives a zero handle.
				IntPtr native_modes = global::Android.Runtime.JNIEnv.NewArray (modes);
				try {
					const string __id = "hideThumbnailFilterModes.([Lcom/pdftron/pdf/controls/ThumbnailsViewFragment$FilterModes;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_modes);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Copy-back and cleanup run only for a non-null array, because a null input
					// made no Java array and so left no reference to delete.
					if (modes != null) {
						// Copies the Java array's elements back into the caller's array, so if the
						// Java side replaced any element, modes shows it after the call. The copy
						// must come before DeleteLocalRef because the handle is invalid
						// afterwards.
						global::Android.Runtime.JNIEnv.CopyArray (native_modes, modes);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_modes);
					}
					// Keeps the managed array, and through it its element peers, reachable until
					// the JNI work is finished.
					GC.KeepAlive (modes);
				}
			}
			
			static IntPtr n_HideToolbars_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_toolbarsToHide)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Converts the Java String[] into a managed string[] element by element; a zero
				// handle gives null.
				string[]? toolbarsToHide = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_toolbarsToHide, JniHandleOwnership.DoNotTransfer, typeof (string));
				IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.HideToolbars (toolbarsToHide));
				// Writes the strings back into the Java array after HideToolbars returns, as the
				// other array callbacks do.
				if (toolbarsToHide != null) global::Android.Runtime.JNIEnv.CopyArray (toolbarsToHide, native_toolbarsToHide);
				return __ret;
			}
			
			static Delegate GetHideToolbars_arrayLjava_lang_String_Handler ()
			{
				if (cb_hideToolbars_arrayLjava_lang_String_ == null)
					cb_hideToolbars_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_HideToolbars_arrayLjava_lang_String_);
				return cb_hideToolbars_arrayLjava_lang_String_;
			}

			[global::Android.Runtime.Register ("hideToolbars", "([Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetHideToolbars_arrayLjava_lang_String_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder HideToolbars (string[]? toolbarsToHide)
			{
				// Creates a Java String[] copy of toolbarsToHide. An empty managed array gives an
				// empty Java array, and null gives a zero handle.
				IntPtr native_toolbarsToHide = global::Android.Runtime.JNIEnv.NewArray (toolbarsToHide);
				try {
					const string __id = "hideToolbars.([Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_toolbarsToHide);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					if (toolbarsToHide != null) {
						// Copies the Java array's contents back into toolbarsToHide before the
						// local reference is released.
						global::Android.Runtime.JNIEnv.CopyArray (native_toolbarsToHide, toolbarsToHide);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_toolbarsToHide);
					}
					GC.KeepAlive (toolbarsToHide);
				}
			}
			
			static IntPtr n_HideViewModeItems_arrayLcom_pdftron_pdf_dialog_ViewModePickerDialogFragment_ViewModePickerItems_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ids)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Copies the Java array of ViewModePickerItems into managed wrappers. The same
				// copy-in and copy-back rules apply here as for the other array setters.
				global::pdftron.PDF.Dialog.ViewModePickerDialogFragment.ViewModePickerItems[]? ids = (global::pdftron.PDF.Dialog.ViewModePickerDialogFragment.ViewModePickerItems[]?) global::Android.Runtime.JNIEnv.GetArray (native_ids, JniHandleOwnership.DoNotTransfer, typeof (global::pdftron.PDF.Dialog.ViewModePickerDialogFragment.ViewModePickerItems));
				IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.HideViewModeItems (ids));
				if (ids != null) global::Android.Runtime.JNIEnv.CopyArray (ids, native_ids);
				return __ret;
			}
			
			static Delegate GetHideViewModeItems_arrayLcom_pdftron_pdf_dialog_ViewModePickerDialogFragment_ViewModePickerItems_Handler ()
			{
				if (cb_hideViewModeItems_arrayLcom_pdftron_pdf_dialog_ViewModePickerDialogFragment_ViewModePickerItems_ == null)
					cb_hideViewModeItems_arrayLcom_pdftron_pdf_dialog_ViewModePickerDialogFragment_ViewModePickerItems_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_HideViewModeItems_arrayLcom_pdftron_pdf_dialog_ViewModePickerDialogFragment_ViewModePickerItems_);
				return cb_hideViewModeItems_arrayLcom_pdftron_pdf_dialog_ViewModePickerDialogFragment_ViewModePickerItems_;
			}

			[global::Android.Runtime.Register ("hideViewModeItems", "([Lcom/pdftron/pdf/dialog/ViewModePickerDialogFragment$ViewModePickerItems;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetHideViewModeItems_arrayLcom_pdftron_pdf_dialog_ViewModePickerDialogFragment_ViewModePickerItems_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder HideViewModeItems (global::pdftron.PDF.Dialog.ViewModePickerDialogFragment.ViewModePickerItems[]? ids)
			{
				// The ids array is marshalled like modes and toolbarsToHide: copied in, copied
				// back, and its local reference released only if it was non-null.
				IntPtr native_ids = global::Android.Runtime.JNIEnv.NewArray (ids);
				try {
					const string __id = "hideViewModeItems.([Lcom/pdftron/pdf/dialog/ViewModePickerDialogFragment$ViewModePickerItems;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_ids);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					if (ids != null) {
						global::Android.Runtime.JNIEnv.CopyArray (native_ids, ids);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_ids);
					}
					GC.KeepAlive (ids);
				}
			}
			
			static IntPtr n_ImageInReflowEnabled_Z (IntPtr jnienv, IntPtr native__this, bool imageInReflowEnabled)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// A boolean setter callback that forwards to ImageInReflowEnabled.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ImageInReflowEnabled (imageInReflowEnabled));
			}
			
			static Delegate GetImageInReflowEnabled_ZHandler ()
			{
				if (cb_imageInReflowEnabled_Z == null)
					cb_imageInReflowEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ImageInReflowEnabled_Z);
				return cb_imageInReflowEnabled_Z;
			}

			[global::Android.Runtime.Register ("imageInReflowEnabled", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetImageInReflowEnabled_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ImageInReflowEnabled (bool imageInReflowEnabled)
			{
				const string __id = "imageInReflowEnabled.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (imageInReflowEnabled);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			
			static IntPtr n_InitialToolbarTag_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_toolbarTag)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Converts the tag handle to a managed string, and null stays null.
				string? toolbarTag = global::Android.Runtime.JNIEnv.GetString (native_toolbarTag, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.InitialToolbarTag (toolbarTag));
			}
			
			static Delegate GetInitialToolbarTag_Ljava_lang_String_Handler ()
			{
				if (cb_initialToolbarTag_Ljava_lang_String_ == null)
					cb_initialToolbarTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_InitialToolbarTag_Ljava_lang_String_);
				return cb_initialToolbarTag_Ljava_lang_String_;
			}

			[global::Android.Runtime.Register ("initialToolbarTag", "(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetInitialToolbarTag_Ljava_lang_String_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder InitialToolbarTag (string? toolbarTag)
			{
				// The tag string is created here as a local reference and deleted in the finally
				// below, whatever the call's outcome.
				IntPtr native_toolbarTag = global::Android.Runtime.JNIEnv.NewString (toolbarTag);
				try {
					const string __id = "initialToolbarTag.(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_toolbarTag);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_toolbarTag);
				}
			}
			
			/// <summary>
			/// The int arrives as a plain value, so no conversion or reference handling is needed.
			/// The delegate type _JniMarshal_PPI_L takes an int where the others take a bool or a
			/// handle.
			/// </summary>
			static IntPtr n_LayoutInDisplayCutoutMode_I (IntPtr jnienv, IntPtr native__this, int cutoutMode)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.LayoutInDisplayCutoutMode (cutoutMode));
			}
			
			static Delegate GetLayoutInDisplayCutoutMode_IHandler ()
			{
				if (cb_layoutInDisplayCutoutMode_I == null)
					cb_layoutInDisplayCutoutMode_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_LayoutInDisplayCutoutMode_I);
				return cb_layoutInDisplayCutoutMode_I;
			}

			/// <summary>
			/// "(I)" means one int parameter. cutoutMode is forwarded unchanged, with no range
			/// check on this side.
			/// </summary>
			[global::Android.Runtime.Register ("layoutInDisplayCutoutMode", "(I)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetLayoutInDisplayCutoutMode_IHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder LayoutInDisplayCutoutMode (int cutoutMode)
			{
				const string __id = "layoutInDisplayCutoutMode.(I)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (cutoutMode);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			
			/// <summary>
			/// The runtime looks up this handler for longPressQuickMenuEnabled. On first use it
			/// builds a bool-taking delegate for n_LongPressQuickMenuEnabled_Z and caches it in
			/// cb_longPressQuickMenuEnabled_Z.
			/// </summary>
			static Delegate GetLongPressQuickMenuEnabled_ZHandler ()
			{
				if (cb_longPressQuickMenuEnabled_Z == null)
					cb_longPressQuickMenuEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_LongPressQuickMenuEnabled_Z);
				return cb_longPressQuickMenuEnabled_Z;
			}
		}
	}
}
