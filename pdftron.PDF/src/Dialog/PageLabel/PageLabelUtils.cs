/*
 * Exposes static Java page-label helpers to managed code. Each method puts a PDFViewCtrl handle
 * and its other arguments into a stack-allocated JNI argument array and calls the static Java
 * method through _members. String results come back as local references, which are turned into
 * managed strings and freed; int and bool results are returned as they are. Managed string
 * arguments are copied into Java strings before the call, and those local references are deleted
 * in finally blocks. The class keeps no state beyond the shared lookup table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Dialog.PageLabel
{
    /// <summary>
    /// Binds this managed class to the named Java class, which already exists.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/pdftron/pdf/dialog/pagelabel/PageLabelUtils", DoNotGenerateAcw = true)]
    public class PageLabelUtils : global::Java.Lang.Object
    {
        /// <summary>
        /// Lookup table shared by all the static calls below; the "name.signature" strings must
        /// match the Java methods exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/pdftron/pdf/dialog/pagelabel/PageLabelUtils", typeof(PageLabelUtils));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Returns this class's own Java handle and managed type, letting the base class tell this
        /// class from managed subclasses.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer controls ownership of the JNI reference.
        /// </summary>
        protected PageLabelUtils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

		[Register(".ctor", "()V", "")]
		public unsafe PageLabelUtils() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java peer is already attached.
			if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
				return;

			// Creates the Java object for the runtime type; the handle is attached before
			// FinishCreateInstance runs the Java constructor.
			var __r = _members.InstanceMethods.StartCreateInstance("()V", ((object)this).GetType(), null);
			SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("()V", this, null);
		}

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.pagelabel']/class[@name='PageLabelUtils']/method[@name='getPageLabelPrefix' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='int']]"
        [Register("getPageLabelPrefix", "(Lcom/pdftron/pdf/PDFViewCtrl;I)Ljava/lang/String;", "")]
        public unsafe static string GetPageLabelPrefix(global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int page)
        {
            const string __id = "getPageLabelPrefix.(Lcom/pdftron/pdf/PDFViewCtrl;I)Ljava/lang/String;";
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                // A null pdfViewCtrl is sent as a null JNI reference; the Java side decides what
                // that means.
                __args[0] = new JniArgumentValue((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object)pdfViewCtrl).Handle);
                __args[1] = new JniArgumentValue(page);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                // TransferLocalRef frees the returned local reference once the managed string has
                // been built.
                return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the view control alive until the Java call returns, so its handle stays
                // valid.
                global::System.GC.KeepAlive(pdfViewCtrl);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.pagelabel']/class[@name='PageLabelUtils']/method[@name='getPageLabelTitle' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='int']]"
        [Register("getPageLabelTitle", "(Lcom/pdftron/pdf/PDFViewCtrl;I)Ljava/lang/String;", "")]
        public unsafe static string GetPageLabelTitle(global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int page)
        {
            // Same call pattern as GetPageLabelPrefix, but for the getPageLabelTitle Java method.
            const string __id = "getPageLabelTitle.(Lcom/pdftron/pdf/PDFViewCtrl;I)Ljava/lang/String;";
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object)pdfViewCtrl).Handle);
                __args[1] = new JniArgumentValue(page);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                global::System.GC.KeepAlive(pdfViewCtrl);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.pagelabel']/class[@name='PageLabelUtils']/method[@name='getPageNumberFromLabel' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='java.lang.String']]"
        [Register("getPageNumberFromLabel", "(Lcom/pdftron/pdf/PDFViewCtrl;Ljava/lang/String;)I", "")]
        public unsafe static int GetPageNumberFromLabel(global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, string pageLabel)
        {
            const string __id = "getPageNumberFromLabel.(Lcom/pdftron/pdf/PDFViewCtrl;Ljava/lang/String;)I";
            // The Java string is created before the try, so the finally block always has a
            // reference to delete.
            IntPtr native_pageLabel = JNIEnv.NewString(pageLabel);
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object)pdfViewCtrl).Handle);
                __args[1] = new JniArgumentValue(native_pageLabel);
                // The int result needs no conversion or reference cleanup.
                var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                return __rm;
            }
            finally
            {
                // Freed even if the Java call throws, so repeated calls do not pile up local
                // references.
                JNIEnv.DeleteLocalRef(native_pageLabel);
                global::System.GC.KeepAlive(pdfViewCtrl);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.pagelabel']/class[@name='PageLabelUtils']/method[@name='getPageNumberIndicator' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='int']]"
        [Register("getPageNumberIndicator", "(Lcom/pdftron/pdf/PDFViewCtrl;I)Ljava/lang/String;", "")]
        public unsafe static string GetPageNumberIndicator(global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int curPage)
        {
            // Overload that sends only the current page; the three-argument form also sends
            // pageCount.
            const string __id = "getPageNumberIndicator.(Lcom/pdftron/pdf/PDFViewCtrl;I)Ljava/lang/String;";
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object)pdfViewCtrl).Handle);
                __args[1] = new JniArgumentValue(curPage);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                global::System.GC.KeepAlive(pdfViewCtrl);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.pagelabel']/class[@name='PageLabelUtils']/method[@name='getPageNumberIndicator' and count(parameter)=3 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
        [Register("getPageNumberIndicator", "(Lcom/pdftron/pdf/PDFViewCtrl;II)Ljava/lang/String;", "")]
        public unsafe static string GetPageNumberIndicator(global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int curPage, int pageCount)
        {
            const string __id = "getPageNumberIndicator.(Lcom/pdftron/pdf/PDFViewCtrl;II)Ljava/lang/String;";
            try
            {
                // Slot order must match the (PDFViewCtrl, int, int) signature; for curPage 3 and
                // pageCount 10, slot 1 holds 3 and slot 2 holds 10.
                var __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object)pdfViewCtrl).Handle);
                __args[1] = new JniArgumentValue(curPage);
                __args[2] = new JniArgumentValue(pageCount);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                global::System.GC.KeepAlive(pdfViewCtrl);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.pagelabel']/class[@name='PageLabelUtils']/method[@name='setPageLabel' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='com.pdftron.pdf.dialog.pagelabel.PageLabelSetting']]"
        [Register("setPageLabel", "(Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/dialog/pagelabel/PageLabelSetting;)Z", "")]
        public unsafe static bool SetPageLabel(global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, global::pdftron.PDF.Dialog.PageLabel.PageLabelSetting pageLabelSetting)
        {
            // Sends the view control and a settings object, and returns the Java boolean
            // unchanged.
            const string __id = "setPageLabel.(Lcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/dialog/pagelabel/PageLabelSetting;)Z";
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object)pdfViewCtrl).Handle);
                __args[1] = new JniArgumentValue((pageLabelSetting == null) ? IntPtr.Zero : ((global::Java.Lang.Object)pageLabelSetting).Handle);
                var __rm = _members.StaticMethods.InvokeBooleanMethod(__id, __args);
                return __rm;
            }
            finally
            {
                // Both object arguments are kept alive until the call returns, because only their
                // raw handles were passed.
                global::System.GC.KeepAlive(pdfViewCtrl);
                global::System.GC.KeepAlive(pageLabelSetting);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.pagelabel']/class[@name='PageLabelUtils']/method[@name='setPageLabel' and count(parameter)=6 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
        [Register("setPageLabel", "(Lcom/pdftron/pdf/PDFViewCtrl;ILjava/lang/String;III)Z", "")]
        public unsafe static bool SetPageLabel(global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int style, string prefix, int startValue, int fromPage, int toPage)
        {
            const string __id = "setPageLabel.(Lcom/pdftron/pdf/PDFViewCtrl;ILjava/lang/String;III)Z";
            // Copies prefix into a Java string before the try, so the finally block can always
            // delete it.
            IntPtr native_prefix = JNIEnv.NewString(prefix);
            try
            {
                // Six slots in signature order: view, style, prefix, startValue, fromPage, toPage.
                // For example, startValue 1, fromPage 3 and toPage 5 land in slots 3, 4 and 5.
                var __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object)pdfViewCtrl).Handle);
                __args[1] = new JniArgumentValue(style);
                __args[2] = new JniArgumentValue(native_prefix);
                __args[3] = new JniArgumentValue(startValue);
                __args[4] = new JniArgumentValue(fromPage);
                __args[5] = new JniArgumentValue(toPage);
                var __rm = _members.StaticMethods.InvokeBooleanMethod(__id, __args);
                return __rm;
            }
            finally
            {
                // Deletes the prefix string's local reference whether or not the call succeeds.
                JNIEnv.DeleteLocalRef(native_prefix);
                global::System.GC.KeepAlive(pdfViewCtrl);
            }
        }
	}
}
