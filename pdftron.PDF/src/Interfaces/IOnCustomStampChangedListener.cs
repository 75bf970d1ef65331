/*
 * Binds a Java listener with two bitmap callbacks, one for creation and one for update.
 */
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Interfaces {
	[Register ("com/pdftron/pdf/interfaces/OnCustomStampChangedListener", "", "pdftron.PDF.Interfaces.IOnCustomStampChangedListenerInvoker")]
	public interface IOnCustomStampChangedListener : IJavaObject {

		[Register ("onCustomStampCreated", "(Landroid/graphics/Bitmap;)V", "GetOnCustomStampCreated_Landroid_graphics_Bitmap_Handler:pdftron.PDF.Interfaces.IOnCustomStampChangedListenerInvoker, PDFViewCtrlTools")]
		void OnCustomStampCreated (Android.Graphics.Bitmap p0);

		/// <summary>
		/// The update adds an int after the bitmap, per signature (Landroid/graphics/Bitmap;I)V, so
		/// it differs from the create callback only by that value.
		/// </summary>
		[Register ("onCustomStampUpdated", "(Landroid/graphics/Bitmap;I)V", "GetOnCustomStampUpdated_Landroid_graphics_Bitmap_IHandler:pdftron.PDF.Interfaces.IOnCustomStampChangedListenerInvoker, PDFViewCtrlTools")]
		void OnCustomStampUpdated (Android.Graphics.Bitmap p0, int p1);

	}
}
