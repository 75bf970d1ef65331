/*
 * Routes a set of PdfViewCtrlTabBaseFragment operations between managed code and the Java class
 * over JNI: the save-as-copy variants (plain, cropped, flattened, optimized, password),
 * special-file handling, file-attachment viewing and rage scrolling. Most operations appear as a
 * pair. One half is a managed virtual method that packs its arguments into a JNI argument array
 * and invokes the Java method found by its name and JNI descriptor. The other half is a static n_
 * callback, built on demand by the Get...Handler method named in the Register attribute, which
 * Java calls so that a managed override can run. That callback looks up the managed peer for the
 * Java handle and makes a virtual call, so subclass overrides receive it; the delegates are cached
 * in static fields shared by every instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls
{
	public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleRageScrolling' and count(parameter)=0]"
		[Register ("handleRageScrolling", "()V", "GetHandleRageScrollingHandler")]
		protected virtual unsafe void HandleRageScrolling ()
		{
			// The key joins the Java method name and its JNI descriptor; "()V" reads as no
			// parameters and a void return, and it must match the Register attribute for the
			// lookup to find this method.
			const string __id = "handleRageScrolling.()V";
			try {
				// A null argument pointer is passed because the Java method takes no parameters;
				// the call runs on this fragment's Java peer.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Shared by all instances of the fragment; it stays null until the handler getter first
		/// runs, then holds that one delegate.
		/// </summary>
		static Delegate cb_handleSaveAsCopy;
#pragma warning disable 0169
		/// <summary>
		/// Reached by name through the connector string in the Register attribute on
		/// HandleSaveAsCopy(); no C# code here calls it directly.
		/// </summary>
		static Delegate GetHandleSaveAsCopyHandler ()
		{
			// The delegate is built on first request and reused afterwards, and storing it in a
			// static field keeps it reachable for as long as Java may call through it.
			if (cb_handleSaveAsCopy == null)
				cb_handleSaveAsCopy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HandleSaveAsCopy);
			// Every later request returns the cached instance rather than wrapping
			// n_HandleSaveAsCopy again.
			return cb_handleSaveAsCopy;
		}

		/// <summary>
		/// The shape matches _JniMarshal_PP_V: two pointers, the calling thread's JNI environment
		/// and the Java object's handle, with no return value.
		/// </summary>
		static void n_HandleSaveAsCopy (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer means the lookup does not take ownership of native__this; that
			// reference remains owned by the Java caller's frame.
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a subclass override runs here; if that override calls base, the
			// managed method below sends the call back to Java.
			__this.HandleSaveAsCopy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSaveAsCopy' and count(parameter)=0]"
		[Register ("handleSaveAsCopy", "()V", "GetHandleSaveAsCopyHandler")]
		public virtual unsafe void HandleSaveAsCopy ()
		{
			// Differs from the two-argument overload only in its descriptor, which is how the two
			// handleSaveAsCopy forms are kept apart.
			const string __id = "handleSaveAsCopy.()V";
			try {
				// Calls the Java handleSaveAsCopy on this fragment, passing no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Kept separate from cb_handleSaveAsCopy because this overload needs a delegate with two
		/// extra object parameters.
		/// </summary>
		static Delegate cb_handleSaveAsCopy_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of the two-argument HandleSaveAsCopy, which is where
		/// Java-side calls to that overload are connected to managed code.
		/// </summary>
		static Delegate GetHandleSaveAsCopy_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_Handler ()
		{
			// _JniMarshal_PP LL_V spelled out: environment, this, two object references, and a
			// void return.
			if (cb_handleSaveAsCopy_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_ == null)
				cb_handleSaveAsCopy_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_HandleSaveAsCopy_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_);
			return cb_handleSaveAsCopy_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_;
		}

		/// <summary>
		/// native_file and native_externalFileInfo are raw Java references, and either one is zero
		/// when Java passes null.
		/// </summary>
		static void n_HandleSaveAsCopy_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_file, IntPtr native_externalFileInfo)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A zero handle resolves to null, so the managed method may receive null for either
			// argument.
			global::Java.IO.File file = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_file, JniHandleOwnership.DoNotTransfer);
			// The reference is wrapped as the managed ExternalFileInfo type while Java keeps
			// ownership of the handle.
			global::pdftron.PDF.Model.ExternalFileInfo externalFileInfo = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.ExternalFileInfo> (native_externalFileInfo, JniHandleOwnership.DoNotTransfer);
			// Arguments are forwarded in the same order as in the Java signature: file first, then
			// its external file info.
			__this.HandleSaveAsCopy (file, externalFileInfo);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSaveAsCopy' and count(parameter)=2 and parameter[1][@type='java.io.File'] and parameter[2][@type='com.pdftron.pdf.model.ExternalFileInfo']]"
		[Register ("handleSaveAsCopy", "(Ljava/io/File;Lcom/pdftron/pdf/model/ExternalFileInfo;)V", "GetHandleSaveAsCopy_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_Handler")]
		protected virtual unsafe void HandleSaveAsCopy (global::Java.IO.File file, global::pdftron.PDF.Model.ExternalFileInfo externalFileInfo)
		{
			// In "(Ljava/io/File;Lcom/pdftron/pdf/model/ExternalFileInfo;)V" each L...; names a
			// parameter class with slashes in place of dots, and the trailing V marks a void
			// return.
			const string __id = "handleSaveAsCopy.(Ljava/io/File;Lcom/pdftron/pdf/model/ExternalFileInfo;)V";
			try {
				// Two stack slots, one for each Java parameter, filled in the order the descriptor
				// lists them; stackalloc is why the method is unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null file becomes IntPtr.Zero, which Java receives as null; otherwise the
				// wrapper's JNI handle is passed.
				__args [0] = new JniArgumentValue ((file == null) ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				// Filled the same way as the first slot; a null externalFileInfo reaches Java as
				// null.
				__args [1] = new JniArgumentValue ((externalFileInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) externalFileInfo).Handle);
				// Runs the Java method with both references; the handles are valid only while
				// their managed wrappers stay alive.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Kept in the finally block so the file wrapper cannot be collected, and its
				// handle released, before the Java call returns, even when that call throws.
				GC.KeepAlive (file);
				// Does the same for externalFileInfo for the length of the call.
				GC.KeepAlive (externalFileInfo);
			}
		}

		/// <summary>
		/// Delegate cache for the save-as-copy prompt callback, which receives a folder and its
		/// external counterpart.
		/// </summary>
		static Delegate cb_handleSaveAsCopyPrompt_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_;
#pragma warning disable 0169
		/// <summary>
		/// Connected through the Register attribute on HandleSaveAsCopyPrompt; the two-object
		/// delegate shape matches that method's two parameters.
		/// </summary>
		static Delegate GetHandleSaveAsCopyPrompt_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_Handler ()
		{
			// Built once and reused, in the same way as the other handler caches in this class.
			if (cb_handleSaveAsCopyPrompt_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_ == null)
				cb_handleSaveAsCopyPrompt_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_HandleSaveAsCopyPrompt_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_);
			return cb_handleSaveAsCopyPrompt_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_;
		}

		/// <summary>
		/// native_folder and native_externalFolder come straight from Java, and either may be zero.
		/// </summary>
		static void n_HandleSaveAsCopyPrompt_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_folder, IntPtr native_externalFolder)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The folder reference is wrapped as a Java.IO.File without taking ownership.
			global::Java.IO.File folder = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_folder, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Model.ExternalFileInfo externalFolder = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.ExternalFileInfo> (native_externalFolder, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually, so an override of HandleSaveAsCopyPrompt in a subclass gets
			// the folder pair.
			__this.HandleSaveAsCopyPrompt (folder, externalFolder);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSaveAsCopyPrompt' and count(parameter)=2 and parameter[1][@type='java.io.File'] and parameter[2][@type='com.pdftron.pdf.model.ExternalFileInfo']]"
		[Register ("handleSaveAsCopyPrompt", "(Ljava/io/File;Lcom/pdftron/pdf/model/ExternalFileInfo;)V", "GetHandleSaveAsCopyPrompt_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_Handler")]
		protected virtual unsafe void HandleSaveAsCopyPrompt (global::Java.IO.File folder, global::pdftron.PDF.Model.ExternalFileInfo externalFolder)
		{
			// Shares the parameter types of the two-argument handleSaveAsCopy but has a different
			// Java method name, so the key is still unique.
			const string __id = "handleSaveAsCopyPrompt.(Ljava/io/File;Lcom/pdftron/pdf/model/ExternalFileInfo;)V";
			try {
				// One slot for each parameter, in descriptor order: folder, then externalFolder.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null folder is sent as IntPtr.Zero.
				__args [0] = new JniArgumentValue ((folder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) folder).Handle);
				__args [1] = new JniArgumentValue ((externalFolder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) externalFolder).Handle);
				// Invokes the Java handleSaveAsCopyPrompt with the folder pair.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers are held until the call completes so that their handles stay valid
				// during it.
				GC.KeepAlive (folder);
				GC.KeepAlive (externalFolder);
			}
		}

		/// <summary>
		/// Delegate cache for the parameterless cropped-copy callback.
		/// </summary>
		static Delegate cb_handleSaveCroppedCopy;
#pragma warning disable 0169
		/// <summary>
		/// Connected to HandleSaveCroppedCopy() through its Register attribute.
		/// </summary>
		static Delegate GetHandleSaveCroppedCopyHandler ()
		{
			// The no-argument _JniMarshal_PP_V shape is used here because the Java method takes
			// nothing and returns void.
			if (cb_handleSaveCroppedCopy == null)
				cb_handleSaveCroppedCopy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HandleSaveCroppedCopy);
			return cb_handleSaveCroppedCopy;
		}

		/// <summary>
		/// Only the environment and this handle arrive, matching the "()V" descriptor.
		/// </summary>
		static void n_HandleSaveCroppedCopy (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual call lets a subclass replace the cropped-copy behaviour.
			__this.HandleSaveCroppedCopy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSaveCroppedCopy' and count(parameter)=0]"
		[Register ("handleSaveCroppedCopy", "()V", "GetHandleSaveCroppedCopyHandler")]
		public virtual unsafe void HandleSaveCroppedCopy ()
		{
			// Told apart from the SaveFolderWrapper overload only by "()V".
			const string __id = "handleSaveCroppedCopy.()V";
			try {
				// With no arguments, the empty finally block has nothing to keep alive.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the cropped-copy overload that takes a SaveFolderWrapper.
		/// </summary>
		static Delegate cb_handleSaveCroppedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of the SaveFolderWrapper overload of
		/// HandleSaveCroppedCopy.
		/// </summary>
		static Delegate GetHandleSaveCroppedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Handler ()
		{
			// _JniMarshal_PPL_V carries a single object reference after the environment and this
			// pointers.
			if (cb_handleSaveCroppedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_ == null)
				cb_handleSaveCroppedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HandleSaveCroppedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_);
			return cb_handleSaveCroppedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_;
		}

		/// <summary>
		/// native_folderWrapper is zero when Java passes a null wrapper.
		/// </summary>
		static void n_HandleSaveCroppedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_folderWrapper)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// SaveFolderWrapper is a type nested in this fragment; the lookup yields its managed
			// peer, or null for a zero handle.
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper folderWrapper = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper> (native_folderWrapper, JniHandleOwnership.DoNotTransfer);
			// Forwards the wrapper to the protected virtual overload.
			__this.HandleSaveCroppedCopy (folderWrapper);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSaveCroppedCopy' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper']]"
		[Register ("handleSaveCroppedCopy", "(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$SaveFolderWrapper;)V", "GetHandleSaveCroppedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Handler")]
		protected virtual unsafe void HandleSaveCroppedCopy (global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper folderWrapper)
		{
			// In JNI form the nested type is written PdfViewCtrlTabBaseFragment$SaveFolderWrapper,
			// with $ separating the outer and inner class names.
			const string __id = "handleSaveCroppedCopy.(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$SaveFolderWrapper;)V";
			try {
				// One slot for the single wrapper parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null wrapper reaches Java as null.
				__args [0] = new JniArgumentValue ((folderWrapper == null) ? IntPtr.Zero : ((global::Java.Lang.Object) folderWrapper).Handle);
				// Calls the Java handleSaveCroppedCopy with the wrapper.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the wrapper alive until the Java call has finished.
				GC.KeepAlive (folderWrapper);
			}
		}

		/// <summary>
		/// Delegate cache for the parameterless flattened-copy callback.
		/// </summary>
		static Delegate cb_handleSaveFlattenedCopy;
#pragma warning disable 0169
		/// <summary>
		/// Connected through the Register attribute on HandleSaveFlattenedCopy().
		/// </summary>
		static Delegate GetHandleSaveFlattenedCopyHandler ()
		{
			// Built the first time it is requested and shared afterwards.
			if (cb_handleSaveFlattenedCopy == null)
				cb_handleSaveFlattenedCopy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HandleSaveFlattenedCopy);
			return cb_handleSaveFlattenedCopy;
		}

		/// <summary>
		/// Receives only the environment and this handle.
		/// </summary>
		static void n_HandleSaveFlattenedCopy (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A subclass override of HandleSaveFlattenedCopy() runs here when Java invokes the
			// method.
			__this.HandleSaveFlattenedCopy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSaveFlattenedCopy' and count(parameter)=0]"
		[Register ("handleSaveFlattenedCopy", "()V", "GetHandleSaveFlattenedCopyHandler")]
		public virtual unsafe void HandleSaveFlattenedCopy ()
		{
			// The "()V" descriptor separates this from the SaveFolderWrapper overload that
			// follows.
			const string __id = "handleSaveFlattenedCopy.()V";
			try {
				// Invokes the Java handleSaveFlattenedCopy without arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the flattened-copy overload that takes a SaveFolderWrapper.
		/// </summary>
		static Delegate cb_handleSaveFlattenedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of HandleSaveFlattenedCopy(SaveFolderWrapper).
		/// </summary>
		static Delegate GetHandleSaveFlattenedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Handler ()
		{
			// Uses the one-object shape, _JniMarshal_PPL_V.
			if (cb_handleSaveFlattenedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_ == null)
				cb_handleSaveFlattenedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HandleSaveFlattenedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_);
			return cb_handleSaveFlattenedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_;
		}

		/// <summary>
		/// The single extra pointer is the Java SaveFolderWrapper reference, or zero for null.
		/// </summary>
		static void n_HandleSaveFlattenedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_folderWrapper)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The wrapper is looked up without transferring ownership of the reference.
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper folderWrapper = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper> (native_folderWrapper, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch to the managed overload.
			__this.HandleSaveFlattenedCopy (folderWrapper);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSaveFlattenedCopy' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper']]"
		[Register ("handleSaveFlattenedCopy", "(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$SaveFolderWrapper;)V", "GetHandleSaveFlattenedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Handler")]
		protected virtual unsafe void HandleSaveFlattenedCopy (global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper folderWrapper)
		{
			// The descriptor uses $ for the nested SaveFolderWrapper type and V for the void
			// return.
			const string __id = "handleSaveFlattenedCopy.(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$SaveFolderWrapper;)V";
			try {
				// One slot, for the folder wrapper.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Zero stands in for a null wrapper, and Java receives null.
				__args [0] = new JniArgumentValue ((folderWrapper == null) ? IntPtr.Zero : ((global::Java.Lang.Object) folderWrapper).Handle);
				// Calls the Java handleSaveFlattenedCopy with the wrapper.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the wrapper's handle valid for the duration of the call.
				GC.KeepAlive (folderWrapper);
			}
		}

		/// <summary>
		/// Cache for the optimized-copy callback that takes a folder wrapper and an untyped object.
		/// </summary>
		static Delegate cb_handleSaveOptimizedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of the two-argument HandleSaveOptimizedCopy.
		/// </summary>
		static Delegate GetHandleSaveOptimizedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_Handler ()
		{
			// Two object references follow the environment and this pointers, hence
			// _JniMarshal_PPLL_V.
			if (cb_handleSaveOptimizedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_ == null)
				cb_handleSaveOptimizedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_HandleSaveOptimizedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_);
			return cb_handleSaveOptimizedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_;
		}

		/// <summary>
		/// native_customObject may refer to any Java object, or be zero.
		/// </summary>
		static void n_HandleSaveOptimizedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_folderWrapper, IntPtr native_customObject)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper folderWrapper = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper> (native_folderWrapper, JniHandleOwnership.DoNotTransfer);
			// customObject is resolved only as Java.Lang.Object; no narrower type is assumed.
			global::Java.Lang.Object customObject = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_customObject, JniHandleOwnership.DoNotTransfer);
			// Both values are passed to the protected virtual overload in Java parameter order.
			__this.HandleSaveOptimizedCopy (folderWrapper, customObject);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSaveOptimizedCopy' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper'] and parameter[2][@type='java.lang.Object']]"
		[Register ("handleSaveOptimizedCopy", "(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$SaveFolderWrapper;Ljava/lang/Object;)V", "GetHandleSaveOptimizedCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_Handler")]
		protected virtual unsafe void HandleSaveOptimizedCopy (global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper folderWrapper, global::Java.Lang.Object customObject)
		{
			// "Ljava/lang/Object;" allows any Java object as the second argument.
			const string __id = "handleSaveOptimizedCopy.(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$SaveFolderWrapper;Ljava/lang/Object;)V";
			try {
				// Two slots, for the wrapper and the custom object.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((folderWrapper == null) ? IntPtr.Zero : ((global::Java.Lang.Object) folderWrapper).Handle);
				// No cast is needed because customObject is already a Java.Lang.Object; null
				// becomes IntPtr.Zero.
				__args [1] = new JniArgumentValue ((customObject == null) ? IntPtr.Zero : customObject.Handle);
				// Invokes the Java handleSaveOptimizedCopy with both references.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers stay alive until Java returns.
				GC.KeepAlive (folderWrapper);
				GC.KeepAlive (customObject);
			}
		}

		/// <summary>
		/// Cache for the optimized-copy overload that takes OptimizeParams.
		/// </summary>
		static Delegate cb_handleSaveOptimizedCopy_Lcom_pdftron_pdf_model_OptimizeParams_;
#pragma warning disable 0169
		/// <summary>
		/// Connected to the public HandleSaveOptimizedCopy(OptimizeParams) through its Register
		/// attribute.
		/// </summary>
		static Delegate GetHandleSaveOptimizedCopy_Lcom_pdftron_pdf_model_OptimizeParams_Handler ()
		{
			// One object parameter, so the delegate has the PPL_V shape.
			if (cb_handleSaveOptimizedCopy_Lcom_pdftron_pdf_model_OptimizeParams_ == null)
				cb_handleSaveOptimizedCopy_Lcom_pdftron_pdf_model_OptimizeParams_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HandleSaveOptimizedCopy_Lcom_pdftron_pdf_model_OptimizeParams_);
			return cb_handleSaveOptimizedCopy_Lcom_pdftron_pdf_model_OptimizeParams_;
		}

		/// <summary>
		/// native__params is the Java OptimizeParams reference, and it is zero for null.
		/// </summary>
		static void n_HandleSaveOptimizedCopy_Lcom_pdftron_pdf_model_OptimizeParams_ (IntPtr jnienv, IntPtr native__this, IntPtr native__params)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// @params escapes the C# keyword params so that it can serve as a variable name.
			global::pdftron.PDF.Model.OptimizeParams @params = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.OptimizeParams> (native__params, JniHandleOwnership.DoNotTransfer);
			// Forwarded to the public virtual overload.
			__this.HandleSaveOptimizedCopy (@params);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSaveOptimizedCopy' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.model.OptimizeParams']]"
		[Register ("handleSaveOptimizedCopy", "(Lcom/pdftron/pdf/model/OptimizeParams;)V", "GetHandleSaveOptimizedCopy_Lcom_pdftron_pdf_model_OptimizeParams_Handler")]
		public virtual unsafe void HandleSaveOptimizedCopy (global::pdftron.PDF.Model.OptimizeParams @params)
		{
			// The same Java name with a single OptimizeParams parameter keeps this key distinct
			// from the two-argument form.
			const string __id = "handleSaveOptimizedCopy.(Lcom/pdftron/pdf/model/OptimizeParams;)V";
			try {
				// One slot, for the parameter object.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null @params is sent as IntPtr.Zero.
				__args [0] = new JniArgumentValue ((@params == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @params).Handle);
				// Calls the Java handleSaveOptimizedCopy with the parameters.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps @params alive until the call returns.
				GC.KeepAlive (@params);
			}
		}

		/// <summary>
		/// Delegate cache for the parameterless password-copy callback.
		/// </summary>
		static Delegate cb_handleSavePasswordCopy;
#pragma warning disable 0169
		/// <summary>
		/// Connected through the Register attribute on HandleSavePasswordCopy().
		/// </summary>
		static Delegate GetHandleSavePasswordCopyHandler ()
		{
			// Built on the first request only.
			if (cb_handleSavePasswordCopy == null)
				cb_handleSavePasswordCopy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HandleSavePasswordCopy);
			return cb_handleSavePasswordCopy;
		}

		/// <summary>
		/// Receives just the environment and this handle.
		/// </summary>
		static void n_HandleSavePasswordCopy (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A subclass override of HandleSavePasswordCopy() runs here.
			__this.HandleSavePasswordCopy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSavePasswordCopy' and count(parameter)=0]"
		[Register ("handleSavePasswordCopy", "()V", "GetHandleSavePasswordCopyHandler")]
		public virtual unsafe void HandleSavePasswordCopy ()
		{
			// Differs from the two-argument password overload by descriptor alone.
			const string __id = "handleSavePasswordCopy.()V";
			try {
				// Invokes the Java handleSavePasswordCopy with no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the password-copy overload that takes a folder wrapper and an untyped object.
		/// </summary>
		static Delegate cb_handleSavePasswordCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of the two-argument HandleSavePasswordCopy.
		/// </summary>
		static Delegate GetHandleSavePasswordCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_Handler ()
		{
			// Uses the two-object _JniMarshal_PPLL_V shape.
			if (cb_handleSavePasswordCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_ == null)
				cb_handleSavePasswordCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_HandleSavePasswordCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_);
			return cb_handleSavePasswordCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_;
		}

		/// <summary>
		/// Either incoming reference may be zero.
		/// </summary>
		static void n_HandleSavePasswordCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_folderWrapper, IntPtr native_customObject)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Looks up the managed SaveFolderWrapper peer, which is null for a zero handle.
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper folderWrapper = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper> (native_folderWrapper, JniHandleOwnership.DoNotTransfer);
			// customObject stays typed as Java.Lang.Object.
			global::Java.Lang.Object customObject = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_customObject, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually with both values.
			__this.HandleSavePasswordCopy (folderWrapper, customObject);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSavePasswordCopy' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper'] and parameter[2][@type='java.lang.Object']]"
		[Register ("handleSavePasswordCopy", "(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$SaveFolderWrapper;Ljava/lang/Object;)V", "GetHandleSavePasswordCopy_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_SaveFolderWrapper_Ljava_lang_Object_Handler")]
		protected virtual unsafe void HandleSavePasswordCopy (global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.SaveFolderWrapper folderWrapper, global::Java.Lang.Object customObject)
		{
			// Has the same parameter list as the optimized-copy overload, so only the method name
			// keeps the two keys apart.
			const string __id = "handleSavePasswordCopy.(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$SaveFolderWrapper;Ljava/lang/Object;)V";
			try {
				// Two slots, in descriptor order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((folderWrapper == null) ? IntPtr.Zero : ((global::Java.Lang.Object) folderWrapper).Handle);
				// A null customObject reaches Java as null.
				__args [1] = new JniArgumentValue ((customObject == null) ? IntPtr.Zero : customObject.Handle);
				// Calls the Java handleSavePasswordCopy.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers are kept alive for the whole call.
				GC.KeepAlive (folderWrapper);
				GC.KeepAlive (customObject);
			}
		}

		/// <summary>
		/// Cache for the parameterless special-file callback, which returns a boolean.
		/// </summary>
		static Delegate cb_handleSpecialFile;
#pragma warning disable 0169
		/// <summary>
		/// Connected through the Register attribute on HandleSpecialFile().
		/// </summary>
		static Delegate GetHandleSpecialFileHandler ()
		{
			// _JniMarshal_PP_Z: environment and this, returning a boolean.
			if (cb_handleSpecialFile == null)
				cb_handleSpecialFile = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HandleSpecialFile);
			return cb_handleSpecialFile;
		}

		/// <summary>
		/// The bool produced by the managed method is returned to the Java caller.
		/// </summary>
		static bool n_HandleSpecialFile (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Whatever a subclass override returns becomes the result of the Java call.
			return __this.HandleSpecialFile ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSpecialFile' and count(parameter)=0]"
		[Register ("handleSpecialFile", "()Z", "GetHandleSpecialFileHandler")]
		public virtual unsafe bool HandleSpecialFile ()
		{
			// "()Z" means no parameters and a boolean result.
			const string __id = "handleSpecialFile.()Z";
			try {
				// Reads the Java boolean result of handleSpecialFile and hands it back unchanged.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cache for the special-file overload that takes a boolean close flag.
		/// </summary>
		static Delegate cb_handleSpecialFile_Z;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of HandleSpecialFile(bool).
		/// </summary>
		static Delegate GetHandleSpecialFile_ZHandler ()
		{
			// _JniMarshal_PPZ_Z: a boolean comes in after the two pointers and a boolean goes out.
			if (cb_handleSpecialFile_Z == null)
				cb_handleSpecialFile_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_Z) n_HandleSpecialFile_Z);
			return cb_handleSpecialFile_Z;
		}

		/// <summary>
		/// close arrives as a primitive value, so there is no handle to resolve for it.
		/// </summary>
		static bool n_HandleSpecialFile_Z (IntPtr jnienv, IntPtr native__this, bool close)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes close through unchanged and returns the override's answer.
			return __this.HandleSpecialFile (close);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSpecialFile' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("handleSpecialFile", "(Z)Z", "GetHandleSpecialFile_ZHandler")]
		protected virtual unsafe bool HandleSpecialFile (bool close)
		{
			// "(Z)Z" reads as one boolean in and one boolean out.
			const string __id = "handleSpecialFile.(Z)Z";
			try {
				// One slot holding a primitive; because no managed wrapper is involved, the
				// finally block has nothing to keep alive.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The boolean is stored in the slot by value.
				__args [0] = new JniArgumentValue (close);
				// Calls the Java handleSpecialFile with the flag and captures its boolean result.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the special-file positive-action callback.
		/// </summary>
		static Delegate cb_handleSpecialFilePositive;
#pragma warning disable 0169
		/// <summary>
		/// Connected through the Register attribute on HandleSpecialFilePositive.
		/// </summary>
		static Delegate GetHandleSpecialFilePositiveHandler ()
		{
			// No arguments and a void return, so the PP_V shape is used.
			if (cb_handleSpecialFilePositive == null)
				cb_handleSpecialFilePositive = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HandleSpecialFilePositive);
			return cb_handleSpecialFilePositive;
		}

		/// <summary>
		/// Receives only the environment and this handle.
		/// </summary>
		static void n_HandleSpecialFilePositive (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A subclass override of HandleSpecialFilePositive runs here.
			__this.HandleSpecialFilePositive ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleSpecialFilePositive' and count(parameter)=0]"
		[Register ("handleSpecialFilePositive", "()V", "GetHandleSpecialFilePositiveHandler")]
		protected virtual unsafe void HandleSpecialFilePositive ()
		{
			// Takes no parameters and returns void.
			const string __id = "handleSpecialFilePositive.()V";
			try {
				// Invokes the Java handleSpecialFilePositive.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the parameterless file-attachment viewing callback.
		/// </summary>
		static Delegate cb_handleViewFileAttachments;
#pragma warning disable 0169
		/// <summary>
		/// Connected through the Register attribute on HandleViewFileAttachments.
		/// </summary>
		static Delegate GetHandleViewFileAttachmentsHandler ()
		{
			// Built once, then reused on every later request.
			if (cb_handleViewFileAttachments == null)
				cb_handleViewFileAttachments = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HandleViewFileAttachments);
			return cb_handleViewFileAttachments;
		}

		/// <summary>
		/// Only the environment and this handle are passed.
		/// </summary>
		static void n_HandleViewFileAttachments (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch lets a subclass change how attachments are shown.
			__this.HandleViewFileAttachments ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='handleViewFileAttachments' and count(parameter)=0]"
		[Register ("handleViewFileAttachments", "()V", "GetHandleViewFileAttachmentsHandler")]
		public virtual unsafe void HandleViewFileAttachments ()
		{
			// Takes no parameters and returns void.
			const string __id = "handleViewFileAttachments.()V";
			try {
				// Invokes the Java handleViewFileAttachments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the callback that takes a File and an ExternalFileInfo for the selected
		/// attachment.
		/// </summary>
		static Delegate cb_handleViewSelectedFileAttachment_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the connector string of the handleViewSelectedFileAttachment registration.
		/// </summary>
		static Delegate GetHandleViewSelectedFileAttachment_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_Handler ()
		{
			// Two object references follow the environment and this pointers, hence the PPLL_V
			// shape.
			if (cb_handleViewSelectedFileAttachment_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_ == null)
				cb_handleViewSelectedFileAttachment_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_HandleViewSelectedFileAttachment_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_);
			// Later calls return this same cached delegate.
			return cb_handleViewSelectedFileAttachment_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_;
		}
#pragma warning restore 0169
	}
}
