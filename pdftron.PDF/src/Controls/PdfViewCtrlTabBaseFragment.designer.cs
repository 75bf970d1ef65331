#pragma warning disable 1591

using System;
using Android.Runtime;

namespace pdftron.PDF.Controls {
    
    
    public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, global::NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener {
		static Delegate GetGetCurrentTabInfo_Landroid_app_Activity_Handler ()
		{
			if (cb_getCurrentTabInfo_Landroid_app_Activity_ == null)
				cb_getCurrentTabInfo_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetCurrentTabInfo_Landroid_app_Activity_));
			return cb_getCurrentTabInfo_Landroid_app_Activity_;
		}

		static IntPtr n_GetCurrentTabInfo_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetCurrentTabInfo (activity));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='getCurrentTabInfo' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[global::Android.Runtime.RegisterAttribute ("getCurrentTabInfo", "(Landroid/app/Activity;)Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;", "GetGetCurrentTabInfo_Landroid_app_Activity_Handler")]
		protected virtual unsafe global::pdftron.PDF.Model.PdfViewCtrlTabInfo GetCurrentTabInfo (global::Android.App.Activity? activity)
		{
			const string __id = "getCurrentTabInfo.(Landroid/app/Activity;)Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((activity == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.PdfViewCtrlTabInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (activity);
			}
		}

		static Delegate GetGetGenericMotionEnabledViewsHandler ()
		{
			if (cb_getGenericMotionEnabledViews == null)
				cb_getGenericMotionEnabledViews = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetGenericMotionEnabledViews));
			return cb_getGenericMotionEnabledViews;
		}

		static IntPtr n_GetGenericMotionEnabledViews (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray<global::Android.Views.View> (__this.GetGenericMotionEnabledViews ());
		}

		static Delegate GetGetInfoFromRecentList_Lcom_pdftron_pdf_model_FileInfo_Handler ()
		{
			if (cb_getInfoFromRecentList_Lcom_pdftron_pdf_model_FileInfo_ == null)
				cb_getInfoFromRecentList_Lcom_pdftron_pdf_model_FileInfo_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetInfoFromRecentList_Lcom_pdftron_pdf_model_FileInfo_));
			return cb_getInfoFromRecentList_Lcom_pdftron_pdf_model_FileInfo_;
		}

		static IntPtr n_GetInfoFromRecentList_Lcom_pdftron_pdf_model_FileInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fileInfo)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var fileInfo = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.FileInfo> (native_fileInfo, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetInfoFromRecentList (fileInfo));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='getInfoFromRecentList' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.model.FileInfo']]"
		[global::Android.Runtime.RegisterAttribute ("getInfoFromRecentList", "(Lcom/pdftron/pdf/model/FileInfo;)Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;", "GetGetInfoFromRecentList_Lcom_pdftron_pdf_model_FileInfo_Handler")]
		protected virtual unsafe global::pdftron.PDF.Model.PdfViewCtrlTabInfo GetInfoFromRecentList (global::pdftron.PDF.Model.FileInfo? fileInfo)
		{
			const string __id = "getInfoFromRecentList.(Lcom/pdftron/pdf/model/FileInfo;)Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((fileInfo == null) ? global::System.IntPtr.Zero : fileInfo.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.PdfViewCtrlTabInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (fileInfo);
			}
		}

		static Delegate GetGetPDFViewCtrlConfig_Landroid_content_Context_Handler ()
		{
			if (cb_getPDFViewCtrlConfig_Landroid_content_Context_ == null)
				cb_getPDFViewCtrlConfig_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetPDFViewCtrlConfig_Landroid_content_Context_));
			return cb_getPDFViewCtrlConfig_Landroid_content_Context_;
		}

		static IntPtr n_GetPDFViewCtrlConfig_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetPDFViewCtrlConfig (context));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='getPDFViewCtrlConfig' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.RegisterAttribute ("getPDFViewCtrlConfig", "(Landroid/content/Context;)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetGetPDFViewCtrlConfig_Landroid_content_Context_Handler")]
		protected virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig GetPDFViewCtrlConfig (global::Android.Content.Context? context)
		{
			const string __id = "getPDFViewCtrlConfig.(Landroid/content/Context;)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		static Delegate GetGetPagePresentationModeFromSettings_Ljava_lang_String_Handler ()
		{
			if (cb_getPagePresentationModeFromSettings_Ljava_lang_String_ == null)
				cb_getPagePresentationModeFromSettings_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetPagePresentationModeFromSettings_Ljava_lang_String_));
			return cb_getPagePresentationModeFromSettings_Ljava_lang_String_;
		}

		static IntPtr n_GetPagePresentationModeFromSettings_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mode)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var mode = JNIEnv.GetString (native_mode, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetPagePresentationModeFromSettings (mode));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='getPagePresentationModeFromSettings' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("getPagePresentationModeFromSettings", "(Ljava/lang/String;)Lcom/pdftron/pdf/PDFViewCtrl$PagePresentationMode;", "GetGetPagePresentationModeFromSettings_Ljava_lang_String_Handler")]
		protected virtual unsafe global::pdftronprivate.PDF.PDFViewCtrl.PagePresentationModes? GetPagePresentationModeFromSettings (string? mode)
		{
			const string __id = "getPagePresentationModeFromSettings.(Ljava/lang/String;)Lcom/pdftron/pdf/PDFViewCtrl$PagePresentationMode;";
			IntPtr native_mode = JNIEnv.NewString (mode);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_mode);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PagePresentationModes> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_mode);
			}
		}

		static Delegate GetGotoNextSearchHandler ()
		{
			if (cb_gotoNextSearch == null)
				cb_gotoNextSearch = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_GotoNextSearch));
			return cb_gotoNextSearch;
		}

		static void n_GotoNextSearch (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.GotoNextSearch ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='gotoNextSearch' and count(parameter)=0]"
		[global::Android.Runtime.Register ("gotoNextSearch", "()V", "GetGotoNextSearchHandler")]
		public virtual unsafe void GotoNextSearch ()
		{
			const string __id = "gotoNextSearch.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetGotoPreviousSearchHandler ()
		{
			if (cb_gotoPreviousSearch == null)
				cb_gotoPreviousSearch = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_GotoPreviousSearch));
			return cb_gotoPreviousSearch;
		}

		static void n_GotoPreviousSearch (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.GotoPreviousSearch ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='gotoPreviousSearch' and count(parameter)=0]"
		[global::Android.Runtime.Register ("gotoPreviousSearch", "()V", "GetGotoPreviousSearchHandler")]
		public virtual unsafe void GotoPreviousSearch ()
		{
			const string __id = "gotoPreviousSearch.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetHandleExportAnnotations_Lcom_pdftron_pdf_model_ExternalFileInfo_Lcom_pdftron_pdf_PDFDoc_Handler ()
		{
			if (cb_handleExportAnnotations_Lcom_pdftron_pdf_model_ExternalFileInfo_Lcom_pdftron_pdf_PDFDoc_ == null)
				cb_handleExportAnnotations_Lcom_pdftron_pdf_model_ExternalFileInfo_Lcom_pdftron_pdf_PDFDoc_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_HandleExportAnnotations_Lcom_pdftron_pdf_model_ExternalFileInfo_Lcom_pdftron_pdf_PDFDoc_));
			return cb_handleExportAnnotations_Lcom_pdftron_pdf_model_ExternalFileInfo_Lcom_pdftron_pdf_PDFDoc_;
		}

		static void n_HandleExportAnnotations_Lcom_pdftron_pdf_model_ExternalFileInfo_Lcom_pdftron_pdf_PDFDoc_ (IntPtr jnienv, IntPtr native__this, IntPtr native_folder, IntPtr native_outputDoc)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var folder = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.ExternalFileInfo> (native_folder, JniHandleOwnership.DoNotTransfer);
			var outputDoc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc> (native_outputDoc, JniHandleOwnership.DoNotTransfer);
			__this.HandleExportAnnotations (folder, outputDoc);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleExportAnnotations' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.model.ExternalFileInfo'] and parameter[2][@type='com.pdftron.pdf.PDFDoc']]"
		[global::Android.Runtime.RegisterAttribute ("handleExportAnnotations", "(Lcom/pdftron/pdf/model/ExternalFileInfo;Lcom/pdftron/pdf/PDFDoc;)V", "GetHandleExportAnnotations_Lcom_pdftron_pdf_model_ExternalFileInfo_Lcom_pdftron_pdf_PDFDoc_Handler")]
		protected virtual unsafe void HandleExportAnnotations (global::pdftron.PDF.Model.ExternalFileInfo? folder, global::pdftronprivate.PDF.PDFDoc? outputDoc)
		{
			const string __id = "handleExportAnnotations.(Lcom/pdftron/pdf/model/ExternalFileInfo;Lcom/pdftron/pdf/PDFDoc;)V";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((folder == null) ? global::System.IntPtr.Zero : folder.Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((outputDoc == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) outputDoc).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (folder);
				global::System.GC.KeepAlive (outputDoc);
			}
		}

		static Delegate GetHandleExportAnnotations_Ljava_io_File_Lcom_pdftron_pdf_PDFDoc_Handler ()
		{
			if (cb_handleExportAnnotations_Ljava_io_File_Lcom_pdftron_pdf_PDFDoc_ == null)
				cb_handleExportAnnotations_Ljava_io_File_Lcom_pdftron_pdf_PDFDoc_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_HandleExportAnnotations_Ljava_io_File_Lcom_pdftron_pdf_PDFDoc_));
			return cb_handleExportAnnotations_Ljava_io_File_Lcom_pdftron_pdf_PDFDoc_;
		}

		static void n_HandleExportAnnotations_Ljava_io_File_Lcom_pdftron_pdf_PDFDoc_ (IntPtr jnienv, IntPtr native__this, IntPtr native_folder, IntPtr native_outputDoc)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var folder = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_folder, JniHandleOwnership.DoNotTransfer);
			var outputDoc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc> (native_outputDoc, JniHandleOwnership.DoNotTransfer);
			__this.HandleExportAnnotations (folder, outputDoc);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleExportAnnotations' and count(parameter)=2 and parameter[1][@type='java.io.File'] and parameter[2][@type='com.pdftron.pdf.PDFDoc']]"
		[global::Android.Runtime.RegisterAttribute ("handleExportAnnotations", "(Ljava/io/File;Lcom/pdftron/pdf/PDFDoc;)V", "GetHandleExportAnnotations_Ljava_io_File_Lcom_pdftron_pdf_PDFDoc_Handler")]
		protected virtual unsafe void HandleExportAnnotations (global::Java.IO.File? folder, global::pdftronprivate.PDF.PDFDoc? outputDoc)
		{
			const string __id = "handleExportAnnotations.(Ljava/io/File;Lcom/pdftron/pdf/PDFDoc;)V";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((folder == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) folder).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((outputDoc == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) outputDoc).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (folder);
				global::System.GC.KeepAlive (outputDoc);
			}
		}

		static Delegate GetHandleFailedSave_ZLjava_lang_Exception_Handler ()
		{
			if (cb_handleFailedSave_ZLjava_lang_Exception_ == null)
				cb_handleFailedSave_ZLjava_lang_Exception_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZL_V (n_HandleFailedSave_ZLjava_lang_Exception_));
			return cb_handleFailedSave_ZLjava_lang_Exception_;
		}

		static void n_HandleFailedSave_ZLjava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, bool close, IntPtr native_e)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var e = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.HandleFailedSave (close, e);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleFailedSave' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.Exception']]"
		[global::Android.Runtime.RegisterAttribute ("handleFailedSave", "(ZLjava/lang/Exception;)V", "GetHandleFailedSave_ZLjava_lang_Exception_Handler")]
		protected virtual unsafe void HandleFailedSave (bool close, global::Java.Lang.Exception? e)
		{
			const string __id = "handleFailedSave.(ZLjava/lang/Exception;)V";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (close);
				__args [1] = new global::Java.Interop.JniArgumentValue ((e == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (e);
			}
		}

		static Delegate GetHandleKeyShortcut_ILandroid_view_KeyEvent_Handler ()
		{
			if (cb_handleKeyShortcut_ILandroid_view_KeyEvent_ == null)
				cb_handleKeyShortcut_ILandroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_Z (n_HandleKeyShortcut_ILandroid_view_KeyEvent_));
			return cb_handleKeyShortcut_ILandroid_view_KeyEvent_;
		}

		static bool n_HandleKeyShortcut_ILandroid_view_KeyEvent_ (IntPtr jnienv, IntPtr native__this, int keyCode, IntPtr native_e)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var e = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return __this.HandleKeyShortcut (keyCode, e);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleKeyShortcut' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.KeyEvent']]"
		[global::Android.Runtime.RegisterAttribute ("handleKeyShortcut", "(ILandroid/view/KeyEvent;)Z", "GetHandleKeyShortcut_ILandroid_view_KeyEvent_Handler")]
		public virtual unsafe bool HandleKeyShortcut (int keyCode, global::Android.Views.KeyEvent? e)
		{
			const string __id = "handleKeyShortcut.(ILandroid/view/KeyEvent;)Z";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (keyCode);
				__args [1] = new global::Java.Interop.JniArgumentValue ((e == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (e);
			}
		}

		static Delegate GetHandleKeyUp_ILandroid_view_KeyEvent_Handler ()
		{
			if (cb_handleKeyUp_ILandroid_view_KeyEvent_ == null)
				cb_handleKeyUp_ILandroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_Z (n_HandleKeyUp_ILandroid_view_KeyEvent_));
			return cb_handleKeyUp_ILandroid_view_KeyEvent_;
		}

		static bool n_HandleKeyUp_ILandroid_view_KeyEvent_ (IntPtr jnienv, IntPtr native__this, int keyCode, IntPtr native_e)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var e = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return __this.HandleKeyUp (keyCode, e);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleKeyUp' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.KeyEvent']]"
		[global::Android.Runtime.RegisterAttribute ("handleKeyUp", "(ILandroid/view/KeyEvent;)Z", "GetHandleKeyUp_ILandroid_view_KeyEvent_Handler")]
		public virtual unsafe bool HandleKeyUp (int keyCode, global::Android.Views.KeyEvent? e)
		{
			const string __id = "handleKeyUp.(ILandroid/view/KeyEvent;)Z";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (keyCode);
				__args [1] = new global::Java.Interop.JniArgumentValue ((e == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (e);
			}
		}

		static Delegate GetHandleOnlineShareHandler ()
		{
			if (cb_handleOnlineShare == null)
				cb_handleOnlineShare = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_HandleOnlineShare));
			return cb_handleOnlineShare;
		}

		static void n_HandleOnlineShare (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.HandleOnlineShare ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleOnlineShare' and count(parameter)=0]"
		[global::Android.Runtime.Register ("handleOnlineShare", "()V", "GetHandleOnlineShareHandler")]
		public virtual unsafe void HandleOnlineShare ()
		{
			const string __id = "handleOnlineShare.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetHandleOpeningDocumentFailed_IHandler ()
		{
			if (cb_handleOpeningDocumentFailed_I == null)
				cb_handleOpeningDocumentFailed_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_HandleOpeningDocumentFailed_I));
			return cb_handleOpeningDocumentFailed_I;
		}

		static void n_HandleOpeningDocumentFailed_I (IntPtr jnienv, IntPtr native__this, int errorCode)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.HandleOpeningDocumentFailed (errorCode);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleOpeningDocumentFailed' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("handleOpeningDocumentFailed", "(I)V", "GetHandleOpeningDocumentFailed_IHandler")]
		protected virtual unsafe void HandleOpeningDocumentFailed (int errorCode)
		{
			const string __id = "handleOpeningDocumentFailed.(I)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (errorCode);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate GetHandleOpeningDocumentFailed_ILjava_lang_String_Handler ()
		{
			if (cb_handleOpeningDocumentFailed_ILjava_lang_String_ == null)
				cb_handleOpeningDocumentFailed_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_V (n_HandleOpeningDocumentFailed_ILjava_lang_String_));
			return cb_handleOpeningDocumentFailed_ILjava_lang_String_;
		}

		static void n_HandleOpeningDocumentFailed_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int errorCode, IntPtr native_info)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var info = JNIEnv.GetString (native_info, JniHandleOwnership.DoNotTransfer);
			__this.HandleOpeningDocumentFailed (errorCode, info);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleOpeningDocumentFailed' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("handleOpeningDocumentFailed", "(ILjava/lang/String;)V", "GetHandleOpeningDocumentFailed_ILjava_lang_String_Handler")]
		protected virtual unsafe void HandleOpeningDocumentFailed (int errorCode, string? info)
		{
			const string __id = "handleOpeningDocumentFailed.(ILjava/lang/String;)V";
			IntPtr native_info = JNIEnv.NewString (info);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (errorCode);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_info);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_info);
			}
		}

		static Delegate GetHandlePrintAnnotationSummaryHandler ()
		{
			if (cb_handlePrintAnnotationSummary == null)
				cb_handlePrintAnnotationSummary = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_HandlePrintAnnotationSummary));
			return cb_handlePrintAnnotationSummary;
		}

		static void n_HandlePrintAnnotationSummary (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.HandlePrintAnnotationSummary ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handlePrintAnnotationSummary' and count(parameter)=0]"
		[global::Android.Runtime.Register ("handlePrintAnnotationSummary", "()V", "GetHandlePrintAnnotationSummaryHandler")]
		public virtual unsafe void HandlePrintAnnotationSummary ()
		{
			const string __id = "handlePrintAnnotationSummary.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetHandleRageScrollingHandler ()
		{
			if (cb_handleRageScrolling == null)
				cb_handleRageScrolling = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_HandleRageScrolling));
			return cb_handleRageScrolling;
		}

		static void n_HandleRageScrolling (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.HandleRageScrolling ();
		}

	}
}
