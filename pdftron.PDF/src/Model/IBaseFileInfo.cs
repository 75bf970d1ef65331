/*
 * Exposes a Java file-description type to .NET as a binding interface. Each accessor and method
 * carries a Register attribute giving the Java method name, its JNI signature and a connector
 * naming a handler on IBaseFileInfoInvoker in the PDFViewCtrlTools assembly, through which the
 * runtime routes calls. Most members only read; Hidden, IsPackage and IsSecured also bind a Java
 * setter. The interface keeps no state, so values come from the implementing Java object.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using AndroidX.AppCompat.App;
using Java.Interop;


namespace pdftron.PDF.Model
{
    [Register("com/pdftron/pdf/model/BaseFileInfo", "", "pdftron.PDF.Model.IBaseFileInfoInvoker")]
    public interface IBaseFileInfo : IJavaObject, IDisposable, IJavaPeerable
    {
        string AbsolutePath { [Register("getAbsolutePath", "()Ljava/lang/String;", "GetGetAbsolutePathHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]get; }

        string FileName { [Register("getFileName", "()Ljava/lang/String;", "GetGetFileNameHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]get; }

        int FileType { [Register("getFileType", "()I", "GetGetFileTypeHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]get; }

        /// <summary>
        /// The Java getter is isHidden, not getHidden, yet both accessors bind to the single Hidden
        /// property.
        /// </summary>
        bool Hidden { [Register("isHidden", "()Z", "GetIsHiddenHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]get; [Register("setHidden", "(Z)V", "GetSetHidden_ZHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]set; }

        string Identifier { [Register("getIdentifier", "()Ljava/lang/String;", "GetGetIdentifierHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]get; }

        bool IsDirectory { [Register("isDirectory", "()Z", "GetIsDirectoryHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]get; }

        /// <summary>
        /// The Java setter is setIsPackage, so its connector is GetSetIsPackage_ZHandler, not a
        /// name built from setPackage.
        /// </summary>
        bool IsPackage { [Register("isPackage", "()Z", "GetIsPackageHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]get; [Register("setIsPackage", "(Z)V", "GetSetIsPackage_ZHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]set; }

        bool IsSecured { [Register("isSecured", "()Z", "GetIsSecuredHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]get; [Register("setIsSecured", "(Z)V", "GetSetIsSecured_ZHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]set; }

        /// <summary>
        /// Arrives as a Java string, not a date type; its format is set by the Java side.
        /// </summary>
        string ModifiedDate { [Register("getModifiedDate", "()Ljava/lang/String;", "GetGetModifiedDateHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]get; }

        /// <summary>
        /// Signature ()J is a 64-bit Java long, which maps directly to C# long.
        /// </summary>
        long Size { [Register("getSize", "()J", "GetGetSizeHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]get; }

        string SizeInfo { [Register("getSizeInfo", "()Ljava/lang/String;", "GetGetSizeInfoHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]get; }

        /// <summary>
        /// The Java name exists has no get or is prefix, so it binds as a method rather than a
        /// property.
        /// </summary>
        [Register("exists", "()Z", "GetExistsHandler:pdftron.PDF.Model.IBaseFileInfoInvoker, PDFViewCtrlTools")]
        bool Exists();

    }
}
