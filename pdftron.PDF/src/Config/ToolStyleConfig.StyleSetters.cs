/*
 * Lets C# call two methods of the Java class com/pdftron/pdf/config/ToolStyleConfig, and lets Java
 * call back into one of them. Each managed wrapper packs its arguments into a JNI argument array
 * and calls the Java method by its signature through the shared _members table. For
 * setLastSelectedPresetIndex there is also a path back from Java. The handler named in its
 * Register attribute returns a cached delegate to
 * n_SetLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_I. That method turns
 * the raw JNI handles into managed objects and calls the virtual C# method, so a C# override runs
 * when Java calls it.
 */
using System;
using System.Text;

using Android.Runtime;

namespace pdftron.PDF.Config
{
	public partial class ToolStyleConfig : global::Java.Lang.Object
	{
		/// <summary>
		/// Ties member lookups to the Java class name and to this managed type; both wrappers look
		/// up their Java methods through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/config/ToolStyleConfig", typeof (ToolStyleConfig));

		[global::Android.Runtime.RegisterAttribute ("saveAnnotStyle", "(Landroid/content/Context;Lcom/pdftron/pdf/model/AnnotStyle;Ljava/lang/String;)V", "GetSaveAnnotStyle_Landroid_content_Context_Lcom_pdftron_pdf_model_AnnotStyle_Ljava_lang_String_Handler")]
		public virtual unsafe void SaveAnnotStyle (global::Android.Content.Context context, global::pdftron.PDF.Model.AnnotStyle annotStyle, string extraTag)
		{
			// The managed string becomes a JNI local reference, which the finally block releases
			// whether or not the call throws.
			IntPtr native_extraTag = JNIEnv.NewString (extraTag);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// A null context or style goes to Java as a null reference (IntPtr.Zero) instead
				// of throwing here.
				__args [0] = new global::Java.Interop.JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (annotStyle == null ? IntPtr.Zero : annotStyle.Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_extraTag);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("saveAnnotStyle.(Landroid/content/Context;Lcom/pdftron/pdf/model/AnnotStyle;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_extraTag);
				// Keeps the managed peers reachable until the Java call returns, so their handles
				// stay valid while Java uses them.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (annotStyle);
			}
		}

#pragma warning disable 0169
		static Delegate GetSetLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_IHandler ()
		{
			// Builds the wrapper delegate on the first lookup and hands back the same instance on
			// later ones.
			if (cb_setLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_I == null)
				cb_setLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr, int>) n_SetLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_I);
			return cb_setLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_I;
		}

		static void n_SetLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int toolbarItemType, IntPtr native_toolbarStyleId, int index)
		{
			// DoNotTransfer means the caller keeps ownership of these handles, so the managed side
			// frees none of them.
			global::pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string toolbarStyleId = JNIEnv.GetString (native_toolbarStyleId, JniHandleOwnership.DoNotTransfer);
			__this.SetLastSelectedPresetIndex (context, toolbarItemType, toolbarStyleId, index);
		}
#pragma warning restore 0169

		[global::Android.Runtime.RegisterAttribute ("setLastSelectedPresetIndex", "(Landroid/content/Context;ILjava/lang/String;I)V", "GetSetLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_IHandler")]
		public virtual unsafe void SetLastSelectedPresetIndex (global::Android.Content.Context context, int toolbarItemType, string toolbarStyleId, int index)
		{
			IntPtr native_toolbarStyleId = JNIEnv.NewString (toolbarStyleId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
				// Both ints pass to Java unchanged as JNI int values.
				__args [1] = new global::Java.Interop.JniArgumentValue (toolbarItemType);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_toolbarStyleId);
				__args [3] = new global::Java.Interop.JniArgumentValue (index);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setLastSelectedPresetIndex.(Landroid/content/Context;ILjava/lang/String;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_toolbarStyleId);
				global::System.GC.KeepAlive (context);
			}
		}
		
	}
}
