/*
 * Binds a Java listener with six callbacks; four take no arguments, while the draw and eraser
 * callbacks also receive an Android View.
 */
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls {
	[Register ("com/pdftron/pdf/controls/OnToolSelectedListener", "", "pdftron.PDF.Controls.IOnToolSelectedListenerInvoker")]
	public interface IOnToolSelectedListener : IJavaObject {

		[Register ("onClearSelected", "()V", "GetOnClearSelectedHandler:pdftron.PDF.Controls.IOnToolSelectedListenerInvoker, PDFViewCtrlTools")]
		void OnClearSelected ();

		[Register ("onCloseSelected", "()V", "GetOnCloseSelectedHandler:pdftron.PDF.Controls.IOnToolSelectedListenerInvoker, PDFViewCtrlTools")]
		void OnCloseSelected ();

		/// <summary>
		/// Signature (IZLandroid/view/View;)V reads as int, boolean, then a View object reference,
		/// matching the C# parameter order p0, p1, p2.
		/// </summary>
		[Register ("onDrawSelected", "(IZLandroid/view/View;)V", "GetOnDrawSelected_IZLandroid_view_View_Handler:pdftron.PDF.Controls.IOnToolSelectedListenerInvoker, PDFViewCtrlTools")]
		void OnDrawSelected (int p0, bool p1, Android.Views.View p2);

		/// <summary>
		/// Same as the draw callback minus the leading int: (ZLandroid/view/View;)V is a boolean
		/// followed by a View.
		/// </summary>
		[Register ("onEraserSelected", "(ZLandroid/view/View;)V", "GetOnEraserSelected_ZLandroid_view_View_Handler:pdftron.PDF.Controls.IOnToolSelectedListenerInvoker, PDFViewCtrlTools")]
		void OnEraserSelected (bool p0, Android.Views.View p1);

		[Register ("onRedoSelected", "()V", "GetOnRedoSelectedHandler:pdftron.PDF.Controls.IOnToolSelectedListenerInvoker, PDFViewCtrlTools")]
		void OnRedoSelected ();

		[Register ("onUndoSelected", "()V", "GetOnUndoSelectedHandler:pdftron.PDF.Controls.IOnToolSelectedListenerInvoker, PDFViewCtrlTools")]
		void OnUndoSelected ();

	}
}
