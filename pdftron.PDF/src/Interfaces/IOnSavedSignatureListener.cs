/*
 * Binds a Java listener with three callbacks: one without arguments, one taking a boolean and one
 * taking a string.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Interfaces {
	[Register ("com/pdftron/pdf/interfaces/OnSavedSignatureListener", "", "pdftron.PDF.Interfaces.IOnSavedSignatureListenerInvoker")]
	public interface IOnSavedSignatureListener : IJavaObject {

		[Register ("onCreateSignatureClicked", "()V", "GetOnCreateSignatureClickedHandler:pdftron.PDF.Interfaces.IOnSavedSignatureListenerInvoker, PDFViewCtrlTools")]
		void OnCreateSignatureClicked ();

		[Register ("onEditModeChanged", "(Z)V", "GetOnEditModeChanged_ZHandler:pdftron.PDF.Interfaces.IOnSavedSignatureListenerInvoker, PDFViewCtrlTools")]
		void OnEditModeChanged (bool p0);

		/// <summary>
		/// The string parameter crosses JNI as a java.lang.String and is marshalled to a C# string.
		/// </summary>
		[Register ("onSignatureSelected", "(Ljava/lang/String;)V", "GetOnSignatureSelected_Ljava_lang_String_Handler:pdftron.PDF.Interfaces.IOnSavedSignatureListenerInvoker, PDFViewCtrlTools")]
		void OnSignatureSelected (string p0);

	}
}
