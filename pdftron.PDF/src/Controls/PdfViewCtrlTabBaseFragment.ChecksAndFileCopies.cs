/*
 * Links a PDF viewer tab fragment's checks, UI actions and file-copy steps between C# and the
 * matching Java methods through JNI. Each virtual method packs its arguments into a stack array of
 * JNI values, then calls the Java method named by its id string through the shared _members table.
 * Every method after AttachFileSelected also has a static Get...Handler that builds and caches a
 * delegate in a cb_ field, plus an n_ callback that the delegate wraps. When Java calls in through
 * that delegate, the callback finds the managed object for the Java reference and calls the
 * virtual method, so a C# override decides the outcome. Object arguments go to Java as JNI
 * handles, with null sent as a zero handle. Each managed argument is kept alive until the Java
 * call returns.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']"
	public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, global::NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='attachFileSelected' and count(parameter)=1 and parameter[1][@type='android.graphics.PointF']]"
		[Register ("attachFileSelected", "(Landroid/graphics/PointF;)V", "GetAttachFileSelected_Landroid_graphics_PointF_Handler")]
		public virtual unsafe void AttachFileSelected (global::Android.Graphics.PointF targetPoint)
		{
			// The id joins the Java method name to its JNI signature and must match the Register
			// attribute. "(Landroid/graphics/PointF;)V" means one PointF argument and no return
			// value.
			const string __id = "attachFileSelected.(Landroid/graphics/PointF;)V";
			// The try/finally makes sure the KeepAlive below still marks the point as used when
			// the Java call throws.
			try {
				// There is one slot per Java parameter. Using stackalloc keeps the slots on the
				// stack, which is why the method is declared unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null point becomes IntPtr.Zero, which Java receives as null. Otherwise the
				// wrapper's existing handle is passed and no new reference is created.
				__args [0] = new JniArgumentValue ((targetPoint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) targetPoint).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed PointF reachable until the Java call has returned, so a
				// collection cannot release its handle while Java still uses it.
				global::System.GC.KeepAlive (targetPoint);
			}
		}

#pragma warning disable 0169
		static Delegate GetCanDocBeSavedHandler ()
		{
			// The first call wraps n_CanDocBeSaved and stores the delegate in cb_canDocBeSaved,
			// and later calls reuse it. The static field also keeps the delegate from being
			// collected. _JniMarshal_PP_Z is its shape: JNI environment pointer, Java object
			// pointer, boolean result.
			if (cb_canDocBeSaved == null)
				cb_canDocBeSaved = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CanDocBeSaved);
			// Returns the same cached delegate on every call after the first.
			return cb_canDocBeSaved;
		}

		/// <summary>
		/// Java reaches this callback with jnienv as the JNI environment and native__this as the
		/// Java object whose method was invoked.
		/// </summary>
		static bool n_CanDocBeSaved (IntPtr jnienv, IntPtr native__this)
		{
			// Finds or creates the managed wrapper for the Java reference. DoNotTransfer leaves
			// ownership of that reference with the caller, so the wrapper does not release it.
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call, so an override in a C# subclass supplies the boolean that
			// Java receives.
			return __this.CanDocBeSaved ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='canDocBeSaved' and count(parameter)=0]"
		[Register ("canDocBeSaved", "()Z", "GetCanDocBeSavedHandler")]
		public virtual unsafe bool CanDocBeSaved ()
		{
			// "()Z" means no arguments and a boolean result.
			const string __id = "canDocBeSaved.()Z";
			// Null is passed instead of an argument array because the Java method takes no
			// parameters.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Follows the same lazy caching pattern as the CanDocBeSaved handler and uses the same
		/// delegate shape, no arguments and a boolean result.
		/// </summary>
		static Delegate GetCanResumeWithoutReloadingHandler ()
		{
			if (cb_canResumeWithoutReloading == null)
				cb_canResumeWithoutReloading = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CanResumeWithoutReloading);
			return cb_canResumeWithoutReloading;
		}

		/// <summary>
		/// The boolean returned here goes straight back to the Java caller.
		/// </summary>
		static bool n_CanResumeWithoutReloading (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed fragment without taking ownership of the Java reference.
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanResumeWithoutReloading ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='canResumeWithoutReloading' and count(parameter)=0]"
		[Register ("canResumeWithoutReloading", "()Z", "GetCanResumeWithoutReloadingHandler")]
		protected virtual unsafe bool CanResumeWithoutReloading ()
		{
			// This is the protected counterpart of the CanDocBeSaved pattern, so from C# only
			// subclasses can ask whether resuming is possible without reloading.
			const string __id = "canResumeWithoutReloading.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PP_V is the no-argument, no-result delegate shape shared by the cancel,
		/// check, clear and close handlers below.
		/// </summary>
		static Delegate GetCancelFindTextHandler ()
		{
			if (cb_cancelFindText == null)
				cb_cancelFindText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelFindText);
			return cb_cancelFindText;
		}

		/// <summary>
		/// A void callback, so nothing is returned to Java.
		/// </summary>
		static void n_CancelFindText (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually, so a C# override can replace or extend what happens when Java
			// cancels the search.
			__this.CancelFindText ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='cancelFindText' and count(parameter)=0]"
		[Register ("cancelFindText", "()V", "GetCancelFindTextHandler")]
		public virtual unsafe void CancelFindText ()
		{
			// "()V" means no arguments and no result.
			const string __id = "cancelFindText.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// The CheckDocIntegrity handler is cached in cb_checkDocIntegrity on first request.
		/// </summary>
		static Delegate GetCheckDocIntegrityHandler ()
		{
			if (cb_checkDocIntegrity == null)
				cb_checkDocIntegrity = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CheckDocIntegrity);
			return cb_checkDocIntegrity;
		}

		static void n_CheckDocIntegrity (IntPtr jnienv, IntPtr native__this)
		{
			// Maps the Java reference back to the managed fragment before dispatching.
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CheckDocIntegrity ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='checkDocIntegrity' and count(parameter)=0]"
		[Register ("checkDocIntegrity", "()V", "GetCheckDocIntegrityHandler")]
		protected virtual unsafe void CheckDocIntegrity ()
		{
			// Protected, with no arguments and no result. Java does all of the checking.
			const string __id = "checkDocIntegrity.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// The CheckPdfDoc handler is cached in cb_checkPdfDoc on first request.
		/// </summary>
		static Delegate GetCheckPdfDocHandler ()
		{
			if (cb_checkPdfDoc == null)
				cb_checkPdfDoc = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CheckPdfDoc);
			return cb_checkPdfDoc;
		}

		static void n_CheckPdfDoc (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A C# override of CheckPdfDoc is what runs when Java calls checkPdfDoc on this
			// object.
			__this.CheckPdfDoc ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='checkPdfDoc' and count(parameter)=0]"
		[Register ("checkPdfDoc", "()V", "GetCheckPdfDocHandler")]
		protected virtual unsafe void CheckPdfDoc ()
		{
			// This is the same no-argument void call as CheckDocIntegrity, but it targets
			// checkPdfDoc.
			const string __id = "checkPdfDoc.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate GetCheckTabConversionAndAlert_IZZHandler ()
		{
			// _JniMarshal_PPIZZ_Z reads as env and this pointers, then int, boolean and boolean,
			// with a boolean result. This matches the parameters of
			// n_CheckTabConversionAndAlert_IZZ in order.
			if (cb_checkTabConversionAndAlert_IZZ == null)
				cb_checkTabConversionAndAlert_IZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZZ_Z) n_CheckTabConversionAndAlert_IZZ);
			return cb_checkTabConversionAndAlert_IZZ;
		}

		/// <summary>
		/// The int and the two booleans arrive as plain values, so only the this reference needs a
		/// lookup.
		/// </summary>
		static bool n_CheckTabConversionAndAlert_IZZ (IntPtr jnienv, IntPtr native__this, int messageID, bool allowConverted, bool skipSpecialFileCheck)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the three values unchanged, in the same order, and returns the override's
			// answer to Java.
			return __this.CheckTabConversionAndAlert (messageID, allowConverted, skipSpecialFileCheck);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='checkTabConversionAndAlert' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[Register ("checkTabConversionAndAlert", "(IZZ)Z", "GetCheckTabConversionAndAlert_IZZHandler")]
		protected virtual unsafe bool CheckTabConversionAndAlert (int messageID, bool allowConverted, bool skipSpecialFileCheck)
		{
			// "(IZZ)Z" means int, boolean, boolean, returning boolean. The I, Z and Z letters
			// match the suffix in the handler's name.
			const string __id = "checkTabConversionAndAlert.(IZZ)Z";
			// Three slots, filled in Java parameter order. Swapping two of them would make Java
			// read the wrong value into each parameter.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// messageID takes slot 0 as a JNI int, and the two flags follow as JNI booleans.
			__args [0] = new JniArgumentValue (messageID);
			__args [1] = new JniArgumentValue (allowConverted);
			__args [2] = new JniArgumentValue (skipSpecialFileCheck);
			// The boolean decided on the Java side becomes this method's result.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate GetClearPageBackAndForwardStacksHandler ()
		{
			// Cached the first time; afterwards each request returns the delegate held in
			// cb_clearPageBackAndForwardStacks.
			if (cb_clearPageBackAndForwardStacks == null)
				cb_clearPageBackAndForwardStacks = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearPageBackAndForwardStacks);
			return cb_clearPageBackAndForwardStacks;
		}

		static void n_ClearPageBackAndForwardStacks (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's call to clearPageBackAndForwardStacks ends up in the C# virtual method, or in
			// its override.
			__this.ClearPageBackAndForwardStacks ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='clearPageBackAndForwardStacks' and count(parameter)=0]"
		[Register ("clearPageBackAndForwardStacks", "()V", "GetClearPageBackAndForwardStacksHandler")]
		public virtual unsafe void ClearPageBackAndForwardStacks ()
		{
			const string __id = "clearPageBackAndForwardStacks.()V";
			// No arguments, so nothing needs to be kept alive or released after the call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate GetCloseKeyboardHandler ()
		{
			// The CloseKeyboard handler is cached the same way as the other no-argument void
			// handlers.
			if (cb_closeKeyboard == null)
				cb_closeKeyboard = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CloseKeyboard);
			return cb_closeKeyboard;
		}

		static void n_CloseKeyboard (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed virtual is protected, yet this static callback can still call it because
			// it is a member of the same class.
			__this.CloseKeyboard ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='closeKeyboard' and count(parameter)=0]"
		[Register ("closeKeyboard", "()V", "GetCloseKeyboardHandler")]
		protected virtual unsafe void CloseKeyboard ()
		{
			const string __id = "closeKeyboard.()V";
			// Protected and void, so only subclasses can call it from C#.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate GetCloseNavigationListHandler ()
		{
			// Caches the delegate for closeNavigationList in cb_closeNavigationList.
			if (cb_closeNavigationList == null)
				cb_closeNavigationList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CloseNavigationList);
			return cb_closeNavigationList;
		}

		static void n_CloseNavigationList (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually on the resolved managed fragment.
			__this.CloseNavigationList ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='closeNavigationList' and count(parameter)=0]"
		[Register ("closeNavigationList", "()V", "GetCloseNavigationListHandler")]
		public virtual unsafe void CloseNavigationList ()
		{
			const string __id = "closeNavigationList.()V";
			// "()V": Java's closeNavigationList runs with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate GetCloseRedactionSearchListHandler ()
		{
			// Caches the delegate for closeRedactionSearchList in cb_closeRedactionSearchList.
			if (cb_closeRedactionSearchList == null)
				cb_closeRedactionSearchList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CloseRedactionSearchList);
			return cb_closeRedactionSearchList;
		}

		static void n_CloseRedactionSearchList (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Routes Java's call into the managed CloseRedactionSearchList.
			__this.CloseRedactionSearchList ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='closeRedactionSearchList' and count(parameter)=0]"
		[Register ("closeRedactionSearchList", "()V", "GetCloseRedactionSearchListHandler")]
		public virtual unsafe void CloseRedactionSearchList ()
		{
			const string __id = "closeRedactionSearchList.()V";
			// A public void Java call with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate GetCloseSideSheet_Ljava_lang_String_Handler ()
		{
			// _JniMarshal_PPL_V adds one object reference, the tag string, to the env and this
			// pointers, and returns nothing.
			if (cb_closeSideSheet_Ljava_lang_String_ == null)
				cb_closeSideSheet_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CloseSideSheet_Ljava_lang_String_);
			return cb_closeSideSheet_Ljava_lang_String_;
		}

		/// <summary>
		/// native_tag is a JNI reference to a Java String, not managed text.
		/// </summary>
		static void n_CloseSideSheet_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string's characters into a managed string. DoNotTransfer leaves
			// native_tag for the caller to release.
			string tag = global::Android.Runtime.JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			// The override receives the converted tag as a .NET string.
			__this.CloseSideSheet (tag);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetConsumeImageSignatureHandler ()
		{
			// Caches the delegate for consumeImageSignature, using the plain void, no-argument
			// shape.
			if (cb_consumeImageSignature == null)
				cb_consumeImageSignature = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ConsumeImageSignature);
			return cb_consumeImageSignature;
		}

		static void n_ConsumeImageSignature (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's consumeImageSignature call to the protected managed virtual.
			__this.ConsumeImageSignature ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='closeSideSheet' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("closeSideSheet", "(Ljava/lang/String;)V", "GetCloseSideSheet_Ljava_lang_String_Handler")]
		public virtual unsafe void CloseSideSheet (string tag)
		{
			// "(Ljava/lang/String;)V" means one String argument and no result.
			const string __id = "closeSideSheet.(Ljava/lang/String;)V";
			// A managed string has no Java handle, so NewString creates a new local reference
			// holding a Java copy of tag. This method owns that reference.
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the fresh local reference, not the managed string, in the single slot.
				__args [0] = new JniArgumentValue (native_tag);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference that NewString created, in the finally block so a call
				// that throws still frees it. Object arguments elsewhere need no such step because
				// they reuse their wrapper's Handle.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='consumeImageSignature' and count(parameter)=0]"
		[Register ("consumeImageSignature", "()V", "GetConsumeImageSignatureHandler")]
		protected virtual unsafe void ConsumeImageSignature ()
		{
			const string __id = "consumeImageSignature.()V";
			// Protected no-argument call into Java's consumeImageSignature.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate GetContainsInRecentList_Lcom_pdftron_pdf_model_FileInfo_Handler ()
		{
			// _JniMarshal_PPL_Z takes one object reference, the FileInfo, and returns a boolean.
			if (cb_containsInRecentList_Lcom_pdftron_pdf_model_FileInfo_ == null)
				cb_containsInRecentList_Lcom_pdftron_pdf_model_FileInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ContainsInRecentList_Lcom_pdftron_pdf_model_FileInfo_);
			return cb_containsInRecentList_Lcom_pdftron_pdf_model_FileInfo_;
		}

		static bool n_ContainsInRecentList_Lcom_pdftron_pdf_model_FileInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fileInfo)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java FileInfo reference in its managed type. This overload of GetObject
			// takes no jnienv argument.
			global::pdftron.PDF.Model.FileInfo fileInfo = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.FileInfo> (native_fileInfo, JniHandleOwnership.DoNotTransfer);
			// The override's boolean answer goes back to Java unchanged.
			return __this.ContainsInRecentList (fileInfo);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetCopyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_File_Ljava_io_OutputStream_Handler ()
		{
			// The handler name spells out all three parameter types, which keeps it apart from the
			// two-argument overload's handler.
			if (cb_copyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_File_Ljava_io_OutputStream_ == null)
				cb_copyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_File_Ljava_io_OutputStream_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_Z) n_CopyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_File_Ljava_io_OutputStream_);
			return cb_copyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_File_Ljava_io_OutputStream_;
		}

		/// <summary>
		/// Receives three references, context, inputFile and fos, after the env and this pointers,
		/// matching _JniMarshal_PPLLL_Z.
		/// </summary>
		static bool n_CopyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_File_Ljava_io_OutputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_inputFile, IntPtr native_fos)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// inputFile is wrapped as a Java.IO.File in the same way as context.
			global::Java.IO.File inputFile = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_inputFile, JniHandleOwnership.DoNotTransfer);
			// The Java OutputStream is wrapped as a System.IO.Stream, so the override writes
			// through an ordinary .NET stream that forwards to the Java stream.
			global::System.IO.Stream fos = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_fos, JniHandleOwnership.DoNotTransfer);
			// Calls the three-argument overload, and its boolean result goes back to Java.
			return __this.CopyFileSourceToOutputStream (context, inputFile, fos);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='containsInRecentList' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.model.FileInfo']]"
		[Register ("containsInRecentList", "(Lcom/pdftron/pdf/model/FileInfo;)Z", "GetContainsInRecentList_Lcom_pdftron_pdf_model_FileInfo_Handler")]
		protected virtual unsafe bool ContainsInRecentList (global::pdftron.PDF.Model.FileInfo fileInfo)
		{
			// "(Lcom/pdftron/pdf/model/FileInfo;)Z" means one FileInfo argument and a boolean
			// result.
			const string __id = "containsInRecentList.(Lcom/pdftron/pdf/model/FileInfo;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null fileInfo is sent as a zero handle, which is a Java null.
				__args [0] = new JniArgumentValue ((fileInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileInfo).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Keeps fileInfo alive until Java has finished with its handle.
				global::System.GC.KeepAlive (fileInfo);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='copyFileSourceToOutputStream' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.io.File'] and parameter[3][@type='java.io.OutputStream']]"
		[Register ("copyFileSourceToOutputStream", "(Landroid/content/Context;Ljava/io/File;Ljava/io/OutputStream;)Z", "GetCopyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_File_Ljava_io_OutputStream_Handler")]
		protected virtual unsafe bool CopyFileSourceToOutputStream (global::Android.Content.Context context, global::Java.IO.File inputFile, global::System.IO.Stream fos)
		{
			// The signature lists Context, File and OutputStream, returning a boolean. The id is
			// what separates this overload from the two-argument one.
			const string __id = "copyFileSourceToOutputStream.(Landroid/content/Context;Ljava/io/File;Ljava/io/OutputStream;)Z";
			// OutputStreamAdapter presents the managed stream to Java as an OutputStream and
			// returns a new local reference. It is made before the try, so the finally block only
			// deletes a reference that exists.
			IntPtr native_fos = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (fos);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Context and File are Java objects, so their existing handles are passed, or zero
				// for null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((inputFile == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inputFile).Handle);
				// The stream takes the adapter's reference rather than a Handle, since a
				// System.IO.Stream is not a Java object.
				__args [2] = new JniArgumentValue (native_fos);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Only the adapter's local reference is deleted here. The context and file handles
				// belong to their wrappers and stay valid.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_fos);
				// All three managed arguments stay reachable until after the Java call, including
				// fos, which the adapter forwards writes to.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (inputFile);
				global::System.GC.KeepAlive (fos);
			}
		}

#pragma warning disable 0169
		static Delegate GetCopyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_OutputStream_Handler ()
		{
			// _JniMarshal_PPLL_Z takes two references and returns a boolean. This is the shape for
			// the overload without an input file.
			if (cb_copyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_OutputStream_ == null)
				cb_copyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_OutputStream_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_CopyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_OutputStream_);
			return cb_copyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_OutputStream_;
		}

		/// <summary>
		/// Same as the three-argument callback, but without a File, so Java supplies only context
		/// and fos.
		/// </summary>
		static bool n_CopyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_OutputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_fos)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java stream for managed use, as the three-argument callback does.
			global::System.IO.Stream fos = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_fos, JniHandleOwnership.DoNotTransfer);
			// The two-argument call lets the override pick its own source file.
			return __this.CopyFileSourceToOutputStream (context, fos);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='copyFileSourceToOutputStream' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.io.OutputStream']]"
		[Register ("copyFileSourceToOutputStream", "(Landroid/content/Context;Ljava/io/OutputStream;)Z", "GetCopyFileSourceToOutputStream_Landroid_content_Context_Ljava_io_OutputStream_Handler")]
		protected virtual unsafe bool CopyFileSourceToOutputStream (global::Android.Content.Context context, global::System.IO.Stream fos)
		{
			// "(Landroid/content/Context;Ljava/io/OutputStream;)Z" means two object arguments and
			// a boolean result.
			const string __id = "copyFileSourceToOutputStream.(Landroid/content/Context;Ljava/io/OutputStream;)Z";
			// Creates the Java view of fos as a local reference. The finally block below deletes
			// it.
			IntPtr native_fos = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (fos);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The stream takes slot 1 because it is Java's second parameter.
				__args [1] = new JniArgumentValue (native_fos);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Frees the adapter reference even if the Java copy throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_fos);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (fos);
			}
		}

#pragma warning disable 0169
		static Delegate GetCopyFileSourceToTempFile_Ljava_io_File_Handler ()
		{
			// Caches the delegate for the one-File overload, using the same single-reference
			// boolean shape as ContainsInRecentList.
			if (cb_copyFileSourceToTempFile_Ljava_io_File_ == null)
				cb_copyFileSourceToTempFile_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_CopyFileSourceToTempFile_Ljava_io_File_);
			return cb_copyFileSourceToTempFile_Ljava_io_File_;
		}

		static bool n_CopyFileSourceToTempFile_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tempFile)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// tempFile is the only argument, wrapped as a managed File.
			global::Java.IO.File tempFile = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_tempFile, JniHandleOwnership.DoNotTransfer);
			// The override reports success or failure as a boolean, which is passed back to Java.
			return __this.CopyFileSourceToTempFile (tempFile);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='copyFileSourceToTempFile' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("copyFileSourceToTempFile", "(Ljava/io/File;)Z", "GetCopyFileSourceToTempFile_Ljava_io_File_Handler")]
		protected virtual unsafe bool CopyFileSourceToTempFile (global::Java.IO.File tempFile)
		{
			// "(Ljava/io/File;)Z" means one File argument and a boolean result.
			const string __id = "copyFileSourceToTempFile.(Ljava/io/File;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null tempFile is passed as a Java null.
				__args [0] = new JniArgumentValue ((tempFile == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tempFile).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Keeps tempFile reachable until Java returns.
				global::System.GC.KeepAlive (tempFile);
			}
		}

#pragma warning disable 0169
		static Delegate GetCopyFileSourceToTempFile_Ljava_io_File_Ljava_io_File_Handler ()
		{
			// This uses the same two-reference boolean shape as the two-argument stream copy. The
			// id and the target method are what differ.
			if (cb_copyFileSourceToTempFile_Ljava_io_File_Ljava_io_File_ == null)
				cb_copyFileSourceToTempFile_Ljava_io_File_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_CopyFileSourceToTempFile_Ljava_io_File_Ljava_io_File_);
			return cb_copyFileSourceToTempFile_Ljava_io_File_Ljava_io_File_;
		}

		static bool n_CopyFileSourceToTempFile_Ljava_io_File_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inputFile, IntPtr native_tempFile)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The first Java parameter, inputFile, is read first. The order must match the Java
			// signature.
			global::Java.IO.File inputFile = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_inputFile, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File tempFile = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_tempFile, JniHandleOwnership.DoNotTransfer);
			// Calls the two-File overload with the source file and the temp file in that order.
			return __this.CopyFileSourceToTempFile (inputFile, tempFile);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='copyFileSourceToTempFile' and count(parameter)=2 and parameter[1][@type='java.io.File'] and parameter[2][@type='java.io.File']]"
		[Register ("copyFileSourceToTempFile", "(Ljava/io/File;Ljava/io/File;)Z", "GetCopyFileSourceToTempFile_Ljava_io_File_Ljava_io_File_Handler")]
		protected virtual unsafe bool CopyFileSourceToTempFile (global::Java.IO.File inputFile, global::Java.IO.File tempFile)
		{
			// "(Ljava/io/File;Ljava/io/File;)Z" means two Files, source then destination,
			// returning a boolean.
			const string __id = "copyFileSourceToTempFile.(Ljava/io/File;Ljava/io/File;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot 0 is the source file and slot 1 is the temp file. Zero stands for null in
				// either slot.
				__args [0] = new JniArgumentValue ((inputFile == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inputFile).Handle);
				__args [1] = new JniArgumentValue ((tempFile == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tempFile).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Both File wrappers stay alive until the call completes.
				global::System.GC.KeepAlive (inputFile);
				global::System.GC.KeepAlive (tempFile);
			}
		}

#pragma warning disable 0169
		static Delegate GetCopyFileSourceToTempUri_Landroid_net_Uri_Handler ()
		{
			// Caches the delegate for the Uri-target copy with one reference argument.
			if (cb_copyFileSourceToTempUri_Landroid_net_Uri_ == null)
				cb_copyFileSourceToTempUri_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_CopyFileSourceToTempUri_Landroid_net_Uri_);
			return cb_copyFileSourceToTempUri_Landroid_net_Uri_;
		}

		static bool n_CopyFileSourceToTempUri_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tempUri)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java Uri reference as an Android.Net.Uri for the managed override.
			global::Android.Net.Uri tempUri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_tempUri, JniHandleOwnership.DoNotTransfer);
			// The override's boolean result goes straight back to Java.
			return __this.CopyFileSourceToTempUri (tempUri);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='copyFileSourceToTempUri' and count(parameter)=1 and parameter[1][@type='android.net.Uri']]"
		[Register ("copyFileSourceToTempUri", "(Landroid/net/Uri;)Z", "GetCopyFileSourceToTempUri_Landroid_net_Uri_Handler")]
		protected virtual unsafe bool CopyFileSourceToTempUri (global::Android.Net.Uri tempUri)
		{
			// "(Landroid/net/Uri;)Z" means one Uri argument and a boolean result.
			const string __id = "copyFileSourceToTempUri.(Landroid/net/Uri;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Uri is passed as a zero handle.
				__args [0] = new JniArgumentValue ((tempUri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tempUri).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Keeps tempUri alive for the duration of the Java call.
				global::System.GC.KeepAlive (tempUri);
			}
		}

#pragma warning disable 0169
		static Delegate GetCopyFileSourceToTempUri_Ljava_io_File_Landroid_net_Uri_Handler ()
		{
			// Caches the delegate for the File-plus-Uri copy, which takes two references and
			// returns a boolean.
			if (cb_copyFileSourceToTempUri_Ljava_io_File_Landroid_net_Uri_ == null)
				cb_copyFileSourceToTempUri_Ljava_io_File_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_CopyFileSourceToTempUri_Ljava_io_File_Landroid_net_Uri_);
			return cb_copyFileSourceToTempUri_Ljava_io_File_Landroid_net_Uri_;
		}

		static bool n_CopyFileSourceToTempUri_Ljava_io_File_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inputFile, IntPtr native_tempUri)
		{
			// Resolves the fragment first, then both arguments, all without taking ownership of
			// the Java references.
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File inputFile = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_inputFile, JniHandleOwnership.DoNotTransfer);
			// tempUri is Java's second argument and is wrapped after inputFile.
			global::Android.Net.Uri tempUri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_tempUri, JniHandleOwnership.DoNotTransfer);
			// Calls the File-plus-Uri overload of CopyFileSourceToTempUri with the source file
			// first and the target Uri second.
			return __this.CopyFileSourceToTempUri (inputFile, tempUri);
		}
#pragma warning restore 0169
	}
}
