/*
 * Exposes a Java viewer-configuration builder to .NET. Each public setter sends one value to the
 * matching Java builder method over JNI and wraps the builder that Java returns, so calls can be
 * chained, as in builder.MultiTabEnabled(true).MaximumTabCount(3). Calls flow in two directions.
 * Managed calls put the argument into a one-slot JniArgumentValue buffer, invoke the Java method
 * by its name-and-signature id and take ownership of the returned local reference. Java-to-managed
 * calls arrive at the static n_ methods, which find the managed peer, call the virtual setter so
 * managed overrides run, and return a new local handle; the Get...Handler methods create those
 * callbacks lazily and cache them in static cb_ fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Config {
	public partial class ViewerConfig {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']"
		public partial class Builder : global::Java.Lang.Object {

#pragma warning disable 0169
			/// <summary>
			/// Java reaches this callback through the handler named in the Register attribute of
			/// LongPressQuickMenuEnabled. jnienv and native__this come first, as in every JNI
			/// native method, and the jboolean has already been marshaled to a bool.
			/// </summary>
			static IntPtr n_LongPressQuickMenuEnabled_Z (IntPtr jnienv, IntPtr native__this, bool longPressQuickMenuEnabled)
			{
				// DoNotTransfer is used because the Java caller still owns native__this. The
				// existing managed peer is looked up without deleting or adopting that reference.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Calling the virtual method means a managed subclass override is what runs.
				// ToLocalJniHandle then gives Java a new local reference to the returned builder,
				// and that reference belongs to Java.
				return JNIEnv.ToLocalJniHandle (__this.LongPressQuickMenuEnabled (longPressQuickMenuEnabled));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='longPressQuickMenuEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("longPressQuickMenuEnabled", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetLongPressQuickMenuEnabled_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder LongPressQuickMenuEnabled (bool longPressQuickMenuEnabled)
			{
				// The JNI id is the Java method name followed by its signature: (Z) is one boolean
				// argument, and the part after ")" is the Java builder return type. It has to
				// match the Java method exactly or the method cannot be resolved.
				const string __id = "longPressQuickMenuEnabled.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// A bool argument creates no JNI reference, so this finally block has nothing to
				// release. The string setters below do delete a local reference here.
				try {
					// stackalloc sizes the buffer to the argument count, here one. It lives on the
					// stack and is freed when the method returns, so there is no heap allocation
					// per call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (longPressQuickMenuEnabled);
					// The call goes through the class's shared member table using the id above.
					// __rm holds the Java return value as a local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// TransferLocalRef gives the local reference from __rm to the wrapper, which
					// releases it, so repeated setter calls do not accumulate local references.
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the connector named in MaximumTabCount's Register attribute. It supplies the
			/// callback that Java invokes when the method is reached on a managed subclass.
			/// </summary>
			static Delegate GetMaximumTabCount_IHandler ()
			{
				// The delegate is built only on first use. The _JniMarshal_PPI_L cast picks the
				// shape of two pointers and an int that returns a reference.
				if (cb_maximumTabCount_I == null)
					cb_maximumTabCount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_MaximumTabCount_I);
				// Returning the cached field keeps one delegate reachable for as long as the class
				// is loaded. This stops the garbage collector from collecting a callback that
				// native code may still call.
				return cb_maximumTabCount_I;
			}

			/// <summary>
			/// The Java int arrives as a 32-bit C# int. Any value, including 0 or a negative one,
			/// goes to the managed method as it is.
			/// </summary>
			static IntPtr n_MaximumTabCount_I (IntPtr jnienv, IntPtr native__this, int count)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Whatever builder the managed MaximumTabCount returns, possibly an override's
				// result, is handed back to Java as a fresh local handle.
				return JNIEnv.ToLocalJniHandle (__this.MaximumTabCount (count));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='maximumTabCount' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("maximumTabCount", "(I)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetMaximumTabCount_IHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder MaximumTabCount (int count)
			{
				// The signature (I) marks a single Java int parameter. If the C# parameter type
				// changed, this string and the Register attribute would both have to change with
				// it.
				const string __id = "maximumTabCount.(I)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// This wrapper does no range check, so a count such as 0 or -1 reaches the
					// Java method unchanged.
					__args [0] = new JniArgumentValue (count);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the handler for multiTabEnabled. Its delegate is cached in
			/// cb_multiTabEnabled_Z and shared by every instance, because the field and the method
			/// are static.
			/// </summary>
			static Delegate GetMultiTabEnabled_ZHandler ()
			{
				// The _JniMarshal_PPZ_L cast is used because the Java parameter is a boolean (Z),
				// not an int.
				if (cb_multiTabEnabled_Z == null)
					cb_multiTabEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_MultiTabEnabled_Z);
				return cb_multiTabEnabled_Z;
			}

			static IntPtr n_MultiTabEnabled_Z (IntPtr jnienv, IntPtr native__this, bool multiTab)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed peer's MultiTabEnabled runs with the bool from Java, and the builder
				// it returns becomes the Java return value.
				return JNIEnv.ToLocalJniHandle (__this.MultiTabEnabled (multiTab));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='multiTabEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("multiTabEnabled", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetMultiTabEnabled_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder MultiTabEnabled (bool multiTab)
			{
				const string __id = "multiTabEnabled.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool is stored in the single argument slot, and JNI passes it as a
					// jboolean.
					__args [0] = new JniArgumentValue (multiTab);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The builder Java returns is wrapped for the caller. The caller may keep
					// chaining on it or ignore it.
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the connector for navigationListAsSheetOnLargeDevice. It is resolved by the
			/// name given in that method's Register attribute, so renaming it here alone would
			/// break the link.
			/// </summary>
			static Delegate GetNavigationListAsSheetOnLargeDevice_ZHandler ()
			{
				if (cb_navigationListAsSheetOnLargeDevice_Z == null)
					cb_navigationListAsSheetOnLargeDevice_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_NavigationListAsSheetOnLargeDevice_Z);
				return cb_navigationListAsSheetOnLargeDevice_Z;
			}

			/// <summary>
			/// This follows the same callback pattern as the other boolean setters: look up the
			/// peer, call the virtual method, return a local handle.
			/// </summary>
			static IntPtr n_NavigationListAsSheetOnLargeDevice_Z (IntPtr jnienv, IntPtr native__this, bool navigationListAsSheetOnLargeDevice)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NavigationListAsSheetOnLargeDevice (navigationListAsSheetOnLargeDevice));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='navigationListAsSheetOnLargeDevice' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("navigationListAsSheetOnLargeDevice", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetNavigationListAsSheetOnLargeDevice_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder NavigationListAsSheetOnLargeDevice (bool navigationListAsSheetOnLargeDevice)
			{
				// The Java method name here must match the first argument of the Register
				// attribute above, and the signature must match its second.
				const string __id = "navigationListAsSheetOnLargeDevice.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (navigationListAsSheetOnLargeDevice);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The _JniMarshal_PPL_L cast means the third parameter is a JNI object reference (L),
			/// here a java.lang.String, and not a primitive.
			/// </summary>
			static Delegate GetOpenUrlCachePath_Ljava_lang_String_Handler ()
			{
				if (cb_openUrlCachePath_Ljava_lang_String_ == null)
					cb_openUrlCachePath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_OpenUrlCachePath_Ljava_lang_String_);
				return cb_openUrlCachePath_Ljava_lang_String_;
			}

			/// <summary>
			/// native_openUrlCachePath is a Java string reference that still belongs to the caller.
			/// </summary>
			static IntPtr n_OpenUrlCachePath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_openUrlCachePath)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Java string is copied into a managed string. DoNotTransfer leaves the
				// caller's reference in place, so it is not deleted here.
				string openUrlCachePath = JNIEnv.GetString (native_openUrlCachePath, JniHandleOwnership.DoNotTransfer);
				// The managed OpenUrlCachePath receives the copied path, and its builder result
				// goes back to Java as a new local handle.
				return JNIEnv.ToLocalJniHandle (__this.OpenUrlCachePath (openUrlCachePath));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='openUrlCachePath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("openUrlCachePath", "(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetOpenUrlCachePath_Ljava_lang_String_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder OpenUrlCachePath (string openUrlCachePath)
			{
				const string __id = "openUrlCachePath.(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// NewString creates a Java string as a local reference before the try block. That
				// reference is passed as the single argument and has to be released afterwards.
				IntPtr native_openUrlCachePath = JNIEnv.NewString (openUrlCachePath);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Only the handle of the new Java string is passed; the managed string itself
					// never crosses the boundary.
					__args [0] = new JniArgumentValue (native_openUrlCachePath);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The local reference is deleted in finally so it is released even when the
					// Java call throws. Without this, each call would leave a local reference
					// behind in the thread's JNI local reference table.
					JNIEnv.DeleteLocalRef (native_openUrlCachePath);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the handler for pageStackEnabled. Its delegate is created on first use and
			/// reused after that.
			/// </summary>
			static Delegate GetPageStackEnabled_ZHandler ()
			{
				if (cb_pageStackEnabled_Z == null)
					cb_pageStackEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_PageStackEnabled_Z);
				return cb_pageStackEnabled_Z;
			}

			static IntPtr n_PageStackEnabled_Z (IntPtr jnienv, IntPtr native__this, bool pageStackEnabled)
			{
				// The peer is looked up exactly as in the other callbacks. Ownership of
				// native__this stays with Java.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.PageStackEnabled (pageStackEnabled));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='pageStackEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("pageStackEnabled", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetPageStackEnabled_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder PageStackEnabled (bool pageStackEnabled)
			{
				const string __id = "pageStackEnabled.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool goes to the Java pageStackEnabled method unchanged, and there is
					// nothing to free afterwards.
					__args [0] = new JniArgumentValue (pageStackEnabled);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the handler for pdfViewCtrlConfig, whose parameter is a Java object of the
			/// PDFViewCtrlConfig class.
			/// </summary>
			static Delegate GetPdfViewCtrlConfig_Lcom_pdftron_pdf_config_PDFViewCtrlConfig_Handler ()
			{
				if (cb_pdfViewCtrlConfig_Lcom_pdftron_pdf_config_PDFViewCtrlConfig_ == null)
					cb_pdfViewCtrlConfig_Lcom_pdftron_pdf_config_PDFViewCtrlConfig_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PdfViewCtrlConfig_Lcom_pdftron_pdf_config_PDFViewCtrlConfig_);
				return cb_pdfViewCtrlConfig_Lcom_pdftron_pdf_config_PDFViewCtrlConfig_;
			}

			static IntPtr n_PdfViewCtrlConfig_Lcom_pdftron_pdf_config_PDFViewCtrlConfig_ (IntPtr jnienv, IntPtr native__this, IntPtr native_config)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The configuration argument is mapped to its managed wrapper with DoNotTransfer,
				// because the Java caller keeps ownership of native_config.
				global::pdftron.PDF.Config.PDFViewCtrlConfig config = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (native_config, JniHandleOwnership.DoNotTransfer);
				// The managed PdfViewCtrlConfig receives the wrapped configuration, so an override
				// sees a managed object and not a raw handle.
				return JNIEnv.ToLocalJniHandle (__this.PdfViewCtrlConfig (config));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='pdfViewCtrlConfig' and count(parameter)=1 and parameter[1][@type='PDFViewCtrlConfig']]"
			[Register ("pdfViewCtrlConfig", "(Lcom/pdftron/pdf/config/PDFViewCtrlConfig;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetPdfViewCtrlConfig_Lcom_pdftron_pdf_config_PDFViewCtrlConfig_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder PdfViewCtrlConfig (global::pdftron.PDF.Config.PDFViewCtrlConfig config)
			{
				// In this signature, L...; marks an object parameter of the named Java class.
				const string __id = "pdfViewCtrlConfig.(Lcom/pdftron/pdf/config/PDFViewCtrlConfig;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null config is sent as IntPtr.Zero, which is a Java null. Otherwise the
					// peer's existing Handle is passed, and the cast to Java.Lang.Object is what
					// exposes Handle.
					__args [0] = new JniArgumentValue ((config == null) ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// After its raw handle is read, nothing in this method refers to config any
					// more. KeepAlive holds the managed peer until the Java call has finished, so
					// it cannot be collected mid-call.
					global::System.GC.KeepAlive (config);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the handler for permanentToolbars. It is cached in cb_permanentToolbars_Z
			/// and takes a single boolean argument.
			/// </summary>
			static Delegate GetPermanentToolbars_ZHandler ()
			{
				if (cb_permanentToolbars_Z == null)
					cb_permanentToolbars_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_PermanentToolbars_Z);
				return cb_permanentToolbars_Z;
			}

			static IntPtr n_PermanentToolbars_Z (IntPtr jnienv, IntPtr native__this, bool permanentToolbars)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The callback calls the managed PermanentToolbars. That method is separate from
				// the obsolete PermanentTopToolbar below and goes to a different Java method.
				return JNIEnv.ToLocalJniHandle (__this.PermanentToolbars (permanentToolbars));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='permanentToolbars' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("permanentToolbars", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetPermanentToolbars_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder PermanentToolbars (bool permanentToolbars)
			{
				const string __id = "permanentToolbars.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool goes to Java unchanged, and the builder it returns is wrapped
					// below.
					__args [0] = new JniArgumentValue (permanentToolbars);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The handler and callback are marked Obsolete as well. n_PermanentTopToolbar_Z calls
			/// the obsolete PermanentTopToolbar, and use inside a member that is itself Obsolete
			/// raises no CS0618 warning.
			/// </summary>
			[global::System.Obsolete]
			static Delegate GetPermanentTopToolbar_ZHandler ()
			{
				if (cb_permanentTopToolbar_Z == null)
					cb_permanentTopToolbar_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_PermanentTopToolbar_Z);
				return cb_permanentTopToolbar_Z;
			}

			/// <summary>
			/// This callback is Obsolete for the same reason as its handler: it forwards to the
			/// deprecated PermanentTopToolbar.
			/// </summary>
			[global::System.Obsolete]
			static IntPtr n_PermanentTopToolbar_Z (IntPtr jnienv, IntPtr native__this, bool permanentTopToolbar)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.PermanentTopToolbar (permanentTopToolbar));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='permanentTopToolbar' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("permanentTopToolbar", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetPermanentTopToolbar_ZHandler")]
			[global::System.Obsolete ("deprecated")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder PermanentTopToolbar (bool permanentTopToolbar)
			{
				// The method is deprecated but still forwards to the Java permanentTopToolbar
				// method through the same invoke path.
				const string __id = "permanentTopToolbar.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (permanentTopToolbar);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the handler for reflowOrientation. Like MaximumTabCount, it uses the
			/// int-argument marshal shape.
			/// </summary>
			static Delegate GetReflowOrientation_IHandler ()
			{
				if (cb_reflowOrientation_I == null)
					cb_reflowOrientation_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_ReflowOrientation_I);
				return cb_reflowOrientation_I;
			}

			/// <summary>
			/// The orientation int arrives from Java and is passed on as it is.
			/// </summary>
			static IntPtr n_ReflowOrientation_I (IntPtr jnienv, IntPtr native__this, int orientation)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ReflowOrientation (orientation));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='reflowOrientation' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("reflowOrientation", "(I)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetReflowOrientation_IHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ReflowOrientation (int orientation)
			{
				const string __id = "reflowOrientation.(I)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The orientation value goes to Java without any mapping or check in this
					// wrapper.
					__args [0] = new JniArgumentValue (orientation);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This handler belongs to rememberLastUsedTool. The next handler, for
			/// rememberLastUsedToolbar, is separate and has its own cached delegate.
			/// </summary>
			static Delegate GetRememberLastUsedTool_ZHandler ()
			{
				if (cb_rememberLastUsedTool_Z == null)
					cb_rememberLastUsedTool_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_RememberLastUsedTool_Z);
				return cb_rememberLastUsedTool_Z;
			}

			static IntPtr n_RememberLastUsedTool_Z (IntPtr jnienv, IntPtr native__this, bool rememberLastToolbar)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The parameter rememberLastToolbar is forwarded to RememberLastUsedTool, the
				// method named by this callback.
				return JNIEnv.ToLocalJniHandle (__this.RememberLastUsedTool (rememberLastToolbar));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='rememberLastUsedTool' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("rememberLastUsedTool", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetRememberLastUsedTool_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder RememberLastUsedTool (bool rememberLastToolbar)
			{
				// The id names rememberLastUsedTool. The one in RememberLastUsedToolbar names a
				// different Java method, and the two must not be swapped.
				const string __id = "rememberLastUsedTool.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (rememberLastToolbar);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the handler for rememberLastUsedToolbar. It is cached in its own field,
			/// separate from cb_rememberLastUsedTool_Z.
			/// </summary>
			static Delegate GetRememberLastUsedToolbar_ZHandler ()
			{
				if (cb_rememberLastUsedToolbar_Z == null)
					cb_rememberLastUsedToolbar_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_RememberLastUsedToolbar_Z);
				return cb_rememberLastUsedToolbar_Z;
			}

			static IntPtr n_RememberLastUsedToolbar_Z (IntPtr jnienv, IntPtr native__this, bool rememberLastToolbar)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed RememberLastUsedToolbar runs, and its builder goes back to Java as a
				// local handle.
				return JNIEnv.ToLocalJniHandle (__this.RememberLastUsedToolbar (rememberLastToolbar));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='rememberLastUsedToolbar' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("rememberLastUsedToolbar", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetRememberLastUsedToolbar_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder RememberLastUsedToolbar (bool rememberLastToolbar)
			{
				// Apart from the method name in this id, this setter matches RememberLastUsedTool.
				const string __id = "rememberLastUsedToolbar.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (rememberLastToolbar);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the handler for restrictDownloadUsage, and its delegate is created on first
			/// request.
			/// </summary>
			static Delegate GetRestrictDownloadUsage_ZHandler ()
			{
				if (cb_restrictDownloadUsage_Z == null)
					cb_restrictDownloadUsage_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_RestrictDownloadUsage_Z);
				return cb_restrictDownloadUsage_Z;
			}

			static IntPtr n_RestrictDownloadUsage_Z (IntPtr jnienv, IntPtr native__this, bool restrictDownloadUsage)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The bool from Java reaches the managed RestrictDownloadUsage, so a subclass
				// override can see or change it.
				return JNIEnv.ToLocalJniHandle (__this.RestrictDownloadUsage (restrictDownloadUsage));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='restrictDownloadUsage' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("restrictDownloadUsage", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetRestrictDownloadUsage_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder RestrictDownloadUsage (bool restrictDownloadUsage)
			{
				const string __id = "restrictDownloadUsage.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool is passed as the one JNI argument, and no local reference is
					// created.
					__args [0] = new JniArgumentValue (restrictDownloadUsage);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the handler for rightToLeftModeEnabled. Its cache and callback follow the
			/// other boolean setters.
			/// </summary>
			static Delegate GetRightToLeftModeEnabled_ZHandler ()
			{
				if (cb_rightToLeftModeEnabled_Z == null)
					cb_rightToLeftModeEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_RightToLeftModeEnabled_Z);
				return cb_rightToLeftModeEnabled_Z;
			}

			static IntPtr n_RightToLeftModeEnabled_Z (IntPtr jnienv, IntPtr native__this, bool rightToLeftModeEnabled)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The virtual call sends Java-side calls on a managed subclass to that subclass's
				// RightToLeftModeEnabled.
				return JNIEnv.ToLocalJniHandle (__this.RightToLeftModeEnabled (rightToLeftModeEnabled));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='rightToLeftModeEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("rightToLeftModeEnabled", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetRightToLeftModeEnabled_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder RightToLeftModeEnabled (bool rightToLeftModeEnabled)
			{
				const string __id = "rightToLeftModeEnabled.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool is stored in the single stack slot, and the Java method gets it as
					// a jboolean.
					__args [0] = new JniArgumentValue (rightToLeftModeEnabled);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the handler for saveCopyExportPath. It uses the object-reference marshal
			/// shape because its argument is a java.lang.String.
			/// </summary>
			static Delegate GetSaveCopyExportPath_Ljava_lang_String_Handler ()
			{
				if (cb_saveCopyExportPath_Ljava_lang_String_ == null)
					cb_saveCopyExportPath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SaveCopyExportPath_Ljava_lang_String_);
				return cb_saveCopyExportPath_Ljava_lang_String_;
			}

			static IntPtr n_SaveCopyExportPath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exportPath)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The export path is copied out of the Java string. The caller's reference is not
				// released here.
				string exportPath = JNIEnv.GetString (native_exportPath, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SaveCopyExportPath (exportPath));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='saveCopyExportPath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("saveCopyExportPath", "(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetSaveCopyExportPath_Ljava_lang_String_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder SaveCopyExportPath (string exportPath)
			{
				const string __id = "saveCopyExportPath.(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// This creates a Java string local reference for exportPath, which the finally
				// block deletes.
				IntPtr native_exportPath = JNIEnv.NewString (exportPath);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_exportPath);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releasing the reference here mirrors OpenUrlCachePath, and it runs whether
					// the invoke returns or throws.
					JNIEnv.DeleteLocalRef (native_exportPath);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The Obsolete attribute matches the deprecated SetInitialToolbarTag, which this
			/// handler's callback calls.
			/// </summary>
			[global::System.Obsolete]
			static Delegate GetSetInitialToolbarTag_Ljava_lang_String_Handler ()
			{
				if (cb_setInitialToolbarTag_Ljava_lang_String_ == null)
					cb_setInitialToolbarTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetInitialToolbarTag_Ljava_lang_String_);
				return cb_setInitialToolbarTag_Ljava_lang_String_;
			}

			[global::System.Obsolete]
			static IntPtr n_SetInitialToolbarTag_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_toolbarTag)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The toolbar tag string is copied from Java before the deprecated managed setter
				// is called.
				string toolbarTag = JNIEnv.GetString (native_toolbarTag, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetInitialToolbarTag (toolbarTag));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='setInitialToolbarTag' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setInitialToolbarTag", "(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetSetInitialToolbarTag_Ljava_lang_String_Handler")]
			[global::System.Obsolete ("deprecated")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder SetInitialToolbarTag (string toolbarTag)
			{
				const string __id = "setInitialToolbarTag.(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// A Java string is created for the tag and passed by handle. It must be deleted
				// after the call, which the finally block does.
				IntPtr native_toolbarTag = JNIEnv.NewString (toolbarTag);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_toolbarTag);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The tag's local reference is deleted whatever the outcome of the Java call.
					JNIEnv.DeleteLocalRef (native_toolbarTag);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// This is the handler for the deprecated setToolManagerBuilder. It is marked Obsolete
			/// so that its use of obsolete members raises no warning.
			/// </summary>
			[global::System.Obsolete]
			static Delegate GetSetToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_Handler ()
			{
				if (cb_setToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_ == null)
					cb_setToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_);
				return cb_setToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_;
			}

			[global::System.Obsolete]
			static IntPtr n_SetToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_toolManagerBuilder)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The ToolManagerBuilder argument is mapped to its managed wrapper without taking
				// ownership, as with PdfViewCtrlConfig.
				global::pdftron.PDF.Config.ToolManagerBuilder toolManagerBuilder = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolManagerBuilder> (native_toolManagerBuilder, JniHandleOwnership.DoNotTransfer);
				// The builder returned by the managed SetToolManagerBuilder goes back to Java as a
				// new local reference.
				return JNIEnv.ToLocalJniHandle (__this.SetToolManagerBuilder (toolManagerBuilder));
			}
#pragma warning restore 0169
		}
	}
}
