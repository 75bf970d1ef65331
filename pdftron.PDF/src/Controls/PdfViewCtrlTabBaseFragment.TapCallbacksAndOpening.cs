/*
 * Connects a set of Java methods of the viewer tab fragment to C# in both directions: scroll,
 * quick-menu, toolbar, tap, thumbnail-dismiss and touch-up callbacks, and several ways to open a
 * document by tag, URI string, File or Uri. Each public or protected virtual method packs its
 * arguments into a stack array of JNI values and calls the Java method, found by its name and JNI
 * signature, on this object's Java peer. Each private static n_ method runs the other way: Java
 * calls it with raw handles, and it looks up the managed wrappers and calls the virtual method, so
 * a C# override receives the call. Each static Get...Handler method builds that n_ delegate once,
 * stores it in a cb_ field, and is named as the connector in the matching Register attribute. Java
 * object arguments are kept alive with GC.KeepAlive, and Java strings created here are deleted as
 * local references after the call.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls {
	public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, global::NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener {

		/// <summary>
		/// The attribute ties this method to the Java method onScrollChanged with JNI signature
		/// (IIII)V, which means four ints and a void return, and names the static getter that
		/// supplies the delegate Java calls back into.
		/// </summary>
		[Register ("onScrollChanged", "(IIII)V", "GetOnScrollChanged_IIIIHandler")]
		public virtual unsafe void OnScrollChanged (int l, int t, int oldl, int oldt)
		{
			// The member id is the Java name and the signature joined by a dot. _members uses it
			// to find the Java method, so it must match the Register attribute exactly.
			const string __id = "onScrollChanged.(IIII)V";
			// There are four stack slots, one per int, in the same order as the signature. The
			// array lives only for this call and needs no cleanup.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (l);
			__args [1] = new JniArgumentValue (t);
			__args [2] = new JniArgumentValue (oldl);
			__args [3] = new JniArgumentValue (oldt);
			// Ints pass by value, so unlike the object-taking methods below there is no handle to
			// keep alive here.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Java reaches this getter when it registers native methods. The first call builds the
		/// delegate around n_OnShowContentPendingIndicator, and later calls return the same
		/// instance from cb_onShowContentPendingIndicator, which also keeps it reachable while Java
		/// may still call through it.
		/// </summary>
		static Delegate GetOnShowContentPendingIndicatorHandler ()
		{
			if (cb_onShowContentPendingIndicator == null)
				cb_onShowContentPendingIndicator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnShowContentPendingIndicator);
			return cb_onShowContentPendingIndicator;
		}

		[Register ("onShowContentPendingIndicator", "()V", "GetOnShowContentPendingIndicatorHandler")]
		public virtual unsafe void OnShowContentPendingIndicator ()
		{
			const string __id = "onShowContentPendingIndicator.()V";
			// The method has no parameters, so null is passed in place of an argument array.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Java enters C# here through the registered delegate. jnienv is the calling thread's JNI
		/// environment, and native__this is the handle of the Java object.
		/// </summary>
		private static void n_OnShowContentPendingIndicator (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the handle owned by the caller, so the wrapper found or made
			// here takes no ownership of that reference.
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The call is virtual, so a subclass override in C# runs instead of forwarding
			// straight back to Java.
			__this.OnShowContentPendingIndicator ();
		}

		static Delegate GetOnShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_Handler ()
		{
			// The letters in the delegate type match the native method. PP covers the environment
			// and the Java peer, each L is one object argument (here the quick menu and the
			// annotation), and Z is the bool result.
			if (cb_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_ == null)
				cb_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_OnShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_);
			return cb_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_;
		}

		/// <summary>
		/// The signature describes two object arguments, a QuickMenu and an Annot, and a boolean
		/// return.
		/// </summary>
		[Register ("onShowQuickMenu", "(Lcom/pdftron/pdf/tools/QuickMenu;Lcom/pdftron/pdf/Annot;)Z", "GetOnShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_Handler")]
		public virtual unsafe bool OnShowQuickMenu (global::pdftron.PDF.Tools.QuickMenu quickMenu, global::pdftronprivate.PDF.Annot annot)
		{
			const string __id = "onShowQuickMenu.(Lcom/pdftron/pdf/tools/QuickMenu;Lcom/pdftron/pdf/Annot;)Z";
			// The try/finally makes the KeepAlive calls run even when the Java call throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument is sent as IntPtr.Zero, which Java receives as null. Otherwise
				// the cast to Java.Lang.Object reaches the wrapper's Handle, which is what gets
				// passed.
				__args [0] = new JniArgumentValue ((quickMenu == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quickMenu).Handle);
				__args [1] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				// The boolean the Java method returns is passed straight back to the caller.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps both wrappers reachable until the call finishes, so their handles stay
				// valid while Java uses them.
				GC.KeepAlive (quickMenu);
				GC.KeepAlive (annot);
			}
		}

		private static bool n_OnShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_quickMenu, IntPtr native_annot)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A zero handle yields a null wrapper, so an override must cope with a null quick menu
			// or annotation.
			global::pdftron.PDF.Tools.QuickMenu quickMenu = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.QuickMenu> (native_quickMenu, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			// The override's result becomes the boolean Java sees.
			bool __ret = __this.OnShowQuickMenu (quickMenu, annot);
			return __ret;
		}

		/// <summary>
		/// Uses the same caching scheme. Here the delegate type _JniMarshal_PP_Z takes nothing
		/// beyond the environment and peer and returns a bool.
		/// </summary>
		static Delegate GetOnShowToolbarHandler ()
		{
			if (cb_onShowToolbar == null)
				cb_onShowToolbar = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OnShowToolbar);
			return cb_onShowToolbar;
		}

		[Register ("onShowToolbar", "()Z", "GetOnShowToolbarHandler")]
		public virtual unsafe bool OnShowToolbar ()
		{
			const string __id = "onShowToolbar.()Z";
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Lets Java's onShowToolbar reach a C# override, and its bool result goes back to Java
		/// unchanged.
		/// </summary>
		private static bool n_OnShowToolbar (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.OnShowToolbar ();
			return __ret;
		}

		static Delegate GetOnSingleTapConfirmed_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onSingleTapConfirmed_Landroid_view_MotionEvent_ == null)
				cb_onSingleTapConfirmed_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnSingleTapConfirmed_Landroid_view_MotionEvent_);
			return cb_onSingleTapConfirmed_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Binds onSingleTapConfirmed, which takes one android.view.MotionEvent and returns a
		/// boolean.
		/// </summary>
		[Register ("onSingleTapConfirmed", "(Landroid/view/MotionEvent;)Z", "GetOnSingleTapConfirmed_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnSingleTapConfirmed (global::Android.Views.MotionEvent e)
		{
			const string __id = "onSingleTapConfirmed.(Landroid/view/MotionEvent;)Z";
			try {
				// One slot holds the handle of the event.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Holds the MotionEvent wrapper until the call returns.
				GC.KeepAlive (e);
			}
		}

		private static bool n_OnSingleTapConfirmed_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Looks up or creates the managed MotionEvent for the raw handle. A zero handle gives
			// null.
			global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.OnSingleTapConfirmed (e);
			return __ret;
		}

		/// <summary>
		/// PPIZ_V stands for the environment and peer pointers, then an int and a bool passed by
		/// value, with no return value.
		/// </summary>
		static Delegate GetOnThumbnailsViewDialogDismiss_IZHandler ()
		{
			if (cb_onThumbnailsViewDialogDismiss_IZ == null)
				cb_onThumbnailsViewDialogDismiss_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_OnThumbnailsViewDialogDismiss_IZ);
			return cb_onThumbnailsViewDialogDismiss_IZ;
		}

		/// <summary>
		/// In (IZ)V, the page number maps to a Java int and docPagesModified to a Java boolean.
		/// </summary>
		[Register ("onThumbnailsViewDialogDismiss", "(IZ)V", "GetOnThumbnailsViewDialogDismiss_IZHandler")]
		public virtual unsafe void OnThumbnailsViewDialogDismiss (int pageNum, bool docPagesModified)
		{
			const string __id = "onThumbnailsViewDialogDismiss.(IZ)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (pageNum);
			__args [1] = new JniArgumentValue (docPagesModified);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// The int and bool arrive directly as values, so only the fragment itself needs a
		/// GetObject lookup.
		/// </summary>
		private static void n_OnThumbnailsViewDialogDismiss_IZ (IntPtr jnienv, IntPtr native__this, int pageNum, bool docPagesModified)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnThumbnailsViewDialogDismiss (pageNum, docPagesModified);
		}

		/// <summary>
		/// Two object handles and a bool result give _JniMarshal_PPLL_Z, the same delegate type as
		/// the quick-menu handler.
		/// </summary>
		static Delegate GetOnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_Handler ()
		{
			if (cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ == null)
				cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_OnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_);
			return cb_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_;
		}

		/// <summary>
		/// The Java parameter type is the nested class PDFViewCtrl$PriorEventMode, which this
		/// binding exposes as PriorEventType. The signature string must keep the Java name.
		/// </summary>
		[Register ("onUp", "(Landroid/view/MotionEvent;Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z", "GetOnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_Handler")]
		public virtual unsafe bool OnUp (global::Android.Views.MotionEvent e, global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType priorEventMode)
		{
			const string __id = "onUp.(Landroid/view/MotionEvent;Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// The prior event mode is a reference type on both sides, so it is passed as a
				// handle and may be null.
				__args [1] = new JniArgumentValue ((priorEventMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) priorEventMode).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (e);
				GC.KeepAlive (priorEventMode);
			}
		}

		private static bool n_OnUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e, IntPtr native_priorEventMode)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			// Maps the mode handle to its managed wrapper the same way as the motion event.
			global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType priorEventMode = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType> (native_priorEventMode, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.OnUp (e, priorEventMode);
			return __ret;
		}

		/// <summary>
		/// This getter serves the openConvertibleFormats callback, which takes one string argument
		/// and returns nothing.
		/// </summary>
		static Delegate GetOpenConvertibleFormats_Ljava_lang_String_Handler ()
		{
			if (cb_openConvertibleFormats_Ljava_lang_String_ == null)
				cb_openConvertibleFormats_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenConvertibleFormats_Ljava_lang_String_);
			return cb_openConvertibleFormats_Ljava_lang_String_;
		}

		/// <summary>
		/// The method is protected, so it is reachable from subclasses, and Java can still call it
		/// through the registered delegate.
		/// </summary>
		[Register ("openConvertibleFormats", "(Ljava/lang/String;)V", "GetOpenConvertibleFormats_Ljava_lang_String_Handler")]
		protected virtual unsafe void OpenConvertibleFormats (string tag)
		{
			const string __id = "openConvertibleFormats.(Ljava/lang/String;)V";
			// Creates a new Java string as a local reference from the C# string. It must be
			// deleted once Java is done with it.
			IntPtr native_tag = JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tag);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The local reference is deleted in finally, so repeated calls do not pile up
				// local references even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_tag);
			}
		}

		/// <summary>
		/// Here the direction is reversed: the string arrives as a Java handle and has to be copied
		/// into a C# string.
		/// </summary>
		private static void n_OpenConvertibleFormats_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the characters of the Java string into a new C# string.
			// DoNotTransfer leaves the incoming reference for the JNI caller to release.
			string tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			__this.OpenConvertibleFormats (tag);
		}

		static Delegate GetOpenEditUriFile_Ljava_lang_String_Handler ()
		{
			if (cb_openEditUriFile_Ljava_lang_String_ == null)
				cb_openEditUriFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenEditUriFile_Ljava_lang_String_);
			return cb_openEditUriFile_Ljava_lang_String_;
		}

		/// <summary>
		/// This follows the same string-argument pattern as OpenConvertibleFormats, for
		/// openEditUriFile. The URI is passed as plain text, not as an android.net.Uri.
		/// </summary>
		[Register ("openEditUriFile", "(Ljava/lang/String;)V", "GetOpenEditUriFile_Ljava_lang_String_Handler")]
		protected virtual unsafe void OpenEditUriFile (string uriString)
		{
			const string __id = "openEditUriFile.(Ljava/lang/String;)V";
			IntPtr native_uriString = JNIEnv.NewString (uriString);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_uriString);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_uriString);
			}
		}

		private static void n_OpenEditUriFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_uriString)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string uriString = JNIEnv.GetString (native_uriString, JniHandleOwnership.DoNotTransfer);
			__this.OpenEditUriFile (uriString);
		}

		static Delegate GetOpenExternalFile_Ljava_lang_String_Handler ()
		{
			if (cb_openExternalFile_Ljava_lang_String_ == null)
				cb_openExternalFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenExternalFile_Ljava_lang_String_);
			return cb_openExternalFile_Ljava_lang_String_;
		}

		/// <summary>
		/// It has the same shape as OpenLocalFile and OpenConvertibleFormats: one tag string in and
		/// nothing back.
		/// </summary>
		[Register ("openExternalFile", "(Ljava/lang/String;)V", "GetOpenExternalFile_Ljava_lang_String_Handler")]
		protected virtual unsafe void OpenExternalFile (string tag)
		{
			const string __id = "openExternalFile.(Ljava/lang/String;)V";
			IntPtr native_tag = JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tag);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_tag);
			}
		}

		private static void n_OpenExternalFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			__this.OpenExternalFile (tag);
		}

		/// <summary>
		/// This is the handler for the one-argument openFileInNewTab overload. Its cb_ field and n_
		/// method carry the signature in their names, so they do not clash with the two-argument
		/// overload.
		/// </summary>
		static Delegate GetOpenFileInNewTab_Ljava_io_File_Handler ()
		{
			if (cb_openFileInNewTab_Ljava_io_File_ == null)
				cb_openFileInNewTab_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenFileInNewTab_Ljava_io_File_);
			return cb_openFileInNewTab_Ljava_io_File_;
		}

		/// <summary>
		/// (Ljava/io/File;)V selects the File-only overload on the Java side.
		/// </summary>
		[Register ("openFileInNewTab", "(Ljava/io/File;)V", "GetOpenFileInNewTab_Ljava_io_File_Handler")]
		protected virtual unsafe void OpenFileInNewTab (global::Java.IO.File file)
		{
			const string __id = "openFileInNewTab.(Ljava/io/File;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((file == null) ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (file);
			}
		}

		private static void n_OpenFileInNewTab_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_file)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A zero file handle becomes a null File before the override runs.
			global::Java.IO.File file = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_file, JniHandleOwnership.DoNotTransfer);
			__this.OpenFileInNewTab (file);
		}

		static Delegate GetOpenFileInNewTab_Ljava_io_File_Ljava_lang_String_Handler ()
		{
			if (cb_openFileInNewTab_Ljava_io_File_Ljava_lang_String_ == null)
				cb_openFileInNewTab_Ljava_io_File_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OpenFileInNewTab_Ljava_io_File_Ljava_lang_String_);
			return cb_openFileInNewTab_Ljava_io_File_Ljava_lang_String_;
		}

		/// <summary>
		/// This is a separate Java overload, (Ljava/io/File;Ljava/lang/String;)V. Its __id includes
		/// the full signature, so the lookup does not confuse it with the File-only version.
		/// </summary>
		[Register ("openFileInNewTab", "(Ljava/io/File;Ljava/lang/String;)V", "GetOpenFileInNewTab_Ljava_io_File_Ljava_lang_String_Handler")]
		protected virtual unsafe void OpenFileInNewTab (global::Java.IO.File file, string password)
		{
			const string __id = "openFileInNewTab.(Ljava/io/File;Ljava/lang/String;)V";
			// The password is converted before the try, so the finally always has a reference to
			// delete once the call starts.
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((file == null) ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				__args [1] = new JniArgumentValue (native_password);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both cleanups run here: the password's local reference is deleted, and the File
				// wrapper is kept alive until this point.
				JNIEnv.DeleteLocalRef (native_password);
				GC.KeepAlive (file);
			}
		}

		private static void n_OpenFileInNewTab_Ljava_io_File_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_file, IntPtr native_password)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File file = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_file, JniHandleOwnership.DoNotTransfer);
			// The password arrives as a Java string handle and is copied into a C# string before
			// the override runs.
			string password = JNIEnv.GetString (native_password, JniHandleOwnership.DoNotTransfer);
			__this.OpenFileInNewTab (file, password);
		}

		static Delegate GetOpenFileUriInNewTab_Landroid_net_Uri_Handler ()
		{
			if (cb_openFileUriInNewTab_Landroid_net_Uri_ == null)
				cb_openFileUriInNewTab_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenFileUriInNewTab_Landroid_net_Uri_);
			return cb_openFileUriInNewTab_Landroid_net_Uri_;
		}

		/// <summary>
		/// This takes an android.net.Uri object, unlike OpenEditUriFile, which takes the URI as a
		/// string.
		/// </summary>
		[Register ("openFileUriInNewTab", "(Landroid/net/Uri;)V", "GetOpenFileUriInNewTab_Landroid_net_Uri_Handler")]
		protected virtual unsafe void OpenFileUriInNewTab (global::Android.Net.Uri fileUri)
		{
			const string __id = "openFileUriInNewTab.(Landroid/net/Uri;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Uri is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((fileUri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileUri).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (fileUri);
			}
		}

		private static void n_OpenFileUriInNewTab_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fileUri)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Net.Uri fileUri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_fileUri, JniHandleOwnership.DoNotTransfer);
			__this.OpenFileUriInNewTab (fileUri);
		}

		static Delegate GetOpenFileUriInNewTab_Landroid_net_Uri_Ljava_lang_String_Handler ()
		{
			if (cb_openFileUriInNewTab_Landroid_net_Uri_Ljava_lang_String_ == null)
				cb_openFileUriInNewTab_Landroid_net_Uri_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OpenFileUriInNewTab_Landroid_net_Uri_Ljava_lang_String_);
			return cb_openFileUriInNewTab_Landroid_net_Uri_Ljava_lang_String_;
		}

		/// <summary>
		/// This Uri-plus-password variant combines the handle and KeepAlive steps for the Uri with
		/// the NewString and DeleteLocalRef steps for the password.
		/// </summary>
		[Register ("openFileUriInNewTab", "(Landroid/net/Uri;Ljava/lang/String;)V", "GetOpenFileUriInNewTab_Landroid_net_Uri_Ljava_lang_String_Handler")]
		protected virtual unsafe void OpenFileUriInNewTab (global::Android.Net.Uri fileUri, string password)
		{
			const string __id = "openFileUriInNewTab.(Landroid/net/Uri;Ljava/lang/String;)V";
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((fileUri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileUri).Handle);
				__args [1] = new JniArgumentValue (native_password);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The string is deleted first, then the Uri wrapper is released for collection.
				// Neither step depends on the Java call succeeding.
				JNIEnv.DeleteLocalRef (native_password);
				GC.KeepAlive (fileUri);
			}
		}

		private static void n_OpenFileUriInNewTab_Landroid_net_Uri_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fileUri, IntPtr native_password)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Net.Uri fileUri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_fileUri, JniHandleOwnership.DoNotTransfer);
			// Both arguments are converted before the call: the Uri to its wrapper and the
			// password to a C# string.
			string password = JNIEnv.GetString (native_password, JniHandleOwnership.DoNotTransfer);
			__this.OpenFileUriInNewTab (fileUri, password);
		}

		static Delegate GetOpenLocalFile_Ljava_lang_String_Handler ()
		{
			if (cb_openLocalFile_Ljava_lang_String_ == null)
				cb_openLocalFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenLocalFile_Ljava_lang_String_);
			return cb_openLocalFile_Ljava_lang_String_;
		}

		/// <summary>
		/// Like the other tag-based openers, it forwards one string to the Java method of the same
		/// name.
		/// </summary>
		[Register ("openLocalFile", "(Ljava/lang/String;)V", "GetOpenLocalFile_Ljava_lang_String_Handler")]
		protected virtual unsafe void OpenLocalFile (string tag)
		{
			const string __id = "openLocalFile.(Ljava/lang/String;)V";
			IntPtr native_tag = JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tag);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_tag);
			}
		}

		/// <summary>
		/// Lets a subclass override of OpenLocalFile receive calls made from Java.
		/// </summary>
		private static void n_OpenLocalFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			__this.OpenLocalFile (tag);
		}

		/// <summary>
		/// This is the handler for openNavigationList, which receives a BookmarksDialogFragment.
		/// PPL_V means one object argument and no return.
		/// </summary>
		static Delegate GetOpenNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_Handler ()
		{
			if (cb_openNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_ == null)
				cb_openNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_);
			return cb_openNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_;
		}

		/// <summary>
		/// It is public, unlike the file-opening methods, so any caller can hand a bookmarks dialog
		/// to the Java method.
		/// </summary>
		[Register ("openNavigationList", "(Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;)V", "GetOpenNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_Handler")]
		public virtual unsafe void OpenNavigationList (global::pdftron.PDF.Dialog.BookmarksDialogFragment bookmarksDialogFragment)
		{
			const string __id = "openNavigationList.(Lcom/pdftron/pdf/dialog/BookmarksDialogFragment;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The dialog's handle is passed, or IntPtr.Zero when it is null.
				__args [0] = new JniArgumentValue ((bookmarksDialogFragment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bookmarksDialogFragment).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the dialog wrapper alive until Java has returned.
				GC.KeepAlive (bookmarksDialogFragment);
			}
		}

		/// <summary>
		/// Wraps the incoming dialog handle and forwards it to the virtual method, so an override
		/// sees the same dialog Java passed.
		/// </summary>
		private static void n_OpenNavigationList_Lcom_pdftron_pdf_dialog_BookmarksDialogFragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bookmarksDialogFragment)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Dialog.BookmarksDialogFragment bookmarksDialogFragment = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.BookmarksDialogFragment> (native_bookmarksDialogFragment, JniHandleOwnership.DoNotTransfer);
			__this.OpenNavigationList (bookmarksDialogFragment);
		}

	}
}
