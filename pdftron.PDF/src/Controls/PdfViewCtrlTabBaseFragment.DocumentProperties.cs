/*
 * Exposes a document tab fragment's state as managed properties that are backed by Java methods.
 * That state covers export locations, the open file and its path, page-layout and document-status
 * flags, and the viewer, document, dialog and reflow objects; one reflow-mode flag is also
 * writable. A Register attribute ties each Java method to its property by giving the Java name,
 * its JNI signature and the name of a static connector method. Managed reads go through _members,
 * which invokes the Java method by its name-and-signature key and wraps the result. Calls from
 * Java arrive at the static n_ callbacks, which find the managed instance, read the matching
 * property (an override may supply it) and convert the value back to a JNI value.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using Java.Interop;
using Java.IO;
using pdftron.PDF.Dialog;
using pdftron.PDF.Model;
using pdftron.PDF.Tools;
using pdftron.PDF.Tools.Utils;
using pdftronprivate.PDF;
using System;

namespace pdftron.PDF.Controls
{
    public abstract partial class PdfViewCtrlTabBaseFragment : Fragment, PDFViewCtrl.IDocumentDownloadListener, PDFViewCtrl.IDocumentLoadListener, PDFViewCtrl.IPageChangeListener, PDFViewCtrl.IRenderingListener, PDFViewCtrl.IUniversalDocumentConversionListener, PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, NativeReflowControl.IOnReflowTapListener, PortfolioDialogFragment.IPortfolioDialogFragmentListener, ToolManager.IAdvancedAnnotationListener, ToolManager.IAnnotationModificationListener, ToolManager.IBasicAnnotationListener, ToolManager.IOnGenericMotionEventListener, ToolManager.IPdfDocModificationListener, ToolManager.IPdfTextModificationListener, ToolManager.IPreToolManagerListener, ToolManager.IQuickMenuListener, ToolManager.IToolChangedListener
    {
        /// <summary>
        /// Java-to-managed entry point for getExportDirectory. It resolves the managed fragment
        /// behind native__this and reads ExportDirectory through normal virtual dispatch, so a
        /// managed override answers the Java caller. The File comes back as a JNI handle.
        /// </summary>
        private static IntPtr n_GetExportDirectory(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer leaves the incoming this-reference owned by the Java caller.
            // ToLocalJniHandle makes a new local reference for the returned object, and a null
            // property value becomes a zero handle, which Java sees as null.
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ExportDirectory);
        }

        /// <summary>
        /// Export target as a java.io.File. The result can be null, because GetObject turns a zero
        /// handle from the Java call into null.
        /// </summary>
        public virtual unsafe global::Java.IO.File ExportDirectory
        {
            // The three Register strings must stay in step: the Java method name, its JNI
            // signature (no arguments, returns java.io.File) and the connector name that the
            // runtime looks up to reach n_GetExportDirectory.
            [Register("getExportDirectory", "()Ljava/io/File;", "GetGetExportDirectoryHandler")]
            get
            {
                // The key passed to InvokeVirtualObjectMethod is the Java name joined to the
                // signature with a dot. TransferLocalRef lets the wrapper take over the local
                // reference the call returned, so that reference is released once and not leaked.
                return global::Java.Lang.Object.GetObject<global::Java.IO.File>(_members.InstanceMethods.InvokeVirtualObjectMethod("getExportDirectory.()Ljava/io/File;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <summary>
        /// Connector named in the Register attribute of ExportUriDirectory; the runtime calls it to
        /// get the delegate it binds to the Java method.
        /// </summary>
        private static Delegate GetGetExportUriDirectoryHandler()
        {
            // The delegate is created only while the static field is still null, so later lookups
            // reuse the same instance. The field also keeps the delegate referenced for as long as
            // native code may call it.
            if (cb_getExportUriDirectory == null)
                cb_getExportUriDirectory = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetExportUriDirectory));
            return cb_getExportUriDirectory;
        }

        /// <summary>
        /// Same path as n_GetExportDirectory, except that the value handed back is an
        /// ExternalFileInfo wrapper rather than a File.
        /// </summary>
        private static IntPtr n_GetExportUriDirectory(IntPtr jnienv, IntPtr native__this)
        {
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ExportUriDirectory);
        }

        /// <summary>
        /// Export location as an ExternalFileInfo model object. Its signature names
        /// com/pdftron/pdf/model/ExternalFileInfo, and GetObject wraps the returned handle in the
        /// managed model type.
        /// </summary>
        public virtual unsafe global::pdftron.PDF.Model.ExternalFileInfo ExportUriDirectory
        {
            [Register("getExportUriDirectory", "()Lcom/pdftron/pdf/model/ExternalFileInfo;", "GetGetExportUriDirectoryHandler")]
            get
            {
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.ExternalFileInfo>(_members.InstanceMethods.InvokeVirtualObjectMethod("getExportUriDirectory.()Lcom/pdftron/pdf/model/ExternalFileInfo;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <summary>
        /// _JniMarshal_PP_L is the callback shape for two pointer arguments (the JNI environment
        /// and this) and an object-handle result. In this file the boolean getters use _PP_Z, the
        /// int getter uses _PP_I, and the reflow setter uses _PPZ_V, which takes one boolean and
        /// returns nothing.
        /// </summary>
        private static Delegate GetGetFileHandler()
        {
            if (cb_getFile == null)
                cb_getFile = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetFile));
            return cb_getFile;
        }

        private static IntPtr n_GetFile(IntPtr jnienv, IntPtr native__this)
        {
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).File);
        }

        /// <summary>
        /// The file shown by this tab. Each read makes a fresh JNI call and a fresh wrapper lookup,
        /// so a caller that needs the value several times can keep it in a local.
        /// </summary>
        public virtual unsafe global::Java.IO.File File
        {
            [Register("getFile", "()Ljava/io/File;", "GetGetFileHandler")]
            get
            {
                return global::Java.Lang.Object.GetObject<global::Java.IO.File>(_members.InstanceMethods.InvokeVirtualObjectMethod("getFile.()Ljava/io/File;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        private static Delegate GetGetFilePathHandler()
        {
            if (cb_getFilePath == null)
                cb_getFilePath = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetFilePath));
            return cb_getFilePath;
        }

        private static IntPtr n_GetFilePath(IntPtr jnienv, IntPtr native__this)
        {
            // Strings cross the boundary differently from objects. NewString copies the managed
            // string into a new Java string and returns its local reference; a null FilePath
            // becomes a zero handle.
            return global::Android.Runtime.JNIEnv.NewString(global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).FilePath);
        }

        public virtual unsafe string FilePath
        {
            [Register("getFilePath", "()Ljava/lang/String;", "GetGetFilePathHandler")]
            get
            {
                // GetString copies the returned java.lang.String into a managed string, and with
                // TransferLocalRef it also releases the local reference; a null Java string yields
                // null.
                return global::Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getFilePath.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        private static Delegate GetHasUserCropBoxHandler()
        {
            if (cb_hasUserCropBox == null)
                cb_hasUserCropBox = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_HasUserCropBox));
            return cb_hasUserCropBox;
        }

        /// <summary>
        /// Boolean results need no handle conversion: the managed bool goes back to Java directly
        /// as the JNI boolean.
        /// </summary>
        private static bool n_HasUserCropBox(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).HasUserCropBox;
        }

        /// <summary>
        /// Read from hasUserCropBox on every access; no value is cached on the managed side.
        /// </summary>
        public virtual unsafe bool HasUserCropBox
        {
            [Register("hasUserCropBox", "()Z", "GetHasUserCropBoxHandler")]
            get
            {
                // The argument block is null, which matches the empty parameter list in the ()Z
                // signature.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("hasUserCropBox.()Z", this, null);
            }
        }


        /// <summary>
        /// The Java method keeps its get prefix (getHasWarnedAboutCanNotEditDuringConversion) while
        /// the managed property drops it. The Register string, not the property name, decides which
        /// Java method is bound.
        /// </summary>
        private static Delegate GetGetHasWarnedAboutCanNotEditDuringConversionHandler()
        {
            if (cb_getHasWarnedAboutCanNotEditDuringConversion == null)
                cb_getHasWarnedAboutCanNotEditDuringConversion = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_GetHasWarnedAboutCanNotEditDuringConversion));
            return cb_getHasWarnedAboutCanNotEditDuringConversion;
        }

        private static bool n_GetHasWarnedAboutCanNotEditDuringConversion(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).HasWarnedAboutCanNotEditDuringConversion;
        }

        public virtual unsafe bool HasWarnedAboutCanNotEditDuringConversion
        {
            [Register("getHasWarnedAboutCanNotEditDuringConversion", "()Z", "GetGetHasWarnedAboutCanNotEditDuringConversionHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("getHasWarnedAboutCanNotEditDuringConversion.()Z", this, null);
            }
        }


        /// <summary>
        /// Connector for isAnnotationMode, binding the Java call to n_IsAnnotationMode through the
        /// same cached-delegate pattern.
        /// </summary>
        private static Delegate GetIsAnnotationModeHandler()
        {
            if (cb_isAnnotationMode == null)
                cb_isAnnotationMode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsAnnotationMode));
            return cb_isAnnotationMode;
        }

        /// <summary>
        /// Reads the managed IsAnnotationMode property of the fragment behind native__this and
        /// returns the bool to Java.
        /// </summary>
        private static bool n_IsAnnotationMode(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsAnnotationMode;
        }


        private static Delegate GetIsContinuousPageModeHandler()
        {
            if (cb_isContinuousPageMode == null)
                cb_isContinuousPageMode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsContinuousPageMode));
            return cb_isContinuousPageMode;
        }

        private static bool n_IsContinuousPageMode(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsContinuousPageMode;
        }

        /// <summary>
        /// Page-layout flag from isContinuousPageMode. IsNonContinuousVerticalPageMode and
        /// IsSinglePageMode below are read the same way, each through its own Java call, so
        /// checking all three makes three separate calls.
        /// </summary>
        public virtual unsafe bool IsContinuousPageMode
        {
            [Register("isContinuousPageMode", "()Z", "GetIsContinuousPageModeHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isContinuousPageMode.()Z", this, null);
            }
        }


        private static Delegate GetIsDocModifiedAfterOpeningHandler()
        {
            if (cb_isDocModifiedAfterOpening == null)
                cb_isDocModifiedAfterOpening = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsDocModifiedAfterOpening));
            return cb_isDocModifiedAfterOpening;
        }

        private static bool n_IsDocModifiedAfterOpening(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsDocModifiedAfterOpening;
        }

        /// <summary>
        /// Read from isDocModifiedAfterOpening each time, so the value follows the Java side with
        /// no managed copy to fall out of date.
        /// </summary>
        public virtual unsafe bool IsDocModifiedAfterOpening
        {
            [Register("isDocModifiedAfterOpening", "()Z", "GetIsDocModifiedAfterOpeningHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isDocModifiedAfterOpening.()Z", this, null);
            }
        }


        private static Delegate GetIsDocumentReadyHandler()
        {
            if (cb_isDocumentReady == null)
                cb_isDocumentReady = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsDocumentReady));
            return cb_isDocumentReady;
        }

        private static bool n_IsDocumentReady(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsDocumentReady;
        }

        /// <summary>
        /// Boolean read bound to isDocumentReady, following the same virtual-call path as the other
        /// flags.
        /// </summary>
        public virtual unsafe bool IsDocumentReady
        {
            [Register("isDocumentReady", "()Z", "GetIsDocumentReadyHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isDocumentReady.()Z", this, null);
            }
        }


        private static Delegate GetIsExportDirectoryContentUriHandler()
        {
            if (cb_isExportDirectoryContentUri == null)
                cb_isExportDirectoryContentUri = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsExportDirectoryContentUri));
            return cb_isExportDirectoryContentUri;
        }

        private static bool n_IsExportDirectoryContentUri(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsExportDirectoryContentUri;
        }

        /// <summary>
        /// Read from isExportDirectoryContentUri. It sits beside the two export getters above,
        /// which return the export location as a File and as an ExternalFileInfo.
        /// </summary>
        public virtual unsafe bool IsExportDirectoryContentUri
        {
            [Register("isExportDirectoryContentUri", "()Z", "GetIsExportDirectoryContentUriHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isExportDirectoryContentUri.()Z", this, null);
            }
        }


        private static Delegate GetIsNavigationListShowingHandler()
        {
            if (cb_isNavigationListShowing == null)
                cb_isNavigationListShowing = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsNavigationListShowing));
            return cb_isNavigationListShowing;
        }

        private static bool n_IsNavigationListShowing(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsNavigationListShowing;
        }

        /// <summary>
        /// Read from isNavigationListShowing on each access; the result reflects the Java state at
        /// the moment of the call.
        /// </summary>
        public virtual unsafe bool IsNavigationListShowing
        {
            [Register("isNavigationListShowing", "()Z", "GetIsNavigationListShowingHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isNavigationListShowing.()Z", this, null);
            }
        }


        private static Delegate GetIsNightModeForToolManagerHandler()
        {
            if (cb_isNightModeForToolManager == null)
                cb_isNightModeForToolManager = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsNightModeForToolManager));
            return cb_isNightModeForToolManager;
        }

        private static bool n_IsNightModeForToolManager(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsNightModeForToolManager;
        }

        /// <summary>
        /// Protected, yet still registered with Java. Java code that calls
        /// isNightModeForToolManager on this object therefore reaches n_IsNightModeForToolManager
        /// and any managed override of this property.
        /// </summary>
        protected virtual unsafe bool IsNightModeForToolManager
        {
            [Register("isNightModeForToolManager", "()Z", "GetIsNightModeForToolManagerHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isNightModeForToolManager.()Z", this, null);
            }
        }


        private static Delegate GetIsNonContinuousVerticalPageModeHandler()
        {
            if (cb_isNonContinuousVerticalPageMode == null)
                cb_isNonContinuousVerticalPageMode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsNonContinuousVerticalPageMode));
            return cb_isNonContinuousVerticalPageMode;
        }

        private static bool n_IsNonContinuousVerticalPageMode(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsNonContinuousVerticalPageMode;
        }

        /// <summary>
        /// Read from isNonContinuousVerticalPageMode, one of the three page-layout flags in this
        /// file.
        /// </summary>
        public virtual unsafe bool IsNonContinuousVerticalPageMode
        {
            [Register("isNonContinuousVerticalPageMode", "()Z", "GetIsNonContinuousVerticalPageModeHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isNonContinuousVerticalPageMode.()Z", this, null);
            }
        }


        private static Delegate GetIsNotPdfHandler()
        {
            if (cb_isNotPdf == null)
                cb_isNotPdf = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsNotPdf));
            return cb_isNotPdf;
        }

        private static bool n_IsNotPdf(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsNotPdf;
        }

        /// <summary>
        /// Read from isNotPdf through InvokeVirtualBooleanMethod, like the other flags.
        /// </summary>
        public virtual unsafe bool IsNotPdf
        {
            [Register("isNotPdf", "()Z", "GetIsNotPdfHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isNotPdf.()Z", this, null);
            }
        }


        private static Delegate GetIsOpenFileFailedHandler()
        {
            if (cb_isOpenFileFailed == null)
                cb_isOpenFileFailed = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsOpenFileFailed));
            return cb_isOpenFileFailed;
        }

        private static bool n_IsOpenFileFailed(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsOpenFileFailed;
        }

        /// <summary>
        /// Read from isOpenFileFailed on each access.
        /// </summary>
        public virtual unsafe bool IsOpenFileFailed
        {
            [Register("isOpenFileFailed", "()Z", "GetIsOpenFileFailedHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isOpenFileFailed.()Z", this, null);
            }
        }


        private static Delegate GetIsPasswordProtectedHandler()
        {
            if (cb_isPasswordProtected == null)
                cb_isPasswordProtected = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsPasswordProtected));
            return cb_isPasswordProtected;
        }

        private static bool n_IsPasswordProtected(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsPasswordProtected;
        }

        /// <summary>
        /// Read from isPasswordProtected on each access; the protected PasswordDialog getter below
        /// is a separate Java call.
        /// </summary>
        public virtual unsafe bool IsPasswordProtected
        {
            [Register("isPasswordProtected", "()Z", "GetIsPasswordProtectedHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isPasswordProtected.()Z", this, null);
            }
        }


        private static Delegate GetIsSinglePageModeHandler()
        {
            if (cb_isSinglePageMode == null)
                cb_isSinglePageMode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsSinglePageMode));
            return cb_isSinglePageMode;
        }

        private static bool n_IsSinglePageMode(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsSinglePageMode;
        }

        /// <summary>
        /// Read from isSinglePageMode, the last of the three layout flags.
        /// </summary>
        public virtual unsafe bool IsSinglePageMode
        {
            [Register("isSinglePageMode", "()Z", "GetIsSinglePageModeHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isSinglePageMode.()Z", this, null);
            }
        }


        private static Delegate GetIsTabReadOnlyHandler()
        {
            if (cb_isTabReadOnly == null)
                cb_isTabReadOnly = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsTabReadOnly));
            return cb_isTabReadOnly;
        }

        private static bool n_IsTabReadOnly(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsTabReadOnly;
        }

        /// <summary>
        /// Read from isTabReadOnly on each access, with no managed caching.
        /// </summary>
        public virtual unsafe bool IsTabReadOnly
        {
            [Register("isTabReadOnly", "()Z", "GetIsTabReadOnlyHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isTabReadOnly.()Z", this, null);
            }
        }


        private static Delegate GetGetOpenUrlCacheFolderHandler()
        {
            if (cb_getOpenUrlCacheFolder == null)
                cb_getOpenUrlCacheFolder = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetOpenUrlCacheFolder));
            return cb_getOpenUrlCacheFolder;
        }

        private static IntPtr n_GetOpenUrlCacheFolder(IntPtr jnienv, IntPtr native__this)
        {
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).OpenUrlCacheFolder);
        }

        /// <summary>
        /// Protected folder returned by getOpenUrlCacheFolder as a java.io.File. It is wrapped with
        /// TransferLocalRef like the other object getters, and it is null when Java returns null.
        /// </summary>
        protected virtual unsafe global::Java.IO.File OpenUrlCacheFolder
        {
            [Register("getOpenUrlCacheFolder", "()Ljava/io/File;", "GetGetOpenUrlCacheFolderHandler")]
            get
            {
                return global::Java.Lang.Object.GetObject<global::Java.IO.File>(_members.InstanceMethods.InvokeVirtualObjectMethod("getOpenUrlCacheFolder.()Ljava/io/File;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        private static Delegate GetGetPDFViewCtrlHandler()
        {
            if (cb_getPDFViewCtrl == null)
                cb_getPDFViewCtrl = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetPDFViewCtrl));
            return cb_getPDFViewCtrl;
        }

        private static IntPtr n_GetPDFViewCtrl(IntPtr jnienv, IntPtr native__this)
        {
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).PDFViewCtrl);
        }

        /// <summary>
        /// The managed type lives in the pdftronprivate.PDF namespace while the signature names
        /// com/pdftron/pdf/PDFViewCtrl. The signature must match the Java class exactly, or the
        /// lookup by key fails when the getter runs.
        /// </summary>
        public virtual unsafe global::pdftronprivate.PDF.PDFViewCtrl PDFViewCtrl
        {
            [Register("getPDFViewCtrl", "()Lcom/pdftron/pdf/PDFViewCtrl;", "GetGetPDFViewCtrlHandler")]
            get
            {
                return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl>(_members.InstanceMethods.InvokeVirtualObjectMethod("getPDFViewCtrl.()Lcom/pdftron/pdf/PDFViewCtrl;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        private static Delegate GetGetPasswordDialogHandler()
        {
            if (cb_getPasswordDialog == null)
                cb_getPasswordDialog = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetPasswordDialog));
            return cb_getPasswordDialog;
        }

        private static IntPtr n_GetPasswordDialog(IntPtr jnienv, IntPtr native__this)
        {
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).PasswordDialog);
        }

        /// <summary>
        /// Protected accessor for the tab's PasswordDialogFragment, returned as a managed wrapper.
        /// It is null when the Java getter returns null.
        /// </summary>
        protected virtual unsafe global::pdftron.PDF.Controls.PasswordDialogFragment PasswordDialog
        {
            [Register("getPasswordDialog", "()Lcom/pdftron/pdf/controls/PasswordDialogFragment;", "GetGetPasswordDialogHandler")]
            get
            {
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PasswordDialogFragment>(_members.InstanceMethods.InvokeVirtualObjectMethod("getPasswordDialog.()Lcom/pdftron/pdf/controls/PasswordDialogFragment;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        private static Delegate GetGetPdfDocHandler()
        {
            if (cb_getPdfDoc == null)
                cb_getPdfDoc = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetPdfDoc));
            return cb_getPdfDoc;
        }

        private static IntPtr n_GetPdfDoc(IntPtr jnienv, IntPtr native__this)
        {
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).PdfDoc);
        }

        /// <summary>
        /// The PDFDoc behind the tab, wrapped from com/pdftron/pdf/PDFDoc. Each read goes back to
        /// Java instead of reusing an earlier wrapper handle.
        /// </summary>
        public virtual unsafe global::pdftronprivate.PDF.PDFDoc PdfDoc
        {
            [Register("getPdfDoc", "()Lcom/pdftron/pdf/PDFDoc;", "GetGetPdfDocHandler")]
            get
            {
                return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc>(_members.InstanceMethods.InvokeVirtualObjectMethod("getPdfDoc.()Lcom/pdftron/pdf/PDFDoc;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        private static Delegate GetGetRecentFilesManagerHandler()
        {
            if (cb_getRecentFilesManager == null)
                cb_getRecentFilesManager = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetRecentFilesManager));
            return cb_getRecentFilesManager;
        }

        private static IntPtr n_GetRecentFilesManager(IntPtr jnienv, IntPtr native__this)
        {
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).RecentFilesManager);
        }

        /// <summary>
        /// The managed type and the Java class differ in package (pdftron.PDF.Tools.Utils against
        /// com/pdftron/pdf/utils) and in name (RecentFilesManager against FileInfoManager). Only
        /// the signature string matters for the Java call.
        /// </summary>
        protected virtual unsafe global::pdftron.PDF.Tools.Utils.FileInfoManager RecentFilesManager
        {
            [Register("getRecentFilesManager", "()Lcom/pdftron/pdf/utils/FileInfoManager;", "GetGetRecentFilesManagerHandler")]
            get
            {
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Utils.FileInfoManager>(_members.InstanceMethods.InvokeVirtualObjectMethod("getRecentFilesManager.()Lcom/pdftron/pdf/utils/FileInfoManager;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        private static Delegate GetGetReflowControlHandler()
        {
            if (cb_getReflowControl == null)
                cb_getReflowControl = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetReflowControl));
            return cb_getReflowControl;
        }

        private static IntPtr n_GetReflowControl(IntPtr jnienv, IntPtr native__this)
        {
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ReflowControl);
        }

        /// <summary>
        /// Returns the reflow control wrapped as NativeReflowControl, while the JNI signature names
        /// com/pdftron/pdf/controls/ReflowControl.
        /// </summary>
        public virtual unsafe NativeReflowControl ReflowControl
        {
            [Register("getReflowControl", "()Lcom/pdftron/pdf/controls/ReflowControl;", "GetGetReflowControlHandler")]
            get
            {
                return global::Java.Lang.Object.GetObject<NativeReflowControl>(_members.InstanceMethods.InvokeVirtualObjectMethod("getReflowControl.()Lcom/pdftron/pdf/controls/ReflowControl;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        private static Delegate GetIsReflowModeHandler()
        {
            if (cb_isReflowMode == null)
                cb_isReflowMode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsReflowMode));
            return cb_isReflowMode;
        }

        /// <summary>
        /// Bound to the Java isReflowMode but reads the managed ReflowMode getter, because one
        /// property carries both the isReflowMode and setReflowMode bindings.
        /// </summary>
        private static bool n_IsReflowMode(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ReflowMode;
        }

        /// <summary>
        /// Connector for the setter; _JniMarshal_PPZ_V matches n_SetReflowMode_Z, which takes the
        /// environment, this and one boolean and returns nothing.
        /// </summary>
        private static Delegate GetSetReflowMode_ZHandler()
        {
            if (cb_setReflowMode_Z == null)
                cb_setReflowMode_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetReflowMode_Z));
            return cb_setReflowMode_Z;
        }

        /// <summary>
        /// Takes the boolean argument from Java and assigns it to ReflowMode, so an overriding
        /// setter in a managed subclass also runs for Java callers.
        /// </summary>
        private static void n_SetReflowMode_Z(IntPtr jnienv, IntPtr native__this, bool isReflowMode)
        {
            global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ReflowMode = isReflowMode;
        }

        /// <summary>
        /// The only writable property in this file. Its getter and setter carry separate Register
        /// attributes, each bound to its own Java method and connector.
        /// </summary>
        public virtual unsafe bool ReflowMode
        {
            [Register("isReflowMode", "()Z", "GetIsReflowModeHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isReflowMode.()Z", this, null);
            }
            [Register("setReflowMode", "(Z)V", "GetSetReflowMode_ZHandler")]
            set
            {
                // One argument slot is allocated on the stack; it is released when the setter
                // returns, after the Java call has finished with it.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // The bool is stored as a JNI boolean argument; for example, setting ReflowMode to
                // true passes true as the single parameter of setReflowMode(Z)V.
                __args[0] = new JniArgumentValue(value);
                // No result is read, because the (Z)V signature declares one boolean parameter and
                // a void return.
                _members.InstanceMethods.InvokeVirtualVoidMethod("setReflowMode.(Z)V", this, __args);
            }
        }


        /// <summary>
        /// Connector for getReflowTextSize, using the int-returning delegate shape _JniMarshal_PP_I
        /// and cached the same way as the others.
        /// </summary>
        private static Delegate GetGetReflowTextSizeHandler()
        {
            if (cb_getReflowTextSize == null)
                cb_getReflowTextSize = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetReflowTextSize));
            return cb_getReflowTextSize;
        }

        /// <summary>
        /// Reads the managed ReflowTextSize property and returns it as a JNI int with no
        /// conversion, since C# int and Java int are both 32-bit signed values.
        /// </summary>
        private static int n_GetReflowTextSize(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ReflowTextSize;
        }

    }
}
