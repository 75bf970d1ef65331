/*
 * Exposes a group of the Java viewer fragment's methods to .NET and lets .NET subclasses override
 * them. Each public or protected virtual wrapper turns its arguments into JNI values and calls the
 * Java method through the shared _members table, keyed by a "name.signature" id. For most methods
 * there are two static companions. A Get...Handler builds a marshaling delegate on first request
 * and caches it in a cb_ field. An n_ method is what Java reaches through that delegate: it finds
 * the managed peer and calls the virtual wrapper, so a managed override runs when Java calls the
 * method. Object arguments cross as raw handles, with null sent as a zero handle, and are kept
 * alive until the Java call returns.
 */
using System;
using System.Text;

using Java.Interop;
using Android.Runtime;
using Android.Views;
using Android.Graphics;

namespace pdftron.PDF.Controls
{
	public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, global::NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener
	{
		/// <summary>
		/// The Register attribute ties this method to its Java name, its JNI signature (a File and
		/// an ExternalFileInfo in, void out) and the name of a connector that supplies the callback
		/// delegate. Changing any of the three strings breaks the link to the Java method.
		/// </summary>
		[Register("handleViewSelectedFileAttachment", "(Ljava/io/File;Lcom/pdftron/pdf/model/ExternalFileInfo;)V", "GetHandleViewSelectedFileAttachment_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_Handler")]
		public virtual unsafe void HandleViewSelectedFileAttachment (global::Java.IO.File localFolder, global::pdftron.PDF.Model.ExternalFileInfo extFolder) {
			// The id is the Java name joined to the JNI signature with a dot. _members uses it to
			// look up the Java method, so it must match the signature in the Register attribute
			// exactly.
			const string __id = "handleViewSelectedFileAttachment.(Ljava/io/File;Lcom/pdftron/pdf/model/ExternalFileInfo;)V";
			try {
				// Two argument slots are reserved on the stack, in the order the signature lists
				// the parameters. The pointer is valid only for the duration of this call, which
				// is why the method is marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null folder is sent as a zero handle, which Java receives as null. Otherwise
				// the File's existing JNI handle is passed as is, without creating a new
				// reference.
				__args [0] = new JniArgumentValue ((localFolder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) localFolder).Handle);
				__args [1] = new JniArgumentValue ((extFolder == null) ? IntPtr.Zero : extFolder.Handle);
				// Calls the Java method on this fragment's Java object with the two handles. If
				// the call throws, the finally block still runs.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the wrapper reachable until the Java call has finished. Without it, the
				// collector could finalize a wrapper whose handle was passed as a bare IntPtr and
				// release that reference while Java is still using it.
				GC.KeepAlive (localFolder);
				GC.KeepAlive (extFolder);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Java enters here with raw JNI handles rather than managed objects. The handles are
		/// converted before the virtual method is called, so a managed override of
		/// HandleViewSelectedFileAttachment also runs for calls that start in Java.
		/// </summary>
		static void n_HandleViewSelectedFileAttachment_Ljava_io_File_Lcom_pdftron_pdf_model_ExternalFileInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_localFolder, IntPtr native_extFolder)
		{
			// With DoNotTransfer, the handle stays owned by the JNI call frame. The lookup returns
			// the managed peer of this fragment without taking over the reference or deleting it.
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each object argument is wrapped in the same way. A zero handle gives null, so a null
			// passed from Java reaches the managed method as null.
			global::Java.IO.File localFolder = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_localFolder, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Model.ExternalFileInfo extFolder = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.ExternalFileInfo> (native_extFolder, JniHandleOwnership.DoNotTransfer);
			__this.HandleViewSelectedFileAttachment (localFolder, extFolder);
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes no arguments and returns nothing, so no argument array is built and null is passed
		/// in its place.
		/// </summary>
		[Register("hideBackAndForwardButtons", "()V", "GetHideBackAndForwardButtonsHandler")]
		public virtual unsafe void HideBackAndForwardButtons ()
		{
			const string __id = "hideBackAndForwardButtons.()V";
			try {
				// Invokes the Java implementation on this instance; there are no arguments to keep
				// alive afterward.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute. It creates the marshaling delegate only on
		/// the first request and stores it in a static field, so later requests get the same
		/// delegate and that delegate stays referenced for as long as Java may call it.
		/// </summary>
		static Delegate GetHideBackAndForwardButtonsHandler ()
		{
			if (cb_hideBackAndForwardButtons == null)
				cb_hideBackAndForwardButtons = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HideBackAndForwardButtons);
			return cb_hideBackAndForwardButtons;
		}

		/// <summary>
		/// Java reaches this method through the cached delegate. It looks up the managed peer and
		/// calls HideBackAndForwardButtons virtually, so an override in a managed subclass is the
		/// code that runs.
		/// </summary>
		static void n_HideBackAndForwardButtons (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HideBackAndForwardButtons ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes one TextSearchResult object and returns nothing. The JNI class named in the
		/// signature must match the Java type exactly, or the method lookup fails.
		/// </summary>
		[Register("highlightFullTextSearchResult", "(Lcom/pdftron/pdf/TextSearchResult;)V", "GetHighlightFullTextSearchResult_Lcom_pdftron_pdf_TextSearchResult_Handler")]
		public virtual unsafe void HighlightFullTextSearchResult (global::pdftronprivate.PDF.TextSearchResult result)
		{
			const string __id = "highlightFullTextSearchResult.(Lcom/pdftron/pdf/TextSearchResult;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null handling as the other object arguments: a missing result becomes a
				// zero handle, and Java sees it as null.
				__args [0] = new JniArgumentValue ((result == null) ? IntPtr.Zero : ((global::Java.Lang.Object) result).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds the result wrapper until Java has finished with its handle.
				GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type name encodes the native shape: two pointers (the environment and
		/// this), one object handle, and a void result. It has to match the parameters of the n_
		/// method, or the cast will not compile.
		/// </summary>
		static Delegate GetHighlightFullTextSearchResult_Lcom_pdftron_pdf_TextSearchResult_Handler ()
		{
			if (cb_highlightFullTextSearchResult_Lcom_pdftron_pdf_TextSearchResult_ == null)
				cb_highlightFullTextSearchResult_Lcom_pdftron_pdf_TextSearchResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HighlightFullTextSearchResult_Lcom_pdftron_pdf_TextSearchResult_);
			return cb_highlightFullTextSearchResult_Lcom_pdftron_pdf_TextSearchResult_;
		}

		/// <summary>
		/// Wraps the incoming result handle without taking ownership and passes it to the virtual
		/// method, so a managed override receives a TextSearchResult instead of a raw pointer.
		/// </summary>
		static void n_HighlightFullTextSearchResult_Lcom_pdftron_pdf_TextSearchResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.TextSearchResult result = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.TextSearchResult> (native_result, JniHandleOwnership.DoNotTransfer);
			__this.HighlightFullTextSearchResult (result);
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes no arguments and returns nothing. It follows the same call pattern as
		/// HideBackAndForwardButtons.
		/// </summary>
		[Register("highlightSearchResults", "()V", "GetHighlightSearchResultsHandler")]
		public virtual unsafe void HighlightSearchResults ()
		{
			const string __id = "highlightSearchResults.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds and caches its delegate the first time Java asks for it, in the same way as the
		/// other handlers.
		/// </summary>
		static Delegate GetHighlightSearchResultsHandler ()
		{
			if (cb_highlightSearchResults == null)
				cb_highlightSearchResults = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HighlightSearchResults);
			return cb_highlightSearchResults;
		}

		static void n_HighlightSearchResults (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HighlightSearchResults ();
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature mixes three kinds of value: a PointF object, a primitive int page, and a
		/// boxed java.lang.Long rather than a primitive long. The widget is therefore an object
		/// that may be null.
		/// </summary>
		[Register("imageSignatureSelected", "(Landroid/graphics/PointF;ILjava/lang/Long;)V", "GetImageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_Handler")]
		public virtual unsafe void ImageSignatureSelected (global::Android.Graphics.PointF targetPoint, int targetPage, global::Java.Lang.Long widget)
		{
			const string __id = "imageSignatureSelected.(Landroid/graphics/PointF;ILjava/lang/Long;)V";
			try {
				// Three slots are reserved, one for each parameter in signature order: point,
				// page, widget.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((targetPoint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) targetPoint).Handle);
				// The page is a primitive, so it is copied into the slot by value and needs no
				// handle or KeepAlive. For example, targetPage 3 arrives in Java as the int 3.
				__args [1] = new JniArgumentValue (targetPage);
				// Because the widget is a boxed Long object and not a number, a null widget goes
				// across as a zero handle instead of a default value such as 0.
				__args [2] = new JniArgumentValue ((widget == null) ? IntPtr.Zero : ((global::Java.Lang.Object) widget).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the two object arguments need to be kept alive; the int has no wrapper that
				// could be collected.
				GC.KeepAlive (targetPoint);
				GC.KeepAlive (widget);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Here the delegate shape is env, this, object, int, object, with a void result. It
		/// mirrors the three parameters of the Java signature.
		/// </summary>
		static Delegate GetImageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_Handler ()
		{
			if (cb_imageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_ == null)
				cb_imageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_ImageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_);
			return cb_imageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_;
		}

		/// <summary>
		/// The int page arrives as a plain value and is passed straight through. Only the point and
		/// widget handles are wrapped.
		/// </summary>
		static void n_ImageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_targetPoint, int targetPage, IntPtr native_widget)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.PointF targetPoint = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_targetPoint, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Long widget = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_widget, JniHandleOwnership.DoNotTransfer);
			__this.ImageSignatureSelected (targetPoint, targetPage, widget);
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes one PointF and returns nothing. The point is handled exactly like the first
		/// argument of ImageSignatureSelected.
		/// </summary>
		[Register("imageStamperSelected", "(Landroid/graphics/PointF;)V", "GetImageStamperSelected_Landroid_graphics_PointF_Handler")]
		public virtual unsafe void ImageStamperSelected (global::Android.Graphics.PointF targetPoint)
		{
			const string __id = "imageStamperSelected.(Landroid/graphics/PointF;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((targetPoint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) targetPoint).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the point wrapper reachable until the Java call returns.
				GC.KeepAlive (targetPoint);
			}
		}

#pragma warning disable 0169
		static Delegate GetImageStamperSelected_Landroid_graphics_PointF_Handler ()
		{
			if (cb_imageStamperSelected_Landroid_graphics_PointF_ == null)
				cb_imageStamperSelected_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ImageStamperSelected_Landroid_graphics_PointF_);
			return cb_imageStamperSelected_Landroid_graphics_PointF_;
		}

		/// <summary>
		/// Wraps the point handle without ownership and forwards it to the virtual method.
		/// </summary>
		static void n_ImageStamperSelected_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_targetPoint)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.PointF targetPoint = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_targetPoint, JniHandleOwnership.DoNotTransfer);
			__this.ImageStamperSelected (targetPoint);
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected, so on the managed side only subclasses can call or override it. Java still
		/// reaches overrides through n_InitLayout.
		/// </summary>
		[Register("initLayout", "()V", "GetInitLayoutHandler")]
		protected virtual unsafe void InitLayout ()
		{
			const string __id = "initLayout.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetInitLayoutHandler ()
		{
			if (cb_initLayout == null)
				cb_initLayout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_InitLayout);
			return cb_initLayout;
		}

		/// <summary>
		/// Gives overrides of InitLayout control when Java calls it on the fragment.
		/// </summary>
		static void n_InitLayout (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.InitLayout ();
		}
#pragma warning restore 0169

		/// <summary>
		/// A protected hook with no arguments; Java can reach managed overrides through
		/// n_JumpPageBack.
		/// </summary>
		[Register("jumpPageBack", "()V", "GetJumpPageBackHandler")]
		protected virtual unsafe void JumpPageBack ()
		{
			const string __id = "jumpPageBack.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetJumpPageBackHandler ()
		{
			if (cb_jumpPageBack == null)
				cb_jumpPageBack = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_JumpPageBack);
			return cb_jumpPageBack;
		}

		static void n_JumpPageBack (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.JumpPageBack ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Same shape as JumpPageBack, using its own id and its own cached delegate.
		/// </summary>
		[Register("jumpPageForward", "()V", "GetJumpPageForwardHandler")]
		protected virtual unsafe void JumpPageForward ()
		{
			const string __id = "jumpPageForward.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetJumpPageForwardHandler ()
		{
			if (cb_jumpPageForward == null)
				cb_jumpPageForward = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_JumpPageForward);
			return cb_jumpPageForward;
		}

		static void n_JumpPageForward (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.JumpPageForward ();
		}
#pragma warning restore 0169

		/// <summary>
		/// A protected hook with no arguments. Overrides receive calls made on the Java side
		/// through n_LoadOverlayView.
		/// </summary>
		[Register("loadOverlayView", "()V", "GetLoadOverlayViewHandler")]
		protected virtual unsafe void LoadOverlayView ()
		{
			const string __id = "loadOverlayView.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetLoadOverlayViewHandler ()
		{
			if (cb_loadOverlayView == null)
				cb_loadOverlayView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_LoadOverlayView);
			return cb_loadOverlayView;
		}

		static void n_LoadOverlayView (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LoadOverlayView ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Same no-argument pattern; the id has to keep Java's exact capitalization,
		/// "loadPDFViewCtrlView".
		/// </summary>
		[Register("loadPDFViewCtrlView", "()V", "GetLoadPDFViewCtrlViewHandler")]
		protected virtual unsafe void LoadPDFViewCtrlView ()
		{
			const string __id = "loadPDFViewCtrlView.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetLoadPDFViewCtrlViewHandler ()
		{
			if (cb_loadPDFViewCtrlView == null)
				cb_loadPDFViewCtrlView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_LoadPDFViewCtrlView);
			return cb_loadPDFViewCtrlView;
		}

		static void n_LoadPDFViewCtrlView (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LoadPDFViewCtrlView ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Same no-argument pattern, bound to the Java method loadPasswordView.
		/// </summary>
		[Register("loadPasswordView", "()V", "GetLoadPasswordViewHandler")]
		protected virtual unsafe void LoadPasswordView ()
		{
			const string __id = "loadPasswordView.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetLoadPasswordViewHandler ()
		{
			if (cb_loadPasswordView == null)
				cb_loadPasswordView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_LoadPasswordView);
			return cb_loadPasswordView;
		}

		static void n_LoadPasswordView (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LoadPasswordView ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Same no-argument pattern, bound to the Java method loadProgressView.
		/// </summary>
		[Register("loadProgressView", "()V", "GetLoadProgressViewHandler")]
		protected virtual unsafe void LoadProgressView ()
		{
			const string __id = "loadProgressView.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetLoadProgressViewHandler ()
		{
			if (cb_loadProgressView == null)
				cb_loadProgressView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_LoadProgressView);
			return cb_loadProgressView;
		}

		static void n_LoadProgressView (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LoadProgressView ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Same no-argument pattern, bound to the Java method loadReflowView.
		/// </summary>
		[Register("loadReflowView", "()V", "GetLoadReflowViewHandler")]
		protected virtual unsafe void LoadReflowView ()
		{
			const string __id = "loadReflowView.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetLoadReflowViewHandler ()
		{
			if (cb_loadReflowView == null)
				cb_loadReflowView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_LoadReflowView);
			return cb_loadReflowView;
		}

		static void n_LoadReflowView (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LoadReflowView ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns a View, so the Java call returns an object reference instead of void.
		/// </summary>
		[Register("loadStubOverlay", "()Landroid/view/View;", "GetLoadStubOverlayHandler")]
		protected virtual unsafe global::Android.Views.View LoadStubOverlay ()
		{
			const string __id = "loadStubOverlay.()Landroid/view/View;";
			try {
				// InvokeVirtualObjectMethod returns the result as a JNI local reference that the
				// caller now owns.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands that local reference to GetObject, which takes it over
				// and releases it, so repeated calls do not pile up local references. If Java
				// returns null, the handle is zero and the method returns null.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate shape _JniMarshal_PP_L takes only env and this and returns a handle,
		/// matching a Java method with no arguments and an object result.
		/// </summary>
		static Delegate GetLoadStubOverlayHandler ()
		{
			if (cb_loadStubOverlay == null)
				cb_loadStubOverlay = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_LoadStubOverlay);
			return cb_loadStubOverlay;
		}

		static IntPtr n_LoadStubOverlay (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java needs a handle it can own, so the managed View is turned into a new local
			// reference to the same underlying Java view.
			return JNIEnv.ToLocalJniHandle (__this.LoadStubOverlay ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Same object-returning pattern as LoadStubOverlay, bound to loadStubPDFViewCtrl.
		/// </summary>
		[Register("loadStubPDFViewCtrl", "()Landroid/view/View;", "GetLoadStubPDFViewCtrlHandler")]
		protected virtual unsafe global::Android.Views.View LoadStubPDFViewCtrl ()
		{
			const string __id = "loadStubPDFViewCtrl.()Landroid/view/View;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Takes ownership of the returned local reference and wraps it as a View.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetLoadStubPDFViewCtrlHandler ()
		{
			if (cb_loadStubPDFViewCtrl == null)
				cb_loadStubPDFViewCtrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_LoadStubPDFViewCtrl);
			return cb_loadStubPDFViewCtrl;
		}

		static IntPtr n_LoadStubPDFViewCtrl (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The View returned by a managed override goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.LoadStubPDFViewCtrl ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes a View and returns a View, so it combines both patterns: an argument handle going
		/// out and an owned reference coming back.
		/// </summary>
		[Register("loadStubPassword", "(Landroid/view/View;)Landroid/view/View;", "GetLoadStubPassword_Landroid_view_View_Handler")]
		protected virtual unsafe global::Android.Views.View LoadStubPassword (global::Android.Views.View view)
		{
			const string __id = "loadStubPassword.(Landroid/view/View;)Landroid/view/View;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null view is sent as a zero handle; otherwise the view's existing handle is
				// passed without a new reference.
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned reference is transferred to the wrapper, while the argument's
				// reference is left alone.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the argument is kept alive. The returned View is already held by the
				// caller.
				GC.KeepAlive (view);
			}
		}

#pragma warning disable 0169
		static Delegate GetLoadStubPassword_Landroid_view_View_Handler ()
		{
			if (cb_loadStubPassword_Landroid_view_View_ == null)
				cb_loadStubPassword_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_LoadStubPassword_Landroid_view_View_);
			return cb_loadStubPassword_Landroid_view_View_;
		}

		static IntPtr n_LoadStubPassword_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming view is wrapped without ownership because it belongs to the Java
			// caller's frame.
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			// The managed result is converted back into a local handle for Java to receive.
			return JNIEnv.ToLocalJniHandle (__this.LoadStubPassword (view));
		}
#pragma warning restore 0169

		/// <summary>
		/// Same object-returning pattern, bound to loadStubProgress.
		/// </summary>
		[Register("loadStubProgress", "()Landroid/view/View;", "GetLoadStubProgressHandler")]
		protected virtual unsafe global::Android.Views.View LoadStubProgress ()
		{
			const string __id = "loadStubProgress.()Landroid/view/View;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetLoadStubProgressHandler ()
		{
			if (cb_loadStubProgress == null)
				cb_loadStubProgress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_LoadStubProgress);
			return cb_loadStubProgress;
		}

		static IntPtr n_LoadStubProgress (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LoadStubProgress ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Same object-returning pattern, bound to loadStubReflow.
		/// </summary>
		[Register("loadStubReflow", "()Landroid/view/View;", "GetLoadStubReflowHandler")]
		protected virtual unsafe global::Android.Views.View LoadStubReflow ()
		{
			const string __id = "loadStubReflow.()Landroid/view/View;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetLoadStubReflowHandler ()
		{
			if (cb_loadStubReflow == null)
				cb_loadStubReflow = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_LoadStubReflow);
			return cb_loadStubReflow;
		}

		static IntPtr n_LoadStubReflow (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LoadStubReflow ());
		}
#pragma warning restore 0169

		/// <summary>
		/// A public method with no arguments and no result, so any code holding the fragment can
		/// call it, not just subclasses.
		/// </summary>
		[Register("localFileWriteAccessCheck", "()V", "GetLocalFileWriteAccessCheckHandler")]
		public virtual unsafe void LocalFileWriteAccessCheck ()
		{
			const string __id = "localFileWriteAccessCheck.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		static Delegate GetLocalFileWriteAccessCheckHandler ()
		{
			if (cb_localFileWriteAccessCheck == null)
				cb_localFileWriteAccessCheck = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_LocalFileWriteAccessCheck);
			return cb_localFileWriteAccessCheck;
		}

		static void n_LocalFileWriteAccessCheck (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LocalFileWriteAccessCheck ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes a string path and returns a Java boolean, marked Z in the signature.
		/// </summary>
		[Register("newFileSelectedFromTool", "(Ljava/lang/String;)Z", "GetNewFileSelectedFromTool_Ljava_lang_String_Handler")]
		public virtual unsafe bool NewFileSelectedFromTool (string filePath)
		{
			const string __id = "newFileSelectedFromTool.(Ljava/lang/String;)Z";
			// A managed string is not a Java object, so a new Java string is created as a local
			// reference before the call. That reference has to be freed afterward.
			IntPtr native_filePath = JNIEnv.NewString (filePath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filePath);
				// The Java boolean result is returned directly as a C# bool.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Deleting the reference in finally frees the Java string whether the call
				// succeeds or throws. Without it, every call would leave a local reference behind,
				// and repeated calls could fill the thread's local reference table.
				JNIEnv.DeleteLocalRef (native_filePath);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate shape _JniMarshal_PPL_Z takes env, this and one object handle and returns a
		/// boolean, matching the string-to-boolean signature.
		/// </summary>
		static Delegate GetNewFileSelectedFromTool_Ljava_lang_String_Handler ()
		{
			if (cb_newFileSelectedFromTool_Ljava_lang_String_ == null)
				cb_newFileSelectedFromTool_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_NewFileSelectedFromTool_Ljava_lang_String_);
			return cb_newFileSelectedFromTool_Ljava_lang_String_;
		}

		static bool n_NewFileSelectedFromTool_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filePath)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string's characters into a new managed string. DoNotTransfer leaves
			// the caller's reference in place, and a null Java string becomes a null string.
			string filePath = JNIEnv.GetString (native_filePath, JniHandleOwnership.DoNotTransfer);
			// The override's bool result is returned to Java as its boolean.
			return __this.NewFileSelectedFromTool (filePath);
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes one Page object and returns nothing; it follows the single-object-argument
		/// pattern.
		/// </summary>
		[Register("onAddNewPage", "(Lcom/pdftron/pdf/Page;)V", "GetOnAddNewPage_Lcom_pdftron_pdf_Page_Handler")]
		public virtual unsafe void OnAddNewPage (global::pdftronprivate.PDF.Page page)
		{
			const string __id = "onAddNewPage.(Lcom/pdftron/pdf/Page;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null page is sent as a zero handle; otherwise the existing handle of the Page
				// wrapper is passed.
				__args [0] = new JniArgumentValue ((page == null) ? IntPtr.Zero : ((global::Java.Lang.Object) page).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the page wrapper reachable until Java has finished with its handle.
				GC.KeepAlive (page);
			}
		}

#pragma warning disable 0169
		static Delegate GetOnAddNewPage_Lcom_pdftron_pdf_Page_Handler ()
		{
			if (cb_onAddNewPage_Lcom_pdftron_pdf_Page_ == null)
				cb_onAddNewPage_Lcom_pdftron_pdf_Page_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAddNewPage_Lcom_pdftron_pdf_Page_);
			return cb_onAddNewPage_Lcom_pdftron_pdf_Page_;
		}

		/// <summary>
		/// Wraps the incoming page handle without ownership and hands it to the virtual method, so
		/// managed overrides see a Page object.
		/// </summary>
		static void n_OnAddNewPage_Lcom_pdftron_pdf_Page_ (IntPtr jnienv, IntPtr native__this, IntPtr native_page)
		{
			global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Page page = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Page> (native_page, JniHandleOwnership.DoNotTransfer);
			__this.OnAddNewPage (page);
		}
#pragma warning restore 0169
	}
}
