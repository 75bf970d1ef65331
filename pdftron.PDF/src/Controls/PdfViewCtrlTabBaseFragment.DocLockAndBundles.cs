/*
 * Binds part of a Java viewer fragment to C#: copying a file to a temporary Uri, building tab info
 * from file info, document lock and unlock, load notification, forced save, leaving search mode,
 * attachment and annotation callbacks, client background colours, and static factories that build
 * a Bundle for a viewer tab. Each overridable method has three parts. A cached handler getter
 * creates the callback delegate. A static n_ method receives calls from Java, finds the managed
 * peer and forwards to the virtual method. The virtual method calls back into Java through
 * _members using a name-and-signature id. Every wrapper passes arguments as raw JNI values, frees
 * any local references it created in a finally block, and keeps managed arguments reachable until
 * the Java call returns.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

using Android.Views;
using Android.Content;
using Android.Util;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Net;
using Android.Text;
using Android.Content.PM;
using System.IO;
using Android.Content.Res;
using Java.IO;
using NativeReflowControl;
using Java.Lang;
using Java.Net;
using Android.Preferences;
using Android.Webkit;
using Java.Util;
using Android.Media;
using Java.Util.Concurrent;
using Android.Net.Wifi.Aware;

namespace pdftron.PDF.Controls
{
	public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, global::NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener {
		/// <summary>
		/// The Register attribute ties this override point to the Java method name and JNI
		/// signature; the signature here takes a File and a Uri and returns a boolean, so any edit
		/// to parameters must keep all three strings in step.
		/// </summary>
		[Register ("copyFileSourceToTempUri", "(Ljava/io/File;Landroid/net/Uri;)Z", "GetCopyFileSourceToTempUri_Ljava_io_File_Landroid_net_Uri_Handler")]
		protected virtual unsafe bool CopyFileSourceToTempUri (global::Java.IO.File? inputFile, global::Android.Net.Uri? tempUri)
		{
			// The id is the Java method name, a dot, then the exact JNI signature; _members uses
			// it to look up the Java method, so a typo fails only at call time.
			const string __id = "copyFileSourceToTempUri.(Ljava/io/File;Landroid/net/Uri;)Z";
			try {
				// Arguments live in a stack buffer sized to the Java parameter count, and slot
				// order must match the signature order: slot 0 is the File, slot 1 is the Uri.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null managed argument becomes IntPtr.Zero, which Java receives as null;
				// otherwise the wrapper is cast to Java.Lang.Object so its JNI Handle can be read.
				__args [0] = new JniArgumentValue (inputFile == null ? IntPtr.Zero : ((global::Java.Lang.Object) inputFile).Handle);
				__args [1] = new JniArgumentValue (tempUri == null ? IntPtr.Zero : ((global::Java.Lang.Object) tempUri).Handle);
				// The boolean result comes straight from the Java method. The virtual-invoke path
				// also covers calls made from a managed subclass, such as a base call from an
				// override.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// KeepAlive holds both wrappers reachable until the JNI call has returned, so
				// their handles cannot be finalized while Java is still using the raw pointers
				// copied into the buffer.
				global::System.GC.KeepAlive (inputFile);
				global::System.GC.KeepAlive (tempUri);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Java.Interop reaches this getter through the connector named in the Register attribute
		/// when a managed subclass overrides the method; the delegate is built on first request and
		/// the cached instance is returned after that.
		/// </summary>
		static Delegate GetCreateTabInfoFromFileInfo_Lcom_pdftron_pdf_model_FileInfo_Handler ()
		{
			if (cb_createTabInfoFromFileInfo_Lcom_pdftron_pdf_model_FileInfo_ == null)
				cb_createTabInfoFromFileInfo_Lcom_pdftron_pdf_model_FileInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateTabInfoFromFileInfo_Lcom_pdftron_pdf_model_FileInfo_);
			return cb_createTabInfoFromFileInfo_Lcom_pdftron_pdf_model_FileInfo_;
		}

		/// <summary>
		/// Java calls this static entry point with the JNI environment, the Java object and the raw
		/// FileInfo reference; it turns them into managed objects and forwards to the virtual
		/// CreateTabInfoFromFileInfo.
		/// </summary>
		static IntPtr n_CreateTabInfoFromFileInfo_Lcom_pdftron_pdf_model_FileInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fileInfo)
		{
			// DoNotTransfer is used because the references Java passes into a native method belong
			// to that call frame; the null-forgiving operator assumes the fragment peer always
			// exists when Java calls in.
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The FileInfo may still come out null if Java passed null, and the nullable parameter
			// of CreateTabInfoFromFileInfo accepts that.
			global::pdftron.PDF.Model.FileInfo? fileInfo = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.FileInfo> (native_fileInfo, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateTabInfoFromFileInfo (fileInfo);
			// The managed result is turned into a new local JNI reference so it can be handed back
			// to the Java caller as the return value.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='createTabInfoFromFileInfo' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.model.FileInfo']]"
		[Register ("createTabInfoFromFileInfo", "(Lcom/pdftron/pdf/model/FileInfo;)Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;", "GetCreateTabInfoFromFileInfo_Lcom_pdftron_pdf_model_FileInfo_Handler")]
		protected virtual unsafe global::pdftron.PDF.Model.PdfViewCtrlTabInfo? CreateTabInfoFromFileInfo (global::pdftron.PDF.Model.FileInfo? fileInfo)
		{
			// The signature returns a PdfViewCtrlTabInfo object, so the call below uses the
			// object-returning invoke and wraps the raw result afterwards.
			const string __id = "createTabInfoFromFileInfo.(Lcom/pdftron/pdf/model/FileInfo;)Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (fileInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) fileInfo).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands ownership of the returned local reference to the managed
				// wrapper, so no separate delete of that reference is needed here.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.PdfViewCtrlTabInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (fileInfo);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The same lazy, cached delegate pattern as above, here for the no-argument, void
		/// doDocumentLoaded callback.
		/// </summary>
		static Delegate GetDoDocumentLoadedHandler ()
		{
			if (cb_doDocumentLoaded == null)
				cb_doDocumentLoaded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DoDocumentLoaded);
			return cb_doDocumentLoaded;
		}

		static void n_DoDocumentLoaded (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A Java call to doDocumentLoaded lands here and runs the managed override, if any, on
			// the thread Java used for the call.
			__this.DoDocumentLoaded ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='doDocumentLoaded' and count(parameter)=0]"
		[Register ("doDocumentLoaded", "()V", "GetDoDocumentLoadedHandler")]
		protected virtual unsafe void DoDocumentLoaded ()
		{
			// The signature has no parameters and a void result, hence no argument buffer and the
			// void invoke below.
			const string __id = "doDocumentLoaded.()V";
			try {
				// A null argument pointer is passed because the Java method takes no parameters;
				// the empty finally block only mirrors the shape of the other wrappers.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the docLock callback, whose marshal type takes one boolean and
		/// returns one boolean.
		/// </summary>
		static Delegate GetDocLock_ZHandler ()
		{
			if (cb_docLock_Z == null)
				cb_docLock_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_Z) n_DocLock_Z);
			return cb_docLock_Z;
		}

		/// <summary>
		/// forceLock arrives as a plain bool, so only the fragment peer needs lookup before DocLock
		/// is called and its result returned to Java.
		/// </summary>
		static bool n_DocLock_Z (IntPtr jnienv, IntPtr native__this, bool forceLock)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DocLock (forceLock);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='docLock' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("docLock", "(Z)Z", "GetDocLock_ZHandler")]
		protected virtual unsafe bool DocLock (bool forceLock)
		{
			// The signature takes a boolean and returns a boolean; the result is what the Java
			// docLock implementation reports.
			const string __id = "docLock.(Z)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A primitive bool is stored directly in the argument slot, so there is no handle
				// to look up and nothing to keep alive afterwards.
				__args [0] = new JniArgumentValue (forceLock);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for docUnlock, a no-argument void callback that pairs with docLock.
		/// </summary>
		static Delegate GetDocUnlockHandler ()
		{
			if (cb_docUnlock == null)
				cb_docUnlock = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DocUnlock);
			return cb_docUnlock;
		}

		static void n_DocUnlock (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards Java's docUnlock call to the managed virtual method, which by default calls
			// back into the Java implementation.
			__this.DocUnlock ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='docUnlock' and count(parameter)=0]"
		[Register ("docUnlock", "()V", "GetDocUnlockHandler")]
		protected virtual unsafe void DocUnlock ()
		{
			// No arguments and no result; callers that took the lock through DocLock are expected
			// to call this afterwards.
			const string __id = "docUnlock.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for doesSaveDocNeedNewTab, which takes no arguments and returns a
		/// boolean.
		/// </summary>
		static Delegate GetDoesSaveDocNeedNewTabHandler ()
		{
			if (cb_doesSaveDocNeedNewTab == null)
				cb_doesSaveDocNeedNewTab = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_DoesSaveDocNeedNewTab);
			return cb_doesSaveDocNeedNewTab;
		}

		static bool n_DoesSaveDocNeedNewTab (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The boolean from the managed method is returned unchanged to the Java caller.
			return __this.DoesSaveDocNeedNewTab ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='doesSaveDocNeedNewTab' and count(parameter)=0]"
		[Register ("doesSaveDocNeedNewTab", "()Z", "GetDoesSaveDocNeedNewTabHandler")]
		public virtual unsafe bool DoesSaveDocNeedNewTab ()
		{
			const string __id = "doesSaveDocNeedNewTab.()Z";
			try {
				// The result is whatever the Java doesSaveDocNeedNewTab returns, unless a managed
				// subclass overrides this method.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the no-argument exitSearchMode callback.
		/// </summary>
		static Delegate GetExitSearchModeHandler ()
		{
			if (cb_exitSearchMode == null)
				cb_exitSearchMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ExitSearchMode);
			return cb_exitSearchMode;
		}

		static void n_ExitSearchMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ExitSearchMode ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='exitSearchMode' and count(parameter)=0]"
		[Register ("exitSearchMode", "()V", "GetExitSearchModeHandler")]
		public virtual unsafe void ExitSearchMode ()
		{
			// exitSearchMode is public on the Java side, so this wrapper is public as well, unlike
			// the protected DocLock and DocUnlock.
			const string __id = "exitSearchMode.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for fileAttachmentSelected, which takes one object argument and
		/// returns void.
		/// </summary>
		static Delegate GetFileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_Handler ()
		{
			if (cb_fileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_ == null)
				cb_fileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_);
			return cb_fileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_;
		}

		static void n_FileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_attachment)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The attachment handle is wrapped without taking ownership; a null handle from Java
			// gives a null attachment.
			global::pdftronprivate.PDF.Annots.FileAttachment? attachment = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annots.FileAttachment> (native_attachment, JniHandleOwnership.DoNotTransfer);
			__this.FileAttachmentSelected (attachment);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='fileAttachmentSelected' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.annots.FileAttachment']]"
		[Register ("fileAttachmentSelected", "(Lcom/pdftron/pdf/annots/FileAttachment;)V", "GetFileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_Handler")]
		public virtual unsafe void FileAttachmentSelected (global::pdftronprivate.PDF.Annots.FileAttachment? attachment)
		{
			const string __id = "fileAttachmentSelected.(Lcom/pdftron/pdf/annots/FileAttachment;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The attachment's handle fills the single slot, or IntPtr.Zero if it is null.
				__args [0] = new JniArgumentValue (attachment == null ? IntPtr.Zero : ((global::Java.Lang.Object) attachment).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the attachment wrapper alive across the JNI call for the same reason as in
				// the methods above.
				global::System.GC.KeepAlive (attachment);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for fileCreated, whose marshal type takes two object arguments, a
		/// string and an action, and returns void.
		/// </summary>
		static Delegate GetFileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_Handler ()
		{
			if (cb_fileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_ == null)
				cb_fileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_FileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_);
			return cb_fileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_;
		}

		static void n_FileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filePath, IntPtr native_action)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java string is copied into a managed string; the reference stays owned by Java
			// because of DoNotTransfer.
			string? filePath = JNIEnv.GetString (native_filePath, JniHandleOwnership.DoNotTransfer);
			// The action is wrapped as the nested ToolManager AdvancedAnnotationListener
			// AnnotAction type that the signature names with dollar-sign separators.
			global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction? action = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction> (native_action, JniHandleOwnership.DoNotTransfer);
			__this.FileCreated (filePath, action);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='fileCreated' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.pdftron.pdf.tools.ToolManager.AdvancedAnnotationListener.AnnotAction']]"
		[Register ("fileCreated", "(Ljava/lang/String;Lcom/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction;)V", "GetFileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_Handler")]
		public virtual unsafe void FileCreated (string? filePath, global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction? action)
		{
			const string __id = "fileCreated.(Ljava/lang/String;Lcom/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction;)V";
			// A new local Java string is created before the try block so the finally block can
			// always delete it, even when the Java call throws.
			IntPtr native_filePath = JNIEnv.NewString (filePath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_filePath);
				__args [1] = new JniArgumentValue (action == null ? IntPtr.Zero : ((global::Java.Lang.Object) action).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The local string reference is deleted after the call; otherwise it would stay
				// allocated in the JNI local reference table until control returns to Java.
				JNIEnv.DeleteLocalRef (native_filePath);
				global::System.GC.KeepAlive (action);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for forceSave, a no-argument void callback.
		/// </summary>
		static Delegate GetForceSaveHandler ()
		{
			if (cb_forceSave == null)
				cb_forceSave = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ForceSave);
			return cb_forceSave;
		}

		static void n_ForceSave (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ForceSave ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='forceSave' and count(parameter)=0]"
		[Register ("forceSave", "()V", "GetForceSaveHandler")]
		public virtual unsafe void ForceSave ()
		{
			const string __id = "forceSave.()V";
			try {
				// The save itself happens in the Java forceSave implementation; nothing is
				// returned to report success or failure.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for freeTextInlineEditingStarted, another no-argument void callback.
		/// </summary>
		static Delegate GetFreeTextInlineEditingStartedHandler ()
		{
			if (cb_freeTextInlineEditingStarted == null)
				cb_freeTextInlineEditingStarted = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_FreeTextInlineEditingStarted);
			return cb_freeTextInlineEditingStarted;
		}

		static void n_FreeTextInlineEditingStarted (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.FreeTextInlineEditingStarted ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='freeTextInlineEditingStarted' and count(parameter)=0]"
		[Register ("freeTextInlineEditingStarted", "()V", "GetFreeTextInlineEditingStartedHandler")]
		public virtual unsafe void FreeTextInlineEditingStarted ()
		{
			const string __id = "freeTextInlineEditingStarted.()V";
			try {
				// Forwards to the Java method; a managed override that wants the default behaviour
				// must call this base method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for freehandStylusUsedFirstTime, with the same no-argument void
		/// shape.
		/// </summary>
		static Delegate GetFreehandStylusUsedFirstTimeHandler ()
		{
			if (cb_freehandStylusUsedFirstTime == null)
				cb_freehandStylusUsedFirstTime = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_FreehandStylusUsedFirstTime);
			return cb_freehandStylusUsedFirstTime;
		}

		static void n_FreehandStylusUsedFirstTime (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.FreehandStylusUsedFirstTime ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='freehandStylusUsedFirstTime' and count(parameter)=0]"
		[Register ("freehandStylusUsedFirstTime", "()V", "GetFreehandStylusUsedFirstTimeHandler")]
		public virtual unsafe void FreehandStylusUsedFirstTime ()
		{
			const string __id = "freehandStylusUsedFirstTime.()V";
			try {
				// Dispatches to the Java implementation with no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getClientBackgroundColor, which takes a Context and returns an
		/// int.
		/// </summary>
		static Delegate GetGetClientBackgroundColor_Landroid_content_Context_Handler ()
		{
			if (cb_getClientBackgroundColor_Landroid_content_Context_ == null)
				cb_getClientBackgroundColor_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_GetClientBackgroundColor_Landroid_content_Context_);
			return cb_getClientBackgroundColor_Landroid_content_Context_;
		}

		static int n_GetClientBackgroundColor_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// The int colour from the managed override is returned as is, so any overriding value
			// is passed straight back to Java.
			int __ret = __this.GetClientBackgroundColor (context);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='getClientBackgroundColor' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getClientBackgroundColor", "(Landroid/content/Context;)I", "GetGetClientBackgroundColor_Landroid_content_Context_Handler")]
		protected virtual unsafe int GetClientBackgroundColor (global::Android.Content.Context? context)
		{
			// The int result is a colour value computed by the Java method from the given Context.
			const string __id = "getClientBackgroundColor.(Landroid/content/Context;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The int-returning invoke is used because the signature ends in I.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			} finally {
				// Keeps the Context wrapper reachable until Java has finished with its handle.
				global::System.GC.KeepAlive (context);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getClientBackgroundColorDark, a separate override point from the
		/// non-dark colour with the same Context-to-int shape.
		/// </summary>
		static Delegate GetGetClientBackgroundColorDark_Landroid_content_Context_Handler ()
		{
			if (cb_getClientBackgroundColorDark_Landroid_content_Context_ == null)
				cb_getClientBackgroundColorDark_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_GetClientBackgroundColorDark_Landroid_content_Context_);
			return cb_getClientBackgroundColorDark_Landroid_content_Context_;
		}

		static int n_GetClientBackgroundColorDark_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Forwards to the dark-variant method; each variant has its own Java method and its
			// own override.
			int __ret = __this.GetClientBackgroundColorDark (context);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='getClientBackgroundColorDark' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getClientBackgroundColorDark", "(Landroid/content/Context;)I", "GetGetClientBackgroundColorDark_Landroid_content_Context_Handler")]
		protected virtual unsafe int GetClientBackgroundColorDark (global::Android.Content.Context? context)
		{
			const string __id = "getClientBackgroundColorDark.(Landroid/content/Context;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Same call pattern as GetClientBackgroundColor, differing only in the method id.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='createBasicPdfViewCtrlTabBundle' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.net.Uri'] and parameter[3][@type='java.lang.String']]"
		[Register ("createBasicPdfViewCtrlTabBundle", "(Landroid/content/Context;Landroid/net/Uri;Ljava/lang/String;)Landroid/os/Bundle;", "")]
		public static unsafe global::Android.OS.Bundle? CreateBasicPdfViewCtrlTabBundle (global::Android.Content.Context? context, global::Android.Net.Uri? fileUri, string? password)
		{
			// This static overload and the others below have an empty connector in Register, so
			// they cannot be overridden from C# and always run the Java static method.
			const string __id = "createBasicPdfViewCtrlTabBundle.(Landroid/content/Context;Landroid/net/Uri;Ljava/lang/String;)Landroid/os/Bundle;";
			// The password becomes a local Java string before the try block so the finally block
			// can release it whatever happens during the call.
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (fileUri == null ? IntPtr.Zero : ((global::Java.Lang.Object) fileUri).Handle);
				__args [2] = new JniArgumentValue (native_password);
				// The call goes through StaticMethods, so no instance is involved; the Java method
				// builds and returns the Bundle.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned Bundle reference is handed over to a managed wrapper with
				// TransferLocalRef, which takes ownership of that local reference.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the string created here is deleted; context and fileUri are existing
				// wrappers, so they are only kept alive.
				JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (fileUri);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='createBasicPdfViewCtrlTabBundle' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.net.Uri'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.pdftron.pdf.config.ViewerConfig']]"
		[Register ("createBasicPdfViewCtrlTabBundle", "(Landroid/content/Context;Landroid/net/Uri;Ljava/lang/String;Lcom/pdftron/pdf/config/ViewerConfig;)Landroid/os/Bundle;", "")]
		public static unsafe global::Android.OS.Bundle? CreateBasicPdfViewCtrlTabBundle (global::Android.Content.Context? context, global::Android.Net.Uri? fileUri, string? password, global::pdftron.PDF.Config.ViewerConfig? config)
		{
			// Same as the three-argument overload, with a ViewerConfig added as a fourth argument;
			// a null config is passed to Java as null.
			const string __id = "createBasicPdfViewCtrlTabBundle.(Landroid/content/Context;Landroid/net/Uri;Ljava/lang/String;Lcom/pdftron/pdf/config/ViewerConfig;)Landroid/os/Bundle;";
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (fileUri == null ? IntPtr.Zero : ((global::Java.Lang.Object) fileUri).Handle);
				__args [2] = new JniArgumentValue (native_password);
				__args [3] = new JniArgumentValue (config == null ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (fileUri);
				// The config wrapper is kept alive until after the call, as the Context and Uri
				// are.
				global::System.GC.KeepAlive (config);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='createBasicPdfViewCtrlTabBundle' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.net.Uri'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='com.pdftron.pdf.config.ViewerConfig']]"
		[Register ("createBasicPdfViewCtrlTabBundle", "(Landroid/content/Context;Landroid/net/Uri;Ljava/lang/String;Ljava/lang/String;Lcom/pdftron/pdf/config/ViewerConfig;)Landroid/os/Bundle;", "")]
		public static unsafe global::Android.OS.Bundle? CreateBasicPdfViewCtrlTabBundle (global::Android.Content.Context? context, global::Android.Net.Uri? fileUri, string? title, string? password, global::pdftron.PDF.Config.ViewerConfig? config)
		{
			// This overload adds a title string before the password; the title and the password
			// are both separate local references.
			const string __id = "createBasicPdfViewCtrlTabBundle.(Landroid/content/Context;Landroid/net/Uri;Ljava/lang/String;Ljava/lang/String;Lcom/pdftron/pdf/config/ViewerConfig;)Landroid/os/Bundle;";
			// Strings are created in parameter order, and each one is deleted in the finally block
			// below.
			IntPtr native_title = JNIEnv.NewString (title);
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (fileUri == null ? IntPtr.Zero : ((global::Java.Lang.Object) fileUri).Handle);
				__args [2] = new JniArgumentValue (native_title);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (config == null ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting both local strings keeps the local reference table from filling up when
				// many tab bundles are built in a row.
				JNIEnv.DeleteLocalRef (native_title);
				JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (fileUri);
				global::System.GC.KeepAlive (config);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='createBasicPdfViewCtrlTabBundle' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='int']]"
		[Register ("createBasicPdfViewCtrlTabBundle", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "")]
		public static unsafe global::Android.OS.Bundle? CreateBasicPdfViewCtrlTabBundle (string? tag, string? title, string? fileExtension, string? password, int itemSource)
		{
			// This overload identifies the document by a tag string instead of a Context and Uri,
			// and takes the file extension and an int item source.
			const string __id = "createBasicPdfViewCtrlTabBundle.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;";
			IntPtr native_tag = JNIEnv.NewString (tag);
			IntPtr native_title = JNIEnv.NewString (title);
			// The four strings become four local references, and the finally block deletes all
			// four.
			IntPtr native_fileExtension = JNIEnv.NewString (fileExtension);
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_tag);
				__args [1] = new JniArgumentValue (native_title);
				__args [2] = new JniArgumentValue (native_fileExtension);
				__args [3] = new JniArgumentValue (native_password);
				// itemSource is a primitive int and goes into its slot directly, with no
				// conversion.
				__args [4] = new JniArgumentValue (itemSource);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// There are no object arguments in this overload, so the finally block only
				// deletes the strings and calls KeepAlive on nothing.
				JNIEnv.DeleteLocalRef (native_tag);
				JNIEnv.DeleteLocalRef (native_title);
				JNIEnv.DeleteLocalRef (native_fileExtension);
				JNIEnv.DeleteLocalRef (native_password);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='createBasicPdfViewCtrlTabBundle' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='int'] and parameter[6][@type='com.pdftron.pdf.config.ViewerConfig']]"
		[Register ("createBasicPdfViewCtrlTabBundle", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ILcom/pdftron/pdf/config/ViewerConfig;)Landroid/os/Bundle;", "")]
		public static unsafe global::Android.OS.Bundle? CreateBasicPdfViewCtrlTabBundle (string? tag, string? title, string? fileExtension, string? password, int itemSource, global::pdftron.PDF.Config.ViewerConfig? config)
		{
			// Same as the tag-based overload above, with a ViewerConfig appended as the sixth
			// argument.
			const string __id = "createBasicPdfViewCtrlTabBundle.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ILcom/pdftron/pdf/config/ViewerConfig;)Landroid/os/Bundle;";
			IntPtr native_tag = JNIEnv.NewString (tag);
			IntPtr native_title = JNIEnv.NewString (title);
			IntPtr native_fileExtension = JNIEnv.NewString (fileExtension);
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_tag);
				__args [1] = new JniArgumentValue (native_title);
				__args [2] = new JniArgumentValue (native_fileExtension);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (itemSource);
				// The config handle fills the last slot, matching the final parameter of the JNI
				// signature, or IntPtr.Zero if config is null.
				__args [5] = new JniArgumentValue (config == null ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_tag);
				JNIEnv.DeleteLocalRef (native_title);
				JNIEnv.DeleteLocalRef (native_fileExtension);
				JNIEnv.DeleteLocalRef (native_password);
				// The config is the only object argument here, so it is the only wrapper kept
				// alive after the four strings are deleted.
				global::System.GC.KeepAlive (config);
			}
		}
	}
}
