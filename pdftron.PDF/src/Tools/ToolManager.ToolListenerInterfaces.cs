/*
 * Declares, inside the partial ToolManager class, three nested interfaces that bind Java listener
 * and tool-mode contracts from the com.pdftron.pdf.tools package to C#: a change listener with
 * callbacks for the disabled tool-mode set and for undo/redo visibility, a tool-mode base exposing
 * an integer value, and a listener told when a tool is set. Each Register attribute pairs the C#
 * member with its Java name, its JNI signature and a connector string that names a handler method
 * on an Invoker type, which the Android runtime uses to route Java calls into managed
 * implementations. Parameters are nullable because the Java side passes object references: the
 * undo/redo flag arrives as a boxed java.lang.Boolean rather than a primitive, and the disabled
 * modes arrive as a java.util.Set exposed here as an ICollection of ToolMode.
 */
using Android.Runtime;

namespace pdftron.PDF.Tools
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']"
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='ToolManagerChangedListener']"
		[Register ("com/pdftron/pdf/tools/ToolManager$ToolManagerChangedListener", "", "pdftron.PDF.Tools.ToolManager/IToolManagerChangedListenerInvoker")]
		public partial interface IToolManagerChangedListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='ToolManagerChangedListener']/method[@name='onDisabledToolModeChanged' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;com.pdftron.pdf.tools.ToolManager.ToolMode&gt;']]"
			[Register ("onDisabledToolModeChanged", "(Ljava/util/Set;)V", "GetOnDisabledToolModeChanged_Ljava_util_Set_Handler:pdftron.PDF.Tools.ToolManager/IToolManagerChangedListenerInvoker, PDFViewCtrlTools")]
			void OnDisabledToolModeChanged (global::System.Collections.Generic.ICollection<global::pdftron.PDF.Tools.ToolManager.ToolMode>? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='ToolManagerChangedListener']/method[@name='onUndoRedoShownChanged' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
			[Register ("onUndoRedoShownChanged", "(Ljava/lang/Boolean;)V", "GetOnUndoRedoShownChanged_Ljava_lang_Boolean_Handler:pdftron.PDF.Tools.ToolManager/IToolManagerChangedListenerInvoker, PDFViewCtrlTools")]
			void OnUndoRedoShownChanged (global::Java.Lang.Boolean? p0);

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='ToolModeBase']"
		[Register ("com/pdftron/pdf/tools/ToolManager$ToolModeBase", "", "pdftron.PDF.Tools.ToolManager/IToolModeBaseInvoker")]
		public partial interface IToolModeBase : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='ToolModeBase']/method[@name='getValue' and count(parameter)=0]"
			int Value {
				// The Register attribute sits on the getter rather than on the property because
				// the Java method getValue is what maps to this C# accessor; its JNI signature
				// "()I" means it takes no arguments and returns a primitive int.
				[Register ("getValue", "()I", "GetGetValueHandler:pdftron.PDF.Tools.ToolManager/IToolModeBaseInvoker, PDFViewCtrlTools")]
				get ;
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='ToolSetListener']"
		[Register ("com/pdftron/pdf/tools/ToolManager$ToolSetListener", "", "pdftron.PDF.Tools.ToolManager/IToolSetListenerInvoker")]
		public partial interface IToolSetListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='ToolSetListener']/method[@name='onToolSet' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.Tool']]"
			[Register ("onToolSet", "(Lcom/pdftron/pdf/tools/ToolManager$Tool;)V", "GetOnToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_Handler:pdftron.PDF.Tools.ToolManager/IToolSetListenerInvoker, PDFViewCtrlTools")]
			void OnToolSet (global::pdftron.PDF.Tools.ToolManager.ITool? p0);

		}
	}
}
