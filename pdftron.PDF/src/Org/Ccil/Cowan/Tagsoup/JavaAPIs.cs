using System;

using Android.Runtime;
using Java.Interop;

namespace Org.Ccil.Cowan.Tagsoup {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='AutoDetector']"
	[Register ("org/ccil/cowan/tagsoup/AutoDetector", "", "Org.Ccil.Cowan.Tagsoup.IAutoDetectorInvoker")]
	public interface IAutoDetector : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='AutoDetector']/method[@name='autoDetectingReader' and count(parameter)=1 and parameter[1][@type='java.io.InputStream']]"
		[Register ("autoDetectingReader", "(Ljava/io/InputStream;)Ljava/io/Reader;", "GetAutoDetectingReader_Ljava_io_InputStream_Handler:Org.Ccil.Cowan.Tagsoup.IAutoDetectorInvoker, PDFViewCtrlTools")]
		Java.IO.Reader AutoDetectingReader (global::System.IO.Stream p0);

	}

}

namespace Org.Ccil.Cowan.Tagsoup {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='Scanner']"
	[Register ("org/ccil/cowan/tagsoup/Scanner", "", "Org.Ccil.Cowan.Tagsoup.IScannerInvoker")]
	public interface IScanner : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='Scanner']/method[@name='resetDocumentLocator' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("resetDocumentLocator", "(Ljava/lang/String;Ljava/lang/String;)V", "GetResetDocumentLocator_Ljava_lang_String_Ljava_lang_String_Handler:Org.Ccil.Cowan.Tagsoup.IScannerInvoker, PDFViewCtrlTools")]
		void ResetDocumentLocator (string p0, string p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='Scanner']/method[@name='scan' and count(parameter)=2 and parameter[1][@type='java.io.Reader'] and parameter[2][@type='org.ccil.cowan.tagsoup.ScanHandler']]"
		[Register ("scan", "(Ljava/io/Reader;Lorg/ccil/cowan/tagsoup/ScanHandler;)V", "GetScan_Ljava_io_Reader_Lorg_ccil_cowan_tagsoup_ScanHandler_Handler:Org.Ccil.Cowan.Tagsoup.IScannerInvoker, PDFViewCtrlTools")]
		void Scan (Java.IO.Reader p0, IScanHandler p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='Scanner']/method[@name='startCDATA' and count(parameter)=0]"
		[Register ("startCDATA", "()V", "GetStartCDATAHandler:Org.Ccil.Cowan.Tagsoup.IScannerInvoker, PDFViewCtrlTools")]
		void StartCDATA ();

	}

}

namespace Org.Ccil.Cowan.Tagsoup {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']"
	[Register ("org/ccil/cowan/tagsoup/ScanHandler", "", "Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker")]
	public interface IScanHandler : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='adup' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("adup", "([CII)V", "GetAdup_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Adup (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='aname' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("aname", "([CII)V", "GetAname_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Aname (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='aval' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("aval", "([CII)V", "GetAval_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Aval (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='cdsect' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("cdsect", "([CII)V", "GetCdsect_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Cdsect (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='cmnt' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("cmnt", "([CII)V", "GetCmnt_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Cmnt (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='decl' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("decl", "([CII)V", "GetDecl_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Decl (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='eof' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("eof", "([CII)V", "GetEof_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Eof (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='entity' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("entity", "([CII)V", "GetInvokeEntity_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void InvokeEntity (char[] p0, int p1, int p2);

		/// <summary>
		/// This is a read-only property mapped to getEntity. The binding renamed the
		/// entity(char[],int,int) callback to InvokeEntity so that it does not clash with this
		/// getter's name.
		/// </summary>
		int Entity {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='getEntity' and count(parameter)=0]"
			[Register ("getEntity", "()I", "GetGetEntityHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='etag' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("etag", "([CII)V", "GetEtag_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Etag (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='gi' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("gi", "([CII)V", "GetGi_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Gi (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='pcdata' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("pcdata", "([CII)V", "GetPcdata_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Pcdata (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='pi' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("pi", "([CII)V", "GetPi_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Pi (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='pitarget' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("pitarget", "([CII)V", "GetPitarget_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Pitarget (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='stagc' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("stagc", "([CII)V", "GetStagc_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Stagc (char[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ccil.cowan.tagsoup']/interface[@name='ScanHandler']/method[@name='stage' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("stage", "([CII)V", "GetStage_arrayCIIHandler:Org.Ccil.Cowan.Tagsoup.IScanHandlerInvoker, PDFViewCtrlTools")]
		void Stage (char[] p0, int p1, int p2);

	}

}
