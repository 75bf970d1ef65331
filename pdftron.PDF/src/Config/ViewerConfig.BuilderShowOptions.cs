/*
 * Binds the Java viewer-config builder's boolean show-options and its tool-manager setter to C#.
 * Each public method packs its argument into a stack buffer and invokes the Java method of the
 * same name on this object's Java peer through _members. It then wraps the returned Java reference
 * as a managed Builder, so calls can be chained. Calls from Java run the other way through pairs
 * of static members: a Get…Handler method, named by string in the Register attribute, lazily
 * builds a delegate over the matching n_ method and caches it in a static cb_ field. That n_
 * method finds the managed Builder for the Java receiver and calls the public virtual method, so a
 * managed override also runs for calls made from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Config {
	/// <summary>
	/// <para>View config for Viewer.</para>
	/// </summary>
	/// <java-name>com/pdftron/pdf/config/ViewerConfig</java-name>
	public partial class ViewerConfig : global::Java.Lang.Object, global::Android.OS.IParcelable {

		/// <java-name>com/pdftron/pdf/config/ViewerConfig$Builder</java-name>
		public partial class Builder : global::Java.Lang.Object {


			/// <summary>
			/// Holds the delegate returned by GetShowAnnotationToolbarOption_ZHandler. It stays
			/// null until that handler is first asked for, and is reused for every later request.
			/// </summary>
			static Delegate? cb_showAnnotationToolbarOption_Z;

			/// <summary>
			/// Holds the delegate for showAnnotationsList. GetShowAnnotationsList_ZHandler fills it
			/// on first use and returns it afterwards.
			/// </summary>
			static Delegate? cb_showAnnotationsList_Z;

			/// <summary>
			/// Holds the delegate wrapping n_ShowAppBar_Z. It is shared by all Builder instances
			/// because it is static.
			/// </summary>
			static Delegate? cb_showAppBar_Z;

			/// <summary>
			/// Holds the delegate for showBookmarksView. It is created once by its handler and then
			/// reused.
			/// </summary>
			static Delegate? cb_showBookmarksView_Z;

			/// <summary>
			/// Holds the delegate for the obsolete showBottomNavBar binding. It is filled lazily by
			/// GetShowBottomNavBar_ZHandler.
			/// </summary>
			static Delegate? cb_showBottomNavBar_Z;

			/// <summary>
			/// Holds the delegate for showBottomToolbar. It stays null until
			/// GetShowBottomToolbar_ZHandler runs for the first time.
			/// </summary>
			static Delegate? cb_showBottomToolbar_Z;

			/// <summary>
			/// Holds the delegate wrapping n_ShowCloseTabOption_Z. It is set on first request and
			/// returned unchanged afterwards.
			/// </summary>
			static Delegate? cb_showCloseTabOption_Z;

			/// <summary>
			/// Holds the delegate for the obsolete showCropOption binding. It is created lazily
			/// like the other cb_ fields.
			/// </summary>
			static Delegate? cb_showCropOption_Z;

			/// <summary>
			/// Holds the delegate for showDocumentSettingsOption. It is filled by its handler on
			/// first use.
			/// </summary>
			static Delegate? cb_showDocumentSettingsOption_Z;

			/// <summary>
			/// Holds the delegate wrapping n_ShowDocumentSlider_Z. It is built once and then
			/// returned by every later call to its handler.
			/// </summary>
			static Delegate? cb_showDocumentSlider_Z;

			/// <summary>
			/// Holds the delegate for showEditMenuOption. It stays null until
			/// GetShowEditMenuOption_ZHandler is first called.
			/// </summary>
			static Delegate? cb_showEditMenuOption_Z;

			/// <summary>
			/// Holds the delegate for showEditPagesOption. It is lazily created and shared by all
			/// instances.
			/// </summary>
			static Delegate? cb_showEditPagesOption_Z;

			/// <summary>
			/// Holds the delegate wrapping n_ShowFileAttachmentOption_Z. It is set the first time
			/// its handler is asked for.
			/// </summary>
			static Delegate? cb_showFileAttachmentOption_Z;

			/// <summary>
			/// Holds the delegate for showFillAndSignToolbarOption. It is filled on first request.
			/// </summary>
			static Delegate? cb_showFillAndSignToolbarOption_Z;

			/// <summary>
			/// Holds the delegate for showFormToolbarOption. It is reused once
			/// GetShowFormToolbarOption_ZHandler has created it.
			/// </summary>
			static Delegate? cb_showFormToolbarOption_Z;

			/// <summary>
			/// Holds the delegate wrapping n_ShowOpenFileOption_Z. It is created lazily by its
			/// handler.
			/// </summary>
			static Delegate? cb_showOpenFileOption_Z;

			/// <summary>
			/// Holds the delegate for showOpenUrlOption. It stays null until first requested.
			/// </summary>
			static Delegate? cb_showOpenUrlOption_Z;

			/// <summary>
			/// Holds the delegate for showOutlineList, the last of the cached callbacks. It is
			/// filled by GetShowOutlineList_ZHandler.
			/// </summary>
			static Delegate? cb_showOutlineList_Z;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='setToolManagerBuilder' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.config.ToolManagerBuilder']]"
			[global::Android.Runtime.Register ("setToolManagerBuilder", "(Lcom/pdftron/pdf/config/ToolManagerBuilder;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetSetToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_Handler")]
			[global::System.Obsolete (@"deprecated")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? SetToolManagerBuilder (global::pdftron.PDF.Config.ToolManagerBuilder? toolManagerBuilder)
			{
				// This is the JNI lookup key: the Java method name, a dot, then its descriptor.
				// The L…; parameter is a ToolManagerBuilder reference, and the type after the
				// closing parenthesis is the returned Builder. It must match the Java method
				// exactly, or the lookup cannot find it.
				const string __id = "setToolManagerBuilder.(Lcom/pdftron/pdf/config/ToolManagerBuilder;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// The try/finally keeps the argument alive until the Java call has finished, even
				// if that call throws.
				try {
					// The buffer has one slot for the single Java parameter. stackalloc puts it on
					// the stack and frees it on return, which is why the method is marked unsafe.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null argument is sent as IntPtr.Zero, which the Java method receives as
					// null. Otherwise the JNI handle of the argument's Java peer is passed.
					__args [0] = new JniArgumentValue ((toolManagerBuilder == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)toolManagerBuilder).Handle);
					// Runs the Java method on this object's Java peer. __rm holds the JNI
					// reference the method returned.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// TransferLocalRef gives the returned local reference to GetObject, which then
					// owns it. A null Java result comes back as a null Builder.
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Only the raw handle went into __args. Without this call, the managed wrapper
					// could be collected, and its Java reference released, while the JNI call
					// still needs it.
					global::System.GC.KeepAlive (toolManagerBuilder);
				}
			}

			/// <summary>
			/// This is the connector named by string in the Register attribute on
			/// ShowAnnotationToolbarOption, so the two names must stay in step. It returns the
			/// delegate that Java-side calls are routed through.
			/// </summary>
			static Delegate GetShowAnnotationToolbarOption_ZHandler ()
			{
				// The delegate is created lazily on first request. The check has no lock, so two
				// threads arriving together could each create one before the field is set.
				if (cb_showAnnotationToolbarOption_Z == null)
					cb_showAnnotationToolbarOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowAnnotationToolbarOption_Z);
				// Every later request returns this same cached delegate instead of building a new
				// wrapper.
				return cb_showAnnotationToolbarOption_Z;
			}

			/// <summary>
			/// Entry point for calls arriving from Java: jnienv is the JNI environment and
			/// native__this is the Java receiver. The bool is the option value passed from Java.
			/// </summary>
			static IntPtr n_ShowAnnotationToolbarOption_Z (IntPtr jnienv, IntPtr native__this, bool showAnnotationToolbarOption)
			{
				// DoNotTransfer leaves the receiver reference owned by the caller, because it is
				// only borrowed for this call. The ! asserts that a managed peer is found.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the virtual method, so a managed override runs. ToLocalJniHandle turns the
				// resulting Builder into a new local reference for Java to receive.
				return JNIEnv.ToLocalJniHandle (__this.ShowAnnotationToolbarOption (showAnnotationToolbarOption));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showAnnotationToolbarOption' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showAnnotationToolbarOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowAnnotationToolbarOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowAnnotationToolbarOption (bool showAnnotationToolbarOption)
			{
				// The (Z) descriptor marks a single Java boolean parameter, and the part after the
				// parenthesis is the Builder return type.
				const string __id = "showAnnotationToolbarOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// One stack slot is enough, since the Java method takes exactly one argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The C# bool is stored as a JNI boolean argument.
				__args [0] = new JniArgumentValue (showAnnotationToolbarOption);
				// Invokes the Java method on this object's peer and keeps the returned reference
				// in __rm.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetObject takes ownership of the returned local reference and yields the managed
				// Builder used for chaining.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector named in the Register attribute on ShowAnnotationsList. It supplies the
			/// delegate that forwards Java calls to n_ShowAnnotationsList_Z.
			/// </summary>
			static Delegate GetShowAnnotationsList_ZHandler ()
			{
				// The delegate is built only on the first call; afterwards the cached field is
				// used.
				if (cb_showAnnotationsList_Z == null)
					cb_showAnnotationsList_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowAnnotationsList_Z);
				// Returns the cached delegate from the static field.
				return cb_showAnnotationsList_Z;
			}

			/// <summary>
			/// Receives calls from Java for showAnnotationsList, along with the JNI environment and
			/// the Java receiver.
			/// </summary>
			static IntPtr n_ShowAnnotationsList_Z (IntPtr jnienv, IntPtr native__this, bool showAnnotationsList)
			{
				// Maps the borrowed Java receiver to its managed Builder without taking ownership
				// of the reference.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Dispatches through the virtual method and converts the returned Builder into a
				// local JNI reference for Java.
				return JNIEnv.ToLocalJniHandle (__this.ShowAnnotationsList (showAnnotationsList));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showAnnotationsList' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showAnnotationsList", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowAnnotationsList_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowAnnotationsList (bool showAnnotationsList)
			{
				// The JNI key pairs the Java name with a descriptor of one boolean in and a
				// Builder out.
				const string __id = "showAnnotationsList.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// The argument buffer lives on the stack only for the length of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the flag as the single JNI argument.
				__args [0] = new JniArgumentValue (showAnnotationsList);
				// Invokes the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned reference as a Builder and transfers ownership of the local
				// reference to the wrapper.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Supplies the delegate Java uses to reach n_ShowAppBar_Z. It is found by name through
			/// the Register attribute on ShowAppBar.
			/// </summary>
			static Delegate GetShowAppBar_ZHandler ()
			{
				// Creates the delegate on first use. The cast to _JniMarshal_PPZ_L fixes its shape
				// to match n_ShowAppBar_Z: two IntPtr values and a bool in, an IntPtr out.
				if (cb_showAppBar_Z == null)
					cb_showAppBar_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowAppBar_Z);
				// Later calls skip creation and return the stored delegate.
				return cb_showAppBar_Z;
			}

			/// <summary>
			/// Java-to-managed path for showAppBar.
			/// </summary>
			static IntPtr n_ShowAppBar_Z (IntPtr jnienv, IntPtr native__this, bool showAppBar)
			{
				// The receiver reference belongs to the caller, hence DoNotTransfer.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls ShowAppBar virtually and hands Java a fresh local reference to the result.
				return JNIEnv.ToLocalJniHandle (__this.ShowAppBar (showAppBar));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showAppBar' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showAppBar", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowAppBar_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowAppBar (bool showAppBar)
			{
				// The method key must match the Java showAppBar signature character for character.
				const string __id = "showAppBar.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// One JNI argument slot for the boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Stores the flag in the argument slot.
				__args [0] = new JniArgumentValue (showAppBar);
				// Calls the Java showAppBar on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the Java result as a managed Builder, or null if Java returned null.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showBookmarksView. Its name is referenced as a string by the Register
			/// attribute below, so renaming it breaks that link.
			/// </summary>
			static Delegate GetShowBookmarksView_ZHandler ()
			{
				// Lazily creates the delegate the first time Java-side registration asks for it.
				if (cb_showBookmarksView_Z == null)
					cb_showBookmarksView_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowBookmarksView_Z);
				// Hands back the cached delegate.
				return cb_showBookmarksView_Z;
			}

			/// <summary>
			/// Called from Java with the environment, the receiver and the boolean option.
			/// </summary>
			static IntPtr n_ShowBookmarksView_Z (IntPtr jnienv, IntPtr native__this, bool showBookmarksView)
			{
				// Looks up the managed Builder behind the Java receiver without owning the
				// reference.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Routes through the virtual ShowBookmarksView and returns the result to Java as a
				// local reference.
				return JNIEnv.ToLocalJniHandle (__this.ShowBookmarksView (showBookmarksView));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showBookmarksView' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showBookmarksView", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowBookmarksView_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowBookmarksView (bool showBookmarksView)
			{
				// Descriptor: one boolean parameter, returning the Builder class.
				const string __id = "showBookmarksView.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// Stack buffer for the single argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The boolean value is passed through to Java as a JNI boolean.
				__args [0] = new JniArgumentValue (showBookmarksView);
				// Performs the Java call on this instance's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Ownership of the returned local reference passes to the wrapper that GetObject
				// produces.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Marked Obsolete like the method it serves. Inside an obsolete member, C# does not
			/// warn about using other obsolete members.
			/// </summary>
			[global::System.Obsolete]
			static Delegate GetShowBottomNavBar_ZHandler ()
			{
				// Creates the delegate on first request; the cached copy is used from then on.
				if (cb_showBottomNavBar_Z == null)
					cb_showBottomNavBar_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowBottomNavBar_Z);
				// Returns the stored delegate for the obsolete showBottomNavBar binding.
				return cb_showBottomNavBar_Z;
			}

			/// <summary>
			/// Also marked Obsolete, so its call to the obsolete ShowBottomNavBar compiles without
			/// a warning.
			/// </summary>
			[global::System.Obsolete]
			static IntPtr n_ShowBottomNavBar_Z (IntPtr jnienv, IntPtr native__this, bool showBottomNavBar)
			{
				// Maps the borrowed Java receiver to its managed Builder.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the virtual method and returns its Builder as a new local JNI reference.
				return JNIEnv.ToLocalJniHandle (__this.ShowBottomNavBar (showBottomNavBar));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showBottomNavBar' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showBottomNavBar", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowBottomNavBar_ZHandler")]
			[global::System.Obsolete (@"deprecated")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowBottomNavBar (bool showBottomNavBar)
			{
				// JNI key for showBottomNavBar, which takes a boolean and returns the Builder.
				const string __id = "showBottomNavBar.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// The argument array is allocated on the stack.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the flag as the only argument.
				__args [0] = new JniArgumentValue (showBottomNavBar);
				// Calls the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Converts the returned reference into a managed Builder and takes ownership of
				// it.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector referenced by name from the Register attribute on ShowBottomToolbar.
			/// </summary>
			static Delegate GetShowBottomToolbar_ZHandler ()
			{
				// Builds the delegate once on first request.
				if (cb_showBottomToolbar_Z == null)
					cb_showBottomToolbar_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowBottomToolbar_Z);
				// Returns the cached delegate.
				return cb_showBottomToolbar_Z;
			}

			/// <summary>
			/// Entry from Java for showBottomToolbar.
			/// </summary>
			static IntPtr n_ShowBottomToolbar_Z (IntPtr jnienv, IntPtr native__this, bool showBottomToolbar)
			{
				// DoNotTransfer: the receiver reference stays owned by the Java caller.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Runs the virtual ShowBottomToolbar and turns its result into a local reference
				// for Java.
				return JNIEnv.ToLocalJniHandle (__this.ShowBottomToolbar (showBottomToolbar));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showBottomToolbar' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showBottomToolbar", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowBottomToolbar_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowBottomToolbar (bool showBottomToolbar)
			{
				// The descriptor must match the Java signature: one boolean in, the Builder out.
				const string __id = "showBottomToolbar.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// One stack slot for the single parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Stores the boolean as the JNI argument.
				__args [0] = new JniArgumentValue (showBottomToolbar);
				// Invokes the Java method through _members on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the result and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showCloseTabOption, found by the string in its Register attribute.
			/// </summary>
			static Delegate GetShowCloseTabOption_ZHandler ()
			{
				// Lazily creates the delegate over n_ShowCloseTabOption_Z.
				if (cb_showCloseTabOption_Z == null)
					cb_showCloseTabOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowCloseTabOption_Z);
				// Returns the cached delegate.
				return cb_showCloseTabOption_Z;
			}

			/// <summary>
			/// Called from Java with the option flag.
			/// </summary>
			static IntPtr n_ShowCloseTabOption_Z (IntPtr jnienv, IntPtr native__this, bool showCloseTabOption)
			{
				// Finds the managed peer of the Java receiver without taking ownership.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Virtual dispatch, so a managed override handles Java calls too; the result goes
				// back as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ShowCloseTabOption (showCloseTabOption));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showCloseTabOption' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showCloseTabOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowCloseTabOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowCloseTabOption (bool showCloseTabOption)
			{
				// JNI key for showCloseTabOption: boolean in, Builder out.
				const string __id = "showCloseTabOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// Stack-allocated argument buffer.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the flag.
				__args [0] = new JniArgumentValue (showCloseTabOption);
				// Calls the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the Builder wrapper and gives it ownership of the returned reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Obsolete to match ShowCropOption, which lets it refer to n_ShowCropOption_Z, itself
			/// obsolete, without a warning.
			/// </summary>
			[global::System.Obsolete]
			static Delegate GetShowCropOption_ZHandler ()
			{
				// Creates the delegate only when none is cached yet.
				if (cb_showCropOption_Z == null)
					cb_showCropOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowCropOption_Z);
				// Returns the single cached delegate.
				return cb_showCropOption_Z;
			}

			/// <summary>
			/// Obsolete like ShowCropOption, so calling that method here raises no warning.
			/// </summary>
			[global::System.Obsolete]
			static IntPtr n_ShowCropOption_Z (IntPtr jnienv, IntPtr native__this, bool showCropOption)
			{
				// Looks up the managed Builder behind the borrowed Java receiver.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the virtual method and returns the Builder to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ShowCropOption (showCropOption));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showCropOption' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showCropOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowCropOption_ZHandler")]
			[global::System.Obsolete (@"deprecated")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowCropOption (bool showCropOption)
			{
				// Descriptor for showCropOption: one boolean parameter, Builder result.
				const string __id = "showCropOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// One argument slot on the stack.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the flag for JNI.
				__args [0] = new JniArgumentValue (showCropOption);
				// Invokes the Java showCropOption on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned reference; a null result yields null.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showDocumentSettingsOption, tied by name to its Register attribute.
			/// </summary>
			static Delegate GetShowDocumentSettingsOption_ZHandler ()
			{
				// Creates the delegate on first use only.
				if (cb_showDocumentSettingsOption_Z == null)
					cb_showDocumentSettingsOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowDocumentSettingsOption_Z);
				// Returns the cached delegate.
				return cb_showDocumentSettingsOption_Z;
			}

			/// <summary>
			/// Java-to-managed entry for the document-settings flag.
			/// </summary>
			static IntPtr n_ShowDocumentSettingsOption_Z (IntPtr jnienv, IntPtr native__this, bool showDocumentSettingsOption)
			{
				// Borrows the receiver reference to find its managed peer.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the virtual method and converts its result into a local reference for
				// Java.
				return JNIEnv.ToLocalJniHandle (__this.ShowDocumentSettingsOption (showDocumentSettingsOption));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showDocumentSettingsOption' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showDocumentSettingsOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowDocumentSettingsOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowDocumentSettingsOption (bool showDocumentSettingsOption)
			{
				// JNI key combining the Java name with a boolean-in, Builder-out descriptor.
				const string __id = "showDocumentSettingsOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// Stack buffer holding the one argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the flag as a JNI boolean.
				__args [0] = new JniArgumentValue (showDocumentSettingsOption);
				// Calls the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetObject takes ownership of the returned local reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showDocumentSlider, named in its Register attribute.
			/// </summary>
			static Delegate GetShowDocumentSlider_ZHandler ()
			{
				// Builds the delegate lazily.
				if (cb_showDocumentSlider_Z == null)
					cb_showDocumentSlider_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowDocumentSlider_Z);
				// Returns the stored delegate.
				return cb_showDocumentSlider_Z;
			}

			/// <summary>
			/// Called from Java with the slider flag.
			/// </summary>
			static IntPtr n_ShowDocumentSlider_Z (IntPtr jnienv, IntPtr native__this, bool showDocumentSlider)
			{
				// Resolves the managed Builder for the Java receiver without owning the reference.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the virtual method and returns its result to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ShowDocumentSlider (showDocumentSlider));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showDocumentSlider' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showDocumentSlider", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowDocumentSlider_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowDocumentSlider (bool showDocumentSlider)
			{
				// Descriptor: one boolean in, the Builder out.
				const string __id = "showDocumentSlider.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// Single-slot argument buffer on the stack.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the boolean argument.
				__args [0] = new JniArgumentValue (showDocumentSlider);
				// Runs the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Builder reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showEditMenuOption, found through its Register attribute.
			/// </summary>
			static Delegate GetShowEditMenuOption_ZHandler ()
			{
				// Creates the delegate only on the first request.
				if (cb_showEditMenuOption_Z == null)
					cb_showEditMenuOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowEditMenuOption_Z);
				// Returns the cached delegate.
				return cb_showEditMenuOption_Z;
			}

			/// <summary>
			/// Entry point from Java for the edit-menu flag.
			/// </summary>
			static IntPtr n_ShowEditMenuOption_Z (IntPtr jnienv, IntPtr native__this, bool showEditMenuOption)
			{
				// Maps the receiver to its managed Builder; the reference stays with the caller.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Dispatches virtually and returns a local reference to the result.
				return JNIEnv.ToLocalJniHandle (__this.ShowEditMenuOption (showEditMenuOption));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showEditMenuOption' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showEditMenuOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowEditMenuOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowEditMenuOption (bool showEditMenuOption)
			{
				// JNI key for showEditMenuOption.
				const string __id = "showEditMenuOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// One argument slot.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the flag.
				__args [0] = new JniArgumentValue (showEditMenuOption);
				// Invokes the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Converts the result to a managed Builder, transferring the local reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showEditPagesOption, referenced by name from its Register attribute.
			/// </summary>
			static Delegate GetShowEditPagesOption_ZHandler ()
			{
				// Lazily wraps n_ShowEditPagesOption_Z in a delegate.
				if (cb_showEditPagesOption_Z == null)
					cb_showEditPagesOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowEditPagesOption_Z);
				// Returns the cached delegate.
				return cb_showEditPagesOption_Z;
			}

			/// <summary>
			/// Called from Java with the edit-pages flag.
			/// </summary>
			static IntPtr n_ShowEditPagesOption_Z (IntPtr jnienv, IntPtr native__this, bool showEditPagesOption)
			{
				// Looks up the managed peer without taking the reference.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the virtual method; the Builder goes back to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ShowEditPagesOption (showEditPagesOption));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showEditPagesOption' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showEditPagesOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowEditPagesOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowEditPagesOption (bool showEditPagesOption)
			{
				// Descriptor for showEditPagesOption: boolean in, Builder out.
				const string __id = "showEditPagesOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// Stack-allocated single argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the boolean.
				__args [0] = new JniArgumentValue (showEditPagesOption);
				// Calls the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the result and takes ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showFileAttachmentOption.
			/// </summary>
			static Delegate GetShowFileAttachmentOption_ZHandler ()
			{
				// Creates the delegate on first request.
				if (cb_showFileAttachmentOption_Z == null)
					cb_showFileAttachmentOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowFileAttachmentOption_Z);
				// Returns the cached delegate.
				return cb_showFileAttachmentOption_Z;
			}

			/// <summary>
			/// Java-to-managed entry for the file-attachment flag.
			/// </summary>
			static IntPtr n_ShowFileAttachmentOption_Z (IntPtr jnienv, IntPtr native__this, bool showFileAttachmentOption)
			{
				// Borrows the Java receiver to find its managed Builder.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the virtual method and returns a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ShowFileAttachmentOption (showFileAttachmentOption));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showFileAttachmentOption' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showFileAttachmentOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowFileAttachmentOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowFileAttachmentOption (bool showFileAttachmentOption)
			{
				// JNI key for showFileAttachmentOption.
				const string __id = "showFileAttachmentOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// One stack slot for the argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the flag.
				__args [0] = new JniArgumentValue (showFileAttachmentOption);
				// Calls the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the wrapped Builder.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showFillAndSignToolbarOption, matched by name in its Register
			/// attribute.
			/// </summary>
			static Delegate GetShowFillAndSignToolbarOption_ZHandler ()
			{
				// Builds the delegate once.
				if (cb_showFillAndSignToolbarOption_Z == null)
					cb_showFillAndSignToolbarOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowFillAndSignToolbarOption_Z);
				// Returns the cached delegate.
				return cb_showFillAndSignToolbarOption_Z;
			}

			/// <summary>
			/// Called from Java with the fill-and-sign toolbar flag.
			/// </summary>
			static IntPtr n_ShowFillAndSignToolbarOption_Z (IntPtr jnienv, IntPtr native__this, bool showFillAndSignToolbarOption)
			{
				// Resolves the managed peer of the borrowed receiver.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the virtual method and converts its result for Java.
				return JNIEnv.ToLocalJniHandle (__this.ShowFillAndSignToolbarOption (showFillAndSignToolbarOption));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showFillAndSignToolbarOption' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showFillAndSignToolbarOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowFillAndSignToolbarOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowFillAndSignToolbarOption (bool showFillAndSignToolbarOption)
			{
				// Descriptor: one boolean, returning the Builder.
				const string __id = "showFillAndSignToolbarOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// Single argument buffer on the stack.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the flag.
				__args [0] = new JniArgumentValue (showFillAndSignToolbarOption);
				// Invokes the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showFormToolbarOption.
			/// </summary>
			static Delegate GetShowFormToolbarOption_ZHandler ()
			{
				// Lazily creates the delegate.
				if (cb_showFormToolbarOption_Z == null)
					cb_showFormToolbarOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowFormToolbarOption_Z);
				// Returns the cached delegate.
				return cb_showFormToolbarOption_Z;
			}

			/// <summary>
			/// Entry from Java for the form-toolbar flag.
			/// </summary>
			static IntPtr n_ShowFormToolbarOption_Z (IntPtr jnienv, IntPtr native__this, bool showFormToolbarOption)
			{
				// Looks up the managed Builder without owning the receiver reference.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Virtual call, with the result returned as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ShowFormToolbarOption (showFormToolbarOption));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showFormToolbarOption' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showFormToolbarOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowFormToolbarOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowFormToolbarOption (bool showFormToolbarOption)
			{
				// JNI key for showFormToolbarOption.
				const string __id = "showFormToolbarOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// One argument slot.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the boolean.
				__args [0] = new JniArgumentValue (showFormToolbarOption);
				// Calls the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the result as a Builder.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showOpenFileOption.
			/// </summary>
			static Delegate GetShowOpenFileOption_ZHandler ()
			{
				// Creates the delegate on first request.
				if (cb_showOpenFileOption_Z == null)
					cb_showOpenFileOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowOpenFileOption_Z);
				// Returns the cached delegate.
				return cb_showOpenFileOption_Z;
			}

			/// <summary>
			/// Called from Java with the open-file flag.
			/// </summary>
			static IntPtr n_ShowOpenFileOption_Z (IntPtr jnienv, IntPtr native__this, bool showOpenFileOption)
			{
				// Maps the borrowed receiver to its managed peer.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the virtual method and returns its Builder to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ShowOpenFileOption (showOpenFileOption));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showOpenFileOption' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showOpenFileOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowOpenFileOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowOpenFileOption (bool showOpenFileOption)
			{
				// Descriptor for showOpenFileOption: boolean in, Builder out.
				const string __id = "showOpenFileOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// Stack buffer for the single argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the flag.
				__args [0] = new JniArgumentValue (showOpenFileOption);
				// Runs the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Takes ownership of the returned local reference while wrapping it.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showOpenUrlOption, referenced by its Register attribute.
			/// </summary>
			static Delegate GetShowOpenUrlOption_ZHandler ()
			{
				// Builds the delegate only once.
				if (cb_showOpenUrlOption_Z == null)
					cb_showOpenUrlOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowOpenUrlOption_Z);
				// Returns the cached delegate.
				return cb_showOpenUrlOption_Z;
			}

			/// <summary>
			/// Java-to-managed entry for the open-URL flag.
			/// </summary>
			static IntPtr n_ShowOpenUrlOption_Z (IntPtr jnienv, IntPtr native__this, bool showOpenUrlOption)
			{
				// Borrows the Java receiver to find its managed Builder.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the virtual method and converts its result into a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ShowOpenUrlOption (showOpenUrlOption));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showOpenUrlOption' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showOpenUrlOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowOpenUrlOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowOpenUrlOption (bool showOpenUrlOption)
			{
				// JNI key for showOpenUrlOption.
				const string __id = "showOpenUrlOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// One argument slot on the stack.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the boolean.
				__args [0] = new JniArgumentValue (showOpenUrlOption);
				// Calls the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the wrapped Builder, or null for a null Java result.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for showOutlineList, the last option bound here.
			/// </summary>
			static Delegate GetShowOutlineList_ZHandler ()
			{
				// Creates the delegate on first request.
				if (cb_showOutlineList_Z == null)
					cb_showOutlineList_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowOutlineList_Z);
				// Returns the cached delegate.
				return cb_showOutlineList_Z;
			}

			/// <summary>
			/// Called from Java with the outline-list flag.
			/// </summary>
			static IntPtr n_ShowOutlineList_Z (IntPtr jnienv, IntPtr native__this, bool showOutlineList)
			{
				// Resolves the managed Builder without taking the receiver reference.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Virtual dispatch; the result goes back to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.ShowOutlineList (showOutlineList));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig.Builder']/method[@name='showOutlineList' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("showOutlineList", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowOutlineList_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder? ShowOutlineList (bool showOutlineList)
			{
				// Descriptor for showOutlineList: one boolean, returning the Builder.
				const string __id = "showOutlineList.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// Single-slot stack buffer.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the flag.
				__args [0] = new JniArgumentValue (showOutlineList);
				// Invokes the Java method on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned reference as a Builder and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
