/*
 * Lets .NET code call, chain and override a set of Java setter methods on the viewer configuration
 * builder. Each public method puts its single argument into a one-slot JNI argument buffer, calls
 * the Java method with the same name and signature on this builder's Java peer, and wraps the
 * returned Java builder as a managed Builder so calls can be chained. Each Register attribute ties
 * a managed method to a Java name, a JNI signature and a static handler getter. The getter creates
 * a delegate to the matching n_ callback on first use and keeps it in a static field; the runtime
 * uses it so Java calls reach managed overrides. Incoming handles are borrowed (DoNotTransfer),
 * the handle Java returns is adopted (TransferLocalRef), and callbacks hand Java a new local
 * reference.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Config {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']"
	public partial class ViewerConfig : global::Java.Lang.Object, global::Android.OS.IParcelable {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/class[@name='Builder']"
		public partial class Builder : global::Java.Lang.Object {
#pragma warning disable 0169
			/// <summary>
			/// Handler getter named by the Register attribute on ShowPageNumberIndicator; the
			/// runtime asks it for a delegate when it registers native methods for a managed
			/// subclass that overrides that method.
			/// </summary>
			static Delegate GetShowPageNumberIndicator_ZHandler ()
			{
				// The delegate is built only on the first request and then reused from the static
				// field, which also keeps it reachable for as long as native code may call through
				// it.
				if (cb_showPageNumberIndicator_Z == null)
					cb_showPageNumberIndicator_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowPageNumberIndicator_Z);
				return cb_showPageNumberIndicator_Z;
			}

			/// <summary>
			/// Entry point Java calls for an overridden showPageNumberIndicator: jnienv is the JNI
			/// environment, native__this the Java builder's handle, and the return must be a JNI
			/// object handle because the Java method returns a Builder.
			/// </summary>
			static IntPtr n_ShowPageNumberIndicator_Z (IntPtr jnienv, IntPtr native__this, bool showPageNumberIndicator)
			{
				// Finds or creates the managed peer for the Java builder without taking ownership
				// of the handle, since that reference belongs to the calling JNI frame.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Goes through the virtual method so a managed override decides the result, then
				// gives Java its own new local reference to the returned builder.
				return JNIEnv.ToLocalJniHandle (__this.ShowPageNumberIndicator (showPageNumberIndicator));
			}
#pragma warning restore 0169

			/// <summary>
			/// Name and JNI signature must match the Java method exactly: (Z) is one boolean
			/// parameter and the return type is ViewerConfig$Builder; the third string must name
			/// the handler getter above.
			/// </summary>
			[Register ("showPageNumberIndicator", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowPageNumberIndicator_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowPageNumberIndicator (bool showPageNumberIndicator)
			{
				// Method key in name.signature form, used to resolve the Java method; it repeats
				// the Register name and signature and must stay in step with them.
				const string __id = "showPageNumberIndicator.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// One stack slot, matching the single parameter; the buffer lives only for this
				// call, so nothing is allocated on the heap.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showPageNumberIndicator);
				// Invokes the Java method on this object's Java peer and gets back a local
				// reference to the builder it returns.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which
				// releases it; the managed result allows chaining such as
				// ShowPageNumberIndicator(true).ShowPrintOption(false).
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Same first-use delegate creation as the page-number handler, here feeding overrides
			/// of ShowPrintOption.
			/// </summary>
			static Delegate GetShowPrintOption_ZHandler ()
			{
				if (cb_showPrintOption_Z == null)
					cb_showPrintOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowPrintOption_Z);
				return cb_showPrintOption_Z;
			}

			/// <summary>
			/// Runs when Java calls showPrintOption on the peer of a managed subclass; the flag
			/// arrives as a plain bool.
			/// </summary>
			static IntPtr n_ShowPrintOption_Z (IntPtr jnienv, IntPtr native__this, bool showPrintOption)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Virtual dispatch lets an override change or replace the result before Java
				// receives a fresh local reference to it.
				return JNIEnv.ToLocalJniHandle (__this.ShowPrintOption (showPrintOption));
			}
#pragma warning restore 0169

			/// <summary>
			/// Ties ShowPrintOption to the Java showPrintOption(boolean) method; renaming the
			/// managed method is harmless, but the strings must not change.
			/// </summary>
			[Register ("showPrintOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowPrintOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowPrintOption (bool showPrintOption)
			{
				const string __id = "showPrintOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool goes straight into the argument slot as a JNI boolean; no Java object
				// is created for it.
				__args [0] = new JniArgumentValue (showPrintOption);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Ownership of the returned reference passes to the wrapper, so this method does
				// not delete it itself.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Lazy delegate for overrides of ShowQuickNavigationButton, created on the first
			/// request and then reused.
			/// </summary>
			static Delegate GetShowQuickNavigationButton_ZHandler ()
			{
				if (cb_showQuickNavigationButton_Z == null)
					cb_showQuickNavigationButton_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowQuickNavigationButton_Z);
				return cb_showQuickNavigationButton_Z;
			}

			/// <summary>
			/// Callback path for showQuickNavigationButton: peer lookup with a borrowed handle,
			/// then the virtual managed call.
			/// </summary>
			static IntPtr n_ShowQuickNavigationButton_Z (IntPtr jnienv, IntPtr native__this, bool showQuickNavigationButton)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ShowQuickNavigationButton (showQuickNavigationButton));
			}
#pragma warning restore 0169

			/// <summary>
			/// Register entry for the Java showQuickNavigationButton(boolean) returning the
			/// Builder.
			/// </summary>
			[Register ("showQuickNavigationButton", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowQuickNavigationButton_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowQuickNavigationButton (bool showQuickNavigationButton)
			{
				const string __id = "showQuickNavigationButton.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showQuickNavigationButton);
				// Same call path as ShowPageNumberIndicator: the Java method is looked up by __id
				// and run on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for ShowReflowOption so every registration sees the same
			/// instance.
			/// </summary>
			static Delegate GetShowReflowOption_ZHandler ()
			{
				if (cb_showReflowOption_Z == null)
					cb_showReflowOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowReflowOption_Z);
				return cb_showReflowOption_Z;
			}

			static IntPtr n_ShowReflowOption_Z (IntPtr jnienv, IntPtr native__this, bool showReflowOption)
			{
				// The handle is only borrowed here; disposing of this peer must not delete the
				// caller's reference.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ShowReflowOption (showReflowOption));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds ShowReflowOption to Java showReflowOption with a single boolean parameter (Z).
			/// </summary>
			[Register ("showReflowOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowReflowOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowReflowOption (bool showReflowOption)
			{
				const string __id = "showReflowOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showReflowOption);
				// Returns whatever builder the Java side returns, wrapped as a managed object.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Handler getter for ShowRightToLeftOption, using the same create-once pattern.
			/// </summary>
			static Delegate GetShowRightToLeftOption_ZHandler ()
			{
				if (cb_showRightToLeftOption_Z == null)
					cb_showRightToLeftOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowRightToLeftOption_Z);
				return cb_showRightToLeftOption_Z;
			}

			static IntPtr n_ShowRightToLeftOption_Z (IntPtr jnienv, IntPtr native__this, bool showRightToLeftOption)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Result travels back to Java as a new local reference that the JNI frame owns.
				return JNIEnv.ToLocalJniHandle (__this.ShowRightToLeftOption (showRightToLeftOption));
			}
#pragma warning restore 0169

			/// <summary>
			/// Maps to Java showRightToLeftOption(boolean); the signature string controls which
			/// Java overload is found.
			/// </summary>
			[Register ("showRightToLeftOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowRightToLeftOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowRightToLeftOption (bool showRightToLeftOption)
			{
				const string __id = "showRightToLeftOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showRightToLeftOption);
				// Calls through _members, which resolves the Java method from the name.signature
				// key.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate for overrides of ShowSaveCopyOption, built on first use.
			/// </summary>
			static Delegate GetShowSaveCopyOption_ZHandler ()
			{
				if (cb_showSaveCopyOption_Z == null)
					cb_showSaveCopyOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowSaveCopyOption_Z);
				return cb_showSaveCopyOption_Z;
			}

			/// <summary>
			/// Java-to-managed bridge for showSaveCopyOption; its parameter order must match the
			/// delegate type it is cast to.
			/// </summary>
			static IntPtr n_ShowSaveCopyOption_Z (IntPtr jnienv, IntPtr native__this, bool showSaveCopyOption)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ShowSaveCopyOption (showSaveCopyOption));
			}
#pragma warning restore 0169

			/// <summary>
			/// Register data for the Java showSaveCopyOption(boolean).
			/// </summary>
			[Register ("showSaveCopyOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowSaveCopyOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowSaveCopyOption (bool showSaveCopyOption)
			{
				const string __id = "showSaveCopyOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showSaveCopyOption);
				// Java call on this builder's peer; any Java exception surfaces through this call.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Create-once delegate for ShowSearchView overrides.
			/// </summary>
			static Delegate GetShowSearchView_ZHandler ()
			{
				if (cb_showSearchView_Z == null)
					cb_showSearchView_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowSearchView_Z);
				return cb_showSearchView_Z;
			}

			static IntPtr n_ShowSearchView_Z (IntPtr jnienv, IntPtr native__this, bool showSearchView)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A managed override's return value is what Java gets back here.
				return JNIEnv.ToLocalJniHandle (__this.ShowSearchView (showSearchView));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds ShowSearchView to the Java showSearchView(boolean) returning the Builder.
			/// </summary>
			[Register ("showSearchView", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowSearchView_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowSearchView (bool showSearchView)
			{
				const string __id = "showSearchView.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showSearchView);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned reference and takes ownership of it, as in the other setters.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Handler getter backing overrides of ShowShareOption.
			/// </summary>
			static Delegate GetShowShareOption_ZHandler ()
			{
				if (cb_showShareOption_Z == null)
					cb_showShareOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowShareOption_Z);
				return cb_showShareOption_Z;
			}

			static IntPtr n_ShowShareOption_Z (IntPtr jnienv, IntPtr native__this, bool showShareOption)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Dispatches to ShowShareOption virtually, then converts the result into a JNI
				// handle for Java.
				return JNIEnv.ToLocalJniHandle (__this.ShowShareOption (showShareOption));
			}
#pragma warning restore 0169

			/// <summary>
			/// Maps to Java showShareOption(boolean); the name, the signature and the getter name
			/// are all looked up by string.
			/// </summary>
			[Register ("showShareOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowShareOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowShareOption (bool showShareOption)
			{
				const string __id = "showShareOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showShareOption);
				// Invokes Java showShareOption with the one-element argument buffer built just
				// above.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// First-use delegate for ShowThumbnailView, reused on later registrations.
			/// </summary>
			static Delegate GetShowThumbnailView_ZHandler ()
			{
				if (cb_showThumbnailView_Z == null)
					cb_showThumbnailView_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowThumbnailView_Z);
				return cb_showThumbnailView_Z;
			}

			static IntPtr n_ShowThumbnailView_Z (IntPtr jnienv, IntPtr native__this, bool showThumbnailView)
			{
				// Gets the managed peer for the Java builder without adopting its reference.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ShowThumbnailView (showThumbnailView));
			}
#pragma warning restore 0169

			/// <summary>
			/// Register entry linking ShowThumbnailView to Java showThumbnailView(boolean).
			/// </summary>
			[Register ("showThumbnailView", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowThumbnailView_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowThumbnailView (bool showThumbnailView)
			{
				const string __id = "showThumbnailView.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showThumbnailView);
				// Java method resolved from __id and called on this object's peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate creation for ShowToolbarSwitcher overrides, done only once.
			/// </summary>
			static Delegate GetShowToolbarSwitcher_ZHandler ()
			{
				if (cb_showToolbarSwitcher_Z == null)
					cb_showToolbarSwitcher_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowToolbarSwitcher_Z);
				return cb_showToolbarSwitcher_Z;
			}

			static IntPtr n_ShowToolbarSwitcher_Z (IntPtr jnienv, IntPtr native__this, bool showToolbarSwitcher)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The virtual call runs any subclass override before the result goes back to Java.
				return JNIEnv.ToLocalJniHandle (__this.ShowToolbarSwitcher (showToolbarSwitcher));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds to Java showToolbarSwitcher(boolean) returning ViewerConfig$Builder.
			/// </summary>
			[Register ("showToolbarSwitcher", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowToolbarSwitcher_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowToolbarSwitcher (bool showToolbarSwitcher)
			{
				const string __id = "showToolbarSwitcher.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showToolbarSwitcher);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned builder reference is adopted and released by the wrapper.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Handler getter for ShowTopToolbar, using the same delegate cache pattern.
			/// </summary>
			static Delegate GetShowTopToolbar_ZHandler ()
			{
				if (cb_showTopToolbar_Z == null)
					cb_showTopToolbar_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowTopToolbar_Z);
				return cb_showTopToolbar_Z;
			}

			static IntPtr n_ShowTopToolbar_Z (IntPtr jnienv, IntPtr native__this, bool showTopToolbar)
			{
				// Borrowed-handle lookup of the managed builder whose Java peer received the call.
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ShowTopToolbar (showTopToolbar));
			}
#pragma warning restore 0169

			/// <summary>
			/// Maps ShowTopToolbar to the Java showTopToolbar(boolean).
			/// </summary>
			[Register ("showTopToolbar", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowTopToolbar_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowTopToolbar (bool showTopToolbar)
			{
				const string __id = "showTopToolbar.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showTopToolbar);
				// Calls Java showTopToolbar with the flag stored in the single argument slot.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate for ShowUserBookmarksList overrides, created on demand.
			/// </summary>
			static Delegate GetShowUserBookmarksList_ZHandler ()
			{
				if (cb_showUserBookmarksList_Z == null)
					cb_showUserBookmarksList_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowUserBookmarksList_Z);
				return cb_showUserBookmarksList_Z;
			}

			static IntPtr n_ShowUserBookmarksList_Z (IntPtr jnienv, IntPtr native__this, bool showUserBookmarksList)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Forwards the boolean to the managed method and converts the returned builder to
				// a JNI handle.
				return JNIEnv.ToLocalJniHandle (__this.ShowUserBookmarksList (showUserBookmarksList));
			}
#pragma warning restore 0169

			/// <summary>
			/// Register data for Java showUserBookmarksList(boolean).
			/// </summary>
			[Register ("showUserBookmarksList", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowUserBookmarksList_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowUserBookmarksList (bool showUserBookmarksList)
			{
				const string __id = "showUserBookmarksList.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showUserBookmarksList);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Handler getter for ShowViewLayersToolbarOption; here the callback's parameter is
			/// named showViewLayersOption.
			/// </summary>
			static Delegate GetShowViewLayersToolbarOption_ZHandler ()
			{
				if (cb_showViewLayersToolbarOption_Z == null)
					cb_showViewLayersToolbarOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ShowViewLayersToolbarOption_Z);
				return cb_showViewLayersToolbarOption_Z;
			}

			static IntPtr n_ShowViewLayersToolbarOption_Z (IntPtr jnienv, IntPtr native__this, bool showViewLayersOption)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Passes the flag on unchanged; only the parameter name differs from the method
				// name.
				return JNIEnv.ToLocalJniHandle (__this.ShowViewLayersToolbarOption (showViewLayersOption));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds ShowViewLayersToolbarOption to the Java showViewLayersToolbarOption(boolean).
			/// </summary>
			[Register ("showViewLayersToolbarOption", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetShowViewLayersToolbarOption_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ShowViewLayersToolbarOption (bool showViewLayersOption)
			{
				const string __id = "showViewLayersToolbarOption.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (showViewLayersOption);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Create-once delegate for SkipReadOnlyCheck overrides.
			/// </summary>
			static Delegate GetSkipReadOnlyCheck_ZHandler ()
			{
				if (cb_skipReadOnlyCheck_Z == null)
					cb_skipReadOnlyCheck_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SkipReadOnlyCheck_Z);
				return cb_skipReadOnlyCheck_Z;
			}

			static IntPtr n_SkipReadOnlyCheck_Z (IntPtr jnienv, IntPtr native__this, bool skipReadOnlyCheck)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Virtual dispatch, then a new local reference for Java, as in the other
				// callbacks.
				return JNIEnv.ToLocalJniHandle (__this.SkipReadOnlyCheck (skipReadOnlyCheck));
			}
#pragma warning restore 0169

			/// <summary>
			/// Maps SkipReadOnlyCheck to the Java skipReadOnlyCheck(boolean) returning the Builder.
			/// </summary>
			[Register ("skipReadOnlyCheck", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetSkipReadOnlyCheck_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder SkipReadOnlyCheck (bool skipReadOnlyCheck)
			{
				const string __id = "skipReadOnlyCheck.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (skipReadOnlyCheck);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Handler getter for ThumbnailViewEditingEnabled.
			/// </summary>
			static Delegate GetThumbnailViewEditingEnabled_ZHandler ()
			{
				if (cb_thumbnailViewEditingEnabled_Z == null)
					cb_thumbnailViewEditingEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ThumbnailViewEditingEnabled_Z);
				return cb_thumbnailViewEditingEnabled_Z;
			}

			static IntPtr n_ThumbnailViewEditingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool thumbnailViewEditingEnabled)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Calls the managed method so an override can intercept the Java call.
				return JNIEnv.ToLocalJniHandle (__this.ThumbnailViewEditingEnabled (thumbnailViewEditingEnabled));
			}
#pragma warning restore 0169

			/// <summary>
			/// Register entry for the Java thumbnailViewEditingEnabled(boolean).
			/// </summary>
			[Register ("thumbnailViewEditingEnabled", "(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetThumbnailViewEditingEnabled_ZHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ThumbnailViewEditingEnabled (bool thumbnailViewEditingEnabled)
			{
				const string __id = "thumbnailViewEditingEnabled.(Z)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (thumbnailViewEditingEnabled);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// This getter casts to a delegate type whose third parameter is an object handle, not
			/// a bool, to match the n_ method below.
			/// </summary>
			static Delegate GetToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_Handler ()
			{
				if (cb_toolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_ == null)
					cb_toolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_);
				return cb_toolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_;
			}

			/// <summary>
			/// Receives two handles: the builder itself and the ToolManagerBuilder argument.
			/// </summary>
			static IntPtr n_ToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_toolManagerBuilder)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The argument handle is also borrowed; a null handle gives a null managed
				// argument.
				global::pdftron.PDF.Config.ToolManagerBuilder toolManagerBuilder = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolManagerBuilder> (native_toolManagerBuilder, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ToolManagerBuilder (toolManagerBuilder));
			}
#pragma warning restore 0169

			/// <summary>
			/// Signature takes a com.pdftron.pdf.config.ToolManagerBuilder object (L...;) instead
			/// of a boolean, so the handler getter and the delegate type differ from the boolean
			/// setters.
			/// </summary>
			[Register ("toolManagerBuilder", "(Lcom/pdftron/pdf/config/ToolManagerBuilder;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ToolManagerBuilder (global::pdftron.PDF.Config.ToolManagerBuilder toolManagerBuilder)
			{
				const string __id = "toolManagerBuilder.(Lcom/pdftron/pdf/config/ToolManagerBuilder;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null argument is sent as IntPtr.Zero, so Java receives null; otherwise the
					// managed wrapper's existing Java handle is passed without a new reference.
					__args [0] = new JniArgumentValue ((toolManagerBuilder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolManagerBuilder).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps toolManagerBuilder reachable until the Java call has returned, so the
					// GC cannot collect the wrapper and release its handle while Java is still
					// using it; runs even if the call throws.
					global::System.GC.KeepAlive (toolManagerBuilder);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Delegate cast to the type taking an int, matching n_ToolManagerBuilderStyleRes_I.
			/// </summary>
			static Delegate GetToolManagerBuilderStyleRes_IHandler ()
			{
				if (cb_toolManagerBuilderStyleRes_I == null)
					cb_toolManagerBuilderStyleRes_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_ToolManagerBuilderStyleRes_I);
				return cb_toolManagerBuilderStyleRes_I;
			}

			/// <summary>
			/// The int styleRes arrives by value; no handle conversion is needed for it.
			/// </summary>
			static IntPtr n_ToolManagerBuilderStyleRes_I (IntPtr jnienv, IntPtr native__this, int styleRes)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ToolManagerBuilderStyleRes (styleRes));
			}
#pragma warning restore 0169

			[Register ("toolManagerBuilderStyleRes", "(I)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetToolManagerBuilderStyleRes_IHandler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ToolManagerBuilderStyleRes (int styleRes)
			{
				const string __id = "toolManagerBuilderStyleRes.(I)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is copied into the argument slot unchanged, so any value, zero or
				// negative included, reaches Java as is.
				__args [0] = new JniArgumentValue (styleRes);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Handler getter for ToolbarTitle, whose callback takes a Java string handle.
			/// </summary>
			static Delegate GetToolbarTitle_Ljava_lang_String_Handler ()
			{
				if (cb_toolbarTitle_Ljava_lang_String_ == null)
					cb_toolbarTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToolbarTitle_Ljava_lang_String_);
				return cb_toolbarTitle_Ljava_lang_String_;
			}

			static IntPtr n_ToolbarTitle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_toolbarTitle)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the Java string into a .NET string while leaving the caller's reference
				// alone.
				string toolbarTitle = JNIEnv.GetString (native_toolbarTitle, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ToolbarTitle (toolbarTitle));
			}
#pragma warning restore 0169

			/// <summary>
			/// Signature takes java.lang.String; the managed string must be turned into a Java
			/// string before the call.
			/// </summary>
			[Register ("toolbarTitle", "(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetToolbarTitle_Ljava_lang_String_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder ToolbarTitle (string toolbarTitle)
			{
				const string __id = "toolbarTitle.(Ljava/lang/String;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				// Creates a Java string as a local reference; this method owns it and must delete
				// it.
				IntPtr native_toolbarTitle = JNIEnv.NewString (toolbarTitle);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_toolbarTitle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The returned builder is wrapped only after the Java call finishes with the
					// string argument.
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the string's local reference in finally, so it is freed even if the
					// Java call throws and local references do not build up in the current JNI
					// frame.
					JNIEnv.DeleteLocalRef (native_toolbarTitle);
				}
			}

		}
	}
}
