/*
 * Binds a one-method Java listener whose callback carries no data, so an implementation learns
 * only that the event happened.
 */
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls {
	[Register ("com/pdftron/pdf/controls/OnToolbarStateUpdateListener", "", "pdftron.PDF.Controls.IOnToolbarStateUpdateListenerInvoker")]
	public interface IOnToolbarStateUpdateListener : IJavaObject {

		[Register ("onToolbarStateUpdated", "()V", "GetOnToolbarStateUpdatedHandler:pdftron.PDF.Controls.IOnToolbarStateUpdateListenerInvoker, PDFViewCtrlTools")]
		void OnToolbarStateUpdated ();

	}
}
