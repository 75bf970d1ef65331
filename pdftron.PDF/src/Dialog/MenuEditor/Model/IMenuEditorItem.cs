/*
 * Binds a Java interface with a single boolean getter, isHeader, surfaced in C# as the read-only
 * property IsHeader.
 */
using Android.Runtime;

namespace pdftron.PDF.Dialog.MenuEditor.Model {
	[Register("com/pdftron/pdf/dialog/menueditor/model/MenuEditorItem", "", "pdftron.PDF.Dialog.MenuEditor.Model.IMenuEditorItemInvoker")]
	public interface IMenuEditorItem : IJavaObject {

		bool IsHeader {
			[Register("isHeader", "()Z", "GetIsHeaderHandler:pdftron.PDF.Dialog.MenuEditor.Model.IMenuEditorItemInvoker, PDFViewCtrlTools")]
			get;
		}

	}
}
