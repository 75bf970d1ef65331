/*
 * Bridges a set of Java fragment methods and page-stack events to C# through JNI, so managed code
 * can call them and managed subclasses can override them. Each Java method follows the same
 * three-part pattern. A static connector, named in the method's Register attribute, lazily builds
 * and caches a delegate. A static n_ callback receives calls from Java, recovers the managed
 * fragment and its arguments from JNI handles, and calls the virtual C# method. That virtual
 * method marshals its arguments and invokes the Java method through _members. The three events
 * share one weakly held page-stack listener implementor, created on first subscription and
 * unregistered once it holds no handlers.
 */
using System;
using Android.Runtime;
using Java.Interop;
using AndroidX.Fragment.App;
using FileInfo = pdftron.PDF.Model.FileInfo;

namespace pdftron.PDF.Controls
{
    public abstract partial class PdfViewCtrlTabBaseFragment : Fragment, pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, NativeReflowControl.IOnReflowTapListener, pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, pdftron.PDF.Tools.ToolManager.IQuickMenuListener, pdftron.PDF.Tools.ToolManager.IToolChangedListener
    {
        #region Events

        /// <summary>
        /// Raised before a back jump through the page stack.
        /// </summary>
        public event EventHandler<PreJumpPageBackEventArgs> PreJumpPageBack
        {
            add
            {
                // When weak_implementor_AddPageStackListener holds no live implementor,
                // EventHelper creates one through __CreateIPageStackListenerImplementor and
                // registers it with AddPageStackListener. Otherwise the handler is only attached
                // to the existing implementor.
                EventHelper.AddEventHandler<IPageStackListener, IPageStackListenerImplementor>(
                    ref weak_implementor_AddPageStackListener,
                    __CreateIPageStackListenerImplementor,
                    AddPageStackListener,
                    implementor => implementor.OnPreJumpPageBackHandler += value);
            }
            remove
            {
                // Detaches the handler. Only when __IsEmpty reports that no handler of any of the
                // three events remains does it unregister the listener through
                // RemovePageStackListener and clear the weak reference.
                EventHelper.RemoveEventHandler<IPageStackListener, IPageStackListenerImplementor>(
                    ref weak_implementor_AddPageStackListener,
                    IPageStackListenerImplementor.__IsEmpty,
                    listener => RemovePageStackListener(listener),
                    implementor => implementor.OnPreJumpPageBackHandler -= value);
            }
        }

        /// <summary>
        /// Shares the implementor with PreJumpPageBack and PostJumpPageForward. For example,
        /// subscribing to PreJumpPageBack and then to this event registers one Java listener, and
        /// removing only one of the two handlers keeps that listener registered.
        /// </summary>
        public event EventHandler<PostJumpPageBackEventArgs> PostJumpPageBack
        {
            add
            {
                EventHelper.AddEventHandler<IPageStackListener, IPageStackListenerImplementor>(
                    ref weak_implementor_AddPageStackListener,
                    __CreateIPageStackListenerImplementor,
                    AddPageStackListener,
                    implementor => implementor.OnPostJumpPageBackHandler += value);
            }
            remove
            {
                EventHelper.RemoveEventHandler<IPageStackListener, IPageStackListenerImplementor>(
                    ref weak_implementor_AddPageStackListener,
                    IPageStackListenerImplementor.__IsEmpty,
                    listener => RemovePageStackListener(listener),
                    implementor => implementor.OnPostJumpPageBackHandler -= value);
            }
        }

        /// <summary>
        /// Same wiring as the other two events; only the OnPostJumpPageForwardHandler slot on the
        /// implementor differs.
        /// </summary>
        public event EventHandler<PostJumpPageForwardEventArgs> PostJumpPageForward
        {
            add
            {
                EventHelper.AddEventHandler<IPageStackListener, IPageStackListenerImplementor>(
                    ref weak_implementor_AddPageStackListener,
                    __CreateIPageStackListenerImplementor,
                    AddPageStackListener,
                    implementor => implementor.OnPostJumpPageForwardHandler += value);
            }
            remove
            {
                EventHelper.RemoveEventHandler<IPageStackListener, IPageStackListenerImplementor>(
                    ref weak_implementor_AddPageStackListener,
                    IPageStackListenerImplementor.__IsEmpty,
                    listener => RemovePageStackListener(listener),
                    implementor => implementor.OnPostJumpPageForwardHandler -= value);
            }
        }

        #endregion

        /// <summary>
        /// Connector named in the Register attribute of ToolChanged. The runtime calls it to get
        /// the delegate it binds to the Java toolChanged method when a managed subclass overrides
        /// that method. The delegate is created once and cached in a static field, so all instances
        /// share it.
        /// </summary>
        private static Delegate GetToolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_Handler()
        {
            if (cb_toolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_ == null)
            {
                // JNINativeWrapper.CreateDelegate wraps n_ToolChanged so that a managed exception
                // thrown inside it goes through the runtime's unhandled-exception handling instead
                // of unwinding across the JNI boundary.
                cb_toolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_ToolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_));
            }
            return cb_toolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_;
        }

        /// <summary>
        /// Entry point that Java calls. native__this is the Java peer of this fragment, and the two
        /// tool pointers are JNI references that may be zero.
        /// </summary>
        private static void n_ToolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_(IntPtr jnienv, IntPtr native__this, IntPtr native_newTool, IntPtr native_oldTool)
        {
            // DoNotTransfer leaves ownership of the JNI references with the Java caller, so the
            // wrappers created here do not delete them.
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A zero handle yields null, so a null tool on the Java side reaches ToolChanged as
            // null.
            var newTool = Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.ITool>(native_newTool, JniHandleOwnership.DoNotTransfer);
            var oldTool = Java.Lang.Object.GetObject<pdftron.PDF.Tools.ToolManager.ITool>(native_oldTool, JniHandleOwnership.DoNotTransfer);
            // Virtual dispatch runs a managed override if one exists; otherwise it runs this
            // class's ToolChanged, which forwards back to Java.
            fragment.ToolChanged(newTool, oldTool);
        }

        /// <summary>
        /// Maps this method to Java's toolChanged, which takes two ToolManager$Tool objects and
        /// returns void, and names the connector above.
        /// </summary>
        [Register("toolChanged", "(Lcom/pdftron/pdf/tools/ToolManager$Tool;Lcom/pdftron/pdf/tools/ToolManager$Tool;)V", "GetToolChanged_Lcom_pdftron_pdf_tools_ToolManager_Tool_Lcom_pdftron_pdf_tools_ToolManager_Tool_Handler")]
        public virtual unsafe void ToolChanged(pdftron.PDF.Tools.ToolManager.ITool newTool, pdftron.PDF.Tools.ToolManager.ITool oldTool)
        {
            try
            {
                // stackalloc keeps the two argument slots on the stack without a heap allocation.
                // They are valid only for the duration of the invocation below.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // A null tool is passed as a zero handle, which Java sees as null. A non-null tool
                // must be a Java.Lang.Object, or the cast throws InvalidCastException.
                args[0] = new JniArgumentValue(newTool == null ? IntPtr.Zero : ((Java.Lang.Object)(object)newTool).Handle);
                args[1] = new JniArgumentValue(oldTool == null ? IntPtr.Zero : ((Java.Lang.Object)(object)oldTool).Handle);
                // The key string joins the Java method name and its JNI signature, and _members
                // resolves it to the method to call on this instance.
                _members.InstanceMethods.InvokeVirtualVoidMethod("toolChanged.(Lcom/pdftron/pdf/tools/ToolManager$Tool;Lcom/pdftron/pdf/tools/ToolManager$Tool;)V", this, args);
            }
            finally
            {
                // Keeps both wrappers reachable until the JNI call has returned, so the garbage
                // collector cannot collect them while Java may still use their handles.
                GC.KeepAlive(newTool);
                GC.KeepAlive(oldTool);
            }
        }

        /// <summary>
        /// Connector for the parameterless undo overload. _JniMarshal_PP_V matches a callback that
        /// takes only the JNI environment and the instance pointer.
        /// </summary>
        private static Delegate GetUndoHandler()
        {
            if (cb_undo == null)
            {
                cb_undo = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Undo));
            }
            return cb_undo;
        }

        /// <summary>
        /// Called from Java's undo(). It only resolves the fragment and dispatches to the virtual
        /// Undo().
        /// </summary>
        private static void n_Undo(IntPtr jnienv, IntPtr native__this)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.Undo();
        }

        /// <summary>
        /// Java overloads are told apart by signature: "()V" here and "(Z)V" for Undo(bool). Each
        /// has its own connector and cached delegate, so overriding one does not affect the other.
        /// </summary>
        [Register("undo", "()V", "GetUndoHandler")]
        public virtual unsafe void Undo()
        {
            // A null argument array fits a method with no parameters.
            _members.InstanceMethods.InvokeVirtualVoidMethod("undo.()V", this, null);
        }

        /// <summary>
        /// _JniMarshal_PPZ_V adds one boolean after the environment and instance pointers, matching
        /// the Z in the signature.
        /// </summary>
        private static Delegate GetUndo_ZHandler()
        {
            if (cb_undo_Z == null)
            {
                cb_undo_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_Undo_Z));
            }
            return cb_undo_Z;
        }

        /// <summary>
        /// sendAnalytics arrives already converted to bool, so it needs no handle lookup.
        /// </summary>
        private static void n_Undo_Z(IntPtr jnienv, IntPtr native__this, bool sendAnalytics)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.Undo(sendAnalytics);
        }

        /// <summary>
        /// Protected, unlike Undo(), so only subclasses can call the variant that takes the flag.
        /// The flag is passed to Java unchanged.
        /// </summary>
        [Register("undo", "(Z)V", "GetUndo_ZHandler")]
        protected virtual unsafe void Undo(bool sendAnalytics)
        {
            // A primitive argument is copied into the slot, so unlike the object-taking methods
            // here, no GC.KeepAlive is needed.
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(sendAnalytics);
            _members.InstanceMethods.InvokeVirtualVoidMethod("undo.(Z)V", this, args);
        }

        /// <summary>
        /// Connector for updateZoomLimits, with the same create-once caching as the other
        /// connectors.
        /// </summary>
        private static Delegate GetUpdateZoomLimitsHandler()
        {
            if (cb_updateZoomLimits == null)
            {
                cb_updateZoomLimits = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_UpdateZoomLimits));
            }
            return cb_updateZoomLimits;
        }

        /// <summary>
        /// Java callback whose only job is to find the fragment for native__this and call
        /// UpdateZoomLimits on it.
        /// </summary>
        private static void n_UpdateZoomLimits(IntPtr jnienv, IntPtr native__this)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.UpdateZoomLimits();
        }

        /// <summary>
        /// Protected and parameterless. A subclass override replaces what runs when Java calls
        /// updateZoomLimits on this fragment.
        /// </summary>
        [Register("updateZoomLimits", "()V", "GetUpdateZoomLimitsHandler")]
        protected virtual unsafe void UpdateZoomLimits()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("updateZoomLimits.()V", this, null);
        }

        /// <summary>
        /// Connector for updateCurrentPageInfo, caching its delegate in cb_updateCurrentPageInfo.
        /// </summary>
        private static Delegate GetUpdateCurrentPageInfoHandler()
        {
            if (cb_updateCurrentPageInfo == null)
            {
                cb_updateCurrentPageInfo = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_UpdateCurrentPageInfo));
            }
            return cb_updateCurrentPageInfo;
        }

        /// <summary>
        /// Java callback that forwards to the virtual UpdateCurrentPageInfo.
        /// </summary>
        private static void n_UpdateCurrentPageInfo(IntPtr jnienv, IntPtr native__this)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.UpdateCurrentPageInfo();
        }

        /// <summary>
        /// Public, so managed callers can ask Java to run updateCurrentPageInfo directly.
        /// </summary>
        [Register("updateCurrentPageInfo", "()V", "GetUpdateCurrentPageInfoHandler")]
        public virtual unsafe void UpdateCurrentPageInfo()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("updateCurrentPageInfo.()V", this, null);
        }

        /// <summary>
        /// _JniMarshal_PPL_V carries one object reference after the environment and instance
        /// pointers.
        /// </summary>
        private static Delegate GetUpdateRecentFile_Lcom_pdftron_pdf_model_FileInfo_Handler()
        {
            if (cb_updateRecentFile_Lcom_pdftron_pdf_model_FileInfo_ == null)
            {
                cb_updateRecentFile_Lcom_pdftron_pdf_model_FileInfo_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_UpdateRecentFile_Lcom_pdftron_pdf_model_FileInfo_));
            }
            return cb_updateRecentFile_Lcom_pdftron_pdf_model_FileInfo_;
        }

        private static void n_UpdateRecentFile_Lcom_pdftron_pdf_model_FileInfo_(IntPtr jnienv, IntPtr native__this, IntPtr native_fileInfo)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // FileInfo here is the alias for pdftron.PDF.Model.FileInfo from the using directive,
            // not System.IO.FileInfo.
            var fileInfo = Java.Lang.Object.GetObject<FileInfo>(native_fileInfo, JniHandleOwnership.DoNotTransfer);
            fragment.UpdateRecentFile(fileInfo);
        }

        /// <summary>
        /// Protected. The signature's object type, com/pdftron/pdf/model/FileInfo, must match the
        /// Java parameter exactly, or method lookup fails.
        /// </summary>
        [Register("updateRecentFile", "(Lcom/pdftron/pdf/model/FileInfo;)V", "GetUpdateRecentFile_Lcom_pdftron_pdf_model_FileInfo_Handler")]
        protected virtual unsafe void UpdateRecentFile(FileInfo fileInfo)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null fileInfo is passed to Java as a zero handle, which Java sees as null.
                args[0] = new JniArgumentValue(fileInfo == null ? IntPtr.Zero : fileInfo.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("updateRecentFile.(Lcom/pdftron/pdf/model/FileInfo;)V", this, args);
            }
            finally
            {
                // Holds fileInfo alive through the JNI call, as ToolChanged does for its tools.
                GC.KeepAlive(fileInfo);
            }
        }

        /// <summary>
        /// Connector for updateViewMode. The nested Java type PDFViewCtrl$PagePresentationMode
        /// appears in the signature with the dollar separator.
        /// </summary>
        private static Delegate GetUpdateViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PagePresentationMode_Handler()
        {
            if (cb_updateViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PagePresentationMode_ == null)
            {
                cb_updateViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PagePresentationMode_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_UpdateViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PagePresentationMode_));
            }
            return cb_updateViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PagePresentationMode_;
        }

        private static void n_UpdateViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PagePresentationMode_(IntPtr jnienv, IntPtr native__this, IntPtr native_pagePresentationMode)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The mode arrives as a Java object reference rather than a primitive, so it is
            // wrapped with GetObject like any other object argument.
            var pagePresentationMode = Java.Lang.Object.GetObject<pdftronprivate.PDF.PDFViewCtrl.PagePresentationModes>(native_pagePresentationMode, JniHandleOwnership.DoNotTransfer);
            fragment.UpdateViewMode(pagePresentationMode);
        }

        [Register("updateViewMode", "(Lcom/pdftron/pdf/PDFViewCtrl$PagePresentationMode;)V", "GetUpdateViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PagePresentationMode_Handler")]
        public virtual unsafe void UpdateViewMode(pdftronprivate.PDF.PDFViewCtrl.PagePresentationModes pagePresentationMode)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // The cast to object makes the null test a reference comparison that no operator
                // overload on PagePresentationModes can change.
                args[0] = new JniArgumentValue((object)pagePresentationMode == null ? IntPtr.Zero : ((Java.Lang.Object)pagePresentationMode).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("updateViewMode.(Lcom/pdftron/pdf/PDFViewCtrl$PagePresentationMode;)V", this, args);
            }
            finally
            {
                // Keeps the mode wrapper reachable until Java has finished with its handle.
                GC.KeepAlive(pagePresentationMode);
            }
        }

        /// <summary>
        /// Connector for updatePageIndicator, cached in cb_updatePageIndicator.
        /// </summary>
        private static Delegate GetUpdatePageIndicatorHandler()
        {
            if (cb_updatePageIndicator == null)
            {
                cb_updatePageIndicator = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_UpdatePageIndicator));
            }
            return cb_updatePageIndicator;
        }

        /// <summary>
        /// Java callback that forwards to the protected UpdatePageIndicator.
        /// </summary>
        private static void n_UpdatePageIndicator(IntPtr jnienv, IntPtr native__this)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.UpdatePageIndicator();
        }

        /// <summary>
        /// Protected and parameterless; it only forwards to Java's updatePageIndicator.
        /// </summary>
        [Register("updatePageIndicator", "()V", "GetUpdatePageIndicatorHandler")]
        protected virtual unsafe void UpdatePageIndicator()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("updatePageIndicator.()V", this, null);
        }

        /// <summary>
        /// Connector for updateReflowColorMode.
        /// </summary>
        private static Delegate GetUpdateReflowColorModeHandler()
        {
            if (cb_updateReflowColorMode == null)
            {
                cb_updateReflowColorMode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_UpdateReflowColorMode));
            }
            return cb_updateReflowColorMode;
        }

        /// <summary>
        /// Resolves the fragment and calls the protected UpdateReflowColorMode.
        /// </summary>
        private static void n_UpdateReflowColorMode(IntPtr jnienv, IntPtr native__this)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.UpdateReflowColorMode();
        }

        [Register("updateReflowColorMode", "()V", "GetUpdateReflowColorModeHandler")]
        protected virtual unsafe void UpdateReflowColorMode()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("updateReflowColorMode.()V", this, null);
        }

        /// <summary>
        /// Connector for zoomInOutReflow. The single Z in its signature is the boolean direction
        /// flag.
        /// </summary>
        private static Delegate GetZoomInOutReflow_ZHandler()
        {
            if (cb_zoomInOutReflow_Z == null)
            {
                cb_zoomInOutReflow_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_ZoomInOutReflow_Z));
            }
            return cb_zoomInOutReflow_Z;
        }

        /// <summary>
        /// flagZoomIn arrives as bool and is passed on unchanged.
        /// </summary>
        private static void n_ZoomInOutReflow_Z(IntPtr jnienv, IntPtr native__this, bool flagZoomIn)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.ZoomInOutReflow(flagZoomIn);
        }

        /// <summary>
        /// Java decides what true and false do. This wrapper only copies the flag into the one
        /// argument slot.
        /// </summary>
        [Register("zoomInOutReflow", "(Z)V", "GetZoomInOutReflow_ZHandler")]
        public virtual unsafe void ZoomInOutReflow(bool flagZoomIn)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(flagZoomIn);
            _members.InstanceMethods.InvokeVirtualVoidMethod("zoomInOutReflow.(Z)V", this, args);
        }

        /// <summary>
        /// Connector for userCropDialogDismiss.
        /// </summary>
        private static Delegate GetUserCropDialogDismissHandler()
        {
            if (cb_userCropDialogDismiss == null)
            {
                cb_userCropDialogDismiss = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_UserCropDialogDismiss));
            }
            return cb_userCropDialogDismiss;
        }

        /// <summary>
        /// Java callback that forwards to UserCropDialogDismiss.
        /// </summary>
        private static void n_UserCropDialogDismiss(IntPtr jnienv, IntPtr native__this)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.UserCropDialogDismiss();
        }

        /// <summary>
        /// Public and parameterless; it forwards to Java with no arguments.
        /// </summary>
        [Register("userCropDialogDismiss", "()V", "GetUserCropDialogDismissHandler")]
        public virtual unsafe void UserCropDialogDismiss()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("userCropDialogDismiss.()V", this, null);
        }

        /// <summary>
        /// Connector for updatePrintSummaryMode. It and the two print-mode connectors after it
        /// share the _JniMarshal_PPZ_V shape.
        /// </summary>
        private static Delegate GetUpdatePrintSummaryMode_ZHandler()
        {
            if (cb_updatePrintSummaryMode_Z == null)
            {
                cb_updatePrintSummaryMode_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_UpdatePrintSummaryMode_Z));
            }
            return cb_updatePrintSummaryMode_Z;
        }

        /// <summary>
        /// Forwards the enabled flag from Java to the virtual method.
        /// </summary>
        private static void n_UpdatePrintSummaryMode_Z(IntPtr jnienv, IntPtr native__this, bool enabled)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.UpdatePrintSummaryMode(enabled);
        }

        /// <summary>
        /// Passes enabled to Java's updatePrintSummaryMode as one boolean argument.
        /// </summary>
        [Register("updatePrintSummaryMode", "(Z)V", "GetUpdatePrintSummaryMode_ZHandler")]
        public virtual unsafe void UpdatePrintSummaryMode(bool enabled)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(enabled);
            _members.InstanceMethods.InvokeVirtualVoidMethod("updatePrintSummaryMode.(Z)V", this, args);
        }

        /// <summary>
        /// Connector for updatePrintDocumentMode.
        /// </summary>
        private static Delegate GetUpdatePrintDocumentMode_ZHandler()
        {
            if (cb_updatePrintDocumentMode_Z == null)
            {
                cb_updatePrintDocumentMode_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_UpdatePrintDocumentMode_Z));
            }
            return cb_updatePrintDocumentMode_Z;
        }

        /// <summary>
        /// Forwards the enabled flag from Java to UpdatePrintDocumentMode.
        /// </summary>
        private static void n_UpdatePrintDocumentMode_Z(IntPtr jnienv, IntPtr native__this, bool enabled)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.UpdatePrintDocumentMode(enabled);
        }

        /// <summary>
        /// Same marshaling as UpdatePrintSummaryMode, aimed at updatePrintDocumentMode.
        /// </summary>
        [Register("updatePrintDocumentMode", "(Z)V", "GetUpdatePrintDocumentMode_ZHandler")]
        public virtual unsafe void UpdatePrintDocumentMode(bool enabled)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(enabled);
            _members.InstanceMethods.InvokeVirtualVoidMethod("updatePrintDocumentMode.(Z)V", this, args);
        }

        /// <summary>
        /// Connector for updatePrintAnnotationsMode.
        /// </summary>
        private static Delegate GetUpdatePrintAnnotationsMode_ZHandler()
        {
            if (cb_updatePrintAnnotationsMode_Z == null)
            {
                cb_updatePrintAnnotationsMode_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_UpdatePrintAnnotationsMode_Z));
            }
            return cb_updatePrintAnnotationsMode_Z;
        }

        /// <summary>
        /// Forwards the enabled flag from Java to UpdatePrintAnnotationsMode.
        /// </summary>
        private static void n_UpdatePrintAnnotationsMode_Z(IntPtr jnienv, IntPtr native__this, bool enabled)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.UpdatePrintAnnotationsMode(enabled);
        }

        /// <summary>
        /// Same marshaling as the other print-mode methods, aimed at updatePrintAnnotationsMode.
        /// </summary>
        [Register("updatePrintAnnotationsMode", "(Z)V", "GetUpdatePrintAnnotationsMode_ZHandler")]
        public virtual unsafe void UpdatePrintAnnotationsMode(bool enabled)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(enabled);
            _members.InstanceMethods.InvokeVirtualVoidMethod("updatePrintAnnotationsMode.(Z)V", this, args);
        }

        /// <summary>
        /// Connector for updateColorMode.
        /// </summary>
        private static Delegate GetUpdateColorModeHandler()
        {
            if (cb_updateColorMode == null)
            {
                cb_updateColorMode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_UpdateColorMode));
            }
            return cb_updateColorMode;
        }

        /// <summary>
        /// Java callback that forwards to UpdateColorMode.
        /// </summary>
        private static void n_UpdateColorMode(IntPtr jnienv, IntPtr native__this)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.UpdateColorMode();
        }

        /// <summary>
        /// Public and parameterless; a null argument array is passed to Java.
        /// </summary>
        [Register("updateColorMode", "()V", "GetUpdateColorModeHandler")]
        public virtual unsafe void UpdateColorMode()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("updateColorMode.()V", this, null);
        }

        /// <summary>
        /// Connector for updateRecentList.
        /// </summary>
        private static Delegate GetUpdateRecentListHandler()
        {
            if (cb_updateRecentList == null)
            {
                cb_updateRecentList = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_UpdateRecentList));
            }
            return cb_updateRecentList;
        }

        /// <summary>
        /// Java callback that forwards to UpdateRecentList.
        /// </summary>
        private static void n_UpdateRecentList(IntPtr jnienv, IntPtr native__this)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.UpdateRecentList();
        }

        /// <summary>
        /// Public and parameterless; it forwards straight to Java's updateRecentList.
        /// </summary>
        [Register("updateRecentList", "()V", "GetUpdateRecentListHandler")]
        public virtual unsafe void UpdateRecentList()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("updateRecentList.()V", this, null);
        }

        /// <summary>
        /// _JniMarshal_PPIIZ_V matches the (IIZ)V signature: two ints and a boolean after the
        /// environment and instance pointers.
        /// </summary>
        private static Delegate GetUpdateNavigationListLayout_IIZHandler()
        {
            if (cb_updateNavigationListLayout_IIZ == null)
            {
                cb_updateNavigationListLayout_IIZ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIIZ_V(n_UpdateNavigationListLayout_IIZ));
            }
            return cb_updateNavigationListLayout_IIZ;
        }

        /// <summary>
        /// The margins arrive as plain ints and are passed through with no change or range check.
        /// </summary>
        private static void n_UpdateNavigationListLayout_IIZ(IntPtr jnienv, IntPtr native__this, int marginTop, int marginBottom, bool animated)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.UpdateNavigationListLayout(marginTop, marginBottom, animated);
        }

        [Register("updateNavigationListLayout", "(IIZ)V", "GetUpdateNavigationListLayout_IIZHandler")]
        public virtual unsafe void UpdateNavigationListLayout(int marginTop, int marginBottom, bool animated)
        {
            // The slot order must follow the signature: marginTop, marginBottom, then animated.
            // Swapping the first two would swap the margins on the Java side without any error.
            JniArgumentValue* args = stackalloc JniArgumentValue[3];
            args[0] = new JniArgumentValue(marginTop);
            args[1] = new JniArgumentValue(marginBottom);
            args[2] = new JniArgumentValue(animated);
            _members.InstanceMethods.InvokeVirtualVoidMethod("updateNavigationListLayout.(IIZ)V", this, args);
        }
    }
}
