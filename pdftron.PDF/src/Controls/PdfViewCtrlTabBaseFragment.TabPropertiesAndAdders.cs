/*
 * Exposes properties and operations of a Java tab fragment to managed code and routes calls in
 * both directions across JNI. Each managed member forwards to the Java method named in its
 * Register attribute through _members.InstanceMethods, packing arguments into a stack-allocated
 * JniArgumentValue array. For the reverse path, each Get...Handler method lazily builds a delegate
 * around a static n_ callback and caches it in a static cb_ field. When Java invokes the method on
 * an instance backed by a managed subclass, that callback finds the managed wrapper for the Java
 * object and calls the virtual managed member, so C# overrides are reached from Java.
 */
using Android.Runtime;
using Java.Interop;

using System;

namespace pdftron.PDF.Controls
{
    public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, global::NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener
    {
        /// <summary>
        /// Read-only from managed code: there is only a getter, and it returns whatever int the
        /// Java getReflowTextSize method reports, with no conversion.
        /// </summary>
        public virtual unsafe int ReflowTextSize
        {
            // The Register attribute ties this getter to the Java name, its JNI signature and the
            // name of the handler method, and all three must stay in sync with the Java class.
            [Register("getReflowTextSize", "()I", "GetGetReflowTextSizeHandler")]
            get
            {
                // The key string joins the Java method name and its JNI signature with a dot, and
                // the lookup fails at runtime if either part drifts from the Java declaration.
                return _members.InstanceMethods.InvokeVirtualInt32Method("getReflowTextSize.()I", this, null);
            }
        }

        /// <summary>
        /// Connector for isRtlMode: the delegate is created on the first request and kept in
        /// cb_isRtlMode, so later lookups reuse the same instance and JNI keeps calling a live
        /// delegate.
        /// </summary>
        private static Delegate GetIsRtlModeHandler()
        {
            // The null check is a lazy initialisation with no lock, so two threads could each
            // build a delegate, and the last one written is the one kept.
            if (cb_isRtlMode == null)
                cb_isRtlMode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsRtlMode));
            return cb_isRtlMode;
        }

        /// <summary>
        /// Java enters managed code here when isRtlMode is called on a Java object whose class has
        /// a managed subclass behind it.
        /// </summary>
        private static bool n_IsRtlMode(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer looks up the managed wrapper for the Java this reference without
            // taking ownership of that reference. The virtual RtlMode getter then runs, so a
            // managed override decides the value returned to Java.
            return Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).RtlMode;
        }

        /// <summary>
        /// Same lazy caching pattern as the isRtlMode handler, here for the setter path into
        /// cb_setRtlMode_Z.
        /// </summary>
        private static Delegate GetSetRtlMode_ZHandler()
        {
            if (cb_setRtlMode_Z == null)
                cb_setRtlMode_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetRtlMode_Z));
            return cb_setRtlMode_Z;
        }

        /// <summary>
        /// The jboolean from Java arrives as a bool and is assigned through the virtual property,
        /// so an overriding setter in a subclass sees it.
        /// </summary>
        private static void n_SetRtlMode_Z(IntPtr jnienv, IntPtr native__this, bool isRtlMode)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).RtlMode = isRtlMode;
        }

        /// <summary>
        /// Property view of a Java getter/setter pair: the getter is mapped to isRtlMode and the
        /// setter to setRtlMode, each with its own Register attribute and handler.
        /// </summary>
        public virtual unsafe bool RtlMode
        {
            [Register("isRtlMode", "()Z", "GetIsRtlModeHandler")]
            get
            {
                // When the instance is a managed subclass, InvokeVirtual targets the Java
                // implementation of the declaring class. That is why a managed override can call
                // base.RtlMode without looping back into its own override.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isRtlMode.()Z", this, null);
            }
            [Register("setRtlMode", "(Z)V", "GetSetRtlMode_ZHandler")]
            set
            {
                // One slot is enough for the single boolean argument, and stack allocation avoids
                // a heap array on every set.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // Wraps the bool as a jboolean in the argument slot.
                args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setRtlMode.(Z)V", this, args);
            }
        }

        /// <summary>
        /// Connector for isSearchMode, cached in cb_isSearchMode on the first request in the same
        /// way as the RTL handlers.
        /// </summary>
        private static Delegate GetIsSearchModeHandler()
        {
            if (cb_isSearchMode == null)
                cb_isSearchMode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsSearchMode));
            return cb_isSearchMode;
        }

        private static bool n_IsSearchMode(IntPtr jnienv, IntPtr native__this)
        {
            // Resolves the managed wrapper without owning the reference and returns the virtual
            // SearchMode getter's result to Java.
            return Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SearchMode;
        }

        private static Delegate GetSetSearchMode_ZHandler()
        {
            if (cb_setSearchMode_Z == null)
                cb_setSearchMode_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetSearchMode_Z));
            return cb_setSearchMode_Z;
        }

        /// <summary>
        /// Forwards Java's setSearchMode argument through the virtual SearchMode setter.
        /// </summary>
        private static void n_SetSearchMode_Z(IntPtr jnienv, IntPtr native__this, bool enabled)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SearchMode = enabled;
        }

        /// <summary>
        /// Read/write property backed by Java isSearchMode and setSearchMode. Reading it always
        /// asks Java, and no value is held on the managed side.
        /// </summary>
        public virtual unsafe bool SearchMode
        {
            [Register("isSearchMode", "()Z", "GetIsSearchModeHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isSearchMode.()Z", this, null);
            }
            [Register("setSearchMode", "(Z)V", "GetSetSearchMode_ZHandler")]
            set
            {
                // Single-slot argument buffer on the stack holding the new search-mode flag.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setSearchMode.(Z)V", this, args);
            }
        }

        /// <summary>
        /// Handler for getTabErrorCode. Only a getter exists, so Java can query this value through
        /// a managed override but cannot set it through this binding.
        /// </summary>
        private static Delegate GetGetTabErrorCodeHandler()
        {
            if (cb_getTabErrorCode == null)
                cb_getTabErrorCode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetTabErrorCode));
            return cb_getTabErrorCode;
        }

        /// <summary>
        /// Returns the managed TabErrorCode to Java as a plain int, unchanged.
        /// </summary>
        private static int n_GetTabErrorCode(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).TabErrorCode;
        }

        /// <summary>
        /// The int comes straight from Java getTabErrorCode, and no mapping to a managed enum is
        /// done here.
        /// </summary>
        public virtual unsafe int TabErrorCode
        {
            [Register("getTabErrorCode", "()I", "GetGetTabErrorCodeHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getTabErrorCode.()I", this, null);
            }
        }

        /// <summary>
        /// Connector for getTabSource, built once and then reused from cb_getTabSource.
        /// </summary>
        private static Delegate GetGetTabSourceHandler()
        {
            if (cb_getTabSource == null)
                cb_getTabSource = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetTabSource));
            return cb_getTabSource;
        }

        private static int n_GetTabSource(IntPtr jnienv, IntPtr native__this)
        {
            // Passes the virtual TabSource value back to Java as an int.
            return Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).TabSource;
        }

        /// <summary>
        /// Read-only int mirrored from Java getTabSource.
        /// </summary>
        public virtual unsafe int TabSource
        {
            [Register("getTabSource", "()I", "GetGetTabSourceHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getTabSource.()I", this, null);
            }
        }

        /// <summary>
        /// Connector for getTabTag. Unlike the int and boolean handlers, this one's callback must
        /// turn a managed string into a Java reference.
        /// </summary>
        private static Delegate GetGetTabTagHandler()
        {
            if (cb_getTabTag == null)
                cb_getTabTag = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetTabTag));
            return cb_getTabTag;
        }

        private static IntPtr n_GetTabTag(IntPtr jnienv, IntPtr native__this)
        {
            // JNIEnv.NewString makes a new local Java string reference from the managed TabTag,
            // and that reference is the callback's return value to Java.
            return JNIEnv.NewString(Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).TabTag);
        }

        public virtual unsafe string TabTag
        {
            [Register("getTabTag", "()Ljava/lang/String;", "GetGetTabTagHandler")]
            get
            {
                // TransferLocalRef makes GetString take ownership of the local reference returned
                // by getTabTag and release it after copying the text into a managed string.
                return JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getTabTag.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetTabTitleHandler()
        {
            if (cb_getTabTitle == null)
                cb_getTabTitle = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetTabTitle));
            return cb_getTabTitle;
        }

        /// <summary>
        /// Same string bridging as the tab-tag callback: the managed TabTitle is copied into a new
        /// local Java string for the caller.
        /// </summary>
        private static IntPtr n_GetTabTitle(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.NewString(Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).TabTitle);
        }

        public virtual unsafe string TabTitle
        {
            [Register("getTabTitle", "()Ljava/lang/String;", "GetGetTabTitleHandler")]
            get
            {
                // The local reference from getTabTitle is consumed by GetString through
                // TransferLocalRef, so it is not left in the local reference table.
                return JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getTabTitle.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetTabTitleWithExtensionHandler()
        {
            if (cb_getTabTitleWithExtension == null)
                cb_getTabTitleWithExtension = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetTabTitleWithExtension));
            return cb_getTabTitleWithExtension;
        }

        /// <summary>
        /// Returns the managed TabTitleWithExtension to Java as a new local string reference.
        /// </summary>
        private static IntPtr n_GetTabTitleWithExtension(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.NewString(Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).TabTitleWithExtension);
        }

        public virtual unsafe string TabTitleWithExtension
        {
            [Register("getTabTitleWithExtension", "()Ljava/lang/String;", "GetGetTabTitleWithExtensionHandler")]
            get
            {
                // Converts the Java string to managed text and releases the local reference in one
                // call.
                return JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getTabTitleWithExtension.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Connector for getToolManager. Its callback returns an object reference rather than a
        /// primitive.
        /// </summary>
        private static Delegate GetGetToolManagerHandler()
        {
            if (cb_getToolManager == null)
                cb_getToolManager = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetToolManager));
            return cb_getToolManager;
        }

        private static IntPtr n_GetToolManager(IntPtr jnienv, IntPtr native__this)
        {
            // ToLocalJniHandle gives Java a local reference to the Java peer behind the managed
            // ToolManager returned by the override.
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ToolManager);
        }

        public virtual unsafe global::pdftron.PDF.Tools.ToolManager ToolManager
        {
            [Register("getToolManager", "()Lcom/pdftron/pdf/tools/ToolManager;", "GetGetToolManagerHandler")]
            get
            {
                // GetObject with TransferLocalRef finds or creates the managed ToolManager wrapper
                // for the returned reference and takes ownership of that local reference.
                return Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager>(_members.InstanceMethods.InvokeVirtualObjectMethod("getToolManager.()Lcom/pdftron/pdf/tools/ToolManager;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetUriFileHandler()
        {
            if (cb_getUriFile == null)
                cb_getUriFile = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetUriFile));
            return cb_getUriFile;
        }

        private static IntPtr n_GetUriFile(IntPtr jnienv, IntPtr native__this)
        {
            // Same object-return path as the tool manager callback, here for the Android Uri
            // returned by the managed UriFile property.
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).UriFile);
        }

        public virtual unsafe Android.Net.Uri UriFile
        {
            [Register("getUriFile", "()Landroid/net/Uri;", "GetGetUriFileHandler")]
            get
            {
                // Wraps the Uri returned by Java getUriFile as an Android.Net.Uri and takes
                // ownership of its local reference.
                return Java.Lang.Object.GetObject<Android.Net.Uri>(_members.InstanceMethods.InvokeVirtualObjectMethod("getUriFile.()Landroid/net/Uri;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Connector for addPageStackListener, cached after the first call like every other handler
        /// here.
        /// </summary>
        private static Delegate GetAddPageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_Handler()
        {
            if (cb_addPageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_ == null)
                cb_addPageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_AddPageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_));
            return cb_addPageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_;
        }

        /// <summary>
        /// Java passes both the fragment and the listener as raw references, and each is turned
        /// back into its managed wrapper before dispatch.
        /// </summary>
        private static void n_AddPageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The listener reference belongs to the Java caller, so DoNotTransfer wraps it without
            // releasing it.
            var listener = Java.Lang.Object.GetObject<IPageStackListener>(native_listener, JniHandleOwnership.DoNotTransfer);
            fragment.AddPageStackListener(listener);
        }

        /// <summary>
        /// Registers a page stack listener on the Java fragment. Only the listener's Java handle
        /// crosses JNI, and no managed list of listeners is kept here.
        /// </summary>
        [Register("addPageStackListener", "(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$PageStackListener;)V", "GetAddPageStackListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_PageStackListener_Handler")]
        public virtual unsafe void AddPageStackListener(IPageStackListener listener)
        {
            // The try/finally exists only so the GC.KeepAlive in the finally block runs even if
            // the Java call throws.
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null listener is sent as IntPtr.Zero, which Java receives as null. What Java
                // does with a null listener is decided on the Java side.
                args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("addPageStackListener.(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$PageStackListener;)V", this, args);
            }
            finally
            {
                // Keeps the managed listener reachable until the Java call has returned, so its
                // wrapper cannot be collected and its handle invalidated while Java is still using
                // it.
                GC.KeepAlive(listener);
            }
        }

        private static Delegate GetAddPageToBookmarkHandler()
        {
            if (cb_addPageToBookmark == null)
                cb_addPageToBookmark = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_AddPageToBookmark));
            return cb_addPageToBookmark;
        }

        /// <summary>
        /// Lets Java reach a managed override of the protected AddPageToBookmark, which takes no
        /// arguments and returns nothing.
        /// </summary>
        private static void n_AddPageToBookmark(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).AddPageToBookmark();
        }

        /// <summary>
        /// Protected and virtual: subclasses can override it, and the Java fragment's own calls
        /// reach that override through the callback.
        /// </summary>
        [Register("addPageToBookmark", "()V", "GetAddPageToBookmarkHandler")]
        protected virtual unsafe void AddPageToBookmark()
        {
            // Passes null for the argument pointer because addPageToBookmark takes no parameters.
            _members.InstanceMethods.InvokeVirtualVoidMethod("addPageToBookmark.()V", this, null);
        }

        private static Delegate GetAddQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_Handler()
        {
            if (cb_addQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_ == null)
                cb_addQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_AddQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_));
            return cb_addQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_;
        }

        /// <summary>
        /// Unwraps the fragment and the quick menu listener from Java references, then calls the
        /// virtual managed AddQuickMenuListener.
        /// </summary>
        private static void n_AddQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var listener = Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener>(native_listener, JniHandleOwnership.DoNotTransfer);
            fragment.AddQuickMenuListener(listener);
        }

        [Register("addQuickMenuListener", "(Lcom/pdftron/pdf/tools/ToolManager$QuickMenuListener;)V", "GetAddQuickMenuListener_Lcom_pdftron_pdf_tools_ToolManager_QuickMenuListener_Handler")]
        public virtual unsafe void AddQuickMenuListener(global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener listener)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null quick menu listener is sent to Java as a null reference.
                args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("addQuickMenuListener.(Lcom/pdftron/pdf/tools/ToolManager$QuickMenuListener;)V", this, args);
            }
            finally
            {
                // Keeps the listener wrapper alive for the whole Java call, as in
                // AddPageStackListener.
                GC.KeepAlive(listener);
            }
        }

        private static Delegate GetAddRecentFile_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_Lcom_pdftron_pdf_model_FileInfo_Handler()
        {
            if (cb_addRecentFile_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_Lcom_pdftron_pdf_model_FileInfo_ == null)
                cb_addRecentFile_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_Lcom_pdftron_pdf_model_FileInfo_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_AddRecentFile_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_Lcom_pdftron_pdf_model_FileInfo_));
            return cb_addRecentFile_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_Lcom_pdftron_pdf_model_FileInfo_;
        }

        /// <summary>
        /// Rebuilds both model objects from the Java references without taking ownership, then
        /// calls the managed AddRecentFile with them in the same order.
        /// </summary>
        private static void n_AddRecentFile_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_Lcom_pdftron_pdf_model_FileInfo_(IntPtr jnienv, IntPtr native__this, IntPtr native_tabInfo, IntPtr native_fileInfo)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var tabInfo = Java.Lang.Object.GetObject<global::pdftron.PDF.Model.PdfViewCtrlTabInfo>(native_tabInfo, JniHandleOwnership.DoNotTransfer);
            var fileInfo = Java.Lang.Object.GetObject<global::pdftron.PDF.Model.FileInfo>(native_fileInfo, JniHandleOwnership.DoNotTransfer);
            fragment.AddRecentFile(tabInfo, fileInfo);
        }

        /// <summary>
        /// Takes two model objects whose handles must be packed in the order of the JNI signature:
        /// tab info first, file info second.
        /// </summary>
        [Register("addRecentFile", "(Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;Lcom/pdftron/pdf/model/FileInfo;)V", "GetAddRecentFile_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_Lcom_pdftron_pdf_model_FileInfo_Handler")]
        protected virtual unsafe void AddRecentFile(global::pdftron.PDF.Model.PdfViewCtrlTabInfo tabInfo, global::pdftron.PDF.Model.FileInfo fileInfo)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // Each argument can be null on its own, and a null one is sent to Java as a null
                // reference.
                args[0] = new JniArgumentValue(tabInfo == null ? IntPtr.Zero : tabInfo.Handle);
                args[1] = new JniArgumentValue(fileInfo == null ? IntPtr.Zero : fileInfo.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("addRecentFile.(Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;Lcom/pdftron/pdf/model/FileInfo;)V", this, args);
            }
            finally
            {
                // Both wrappers are kept alive because both handles are in use during the Java
                // call.
                GC.KeepAlive(tabInfo);
                GC.KeepAlive(fileInfo);
            }
        }

        private static Delegate GetAddToRecentFilesManager_Lcom_pdftron_pdf_model_FileInfo_Handler()
        {
            if (cb_addToRecentFilesManager_Lcom_pdftron_pdf_model_FileInfo_ == null)
                cb_addToRecentFilesManager_Lcom_pdftron_pdf_model_FileInfo_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_AddToRecentFilesManager_Lcom_pdftron_pdf_model_FileInfo_));
            return cb_addToRecentFilesManager_Lcom_pdftron_pdf_model_FileInfo_;
        }

        private static void n_AddToRecentFilesManager_Lcom_pdftron_pdf_model_FileInfo_(IntPtr jnienv, IntPtr native__this, IntPtr native_fileInfo)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var fileInfo = Java.Lang.Object.GetObject<global::pdftron.PDF.Model.FileInfo>(native_fileInfo, JniHandleOwnership.DoNotTransfer);
            fragment.AddToRecentFilesManager(fileInfo);
        }

        /// <summary>
        /// Forwards a single FileInfo to Java addToRecentFilesManager, with the same null handling
        /// and keep-alive pattern as the other reference-taking adders.
        /// </summary>
        [Register("addToRecentFilesManager", "(Lcom/pdftron/pdf/model/FileInfo;)V", "GetAddToRecentFilesManager_Lcom_pdftron_pdf_model_FileInfo_Handler")]
        protected virtual unsafe void AddToRecentFilesManager(global::pdftron.PDF.Model.FileInfo fileInfo)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(fileInfo == null ? IntPtr.Zero : fileInfo.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("addToRecentFilesManager.(Lcom/pdftron/pdf/model/FileInfo;)V", this, args);
            }
            finally
            {
                GC.KeepAlive(fileInfo);
            }
        }

        private static Delegate GetAddToRecentList_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_Handler()
        {
            if (cb_addToRecentList_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_ == null)
                cb_addToRecentList_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_AddToRecentList_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_));
            return cb_addToRecentList_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_;
        }

        private static void n_AddToRecentList_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_(IntPtr jnienv, IntPtr native__this, IntPtr native_tabInfo)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var tabInfo = Java.Lang.Object.GetObject<global::pdftron.PDF.Model.PdfViewCtrlTabInfo>(native_tabInfo, JniHandleOwnership.DoNotTransfer);
            fragment.AddToRecentList(tabInfo);
        }

        /// <summary>
        /// Forwards a single PdfViewCtrlTabInfo to Java addToRecentList. A null argument reaches
        /// Java as null.
        /// </summary>
        [Register("addToRecentList", "(Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;)V", "GetAddToRecentList_Lcom_pdftron_pdf_model_PdfViewCtrlTabInfo_Handler")]
        protected virtual unsafe void AddToRecentList(global::pdftron.PDF.Model.PdfViewCtrlTabInfo tabInfo)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(tabInfo == null ? IntPtr.Zero : tabInfo.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("addToRecentList.(Lcom/pdftron/pdf/model/PdfViewCtrlTabInfo;)V", this, args);
            }
            finally
            {
                GC.KeepAlive(tabInfo);
            }
        }

        private static Delegate GetAnnotationsCouldNotBeAdded_Ljava_lang_String_Handler()
        {
            if (cb_annotationsCouldNotBeAdded_Ljava_lang_String_ == null)
                cb_annotationsCouldNotBeAdded_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_AnnotationsCouldNotBeAdded_Ljava_lang_String_));
            return cb_annotationsCouldNotBeAdded_Ljava_lang_String_;
        }

        /// <summary>
        /// Java hands over the error message as a string reference that is then converted to
        /// managed text.
        /// </summary>
        private static void n_AnnotationsCouldNotBeAdded_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_errorMessage)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // DoNotTransfer copies the text without deleting the reference, because the Java
            // caller still owns it.
            string errorMessage = JNIEnv.GetString(native_errorMessage, JniHandleOwnership.DoNotTransfer);
            fragment.AnnotationsCouldNotBeAdded(errorMessage);
        }

        /// <summary>
        /// Unlike the object-taking adders, this method must create a Java string itself, and so it
        /// must free that string afterwards.
        /// </summary>
        [Register("annotationsCouldNotBeAdded", "(Ljava/lang/String;)V", "GetAnnotationsCouldNotBeAdded_Ljava_lang_String_Handler")]
        public virtual unsafe void AnnotationsCouldNotBeAdded(string errorMessage)
        {
            // A new local reference is created before the try, so the finally block always has a
            // reference to delete.
            IntPtr native_errorMessage = JNIEnv.NewString(errorMessage);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_errorMessage);
                _members.InstanceMethods.InvokeVirtualVoidMethod("annotationsCouldNotBeAdded.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                // Deletes the local string reference once the call has finished, so repeated calls
                // do not fill the thread's local reference table.
                JNIEnv.DeleteLocalRef(native_errorMessage);
            }
        }

        private static Delegate GetApplyCutout_IIHandler()
        {
            if (cb_applyCutout_II == null)
                cb_applyCutout_II = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPII_V(n_ApplyCutout_II));
            return cb_applyCutout_II;
        }

        /// <summary>
        /// Java's two int arguments are forwarded unchanged, top first and bottom second, to the
        /// virtual ApplyCutout.
        /// </summary>
        private static void n_ApplyCutout_II(IntPtr jnienv, IntPtr native__this, int top, int bottom)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ApplyCutout(top, bottom);
        }

        /// <summary>
        /// Both values are passed to Java as plain ints, and no range check is made on the managed
        /// side.
        /// </summary>
        [Register("applyCutout", "(II)V", "GetApplyCutout_IIHandler")]
        public virtual unsafe void ApplyCutout(int top, int bottom)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            // The slot order must match the (II) signature, so swapping these two lines would swap
            // top and bottom in Java.
            args[0] = new JniArgumentValue(top);
            args[1] = new JniArgumentValue(bottom);
            _members.InstanceMethods.InvokeVirtualVoidMethod("applyCutout.(II)V", this, args);
        }

        private static Delegate GetAttachFileSelected_Landroid_graphics_PointF_Handler()
        {
            if (cb_attachFileSelected_Landroid_graphics_PointF_ == null)
                cb_attachFileSelected_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_AttachFileSelected_Landroid_graphics_PointF_));
            return cb_attachFileSelected_Landroid_graphics_PointF_;
        }

        /// <summary>
        /// Java enters here for attachFileSelected, and the callback passes the point on to the
        /// managed AttachFileSelected.
        /// </summary>
        private static void n_AttachFileSelected_Landroid_graphics_PointF_(IntPtr jnienv, IntPtr native__this, IntPtr native_targetPoint)
        {
            var fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the Java PointF without owning the caller's reference, then dispatches through
            // the virtual managed method.
            var targetPoint = Java.Lang.Object.GetObject<Android.Graphics.PointF>(native_targetPoint, JniHandleOwnership.DoNotTransfer);
            fragment.AttachFileSelected(targetPoint);
        }
    }
}
