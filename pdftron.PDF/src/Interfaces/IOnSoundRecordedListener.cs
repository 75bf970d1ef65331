/*
 * Binds a one-method Java listener whose callback receives a PointF, an int and a string, in that
 * order.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Interfaces {
	[Register ("com/pdftron/pdf/interfaces/OnSoundRecordedListener", "", "pdftron.PDF.Interfaces.IOnSoundRecordedListenerInvoker")]
	public interface IOnSoundRecordedListener : IJavaObject {

		[Register ("onSoundRecorded", "(Landroid/graphics/PointF;ILjava/lang/String;)V", "GetOnSoundRecorded_Landroid_graphics_PointF_ILjava_lang_String_Handler:pdftron.PDF.Interfaces.IOnSoundRecordedListenerInvoker, PDFViewCtrlTools")]
		void OnSoundRecorded (Android.Graphics.PointF p0, int p1, string p2);

	}
}
