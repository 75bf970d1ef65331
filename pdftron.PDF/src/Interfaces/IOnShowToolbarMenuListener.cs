/*
 * Binds a one-method Java listener whose callback receives a single boolean, signature (Z)V.
 */
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Interfaces {
	[Register ("com/pdftron/pdf/interfaces/OnShowToolbarMenuListener", "", "pdftron.PDF.Interfaces.IOnShowToolbarMenuListenerInvoker")]
	public interface IOnShowToolbarMenuListener : IJavaObject {

		[Register ("onShowToolbarMenu", "(Z)V", "GetOnShowToolbarMenu_ZHandler:pdftron.PDF.Interfaces.IOnShowToolbarMenuListenerInvoker, PDFViewCtrlTools")]
		void OnShowToolbarMenu (bool p0);

	}
}
