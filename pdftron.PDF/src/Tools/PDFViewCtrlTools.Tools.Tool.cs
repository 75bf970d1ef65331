/*
 * Binds the Java class com/pdftron/pdf/tools/Tool to managed code so that .NET code and the Java
 * runtime can call each other through JNI. Each overridable instance method works in both
 * directions. Outward, the public virtual method packs its arguments into a stack-allocated
 * JniArgumentValue array and calls Java by a "name.(signature)" id through the shared _members
 * table. Inward, a static n_ callback, reached through a lazily built delegate, routes a Java call
 * to the managed method. String arguments become Java local references that are freed in finally
 * blocks, and ToolInvoker forwards abstract getters straight to the Java object.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools
{
	public abstract partial class Tool : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.ITool {
		/// <summary>
		/// Resolves the Java class by its JNI name once per type; each call in Tool looks up its
		/// Java method in this table by the id string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/Tool", typeof (Tool));

		/// <summary>
		/// Creates the JNI callback delegate on first request and caches it in the static field, so
		/// later registrations reuse one delegate; the Register attribute below names this method
		/// as the handler.
		/// </summary>
		static Delegate GetUpdateQuickMenuNoteText_Ljava_lang_String_Handler ()
		{
			if (cb_updateQuickMenuNoteText_Ljava_lang_String_ == null)
				cb_updateQuickMenuNoteText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdateQuickMenuNoteText_Ljava_lang_String_);
			return cb_updateQuickMenuNoteText_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls updateQuickMenuNoteText: it finds the managed peer and converts the
		/// Java string, both with DoNotTransfer because the references stay owned by the JNI
		/// caller, then dispatches virtually so a managed override receives the call.
		/// </summary>
		static void n_UpdateQuickMenuNoteText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_note)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? note = Android.Runtime.JNIEnv.GetString (native_note, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateQuickMenuNoteText (note);
		}

		/// <summary>
		/// Invokes the Java method virtually, so a Java-side override runs; a managed subclass that
		/// overrides this replaces the Java call entirely.
		/// </summary>
		[Register ("updateQuickMenuNoteText", "(Ljava/lang/String;)V", "GetUpdateQuickMenuNoteText_Ljava_lang_String_Handler")]
		public virtual unsafe void UpdateQuickMenuNoteText (string? note)
		{
			// Creates a local reference that the finally block releases even if the Java call
			// throws; without it each call would hold one more local reference until control
			// returns to Java.
			var native_note = Android.Runtime.JNIEnv.NewString (note);
			const string __id = "updateQuickMenuNoteText.(Ljava/lang/String;)V";
			try {
				// One slot per Java parameter; the stack block lives only for this call, which is
				// all the invocation needs.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_note);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_note);
			}
		}

		static Delegate GetUpdateQuickMenuStyleColor_IHandler ()
		{
			if (cb_updateQuickMenuStyleColor_I == null)
				cb_updateQuickMenuStyleColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_UpdateQuickMenuStyleColor_I);
			return cb_updateQuickMenuStyleColor_I;
		}

		/// <summary>
		/// The color arrives as a Java int primitive, so unlike the string callback nothing needs
		/// converting or releasing.
		/// </summary>
		static void n_UpdateQuickMenuStyleColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateQuickMenuStyleColor (color);
		}

		[Register ("updateQuickMenuStyleColor", "(I)V", "GetUpdateQuickMenuStyleColor_IHandler")]
		public virtual unsafe void UpdateQuickMenuStyleColor (int color)
		{
			// No try/finally here because an int argument creates no JNI reference to release.
			const string __id = "updateQuickMenuStyleColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate GetUpdateQuickMenuStyleOpacity_FHandler ()
		{
			if (cb_updateQuickMenuStyleOpacity_F == null)
				cb_updateQuickMenuStyleOpacity_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_UpdateQuickMenuStyleOpacity_F);
			return cb_updateQuickMenuStyleOpacity_F;
		}

		static void n_UpdateQuickMenuStyleOpacity_F (IntPtr jnienv, IntPtr native__this, float opacity)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UpdateQuickMenuStyleOpacity (opacity);
		}

		[Register ("updateQuickMenuStyleOpacity", "(F)V", "GetUpdateQuickMenuStyleOpacity_FHandler")]
		public virtual unsafe void UpdateQuickMenuStyleOpacity (float opacity)
		{
			const string __id = "updateQuickMenuStyleOpacity.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (opacity);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='updateFontMap' and not (@abstract = 'true')]"
		[Register ("updateFontMap", "(Landroid/content/Context;ILjava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void UpdateFontMap (global::Android.Content.Context? context, int annotType, string? pdfFontName, string? fontName)
		{
			// This is a static Java method, so there is no callback handler and managed code
			// cannot override it; both font names become local references released in the finally
			// block.
			var native_pdfFontName = Android.Runtime.JNIEnv.NewString (pdfFontName);
			var native_fontName = Android.Runtime.JNIEnv.NewString (fontName);
			const string __id = "updateFontMap.(Landroid/content/Context;ILjava/lang/String;Ljava/lang/String;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null context is passed as a null Java reference; otherwise the wrapper's JNI
				// handle is passed.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (annotType);
				__args [2] = new JniArgumentValue (native_pdfFontName);
				__args [3] = new JniArgumentValue (native_fontName);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_pdfFontName);
				Android.Runtime.JNIEnv.DeleteLocalRef (native_fontName);
				// Keeps the managed context wrapper reachable until the Java call returns, so its
				// handle stays valid while Java uses it.
				GC.KeepAlive (context);
			}
		}

	}

	/// <summary>
	/// Registered under the same Java class name with DoNotGenerateAcw, so no new Java class is
	/// emitted; it serves as the concrete managed type for wrapping Java Tool instances.
	/// </summary>
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/Tool", DoNotGenerateAcw=true)]
	internal class ToolInvoker : global::pdftron.PDF.Tools.Tool {
		/// <summary>
		/// Separate member table keyed to ToolInvoker, which the JniPeerMembers override below
		/// returns.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/Tool", typeof (ToolInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java handle; transfer decides whether this wrapper takes over the
		/// reference.
		/// </summary>
		public ToolInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getCreateAnnotType' and not (@abstract = 'true')]"
		public override unsafe int CreateAnnotType {
			[Register ("getCreateAnnotType", "()I", "GetGetCreateAnnotTypeHandler")]
			get {
				const string __id = "getCreateAnnotType.()I";
				// Called as an abstract method so the Java object's own implementation answers;
				// null arguments because the getter takes no parameters.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getToolMode' and not (@abstract = 'true')]"
		public override unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase ToolMode {
			[Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")]
			get {
				const string __id = "getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
				// The Java call returns a fresh local reference, and TransferLocalRef hands
				// ownership of it to the wrapper lookup, so no DeleteLocalRef is needed here.
				return Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

	}
}
