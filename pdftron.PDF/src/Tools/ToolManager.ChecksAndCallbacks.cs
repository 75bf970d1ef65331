/*
 * Binds the Java ToolManager's checks and callbacks to C# in both directions. A managed call such
 * as HideBuiltInPageNumber packs its arguments into JNI values and invokes the Java method through
 * _members, using a "name.(parameters)return" key. A Java call to a method listed in a Register
 * attribute goes the other way. The runtime asks the connector named in that attribute (a
 * Get…Handler) for a delegate. The delegate wraps an n_ method, which finds the managed peer and
 * calls the virtual C# method, so a C# override runs when Java calls. Each handler caches its
 * delegate in a static cb_ field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {

	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {

#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on HideBuiltInPageNumber names this connector, and the runtime
		/// calls it when it needs the native callback for hideBuiltInPageNumber. It builds the
		/// delegate once and returns the cached one after that.
		/// </summary>
		static global::System.Delegate GetHideBuiltInPageNumberHandler ()
		{
			// The null check makes creation lazy. Keeping the delegate in a static field also
			// keeps it reachable for as long as Java may call through it.
			if (cb_hideBuiltInPageNumber == null)
				cb_hideBuiltInPageNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HideBuiltInPageNumber);
			return cb_hideBuiltInPageNumber;
		}

		/// <summary>
		/// Java calls into C# here with raw JNI pointers. GetObject finds or creates the managed
		/// ToolManager for native__this. DoNotTransfer leaves that reference owned by the JNI
		/// caller, so it is not released here.
		/// </summary>
		static void n_HideBuiltInPageNumber (IntPtr jnienv, IntPtr native__this)
		{
			// The call to HideBuiltInPageNumber is virtual, so a C# subclass override runs rather
			// than this class's body.
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).HideBuiltInPageNumber ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='hideBuiltInPageNumber' and count(parameter)=0]"
		[Register ("hideBuiltInPageNumber", "()V", "GetHideBuiltInPageNumberHandler")]
		public virtual unsafe void HideBuiltInPageNumber ()
		{
			// In the key, the part after the dot is the JNI descriptor. Here "()V" means no
			// parameters and a void return.
			const string __id = "hideBuiltInPageNumber.()V";
			// A null argument pointer matches the empty parameter list. _members looks the Java
			// method up by the key.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='getDefaultToolModeBase' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolModeBase']]"
		[Register ("getDefaultToolModeBase", "(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;)Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "")]
		public static unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase GetDefaultToolModeBase (global::pdftron.PDF.Tools.ToolManager.IToolModeBase toolModeBase)
		{
			// The try ensures the finally block runs even when the Java call throws.
			try {
				 // One stack slot holds the single argument, so nothing is allocated on the heap.
				 // The slot is valid only during this call.
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null toolModeBase becomes a Java null. Otherwise the interface is cast to
				// Java.Lang.Object to reach its Handle. An implementation that does not derive
				// from Java.Lang.Object makes this cast throw InvalidCastException.
				__args [0] = new JniArgumentValue ((toolModeBase == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolModeBase).Handle);
				// This is a static invocation, so no instance is passed. In the descriptor, the $
				// marks the nested type ToolManager.ToolModeBase, used both as the parameter and
				// as the return type.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getDefaultToolModeBase.(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;)Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", __args);
				// TransferLocalRef hands the local reference returned by Java to the wrapper,
				// which becomes responsible for releasing it. A null handle yields a null result.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the argument's wrapper reachable until the Java call has returned, so its
				// handle stays valid while Java uses it.
				GC.KeepAlive (toolModeBase);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for initTTS. Like the others, it creates its delegate on first request and
		/// reuses it afterwards.
		/// </summary>
		static global::System.Delegate GetInitTTSHandler ()
		{
			if (cb_initTTS == null)
				cb_initTTS = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_InitTTS);
			return cb_initTTS;
		}

		/// <summary>
		/// Entry point for Java calls to initTTS. It resolves the peer without taking ownership and
		/// then dispatches virtually.
		/// </summary>
		static void n_InitTTS (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).InitTTS ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='initTTS' and count(parameter)=0]"
		[Register ("initTTS", "()V", "GetInitTTSHandler")]
		public virtual unsafe void InitTTS ()
		{
			// "()V": no arguments and a void result.
			const string __id = "initTTS.()V";
			// No arguments are passed, so the argument pointer is null.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type _JniMarshal_PPI_Z matches the parameter list of
		/// n_IsAnnotEditingDisabled_I: two pointers, an int, and a bool result.
		/// </summary>
		static global::System.Delegate GetIsAnnotEditingDisabled_IHandler ()
		{
			if (cb_isAnnotEditingDisabled_I == null)
				cb_isAnnotEditingDisabled_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsAnnotEditingDisabled_I);
			return cb_isAnnotEditingDisabled_I;
		}

		/// <summary>
		/// The int annotType arrives as a plain value and needs no conversion. The bool result from
		/// the managed method goes straight back to Java.
		/// </summary>
		static bool n_IsAnnotEditingDisabled_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsAnnotEditingDisabled (annotType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isAnnotEditingDisabled' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isAnnotEditingDisabled", "(I)Z", "GetIsAnnotEditingDisabled_IHandler")]
		public virtual unsafe bool IsAnnotEditingDisabled (int annotType)
		{
			 // One slot for the single int argument.
			 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// An int is stored by value, so no wrapper exists that would need GC.KeepAlive. That
			// is why this method has no try/finally.
			__args [0] = new JniArgumentValue (annotType);
			// "(I)Z" means one int parameter and a boolean result, which is returned directly.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isAnnotEditingDisabled.(I)Z", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isToolModeDisabled. The long field and method names spell out the Java
		/// parameter type, which keeps them apart from any other overload.
		/// </summary>
		static global::System.Delegate GetIsToolModeDisabled_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
		{
			if (cb_isToolModeDisabled_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
				cb_isToolModeDisabled_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsToolModeDisabled_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
			return cb_isToolModeDisabled_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		}

		/// <summary>
		/// Two lookups happen here. One finds the managed ToolManager through jnienv. The other
		/// wraps the ToolMode argument, and a null handle gives a null toolMode. Both use
		/// DoNotTransfer because Java still owns the references.
		/// </summary>
		static bool n_IsToolModeDisabled_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_toolMode)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.ToolMode toolMode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_toolMode, JniHandleOwnership.DoNotTransfer);
			return __this.IsToolModeDisabled (toolMode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isToolModeDisabled' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolMode']]"
		[Register ("isToolModeDisabled", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)Z", "GetIsToolModeDisabled_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler")]
		public virtual unsafe bool IsToolModeDisabled (global::pdftron.PDF.Tools.ToolManager.ToolMode toolMode)
		{
			// try/finally so that toolMode stays reachable whether or not the call throws.
			try {
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null toolMode becomes a Java null. Otherwise the wrapper's existing handle is
				// passed without being copied.
				__args [0] = new JniArgumentValue ((toolMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolMode).Handle);
				// The boolean returned by Java is passed straight back to the caller.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isToolModeDisabled.(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)Z", this, __args);
			} finally {
				// Keeps toolMode alive past the JNI call, so its handle cannot be released while
				// Java is using it.
				GC.KeepAlive (toolMode);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isfreeTextInlineToggleEnabled. The name keeps the lowercase f so that it
		/// lines up with the Java method name in the Register attribute.
		/// </summary>
		static global::System.Delegate GetIsfreeTextInlineToggleEnabledHandler ()
		{
			if (cb_isfreeTextInlineToggleEnabled == null)
				cb_isfreeTextInlineToggleEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsfreeTextInlineToggleEnabled);
			return cb_isfreeTextInlineToggleEnabled;
		}

		/// <summary>
		/// No arguments to convert: it resolves the peer and returns its bool to Java.
		/// </summary>
		static bool n_IsfreeTextInlineToggleEnabled (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsfreeTextInlineToggleEnabled ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='isfreeTextInlineToggleEnabled' and count(parameter)=0]"
		[Register ("isfreeTextInlineToggleEnabled", "()Z", "GetIsfreeTextInlineToggleEnabledHandler")]
		public virtual unsafe bool IsfreeTextInlineToggleEnabled ()
		{
			// "()Z": no arguments and a boolean result.
			const string __id = "isfreeTextInlineToggleEnabled.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onActionCompleted. _JniMarshal_PPL_V takes one object reference and
		/// returns void.
		/// </summary>
		static global::System.Delegate GetOnActionCompleted_Lcom_pdftron_pdf_Action_Handler ()
		{
			if (cb_onActionCompleted_Lcom_pdftron_pdf_Action_ == null)
				cb_onActionCompleted_Lcom_pdftron_pdf_Action_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnActionCompleted_Lcom_pdftron_pdf_Action_);
			return cb_onActionCompleted_Lcom_pdftron_pdf_Action_;
		}

		/// <summary>
		/// Wraps the Java Action argument without taking ownership of it, then dispatches to the
		/// virtual OnActionCompleted.
		/// </summary>
		static void n_OnActionCompleted_Lcom_pdftron_pdf_Action_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed type sits in the pdftronprivate namespace. The Java class matched is the
			// one in the com/pdftron/pdf descriptor, not one derived from that namespace.
			global::pdftronprivate.PDF.Action action = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Action> (native_action, JniHandleOwnership.DoNotTransfer);
			__this.OnActionCompleted (action);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onActionCompleted' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.Action']]"
		[Register ("onActionCompleted", "(Lcom/pdftron/pdf/Action;)V", "GetOnActionCompleted_Lcom_pdftron_pdf_Action_Handler")]
		public virtual unsafe void OnActionCompleted (global::pdftronprivate.PDF.Action action)
		{
			try {
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null action is passed to Java as null.
				__args [0] = new JniArgumentValue ((action == null) ? IntPtr.Zero : ((global::Java.Lang.Object) action).Handle);
				// "(Lcom/pdftron/pdf/Action;)V": one object of that Java class, with a void
				// result.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onActionCompleted.(Lcom/pdftron/pdf/Action;)V", this, __args);
			} finally {
				// Keeps action reachable until the Java call returns.
				GC.KeepAlive (action);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onAnnotPainterUpdated. The delegate type _JniMarshal_PPIJL_V matches the
		/// n_ method's int, long and object-reference parameters after the two pointers.
		/// </summary>
		static global::System.Delegate GetOnAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_Handler ()
		{
			if (cb_onAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_ == null)
				cb_onAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIJL_V) n_OnAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_);
			return cb_onAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_;
		}

		/// <summary>
		/// page and which arrive as plain values. Only painter, an object reference, is wrapped
		/// through GetObject.
		/// </summary>
		static void n_OnAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_ (IntPtr jnienv, IntPtr native__this, int page, long which, IntPtr native_painter)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.CurvePainter painter = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.CurvePainter> (native_painter, JniHandleOwnership.DoNotTransfer);
			__this.OnAnnotPainterUpdated (page, which, painter);
		}
#pragma warning restore 0169

		[Register ("onAnnotPainterUpdated", "(IJLcom/pdftron/pdf/CurvePainter;)V", "GetOnAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_Handler")]
		public virtual unsafe void OnAnnotPainterUpdated (int page, long which, global::pdftronprivate.PDF.CurvePainter painter)
		{
			try {
				 // Three slots, filled in descriptor order.
				 JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Slots 0 and 1 follow "IJ" in the descriptor. For example, page 3 goes in as a
				// JNI int and which 7 as a JNI long. Swapping the slots would pass the values in
				// the wrong JNI types.
				__args [0] = new JniArgumentValue (page);
				__args [1] = new JniArgumentValue (which);
				// Slot 2 is the CurvePainter handle, or a Java null when painter is null.
				__args [2] = new JniArgumentValue ((painter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) painter).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onAnnotPainterUpdated.(IJLcom/pdftron/pdf/CurvePainter;)V", this, __args);
			} finally {
				// Only painter is kept alive, because the two primitive slots hold copies of their
				// values.
				GC.KeepAlive (painter);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onAttachFileSelected, which takes one android.graphics.PointF.
		/// </summary>
		static global::System.Delegate GetOnAttachFileSelected_Landroid_graphics_PointF_Handler ()
		{
			if (cb_onAttachFileSelected_Landroid_graphics_PointF_ == null)
				cb_onAttachFileSelected_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAttachFileSelected_Landroid_graphics_PointF_);
			return cb_onAttachFileSelected_Landroid_graphics_PointF_;
		}

		/// <summary>
		/// Wraps the Java PointF without taking ownership and forwards it to the virtual
		/// OnAttachFileSelected.
		/// </summary>
		static void n_OnAttachFileSelected_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_targetPoint)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.PointF targetPoint = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_targetPoint, JniHandleOwnership.DoNotTransfer);
			__this.OnAttachFileSelected (targetPoint);
		}
#pragma warning restore 0169

		[Register ("onAttachFileSelected", "(Landroid/graphics/PointF;)V", "GetOnAttachFileSelected_Landroid_graphics_PointF_Handler")]
		public virtual unsafe void OnAttachFileSelected (global::Android.Graphics.PointF targetPoint)
		{
			try {
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The PointF goes to Java as an object reference, so Java reads the same object
				// and not a copy made here. A null targetPoint becomes a Java null.
				__args [0] = new JniArgumentValue ((targetPoint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) targetPoint).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onAttachFileSelected.(Landroid/graphics/PointF;)V", this, __args);
			} finally {
				// Keeps targetPoint reachable until the Java call completes.
				GC.KeepAlive (targetPoint);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onChangePointerIcon, which takes an android.view.PointerIcon.
		/// </summary>
		static global::System.Delegate GetOnChangePointerIcon_Landroid_view_PointerIcon_Handler ()
		{
			if (cb_onChangePointerIcon_Landroid_view_PointerIcon_ == null)
				cb_onChangePointerIcon_Landroid_view_PointerIcon_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangePointerIcon_Landroid_view_PointerIcon_);
			return cb_onChangePointerIcon_Landroid_view_PointerIcon_;
		}

		/// <summary>
		/// Resolves the peer and the PointerIcon wrapper, both without taking ownership, then
		/// dispatches virtually.
		/// </summary>
		static void n_OnChangePointerIcon_Landroid_view_PointerIcon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pointerIcon)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.PointerIcon pointerIcon = global::Java.Lang.Object.GetObject<global::Android.Views.PointerIcon> (native_pointerIcon, JniHandleOwnership.DoNotTransfer);
			__this.OnChangePointerIcon (pointerIcon);
		}
#pragma warning restore 0169

		[Register ("onChangePointerIcon", "(Landroid/view/PointerIcon;)V", "GetOnChangePointerIcon_Landroid_view_PointerIcon_Handler")]
		public virtual unsafe void OnChangePointerIcon (global::Android.Views.PointerIcon pointerIcon)
		{
			try {
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null pointerIcon becomes a Java null.
				__args [0] = new JniArgumentValue ((pointerIcon == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pointerIcon).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangePointerIcon.(Landroid/view/PointerIcon;)V", this, __args);
			} finally {
				// Keeps pointerIcon alive for the duration of the call.
				GC.KeepAlive (pointerIcon);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onClose, a call with no arguments.
		/// </summary>
		static global::System.Delegate GetOnCloseHandler ()
		{
			if (cb_onClose == null)
				cb_onClose = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnClose);
			return cb_onClose;
		}

		/// <summary>
		/// Forwards Java's onClose to the virtual managed OnClose on the resolved peer.
		/// </summary>
		static void n_OnClose (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnClose ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onClose' and count(parameter)=0]"
		[Register ("onClose", "()V", "GetOnCloseHandler")]
		public virtual unsafe void OnClose ()
		{
			// "()V": no arguments and a void result.
			const string __id = "onClose.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onConfigurationChanged, which takes an android.content.res.Configuration.
		/// </summary>
		static global::System.Delegate GetOnConfigurationChanged_Landroid_content_res_Configuration_Handler ()
		{
			if (cb_onConfigurationChanged_Landroid_content_res_Configuration_ == null)
				cb_onConfigurationChanged_Landroid_content_res_Configuration_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnConfigurationChanged_Landroid_content_res_Configuration_);
			return cb_onConfigurationChanged_Landroid_content_res_Configuration_;
		}

		/// <summary>
		/// Wraps the Java Configuration and passes it to the virtual OnConfigurationChanged.
		/// </summary>
		static void n_OnConfigurationChanged_Landroid_content_res_Configuration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_newConfig)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Res.Configuration newConfig = global::Java.Lang.Object.GetObject<global::Android.Content.Res.Configuration> (native_newConfig, JniHandleOwnership.DoNotTransfer);
			__this.OnConfigurationChanged (newConfig);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onConfigurationChanged' and count(parameter)=1 and parameter[1][@type='android.content.res.Configuration']]"
		[Register ("onConfigurationChanged", "(Landroid/content/res/Configuration;)V", "GetOnConfigurationChanged_Landroid_content_res_Configuration_Handler")]
		public virtual unsafe void OnConfigurationChanged (global::Android.Content.Res.Configuration newConfig)
		{
			try {
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null newConfig becomes a Java null.
				__args [0] = new JniArgumentValue ((newConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) newConfig).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onConfigurationChanged.(Landroid/content/res/Configuration;)V", this, __args);
			} finally {
				// Keeps newConfig reachable until Java returns.
				GC.KeepAlive (newConfig);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onControlReady, a call with no arguments.
		/// </summary>
		static global::System.Delegate GetOnControlReadyHandler ()
		{
			if (cb_onControlReady == null)
				cb_onControlReady = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnControlReady);
			return cb_onControlReady;
		}

		/// <summary>
		/// Forwards Java's onControlReady to the managed override, if there is one.
		/// </summary>
		static void n_OnControlReady (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnControlReady ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onControlReady' and count(parameter)=0]"
		[Register ("onControlReady", "()V", "GetOnControlReadyHandler")]
		public virtual unsafe void OnControlReady ()
		{
			// "()V": no arguments and a void result.
			const string __id = "onControlReady.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onCustomEvent, whose parameter is any java.lang.Object.
		/// </summary>
		static global::System.Delegate GetOnCustomEvent_Ljava_lang_Object_Handler ()
		{
			if (cb_onCustomEvent_Ljava_lang_Object_ == null)
				cb_onCustomEvent_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnCustomEvent_Ljava_lang_Object_);
			return cb_onCustomEvent_Ljava_lang_Object_;
		}

		/// <summary>
		/// The argument is wrapped as a plain Java.Lang.Object. Any narrower type is up to the
		/// override that receives it.
		/// </summary>
		static void n_OnCustomEvent_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
			__this.OnCustomEvent (obj);
		}
#pragma warning restore 0169

		[Register ("onCustomEvent", "(Ljava/lang/Object;)V", "GetOnCustomEvent_Ljava_lang_Object_Handler")]
		public virtual unsafe void OnCustomEvent (global::Java.Lang.Object obj)
		{
			try {
				 // One slot for the object argument.
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null obj is sent to Java as null.
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : obj.Handle);
				// "(Ljava/lang/Object;)V" accepts any Java object. Because obj is already a
				// Java.Lang.Object, no cast is needed before reading its Handle.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onCustomEvent.(Ljava/lang/Object;)V", this, __args);
			} finally {
				// Keeps obj alive until the Java call returns.
				GC.KeepAlive (obj);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onDestroy, a call with no arguments.
		/// </summary>
		static global::System.Delegate GetOnDestroyHandler ()
		{
			if (cb_onDestroy == null)
				cb_onDestroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDestroy);
			return cb_onDestroy;
		}

		/// <summary>
		/// Forwards Java's onDestroy to the virtual managed OnDestroy.
		/// </summary>
		static void n_OnDestroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnDestroy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onDestroy' and count(parameter)=0]"
		[Register ("onDestroy", "()V", "GetOnDestroyHandler")]
		public virtual unsafe void OnDestroy ()
		{
			// "()V": no arguments and a void result.
			const string __id = "onDestroy.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onDocumentDownloadEvent. _JniMarshal_PPLIIIL_V takes one object reference,
		/// three ints, and a second object reference that carries the string.
		/// </summary>
		static global::System.Delegate GetOnDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_Handler ()
		{
			if (cb_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_ == null)
				cb_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIIL_V) n_OnDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_);
			return cb_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_;
		}

		/// <summary>
		/// mode is wrapped as a managed DownloadState. JNIEnv.GetString copies the Java string into
		/// a .NET string. The three ints pass through unchanged.
		/// </summary>
		static void n_OnDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mode, int page_num, int page_downloaded, int page_count, IntPtr native_message)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFViewCtrl.DownloadState mode = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.DownloadState> (native_mode, JniHandleOwnership.DoNotTransfer);
			string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.OnDocumentDownloadEvent (mode, page_num, page_downloaded, page_count, message);
		}
#pragma warning restore 0169

		[Register ("onDocumentDownloadEvent", "(Lcom/pdftron/pdf/PDFViewCtrl$DownloadState;IIILjava/lang/String;)V", "GetOnDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_Handler")]
		public virtual unsafe void OnDocumentDownloadEvent (global::pdftronprivate.PDF.PDFViewCtrl.DownloadState mode, int page_num, int page_downloaded, int page_count, string message)
		{
			// The Java string is created before the try. If creation throws, there is no local
			// reference for the finally block to delete.
			var native_message = JNIEnv.NewString (message);
			try {
				 // Five slots in descriptor order: object, int, int, int, String.
				 JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((mode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mode).Handle);
				// Slots 1 to 3 follow the "III" in the descriptor. For example, page_num 2,
				// page_downloaded 5 and page_count 10 must stay in that order, because Java tells
				// them apart only by position.
				__args [1] = new JniArgumentValue (page_num);
				__args [2] = new JniArgumentValue (page_downloaded);
				__args [3] = new JniArgumentValue (page_count);
				// The Java string created above goes in the last slot.
				__args [4] = new JniArgumentValue (native_message);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onDocumentDownloadEvent.(Lcom/pdftron/pdf/PDFViewCtrl$DownloadState;IIILjava/lang/String;)V", this, __args);
			} finally {
				// This method created the local reference to the string and owns it, so it deletes
				// it here. Each call would otherwise leave one more local reference alive.
				JNIEnv.DeleteLocalRef (native_message);
				// mode's handle belongs to its wrapper and is not deleted. The wrapper is only
				// kept alive until the call returns.
				GC.KeepAlive (mode);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onDoubleTap. _JniMarshal_PPL_Z takes a MotionEvent reference and returns a
		/// bool.
		/// </summary>
		static global::System.Delegate GetOnDoubleTap_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onDoubleTap_Landroid_view_MotionEvent_ == null)
				cb_onDoubleTap_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnDoubleTap_Landroid_view_MotionEvent_);
			return cb_onDoubleTap_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Wraps the MotionEvent without taking ownership. The bool from the managed OnDoubleTap is
		/// returned to Java.
		/// </summary>
		static bool n_OnDoubleTap_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return __this.OnDoubleTap (e);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onDoubleTap' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onDoubleTap", "(Landroid/view/MotionEvent;)Z", "GetOnDoubleTap_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnDoubleTap (global::Android.Views.MotionEvent e)
		{
			try {
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null e becomes a Java null.
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// "(Landroid/view/MotionEvent;)Z": Java's boolean result is returned unchanged.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("onDoubleTap.(Landroid/view/MotionEvent;)Z", this, __args);
			} finally {
				// Keeps e reachable until Java returns.
				GC.KeepAlive (e);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onDoubleTapEnd. It has the same argument as onDoubleTap but returns void,
		/// hence _JniMarshal_PPL_V.
		/// </summary>
		static global::System.Delegate GetOnDoubleTapEnd_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onDoubleTapEnd_Landroid_view_MotionEvent_ == null)
				cb_onDoubleTapEnd_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDoubleTapEnd_Landroid_view_MotionEvent_);
			return cb_onDoubleTapEnd_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Forwards the wrapped MotionEvent to the virtual OnDoubleTapEnd.
		/// </summary>
		static void n_OnDoubleTapEnd_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.OnDoubleTapEnd (e);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onDoubleTapEnd' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onDoubleTapEnd", "(Landroid/view/MotionEvent;)V", "GetOnDoubleTapEnd_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe void OnDoubleTapEnd (global::Android.Views.MotionEvent e)
		{
			try {
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// A void call, so nothing comes back from Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onDoubleTapEnd.(Landroid/view/MotionEvent;)V", this, __args);
			} finally {
				// Keeps e alive for the duration of the call.
				GC.KeepAlive (e);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onDoubleTapEvent, which returns a bool like onDoubleTap.
		/// </summary>
		static global::System.Delegate GetOnDoubleTapEvent_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onDoubleTapEvent_Landroid_view_MotionEvent_ == null)
				cb_onDoubleTapEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnDoubleTapEvent_Landroid_view_MotionEvent_);
			return cb_onDoubleTapEvent_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Wraps the event and returns the managed OnDoubleTapEvent result to Java.
		/// </summary>
		static bool n_OnDoubleTapEvent_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::pdftron.PDF.Tools.ToolManager __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return __this.OnDoubleTapEvent (e);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onDoubleTapEvent' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onDoubleTapEvent", "(Landroid/view/MotionEvent;)Z", "GetOnDoubleTapEvent_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnDoubleTapEvent (global::Android.Views.MotionEvent e)
		{
			try {
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// Java's boolean result is passed back to the caller.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("onDoubleTapEvent.(Landroid/view/MotionEvent;)Z", this, __args);
			} finally {
				// Keeps e reachable until the call has finished.
				GC.KeepAlive (e);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onDoubleTapZoomAnimationBegin, a call with no arguments.
		/// </summary>
		static global::System.Delegate GetOnDoubleTapZoomAnimationBeginHandler ()
		{
			if (cb_onDoubleTapZoomAnimationBegin == null)
				cb_onDoubleTapZoomAnimationBegin = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDoubleTapZoomAnimationBegin);
			return cb_onDoubleTapZoomAnimationBegin;
		}

		/// <summary>
		/// Forwards Java's call to the virtual managed OnDoubleTapZoomAnimationBegin on the
		/// resolved peer.
		/// </summary>
		static void n_OnDoubleTapZoomAnimationBegin (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnDoubleTapZoomAnimationBegin ();
		}
#pragma warning restore 0169

		[Register ("onDoubleTapZoomAnimationBegin", "()V", "GetOnDoubleTapZoomAnimationBeginHandler")]
		public virtual unsafe void OnDoubleTapZoomAnimationBegin ()
		{
			// "()V": no arguments and a void result.
			const string __id = "onDoubleTapZoomAnimationBegin.()V";
			// No arguments, so the argument pointer is null.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

	}
}
