/*
 * Exposes the Java methods of the Android tool class to C# and routes calls from Java back into C#
 * overrides. Each outbound wrapper packs its arguments into a stack-allocated JniArgumentValue
 * array, turns every object argument into its JNI handle (IntPtr.Zero for null), and dispatches
 * through the shared _members table using a name-plus-signature key. For each virtual method, the
 * Register attribute names a static getter that builds and caches a delegate to an n_ method. Java
 * invokes that n_ method when a C# subclass overrides the method, and it rebuilds managed wrappers
 * from the raw handles before calling the virtual method. GetToolPreferences and the non-virtual
 * annotation check have no such return path.
 */
using System;
using Android.Runtime;
using Java.Interop;
using pdftronprivate.PDF;

namespace pdftron.PDF.Tools
{
	public abstract partial class Tool : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.ITool {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='getToolPreferences' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getToolPreferences", "(Landroid/content/Context;)Landroid/content/SharedPreferences;", "")]
		public static unsafe global::Android.Content.ISharedPreferences GetToolPreferences (global::Android.Content.Context context)
		{
			try {
				// The single argument slot lives on the stack only for this call, so nothing is
				// left on the managed heap.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context becomes IntPtr.Zero, which Java receives as null; otherwise the
				// existing peer handle is passed without creating a new reference.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The key must match the Java name and JNI signature exactly, since _members
				// resolves and caches the static method ID by this string.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getToolPreferences.(Landroid/content/Context;)Landroid/content/SharedPreferences;", __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which then
				// owns and releases it; a zero handle yields null instead of a wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.Content.ISharedPreferences> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed context reachable until the JNI call has returned, so its peer
				// cannot be collected or finalized while Java still reads the handle.
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='handleFlattenAnnot' and count(parameter)=0]"
		[Register ("handleFlattenAnnot", "()V", "GetHandleFlattenAnnotHandler")]
		protected virtual unsafe void HandleFlattenAnnot ()
		{
			// The same string keys the cached method ID inside _members, so a change here must
			// match the Java declaration.
			const string __id = "handleFlattenAnnot.()V";
			try {
				// A virtual call with no argument array, because the Java method takes no
				// parameters. When a C# subclass overrides this method, the Java side calls back
				// through n_HandleFlattenAnnot.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Named by the third Register argument, so the runtime can fetch the callback when a
		/// managed subclass overrides HandleFlattenAnnot.
		/// </summary>
		static Delegate GetHandleFlattenAnnotHandler ()
		{
			// The delegate is created on the first request and stored in the static field; later
			// requests return the same instance, which stays reachable while Java holds its
			// function pointer.
			if (cb_handleFlattenAnnot == null)
				cb_handleFlattenAnnot = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HandleFlattenAnnot);
			return cb_handleFlattenAnnot;
		}

		/// <summary>
		/// Entry point that Java calls with its environment pointer and the receiver's handle.
		/// </summary>
		static void n_HandleFlattenAnnot (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the JNI reference owned by the calling Java frame. The
			// null-forgiving operator assumes Java always passes a live receiver.
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calling the virtual method runs the most-derived C# override. An override that calls
			// the base version goes back out through the wrapper above to the Java implementation.
			__this.HandleFlattenAnnot ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='hasMenuEntry' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("hasMenuEntry", "(I)Z", "GetHasMenuEntry_IHandler")]
		public virtual unsafe bool HasMenuEntry (int menuId)
		{
			// Key for the Java boolean method that takes one int.
			const string __id = "hasMenuEntry.(I)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is stored by value in the slot, so there is no reference to manage and
				// no KeepAlive in the finally block.
				__args [0] = new JniArgumentValue (menuId);
				// The JNI boolean comes back already converted to a C# bool and is returned
				// unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate for the (IntPtr, IntPtr, int) to bool callback shape.
		/// </summary>
		static Delegate GetHasMenuEntry_IHandler ()
		{
			if (cb_hasMenuEntry_I == null)
				cb_hasMenuEntry_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_HasMenuEntry_I);
			return cb_hasMenuEntry_I;
		}

		/// <summary>
		/// Java passes menuId as a plain int, so it needs no wrapping before the override receives
		/// it.
		/// </summary>
		static bool n_HasMenuEntry_I (IntPtr jnienv, IntPtr native__this, int menuId)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's bool result goes straight back to Java as the JNI boolean.
			return __this.HasMenuEntry (menuId);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='hasPermission' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.Annot'] and parameter[2][@type='int']]"
		[Register ("hasPermission", "(Lcom/pdftron/pdf/Annot;I)Z", "GetHasPermission_Lcom_pdftron_pdf_Annot_IHandler")]
		protected virtual unsafe bool HasPermission (global::pdftronprivate.PDF.Annot? annot, int kind)
		{
			// Key for the boolean method that takes an Annot and an int, in that order.
			const string __id = "hasPermission.(Lcom/pdftron/pdf/Annot;I)Z";
			try {
				// Two slots are used; their order must follow the JNI signature, with the
				// annotation first and the int second.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null annot is sent as IntPtr.Zero, so the Java method receives null and
				// decides what that means.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (kind);
				// The result is returned exactly as the Java method, or a C# override reached
				// through the callback, produced it.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Only annot needs KeepAlive because it is the one managed peer whose handle was
				// passed; kind is a value.
				global::System.GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Cached delegate for the callback that takes two handles, one reference argument and an
		/// int.
		/// </summary>
		static Delegate GetHasPermission_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_hasPermission_Lcom_pdftron_pdf_Annot_I == null)
				cb_hasPermission_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_Z) n_HasPermission_Lcom_pdftron_pdf_Annot_I);
			return cb_hasPermission_Lcom_pdftron_pdf_Annot_I;
		}

		/// <summary>
		/// native_annot is a raw JNI reference owned by the Java caller for the length of this
		/// call.
		/// </summary>
		static bool n_HasPermission_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int kind)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero native_annot yields null. Otherwise GetObject returns a wrapper for the same
			// Java object without taking ownership of the reference.
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			// Overrides must handle a null annot, since Java may pass null through this path.
			return __this.HasPermission (annot, kind);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='initializeSnapToNearest' and count(parameter)=0]"
		[Register ("initializeSnapToNearest", "()V", "GetInitializeSnapToNearestHandler")]
		protected virtual unsafe void InitializeSnapToNearest ()
		{
			// Key for the parameterless void method.
			const string __id = "initializeSnapToNearest.()V";
			try {
				// There are no arguments, so null is passed instead of an argument array.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Lazily builds and caches the callback delegate so it is created only once.
		/// </summary>
		static Delegate GetInitializeSnapToNearestHandler ()
		{
			if (cb_initializeSnapToNearest == null)
				cb_initializeSnapToNearest = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_InitializeSnapToNearest);
			return cb_initializeSnapToNearest;
		}

		/// <summary>
		/// Java calls this when a C# subclass overrides the method.
		/// </summary>
		static void n_InitializeSnapToNearest (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the most-derived override.
			__this.InitializeSnapToNearest ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='isAnnotSupportEdit' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.Annot']]"
		[Register ("isAnnotSupportEdit", "(Lcom/pdftron/pdf/Annot;)Z", "GetIsAnnotSupportEdit_Lcom_pdftron_pdf_Annot_Handler")]
		protected virtual unsafe bool IsAnnotSupportEdit (global::pdftronprivate.PDF.Annot? annot)
		{
			// Key for the boolean method that takes one Annot.
			const string __id = "isAnnotSupportEdit.(Lcom/pdftron/pdf/Annot;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes IntPtr.Zero, and a non-null annotation passes its existing peer
				// handle.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				// Virtual dispatch lets a Java subclass or a C# override decide the answer.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Holds annot reachable until the Java call has read its handle.
				global::System.GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Uses the same delegate shape as the other single-reference boolean callbacks, (IntPtr,
		/// IntPtr, IntPtr) to bool.
		/// </summary>
		static Delegate GetIsAnnotSupportEdit_Lcom_pdftron_pdf_Annot_Handler ()
		{
			if (cb_isAnnotSupportEdit_Lcom_pdftron_pdf_Annot_ == null)
				cb_isAnnotSupportEdit_Lcom_pdftron_pdf_Annot_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsAnnotSupportEdit_Lcom_pdftron_pdf_Annot_);
			return cb_isAnnotSupportEdit_Lcom_pdftron_pdf_Annot_;
		}

		/// <summary>
		/// Receives the receiver handle and the annotation handle from Java.
		/// </summary>
		static bool n_IsAnnotSupportEdit_Lcom_pdftron_pdf_Annot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the annotation without taking ownership; a zero handle yields null.
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			return __this.IsAnnotSupportEdit (annot);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='isInsideAnnot' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("isInsideAnnot", "(Landroid/view/MotionEvent;)Z", "GetIsInsideAnnot_Landroid_view_MotionEvent_Handler")]
		protected virtual unsafe bool IsInsideAnnot (global::Android.Views.MotionEvent? e)
		{
			// Key for the boolean method that takes an Android MotionEvent.
			const string __id = "isInsideAnnot.(Landroid/view/MotionEvent;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The event's peer handle is passed as is; a null event reaches Java as null.
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// The Java method, or a C# override reached through the callback, decides whether
				// the event falls inside an annotation.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the MotionEvent wrapper alive until the call has returned.
				global::System.GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// Cached delegate for the callback that takes a MotionEvent and returns a boolean.
		/// </summary>
		static Delegate GetIsInsideAnnot_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_isInsideAnnot_Landroid_view_MotionEvent_ == null)
				cb_isInsideAnnot_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsInsideAnnot_Landroid_view_MotionEvent_);
			return cb_isInsideAnnot_Landroid_view_MotionEvent_;
		}

		static bool n_IsInsideAnnot_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			// The receiver handle belongs to the Java caller, hence DoNotTransfer.
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Gets or creates the managed wrapper for the event; a zero handle gives null.
			global::Android.Views.MotionEvent? e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return __this.IsInsideAnnot (e);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='isInsideQuickMenu' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("isInsideQuickMenu", "(FF)Z", "GetIsInsideQuickMenu_FFHandler")]
		public virtual unsafe bool IsInsideQuickMenu (float x, float y)
		{
			// Key for the boolean method that takes two floats.
			const string __id = "isInsideQuickMenu.(FF)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// x goes in the first slot and y in the second, matching the (FF) signature order.
				// Swapping them would silently swap the coordinates.
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				// Neither argument is an object, so the finally block has nothing to keep alive.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the callback that takes two floats.
		/// </summary>
		static Delegate GetIsInsideQuickMenu_FFHandler ()
		{
			if (cb_isInsideQuickMenu_FF == null)
				cb_isInsideQuickMenu_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_Z) n_IsInsideQuickMenu_FF);
			return cb_isInsideQuickMenu_FF;
		}

		/// <summary>
		/// Java passes the two floats by value, and they reach the override unchanged.
		/// </summary>
		static bool n_IsInsideQuickMenu_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsInsideQuickMenu (x, y);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='isMadeByPDFTron' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.Annot']]"
		[Register ("isMadeByPDFTron", "(Lcom/pdftron/pdf/Annot;)Z", "")]
		protected unsafe bool IsMadeByPDFTron (global::pdftronprivate.PDF.Annot? annot)
		{
			// Key for the boolean method that takes one Annot. The empty connector in Register
			// means C# cannot override this method.
			const string __id = "isMadeByPDFTron.(Lcom/pdftron/pdf/Annot;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null annot reaches Java as null.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				// The non-virtual invocation always runs the Tool class's own Java implementation,
				// even when the receiver is a subclass that declares a method of the same name.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the annotation peer alive for the duration of the non-virtual call.
				global::System.GC.KeepAlive (annot);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='isValidAnnot' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.Annot']]"
		[Register ("isValidAnnot", "(Lcom/pdftron/pdf/Annot;)Z", "GetIsValidAnnot_Lcom_pdftron_pdf_Annot_Handler")]
		protected virtual unsafe bool IsValidAnnot (global::pdftronprivate.PDF.Annot? annot)
		{
			// Key for the boolean method that takes one Annot.
			const string __id = "isValidAnnot.(Lcom/pdftron/pdf/Annot;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes IntPtr.Zero; Java receives null and produces its own result.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				// Virtual dispatch, so a C# override reached through the callback decides
				// validity.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Cached delegate for the single-reference boolean callback.
		/// </summary>
		static Delegate GetIsValidAnnot_Lcom_pdftron_pdf_Annot_Handler ()
		{
			if (cb_isValidAnnot_Lcom_pdftron_pdf_Annot_ == null)
				cb_isValidAnnot_Lcom_pdftron_pdf_Annot_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsValidAnnot_Lcom_pdftron_pdf_Annot_);
			return cb_isValidAnnot_Lcom_pdftron_pdf_Annot_;
		}

		static bool n_IsValidAnnot_Lcom_pdftron_pdf_Annot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Gives the override null when Java passes a null annotation.
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			return __this.IsValidAnnot (annot);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='onAnnotPainterUpdated' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='long'] and parameter[3][@type='com.pdftron.pdf.CurvePainter']]"
		[Register ("onAnnotPainterUpdated", "(IJLcom/pdftron/pdf/CurvePainter;)V", "GetOnAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_Handler")]
		public virtual unsafe void OnAnnotPainterUpdated (int page, long which, global::pdftronprivate.PDF.CurvePainter? painter)
		{
			// Key for the void method that takes (int, long, CurvePainter).
			const string __id = "onAnnotPainterUpdated.(IJLcom/pdftron/pdf/CurvePainter;)V";
			try {
				// Three slots in signature order: page, then which, then painter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (page);
				// which is a 64-bit long, matching J in the signature; narrowing it to int would
				// change the signature and break the method lookup.
				__args [1] = new JniArgumentValue (which);
				// A null painter is sent as IntPtr.Zero.
				__args [2] = new JniArgumentValue ((painter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) painter).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only painter is a managed peer, so it is the only argument kept alive.
				global::System.GC.KeepAlive (painter);
			}
		}

		/// <summary>
		/// Cached delegate whose shape takes an int, a long and a reference.
		/// </summary>
		static Delegate GetOnAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_Handler ()
		{
			if (cb_onAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_ == null)
				cb_onAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIJL_V) n_OnAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_);
			return cb_onAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_;
		}

		/// <summary>
		/// Java passes page and which by value and the painter as a raw handle.
		/// </summary>
		static void n_OnAnnotPainterUpdated_IJLcom_pdftron_pdf_CurvePainter_ (IntPtr jnienv, IntPtr native__this, int page, long which, IntPtr native_painter)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the painter without taking ownership; a zero handle gives null.
			global::pdftronprivate.PDF.CurvePainter? painter = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.CurvePainter> (native_painter, JniHandleOwnership.DoNotTransfer);
			__this.OnAnnotPainterUpdated (page, which, painter);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='onClose' and count(parameter)=0]"
		[Register ("onClose", "()V", "GetOnCloseHandler")]
		public virtual unsafe void OnClose ()
		{
			// Key for the parameterless void method.
			const string __id = "onClose.()V";
			try {
				// No arguments, so null stands in for the argument array.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Creates the callback delegate once and reuses it on every later call.
		/// </summary>
		static Delegate GetOnCloseHandler ()
		{
			if (cb_onClose == null)
				cb_onClose = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnClose);
			return cb_onClose;
		}

		/// <summary>
		/// Java calls this when a C# subclass overrides OnClose.
		/// </summary>
		static void n_OnClose (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnClose ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='onConfigurationChanged' and count(parameter)=1 and parameter[1][@type='android.content.res.Configuration']]"
		[Register ("onConfigurationChanged", "(Landroid/content/res/Configuration;)V", "GetOnConfigurationChanged_Landroid_content_res_Configuration_Handler")]
		public virtual unsafe void OnConfigurationChanged (global::Android.Content.Res.Configuration? newConfig)
		{
			// Key for the void method that takes an Android Configuration.
			const string __id = "onConfigurationChanged.(Landroid/content/res/Configuration;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null configuration reaches Java as null.
				__args [0] = new JniArgumentValue ((newConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) newConfig).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the configuration wrapper alive until the Java call has returned.
				global::System.GC.KeepAlive (newConfig);
			}
		}

		/// <summary>
		/// Cached delegate for the single-reference void callback.
		/// </summary>
		static Delegate GetOnConfigurationChanged_Landroid_content_res_Configuration_Handler ()
		{
			if (cb_onConfigurationChanged_Landroid_content_res_Configuration_ == null)
				cb_onConfigurationChanged_Landroid_content_res_Configuration_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnConfigurationChanged_Landroid_content_res_Configuration_);
			return cb_onConfigurationChanged_Landroid_content_res_Configuration_;
		}

		static void n_OnConfigurationChanged_Landroid_content_res_Configuration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_newConfig)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Configuration handle without taking ownership; a zero handle gives null.
			global::Android.Content.Res.Configuration? newConfig = global::Java.Lang.Object.GetObject<global::Android.Content.Res.Configuration> (native_newConfig, JniHandleOwnership.DoNotTransfer);
			__this.OnConfigurationChanged (newConfig);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='onCreate' and count(parameter)=0]"
		[Register ("onCreate", "()V", "GetOnCreateHandler")]
		public virtual unsafe void OnCreate ()
		{
			// Key for the parameterless void method.
			const string __id = "onCreate.()V";
			try {
				// Virtual call with no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Lazily creates and caches the delegate for the parameterless callback.
		/// </summary>
		static Delegate GetOnCreateHandler ()
		{
			if (cb_onCreate == null)
				cb_onCreate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnCreate);
			return cb_onCreate;
		}

		/// <summary>
		/// Java calls this for C# overrides of OnCreate.
		/// </summary>
		static void n_OnCreate (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCreate ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='onCustomEvent' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("onCustomEvent", "(Ljava/lang/Object;)V", "GetOnCustomEvent_Ljava_lang_Object_Handler")]
		public virtual unsafe void OnCustomEvent (global::Java.Lang.Object? o)
		{
			// Key for the void method that takes a plain java.lang.Object.
			const string __id = "onCustomEvent.(Ljava/lang/Object;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// o is already a Java.Lang.Object, so its handle is read directly without the cast
				// the other wrappers need.
				__args [0] = new JniArgumentValue ((o == null) ? IntPtr.Zero : o.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps o reachable while Java uses its handle.
				global::System.GC.KeepAlive (o);
			}
		}

		/// <summary>
		/// Cached delegate for the single-reference void callback.
		/// </summary>
		static Delegate GetOnCustomEvent_Ljava_lang_Object_Handler ()
		{
			if (cb_onCustomEvent_Ljava_lang_Object_ == null)
				cb_onCustomEvent_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnCustomEvent_Ljava_lang_Object_);
			return cb_onCustomEvent_Ljava_lang_Object_;
		}

		static void n_OnCustomEvent_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_o)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the existing managed peer when one exists; otherwise a general
			// Java.Lang.Object wrapper, or null when the handle is zero.
			global::Java.Lang.Object? o = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_o, JniHandleOwnership.DoNotTransfer);
			__this.OnCustomEvent (o);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='onDocumentDownloadEvent' and count(parameter)=5 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl.DownloadState'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='java.lang.String']]"
		[Register ("onDocumentDownloadEvent", "(Lcom/pdftron/pdf/PDFViewCtrl$DownloadState;IIILjava/lang/String;)V", "GetOnDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_Handler")]
		public virtual unsafe void OnDocumentDownloadEvent (global::pdftronprivate.PDF.PDFViewCtrl.DownloadState? state, int page_num, int page_downloaded, int page_count, string? message)
		{
			// Key for the void method that takes a DownloadState, three ints and a String.
			const string __id = "onDocumentDownloadEvent.(Lcom/pdftron/pdf/PDFViewCtrl$DownloadState;IIILjava/lang/String;)V";
			// The C# string is converted to a new Java string reference before the try block, so
			// that reference exists when the finally block releases it.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// Arguments go in signature order: state, then page_num, page_downloaded and
				// page_count, then message.
				__args [0] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
				__args [1] = new JniArgumentValue (page_num);
				__args [2] = new JniArgumentValue (page_downloaded);
				__args [3] = new JniArgumentValue (page_count);
				// Passes the new Java string's handle rather than the managed string.
				__args [4] = new JniArgumentValue (native_message);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the local string reference even if the Java call throws, so no local
				// references build up across repeated events.
				JNIEnv.DeleteLocalRef (native_message);
				// state is the only managed peer passed, so it is the only argument kept alive;
				// the string was released on the line before.
				global::System.GC.KeepAlive (state);
			}
		}

		/// <summary>
		/// Cached delegate for the callback that takes a reference, three ints and a reference.
		/// </summary>
		static Delegate GetOnDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_Handler ()
		{
			if (cb_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_ == null)
				cb_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIIL_V) n_OnDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_);
			return cb_onDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_;
		}

		/// <summary>
		/// native_message is a Java string reference that stays owned by the caller.
		/// </summary>
		static void n_OnDocumentDownloadEvent_Lcom_pdftron_pdf_PDFViewCtrl_DownloadState_IIILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_state, int page_num, int page_downloaded, int page_count, IntPtr native_message)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::pdftronprivate.PDF.PDFViewCtrl.DownloadState? state = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.DownloadState> (native_state, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a C# string; DoNotTransfer leaves the caller's reference
			// untouched, and a zero handle yields null.
			string? message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			// The three ints reach the override unchanged.
			__this.OnDocumentDownloadEvent (state, page_num, page_downloaded, page_count, message);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='onDoubleTap' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onDoubleTap", "(Landroid/view/MotionEvent;)Z", "GetOnDoubleTap_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnDoubleTap (global::Android.Views.MotionEvent? e)
		{
			// Key for the boolean MotionEvent method.
			const string __id = "onDoubleTap.(Landroid/view/MotionEvent;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null event reaches Java as null.
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// The boolean returned by the Java method, or by a C# override, is passed back
				// unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the event wrapper alive until the call has returned.
				global::System.GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// Cached delegate for this boolean callback.
		/// </summary>
		static Delegate GetOnDoubleTap_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onDoubleTap_Landroid_view_MotionEvent_ == null)
				cb_onDoubleTap_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnDoubleTap_Landroid_view_MotionEvent_);
			return cb_onDoubleTap_Landroid_view_MotionEvent_;
		}

		static bool n_OnDoubleTap_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming event without taking ownership.
			global::Android.Views.MotionEvent? e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return __this.OnDoubleTap (e);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='onDoubleTapEnd' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onDoubleTapEnd", "(Landroid/view/MotionEvent;)V", "GetOnDoubleTapEnd_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe void OnDoubleTapEnd (global::Android.Views.MotionEvent? e)
		{
			// Key for the void method that takes a MotionEvent.
			const string __id = "onDoubleTapEnd.(Landroid/view/MotionEvent;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// Virtual void call with the single event handle.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the event alive through the call.
				global::System.GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// Cached delegate for the single-reference void callback.
		/// </summary>
		static Delegate GetOnDoubleTapEnd_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onDoubleTapEnd_Landroid_view_MotionEvent_ == null)
				cb_onDoubleTapEnd_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDoubleTapEnd_Landroid_view_MotionEvent_);
			return cb_onDoubleTapEnd_Landroid_view_MotionEvent_;
		}

		static void n_OnDoubleTapEnd_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero handle reaches the override as null.
			global::Android.Views.MotionEvent? e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.OnDoubleTapEnd (e);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='onDoubleTapEvent' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onDoubleTapEvent", "(Landroid/view/MotionEvent;)Z", "GetOnDoubleTapEvent_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnDoubleTapEvent (global::Android.Views.MotionEvent? e)
		{
			// Key for the boolean method that takes a MotionEvent.
			const string __id = "onDoubleTapEvent.(Landroid/view/MotionEvent;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// The Java result, or a C# override's result, is returned unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the event alive through the call.
				global::System.GC.KeepAlive (e);
			}
		}

		/// <summary>
		/// Creates the delegate only on the first request and reuses it afterwards.
		/// </summary>
		static Delegate GetOnDoubleTapEvent_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onDoubleTapEvent_Landroid_view_MotionEvent_ == null)
				cb_onDoubleTapEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnDoubleTapEvent_Landroid_view_MotionEvent_);
			return cb_onDoubleTapEvent_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Java calls this for C# overrides of OnDoubleTapEvent.
		/// </summary>
		static bool n_OnDoubleTapEvent_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the event handle, or gives null for zero.
			global::Android.Views.MotionEvent? e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			return __this.OnDoubleTapEvent (e);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='onDoubleTapZoomAnimationBegin' and count(parameter)=0]"
		[Register ("onDoubleTapZoomAnimationBegin", "()V", "GetOnDoubleTapZoomAnimationBeginHandler")]
		public virtual unsafe void OnDoubleTapZoomAnimationBegin ()
		{
			// Key for the parameterless void method.
			const string __id = "onDoubleTapZoomAnimationBegin.()V";
			try {
				// No arguments, so null is passed instead of an array.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the parameterless callback.
		/// </summary>
		static Delegate GetOnDoubleTapZoomAnimationBeginHandler ()
		{
			if (cb_onDoubleTapZoomAnimationBegin == null)
				cb_onDoubleTapZoomAnimationBegin = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDoubleTapZoomAnimationBegin);
			return cb_onDoubleTapZoomAnimationBegin;
		}

		/// <summary>
		/// Receives only the environment and receiver handles.
		/// </summary>
		static void n_OnDoubleTapZoomAnimationBegin (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnDoubleTapZoomAnimationBegin ();
		}

		/// <summary>
		/// Uses the same lazy pattern as the other getters: the first call wraps
		/// n_OnDoubleTapZoomAnimationEnd, and later calls return the cached delegate.
		/// </summary>
		static Delegate GetOnDoubleTapZoomAnimationEndHandler ()
		{
			if (cb_onDoubleTapZoomAnimationEnd == null)
				cb_onDoubleTapZoomAnimationEnd = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDoubleTapZoomAnimationEnd);
			return cb_onDoubleTapZoomAnimationEnd;
		}
	}
}
