/*
 * Binds a Java interface exposing two read-only values, an int and a string, as C# properties.
 */
using Android.Runtime;
using System;

namespace pdftron.PDF.Dialog.AnnotList {
	[Register ("com/pdftron/pdf/dialog/annotlist/BaseAnnotationSortOrder", "", "pdftron.PDF.Dialog.AnnotList.IBaseAnnotationSortOrderInvoker")]
	public interface IBaseAnnotationSortOrder : IJavaObject {
		int Value {
			// Register sits on the get accessor, mapping it to the Java getter getValue with
			// signature ()I.
			[Register("getValue", "()I", "GetGetValueHandler:pdftron.PDF.Dialog.AnnotList.IBaseAnnotationSortOrderInvoker, PDFViewCtrlTools")]
			get;
		}

		string Type {
			[Register("getType", "()Ljava/lang/String;", "GetGetTypeHandler:pdftron.PDF.Dialog.AnnotList.IBaseAnnotationSortOrderInvoker, PDFViewCtrlTools")]
			get;
		}

	}
}
