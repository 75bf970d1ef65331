/*
 * Binds two Java listener interfaces to C#: one for signature-creation events, and a nested one,
 * named in Java's Outer$Inner form, for keystore updates. Both are registered so that Java and C#
 * implementations can call each other across the bridge.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Interfaces {
	[Register ("com/pdftron/pdf/interfaces/OnCreateSignatureListener", "", "pdftron.PDF.Interfaces.IOnCreateSignatureListenerInvoker")]
	public interface IOnCreateSignatureListener : IJavaObject {

		[Register ("onAnnotStyleDialogFragmentDismissed", "(Lcom/pdftron/pdf/controls/AnnotStyleDialogFragment;)V", "GetOnAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_Handler:pdftron.PDF.Interfaces.IOnCreateSignatureListenerInvoker, PDFViewCtrlTools")]
		void OnAnnotStyleDialogFragmentDismissed (pdftron.PDF.Controls.AnnotStyleDialogFragment styleDialog);

		/// <summary>
		/// Signature (Ljava/lang/String;Z)V is a Java string followed by a boolean; the boolean has
		/// no descriptive C# name, only p1.
		/// </summary>
		[Register ("onSignatureCreated", "(Ljava/lang/String;Z)V", "GetOnSignatureCreated_Ljava_lang_String_ZHandler:pdftron.PDF.Interfaces.IOnCreateSignatureListenerInvoker, PDFViewCtrlTools")]
		void OnSignatureCreated (string filepath, bool p1);

		/// <summary>
		/// The last parameter is a boxed java.lang.Long, not a primitive long, so it can carry a
		/// Java null.
		/// </summary>
		[Register ("onSignatureFromImage", "(Landroid/graphics/PointF;ILjava/lang/Long;)V", "GetOnSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_Handler:pdftron.PDF.Interfaces.IOnCreateSignatureListenerInvoker, PDFViewCtrlTools")]
		void OnSignatureFromImage (Android.Graphics.PointF targetPoint, int targetPage, Java.Lang.Long widget);

	}

	/// <summary>
	/// The $ in the registered name marks a Java nested interface; C# flattens it into a separate
	/// top-level interface whose name joins both parts.
	/// </summary>
	[Register ("com/pdftron/pdf/interfaces/OnCreateSignatureListener$OnKeystoreUpdatedListener", "", "pdftron.PDF.Interfaces.IOnCreateSignatureListenerOnKeystoreUpdatedListenerInvoker")]
	public interface IOnCreateSignatureListenerOnKeystoreUpdatedListener : IJavaObject {

		[Register ("onKeystoreFileUpdated", "(Landroid/net/Uri;)V", "GetOnKeystoreFileUpdated_Landroid_net_Uri_Handler:pdftron.PDF.Interfaces.IOnCreateSignatureListenerOnKeystoreUpdatedListenerInvoker, PDFViewCtrlTools")]
		void OnKeystoreFileUpdated (Android.Net.Uri p0);

		[Register ("onKeystorePasswordUpdated", "(Ljava/lang/String;)V", "GetOnKeystorePasswordUpdated_Ljava_lang_String_Handler:pdftron.PDF.Interfaces.IOnCreateSignatureListenerOnKeystoreUpdatedListenerInvoker, PDFViewCtrlTools")]
		void OnKeystorePasswordUpdated (string p0);

	}
}
