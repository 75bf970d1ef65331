/*
 * Binds a generic Java builder interface; its type parameters E and T are kept only as
 * JavaTypeParameters metadata.
 */
using System;
using Android.Runtime;

namespace pdftron.PDF.Interfaces.Builder {
	[Register ("com/pdftron/pdf/interfaces/builder/Builder", "", "pdftron.PDF.Interfaces.Builder.IBuilderInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"E"})]
	public interface IBuilder : IJavaObject {

		[Register ("build", "(Landroid/content/Context;Ljava/lang/Class;)Ljava/lang/Object;", "GetBuild_Landroid_content_Context_Ljava_lang_Class_Handler:pdftron.PDF.Interfaces.Builder.IBuilderInvoker, PDFViewCtrlTools")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends E"})]
		Java.Lang.Object Build (Android.Content.Context p0, Java.Lang.Class p1);

	}
}
