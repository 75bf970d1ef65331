/*
 * Bridges a set of ToolManager callbacks between Java and .NET in both directions. For each
 * callback, a static Get…Handler builds and caches a delegate over a static n_… entry point. Java
 * calls that entry point with raw JNI handles, which are wrapped as managed objects before the
 * matching public virtual method runs, so a C# subclass override sees the Java-side event. The
 * public virtual methods go the other way: they pack arguments into a stack-allocated
 * JniArgumentValue array, with null objects sent as a zero handle, and invoke the Java method
 * named by a name-plus-signature id through the shared _members accessor. The Register attribute
 * on each public method links the Java name and JNI signature to the handler getter's name.
 */
#pragma warning disable 1591

namespace pdftron.PDF.Tools {
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onMove' and count(parameter)=4 and parameter[1][@type='android.view.MotionEvent'] and parameter[2][@type='android.view.MotionEvent'] and parameter[3][@type='float'] and parameter[4][@type='float']]"
		[global::Android.Runtime.Register ("onMove", "(Landroid/view/MotionEvent;Landroid/view/MotionEvent;FF)Z", "GetOnMove_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FFHandler")]
		public virtual unsafe bool OnMove (global::Android.Views.MotionEvent? e1, global::Android.Views.MotionEvent? e2, float x_dist, float y_dist)
		{
			// The id joins the Java method name with its JNI signature: two MotionEvent
			// references, two floats (F), and a boolean result (Z). It must match the Java
			// declaration exactly, or the method lookup fails at call time.
			const string __id = "onMove.(Landroid/view/MotionEvent;Landroid/view/MotionEvent;FF)Z";
			try {
				// Four slots, one per parameter in signature order. The array lives on the stack,
				// so no heap allocation is made for each call.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				// A null event is sent as a zero handle, which Java receives as null. Otherwise
				// the wrapper's underlying Java reference is passed.
				__args [0] = new global::Java.Interop.JniArgumentValue ((e1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) e1).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((e2 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) e2).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (x_dist);
				__args [3] = new global::Java.Interop.JniArgumentValue (y_dist);
				// The boolean comes straight from the Java implementation and is returned
				// unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The array holds only raw handles, so nothing else references the wrappers.
				// KeepAlive keeps them from being collected, and their Java references from being
				// released, before the Java call has returned.
				global::System.GC.KeepAlive (e1);
				global::System.GC.KeepAlive (e2);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on OnNewFileCreated names this getter. The runtime calls it to
		/// get the native callback it binds to the Java method.
		/// </summary>
		static global::System.Delegate GetOnNewFileCreated_Ljava_lang_String_Handler ()
		{
			// The delegate is built on first request and stored in a static field. That field
			// keeps it reachable for as long as native code may call through it.
			if (cb_onNewFileCreated_Ljava_lang_String_ == null)
				cb_onNewFileCreated_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPL_Z) n_OnNewFileCreated_Ljava_lang_String_);
			return cb_onNewFileCreated_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this entry point with the JNI environment, the receiver's handle and the path
		/// string's handle. Its parameter list and bool result must match the _JniMarshal_PPL_Z
		/// delegate cast above.
		/// </summary>
		static bool n_OnNewFileCreated_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_filePath)
		{
			// Finds or creates the managed ToolManager for the Java receiver. DoNotTransfer leaves
			// the incoming reference owned by JNI. The ! only silences nullable analysis and adds
			// no runtime check.
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a .NET string, without taking ownership of the incoming
			// reference.
			var filePath = global::Android.Runtime.JNIEnv.GetString (native_filePath, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The call is virtual, so an override in a C# subclass handles the Java callback, and
			// its result goes back to Java.
			var __ret = __this.OnNewFileCreated (filePath);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onNewFileCreated' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onNewFileCreated", "(Ljava/lang/String;)Z", "GetOnNewFileCreated_Ljava_lang_String_Handler")]
		public virtual unsafe bool OnNewFileCreated (string filePath)
		{
			// Signature: one java.lang.String argument and a boolean result.
			const string __id = "onNewFileCreated.(Ljava/lang/String;)Z";
			// Creates a JNI local reference for the .NET string. Only the local handle is passed
			// on.
			var native_filePath = global::Android.Runtime.JNIEnv.NewString (filePath);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_filePath);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Runs even when the Java call throws. The local reference is released, so
				// repeated calls do not pile up entries in the local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_filePath);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter named by the Register attribute on OnOpenAnnotationToolbar. The
		/// _JniMarshal_PPL_V shape takes one object handle and returns nothing, matching the void
		/// (V) Java method.
		/// </summary>
		static global::System.Delegate GetOnOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
		{
			// Lazily created and cached in a static field that keeps the delegate alive for native
			// callers.
			if (cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
				cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPL_V) n_OnOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
			return cb_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		}

		/// <summary>
		/// Entry point Java calls for onOpenAnnotationToolbar. It returns nothing, because the Java
		/// method is void.
		/// </summary>
		static void n_OnOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (nint jnienv, nint native__this, nint native_mode)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java ToolMode handle as the nested managed ToolMode type. A null handle
			// gives null despite the ! operator.
			var mode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_mode, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnOpenAnnotationToolbar (mode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onOpenAnnotationToolbar' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolMode']]"
		[global::Android.Runtime.Register ("onOpenAnnotationToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V", "GetOnOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler")]
		public virtual unsafe void OnOpenAnnotationToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode? mode)
		{
			const string __id = "onOpenAnnotationToolbar.(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Signature (Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V: the $ marks ToolMode
				// as a class nested in ToolManager. A null mode is sent as a zero handle.
				__args [0] = new global::Java.Interop.JniArgumentValue ((mode == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) mode).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the mode wrapper reachable until the void Java call finishes, because only
				// its raw handle is in the argument slot.
				global::System.GC.KeepAlive (mode);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onOpenEditToolbar. It follows the same one-object, void-return shape
		/// as the annotation toolbar handler.
		/// </summary>
		static global::System.Delegate GetOnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
		{
			if (cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
				cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPL_V) n_OnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
			return cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		}

		/// <summary>
		/// Java calls this with the receiver and ToolMode handles. It wraps both and forwards them
		/// to the virtual OnOpenEditToolbar.
		/// </summary>
		static void n_OnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (nint jnienv, nint native__this, nint native_mode)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var mode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_mode, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Dispatches virtually, so a managed override runs instead of going back into Java.
			__this.OnOpenEditToolbar (mode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onOpenEditToolbar' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolMode']]"
		[global::Android.Runtime.Register ("onOpenEditToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V", "GetOnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler")]
		public virtual unsafe void OnOpenEditToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode? mode)
		{
			// Same argument type and void result as onOpenAnnotationToolbar. Only the Java method
			// name differs.
			const string __id = "onOpenEditToolbar.(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Null mode becomes a zero handle, which Java receives as null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((mode == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) mode).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the ToolMode wrapper alive across the JNI call.
				global::System.GC.KeepAlive (mode);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onPageTurning. _JniMarshal_PPII_V takes two ints after the
		/// environment and receiver handles.
		/// </summary>
		static global::System.Delegate GetOnPageTurning_IIHandler ()
		{
			if (cb_onPageTurning_II == null)
				cb_onPageTurning_II = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPII_V) n_OnPageTurning_II);
			return cb_onPageTurning_II;
		}

		/// <summary>
		/// Both page numbers arrive as plain JNI ints, so they need no wrapping and pass through
		/// unchanged.
		/// </summary>
		static void n_OnPageTurning_II (nint jnienv, nint native__this, int old_page, int cur_page)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Forwards old_page then cur_page, in the same order Java supplied them.
			__this.OnPageTurning (old_page, cur_page);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onPageTurning' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("onPageTurning", "(II)V", "GetOnPageTurning_IIHandler")]
		public virtual unsafe void OnPageTurning (int old_page, int cur_page)
		{
			// Signature (II)V: two ints and no result.
			const string __id = "onPageTurning.(II)V";
			// Two slots hold the two ints in declaration order. There is no try/finally, because
			// primitive arguments have no wrapper to keep alive.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (old_page);
			__args [1] = new global::Java.Interop.JniArgumentValue (cur_page);
			// Void call. Any Java exception comes back through this call, because no catch block
			// is present.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onPause. _JniMarshal_PP_V carries only the environment and receiver
		/// handles.
		/// </summary>
		static global::System.Delegate GetOnPauseHandler ()
		{
			if (cb_onPause == null)
				cb_onPause = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_V) n_OnPause);
			return cb_onPause;
		}

		/// <summary>
		/// A parameterless callback, so only the receiver is resolved before forwarding.
		/// </summary>
		static void n_OnPause (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnPause ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onPause' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onPause", "()V", "GetOnPauseHandler")]
		public virtual unsafe void OnPause ()
		{
			// ()V: no arguments and no result.
			const string __id = "onPause.()V";
			// Passes null in place of an argument array, because the Java method takes no
			// parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onPointerDown. It has one object argument and a boolean result, the
		/// same delegate shape as onNewFileCreated.
		/// </summary>
		static global::System.Delegate GetOnPointerDown_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onPointerDown_Landroid_view_MotionEvent_ == null)
				cb_onPointerDown_Landroid_view_MotionEvent_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPL_Z) n_OnPointerDown_Landroid_view_MotionEvent_);
			return cb_onPointerDown_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Java passes a MotionEvent handle. The boolean returned here goes straight back to the
		/// Java caller.
		/// </summary>
		static bool n_OnPointerDown_Landroid_view_MotionEvent_ (nint jnienv, nint native__this, nint native_e)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java MotionEvent without taking ownership. A null handle gives a null
			// event.
			var e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Virtual dispatch lets a subclass decide the boolean returned to Java.
			var __ret = __this.OnPointerDown (e);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onPointerDown' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[global::Android.Runtime.Register ("onPointerDown", "(Landroid/view/MotionEvent;)Z", "GetOnPointerDown_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnPointerDown (global::Android.Views.MotionEvent? e)
		{
			// Signature: one MotionEvent and a boolean result.
			const string __id = "onPointerDown.(Landroid/view/MotionEvent;)Z";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null event becomes a zero handle. Otherwise the event's Java reference is
				// passed.
				__args [0] = new global::Java.Interop.JniArgumentValue ((e == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the event wrapper alive until the Java call returns.
				global::System.GC.KeepAlive (e);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onPostSingleTapConfirmed, a callback with no arguments and no result.
		/// </summary>
		static global::System.Delegate GetOnPostSingleTapConfirmedHandler ()
		{
			if (cb_onPostSingleTapConfirmed == null)
				cb_onPostSingleTapConfirmed = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_V) n_OnPostSingleTapConfirmed);
			return cb_onPostSingleTapConfirmed;
		}

		/// <summary>
		/// Resolves only the receiver and then invokes the managed method.
		/// </summary>
		static void n_OnPostSingleTapConfirmed (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnPostSingleTapConfirmed ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onPostSingleTapConfirmed' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onPostSingleTapConfirmed", "()V", "GetOnPostSingleTapConfirmedHandler")]
		public virtual unsafe void OnPostSingleTapConfirmed ()
		{
			// ()V id: no arguments, void result.
			const string __id = "onPostSingleTapConfirmed.()V";
			// A null argument pointer, as with the other parameterless methods here.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onPullEdgeEffects. _JniMarshal_PPIF_V takes an int then a float,
		/// matching the (IF)V signature.
		/// </summary>
		static global::System.Delegate GetOnPullEdgeEffects_IFHandler ()
		{
			if (cb_onPullEdgeEffects_IF == null)
				cb_onPullEdgeEffects_IF = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPIF_V) n_OnPullEdgeEffects_IF);
			return cb_onPullEdgeEffects_IF;
		}

		/// <summary>
		/// which_edge and delta_distance arrive as JNI primitives and are forwarded in the same
		/// order.
		/// </summary>
		static void n_OnPullEdgeEffects_IF (nint jnienv, nint native__this, int which_edge, float delta_distance)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnPullEdgeEffects (which_edge, delta_distance);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onPullEdgeEffects' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='float']]"
		[global::Android.Runtime.Register ("onPullEdgeEffects", "(IF)V", "GetOnPullEdgeEffects_IFHandler")]
		public virtual unsafe void OnPullEdgeEffects (int which_edge, float delta_distance)
		{
			// (IF)V: an int, a float, and no result.
			const string __id = "onPullEdgeEffects.(IF)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			// Slot 0 holds the int and slot 1 the float. Swapping them would break the match with
			// the (IF) signature order.
			__args [0] = new global::Java.Interop.JniArgumentValue (which_edge);
			__args [1] = new global::Java.Interop.JniArgumentValue (delta_distance);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onQuickMenuClicked: one QuickMenuItem handle in, a boolean out.
		/// </summary>
		static global::System.Delegate GetOnQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_Handler ()
		{
			if (cb_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_ == null)
				cb_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPL_Z) n_OnQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_);
			return cb_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_;
		}

		/// <summary>
		/// Java passes the clicked menu item's handle. The boolean result is returned to Java.
		/// </summary>
		static bool n_OnQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_ (nint jnienv, nint native__this, nint native_menuItem)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Wraps the handle as a managed QuickMenuItem without owning the JNI reference.
			var menuItem = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.QuickMenuItem> (native_menuItem, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.OnQuickMenuClicked (menuItem);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onQuickMenuClicked' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.QuickMenuItem']]"
		[global::Android.Runtime.Register ("onQuickMenuClicked", "(Lcom/pdftron/pdf/tools/QuickMenuItem;)Z", "GetOnQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_Handler")]
		public virtual unsafe bool OnQuickMenuClicked (global::pdftron.PDF.Tools.QuickMenuItem? menuItem)
		{
			// Signature: one QuickMenuItem argument and a boolean result.
			const string __id = "onQuickMenuClicked.(Lcom/pdftron/pdf/tools/QuickMenuItem;)Z";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Reads the item's handle directly. A null item is sent as a zero handle.
				__args [0] = new global::Java.Interop.JniArgumentValue ((menuItem == null) ? global::System.IntPtr.Zero : menuItem.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the menu item wrapper alive until the Java call completes.
				global::System.GC.KeepAlive (menuItem);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onQuickMenuDismissed, a callback with no arguments and no result.
		/// </summary>
		static global::System.Delegate GetOnQuickMenuDismissedHandler ()
		{
			if (cb_onQuickMenuDismissed == null)
				cb_onQuickMenuDismissed = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_V) n_OnQuickMenuDismissed);
			return cb_onQuickMenuDismissed;
		}

		/// <summary>
		/// Forwards the dismissal to the virtual managed method after resolving the receiver.
		/// </summary>
		static void n_OnQuickMenuDismissed (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnQuickMenuDismissed ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onQuickMenuDismissed' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onQuickMenuDismissed", "()V", "GetOnQuickMenuDismissedHandler")]
		public virtual unsafe void OnQuickMenuDismissed ()
		{
			// ()V: called with a null argument pointer below.
			const string __id = "onQuickMenuDismissed.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onQuickMenuShown, with the same no-argument shape as the dismissal
		/// handler.
		/// </summary>
		static global::System.Delegate GetOnQuickMenuShownHandler ()
		{
			if (cb_onQuickMenuShown == null)
				cb_onQuickMenuShown = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_V) n_OnQuickMenuShown);
			return cb_onQuickMenuShown;
		}

		/// <summary>
		/// Resolves the receiver and then runs the possibly overridden OnQuickMenuShown.
		/// </summary>
		static void n_OnQuickMenuShown (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnQuickMenuShown ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onQuickMenuShown' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onQuickMenuShown", "()V", "GetOnQuickMenuShownHandler")]
		public virtual unsafe void OnQuickMenuShown ()
		{
			// No parameters, so no argument array is built.
			const string __id = "onQuickMenuShown.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onReleaseEdgeEffects. Like the other no-argument callbacks, it uses
		/// the PP_V delegate shape.
		/// </summary>
		static global::System.Delegate GetOnReleaseEdgeEffectsHandler ()
		{
			if (cb_onReleaseEdgeEffects == null)
				cb_onReleaseEdgeEffects = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_V) n_OnReleaseEdgeEffects);
			return cb_onReleaseEdgeEffects;
		}

		/// <summary>
		/// Forwards the release with no data attached.
		/// </summary>
		static void n_OnReleaseEdgeEffects (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnReleaseEdgeEffects ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onReleaseEdgeEffects' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onReleaseEdgeEffects", "()V", "GetOnReleaseEdgeEffectsHandler")]
		public virtual unsafe void OnReleaseEdgeEffects ()
		{
			// ()V id. The call passes null for arguments.
			const string __id = "onReleaseEdgeEffects.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onRenderingFinished.
		/// </summary>
		static global::System.Delegate GetOnRenderingFinishedHandler ()
		{
			if (cb_onRenderingFinished == null)
				cb_onRenderingFinished = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_V) n_OnRenderingFinished);
			return cb_onRenderingFinished;
		}

		/// <summary>
		/// Java entry point for onRenderingFinished. Only the receiver handle needs converting.
		/// </summary>
		static void n_OnRenderingFinished (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnRenderingFinished ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onRenderingFinished' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onRenderingFinished", "()V", "GetOnRenderingFinishedHandler")]
		public virtual unsafe void OnRenderingFinished ()
		{
			// ()V: no arguments and no result.
			const string __id = "onRenderingFinished.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onResume, paired by name with the onPause handler above.
		/// </summary>
		static global::System.Delegate GetOnResumeHandler ()
		{
			if (cb_onResume == null)
				cb_onResume = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_V) n_OnResume);
			return cb_onResume;
		}

		/// <summary>
		/// Resolves the receiver and forwards to OnResume.
		/// </summary>
		static void n_OnResume (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnResume ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onResume' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onResume", "()V", "GetOnResumeHandler")]
		public virtual unsafe void OnResume ()
		{
			// Invoked with a null argument pointer, because the Java method has no parameters.
			const string __id = "onResume.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onScale. _JniMarshal_PPFF_Z takes two floats and returns a boolean.
		/// </summary>
		static global::System.Delegate GetOnScale_FFHandler ()
		{
			if (cb_onScale_FF == null)
				cb_onScale_FF = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPFF_Z) n_OnScale_FF);
			return cb_onScale_FF;
		}

		/// <summary>
		/// x and y arrive as JNI floats and go to OnScale unchanged. Its boolean answer is returned
		/// to Java.
		/// </summary>
		static bool n_OnScale_FF (nint jnienv, nint native__this, float x, float y)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.OnScale (x, y);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onScale' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[global::Android.Runtime.Register ("onScale", "(FF)Z", "GetOnScale_FFHandler")]
		public virtual unsafe bool OnScale (float x, float y)
		{
			// (FF)Z: two floats and a boolean result.
			const string __id = "onScale.(FF)Z";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (x);
			__args [1] = new global::Java.Interop.JniArgumentValue (y);
			// Returns the Java method's boolean. The float-only arguments need no KeepAlive.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onScaleBegin, with the same two-float, boolean-result shape as
		/// onScale.
		/// </summary>
		static global::System.Delegate GetOnScaleBegin_FFHandler ()
		{
			if (cb_onScaleBegin_FF == null)
				cb_onScaleBegin_FF = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPFF_Z) n_OnScaleBegin_FF);
			return cb_onScaleBegin_FF;
		}

		/// <summary>
		/// Forwards x and y to OnScaleBegin and returns its boolean to Java.
		/// </summary>
		static bool n_OnScaleBegin_FF (nint jnienv, nint native__this, float x, float y)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.OnScaleBegin (x, y);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onScaleBegin' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[global::Android.Runtime.Register ("onScaleBegin", "(FF)Z", "GetOnScaleBegin_FFHandler")]
		public virtual unsafe bool OnScaleBegin (float x, float y)
		{
			// Same (FF)Z signature as onScale. Only the method name in the id differs.
			const string __id = "onScaleBegin.(FF)Z";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (x);
			__args [1] = new global::Java.Interop.JniArgumentValue (y);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onScaleEnd. It also uses the two-float, boolean-result delegate.
		/// </summary>
		static global::System.Delegate GetOnScaleEnd_FFHandler ()
		{
			if (cb_onScaleEnd_FF == null)
				cb_onScaleEnd_FF = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPFF_Z) n_OnScaleEnd_FF);
			return cb_onScaleEnd_FF;
		}

		/// <summary>
		/// Forwards the end-of-scale coordinates and returns the managed result to Java.
		/// </summary>
		static bool n_OnScaleEnd_FF (nint jnienv, nint native__this, float x, float y)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.OnScaleEnd (x, y);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onScaleEnd' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[global::Android.Runtime.Register ("onScaleEnd", "(FF)Z", "GetOnScaleEnd_FFHandler")]
		public virtual unsafe bool OnScaleEnd (float x, float y)
		{
			// (FF)Z id for onScaleEnd.
			const string __id = "onScaleEnd.(FF)Z";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (x);
			__args [1] = new global::Java.Interop.JniArgumentValue (y);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onScrollChanged. _JniMarshal_PPIIII_V matches four ints and a void
		/// result.
		/// </summary>
		static global::System.Delegate GetOnScrollChanged_IIIIHandler ()
		{
			if (cb_onScrollChanged_IIII == null)
				cb_onScrollChanged_IIII = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPIIII_V) n_OnScrollChanged_IIII);
			return cb_onScrollChanged_IIII;
		}

		/// <summary>
		/// The four ints keep their Java order: l, t, oldl, oldt.
		/// </summary>
		static void n_OnScrollChanged_IIII (nint jnienv, nint native__this, int l, int t, int oldl, int oldt)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnScrollChanged (l, t, oldl, oldt);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onScrollChanged' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[global::Android.Runtime.Register ("onScrollChanged", "(IIII)V", "GetOnScrollChanged_IIIIHandler")]
		public virtual unsafe void OnScrollChanged (int l, int t, int oldl, int oldt)
		{
			// (IIII)V: four ints and no result.
			const string __id = "onScrollChanged.(IIII)V";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [4];
			// Slots 0 to 3 take l, t, oldl and oldt, the same order as the entry point above
			// receives them.
			__args [0] = new global::Java.Interop.JniArgumentValue (l);
			__args [1] = new global::Java.Interop.JniArgumentValue (t);
			__args [2] = new global::Java.Interop.JniArgumentValue (oldl);
			__args [3] = new global::Java.Interop.JniArgumentValue (oldt);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onSetDoc.
		/// </summary>
		static global::System.Delegate GetOnSetDocHandler ()
		{
			if (cb_onSetDoc == null)
				cb_onSetDoc = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_V) n_OnSetDoc);
			return cb_onSetDoc;
		}

		/// <summary>
		/// Java entry point for onSetDoc. No document is passed, only the receiver.
		/// </summary>
		static void n_OnSetDoc (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnSetDoc ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onSetDoc' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onSetDoc", "()V", "GetOnSetDocHandler")]
		public virtual unsafe void OnSetDoc ()
		{
			// ()V id, invoked below with a null argument pointer.
			const string __id = "onSetDoc.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onShowPress: one MotionEvent handle in, a boolean out.
		/// </summary>
		static global::System.Delegate GetOnShowPress_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onShowPress_Landroid_view_MotionEvent_ == null)
				cb_onShowPress_Landroid_view_MotionEvent_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPL_Z) n_OnShowPress_Landroid_view_MotionEvent_);
			return cb_onShowPress_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Java entry point for onShowPress. It returns the managed boolean to the Java caller.
		/// </summary>
		static bool n_OnShowPress_Landroid_view_MotionEvent_ (nint jnienv, nint native__this, nint native_e)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.OnShowPress (e);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onShowPress' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[global::Android.Runtime.Register ("onShowPress", "(Landroid/view/MotionEvent;)Z", "GetOnShowPress_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnShowPress (global::Android.Views.MotionEvent? e)
		{
			// Signature: one MotionEvent and a boolean result, the same as onPointerDown.
			const string __id = "onShowPress.(Landroid/view/MotionEvent;)Z";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((e == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the event wrapper reachable until the JNI call has returned.
				global::System.GC.KeepAlive (e);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onShowQuickMenu. _JniMarshal_PPLL_Z takes two object handles and
		/// returns a boolean.
		/// </summary>
		static global::System.Delegate GetOnShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_Handler ()
		{
			if (cb_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_ == null)
				cb_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPLL_Z) n_OnShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_);
			return cb_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_;
		}

		/// <summary>
		/// Java passes the QuickMenu handle and then the Annot handle. Both are wrapped before the
		/// managed call.
		/// </summary>
		static bool n_OnShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_ (nint jnienv, nint native__this, nint native_quickMenu, nint native_annot)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var quickMenu = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.QuickMenu> (native_quickMenu, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Wraps the annotation handle as Annot without taking ownership. A null handle yields
			// null despite the ! operator.
			var annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.OnShowQuickMenu (quickMenu, annot);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/method[@name='onShowQuickMenu' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.tools.QuickMenu'] and parameter[2][@type='com.pdftron.pdf.Annot']]"
		[global::Android.Runtime.Register ("onShowQuickMenu", "(Lcom/pdftron/pdf/tools/QuickMenu;Lcom/pdftron/pdf/Annot;)Z", "GetOnShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_Handler")]
		public virtual unsafe bool OnShowQuickMenu (global::pdftron.PDF.Tools.QuickMenu? quickMenu, global::pdftronprivate.PDF.Annot? annot)
		{
			// Signature: a QuickMenu then an Annot, with a boolean result. The argument order must
			// follow this signature.
			const string __id = "onShowQuickMenu.(Lcom/pdftron/pdf/tools/QuickMenu;Lcom/pdftron/pdf/Annot;)Z";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((quickMenu == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) quickMenu).Handle);
				// Either argument may be null. Each null is sent as its own zero handle.
				__args [1] = new global::Java.Interop.JniArgumentValue ((annot == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (quickMenu);
				// Both wrappers are kept alive, because each of their handles sits in the argument
				// array during the call.
				global::System.GC.KeepAlive (annot);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler getter for onSingleTapConfirmed. It has one MotionEvent handle in and a boolean
		/// out, like the onShowPress handler.
		/// </summary>
		static global::System.Delegate GetOnSingleTapConfirmed_Landroid_view_MotionEvent_Handler ()
		{
			// Built once and cached in a static field that keeps the delegate alive for native
			// callers.
			if (cb_onSingleTapConfirmed_Landroid_view_MotionEvent_ == null)
				cb_onSingleTapConfirmed_Landroid_view_MotionEvent_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPL_Z) n_OnSingleTapConfirmed_Landroid_view_MotionEvent_);
			// Hands back the cached delegate that wraps
			// n_OnSingleTapConfirmed_Landroid_view_MotionEvent_.
			return cb_onSingleTapConfirmed_Landroid_view_MotionEvent_;
		}
#pragma warning restore 0169
	}
}

#pragma warning restore 1591
