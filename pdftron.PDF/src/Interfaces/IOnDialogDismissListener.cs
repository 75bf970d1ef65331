/*
 * Binds a one-method Java listener whose dismiss callback takes no arguments and returns nothing,
 * signature ()V.
 */
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Interfaces {
	[Register ("com/pdftron/pdf/interfaces/OnDialogDismissListener", "", "pdftron.PDF.Interfaces.IOnDialogDismissListenerInvoker")]
	public interface IOnDialogDismissListener : IJavaObject {

		[Register ("onDialogDismiss", "()V", "GetOnDialogDismissHandler:pdftron.PDF.Interfaces.IOnDialogDismissListenerInvoker, PDFViewCtrlTools")]
		void OnDialogDismiss ();

	}
}
