/*
 * Exposes a Java freehand-drawing tool class to C# through JNI. Each managed member forwards to
 * the Java method named in its Register attribute, using the shared _members table, and converts
 * arguments and results between managed wrappers and JNI handles. Calls also run the other way.
 * For instance members whose Register attribute names a handler, a lazily built delegate lets Java
 * invoke the matching n_ method, which finds the managed wrapper and calls the managed member, so
 * C# overrides take effect when Java calls them. Apart from the event's weakly held listener, no
 * tool state is kept on the managed side.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime;
using System.CodeDom.Compiler;
using System.ComponentModel;

using Android.Runtime;
using Java.Interop;

using IList = System.Collections.IList;
using IEnumerable = System.Collections.IEnumerable;
using IEnumerator = System.Collections.IEnumerator;


namespace pdftron.PDF.Tools
{	
	
	[Register ("com/pdftron/pdf/tools/FreehandCreate", DoNotGenerateAcw=true)]
	public class FreehandCreate : global::pdftron.PDF.Tools.SimpleShapeCreate {
		/// <summary>
		/// Handle of the Java class this wrapper binds to, read from _members. The new modifier
		/// hides the base tool's member of the same name, so lookups made through this class use
		/// FreehandCreate's Java class rather than the parent's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base Java.Lang.Object which JNI class and
		/// managed type mark the edge of this binding. Both come from _members, so they stay
		/// consistent with the method IDs it caches.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. The transfer argument
		/// says who owns the incoming reference; for example, TransferLocalRef lets the wrapper
		/// release a local reference once it holds its own.
		/// </summary>
		protected FreehandCreate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the Java class and the method IDs found by the "name.signature" strings below.
		/// The class name and every signature must match the Java class exactly, or the lookup
		/// fails at run time when that member is first used.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/pdftron/pdf/tools/FreehandCreate", typeof (FreehandCreate));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Creates a new Java tool bound to the given viewer control. The base constructor gets
		/// IntPtr.Zero, so no Java object exists until the steps below make one.
		/// </summary>
		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe FreehandCreate (global::pdftronprivate.PDF.PDFViewCtrl ctrl)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when Java created the object first and the runtime is
			// attaching this managed instance to it. Creating a second Java object here would
			// leave that first one unattached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				const string __id = "(Lcom/pdftron/pdf/PDFViewCtrl;)V";
				var __args = stackalloc JniArgumentValue [1];
				// A null ctrl is passed to Java as a null reference, not rejected here.
				__args [0] = new JniArgumentValue (ctrl == null ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				// Passing GetType() lets a C# subclass be created through its own Java peer class
				// instead of this one, so that Java calls reach its overrides.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// The new object arrives as a local reference, which TransferLocalRef hands over
				// to this wrapper. It has to be set here because FinishCreateInstance works on the
				// object now held by this.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps ctrl reachable until the Java call has returned, so the handle copied into
				// __args stays valid even when nothing else refers to ctrl.
				GC.KeepAlive (ctrl);
			}
		}
		
		/// <summary>
		/// Delegate for Java to call getCreateAnnotType on this object. It is static, so it is
		/// built once and shared by all instances.
		/// </summary>
		static Delegate cb_getCreateAnnotType;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given as the third argument of the Register
		/// attribute on CreateAnnotType, and calls it when registering native methods for a C#
		/// subclass. The delegate is built on the first call and reused after that.
		/// </summary>
		static Delegate GetGetCreateAnnotTypeHandler ()
		{
			if (cb_getCreateAnnotType == null)
				cb_getCreateAnnotType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCreateAnnotType);
			return cb_getCreateAnnotType;
		}

		/// <summary>
		/// Entry point Java uses when getCreateAnnotType is called on an object whose managed class
		/// overrides it. DoNotTransfer is used because the reference belongs to the JNI call and
		/// must not be freed by the wrapper.
		/// </summary>
		static int n_GetCreateAnnotType (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so a C# override answers; without one, the call
			// lands back in the Java method below.
			return __this.CreateAnnotType;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the annotation type code reported by the Java tool as a plain int. This side
		/// does no mapping or checking of the value.
		/// </summary>
		public override unsafe int CreateAnnotType {
			[Register ("getCreateAnnotType", "()I", "GetGetCreateAnnotTypeHandler")]
			get {
				const string __id = "getCreateAnnotType.()I";
			
				// When this object is exactly FreehandCreate, the call is dispatched virtually in
				// Java. For a C# subclass it calls this class's Java method non-virtually, so an
				// override that calls base does not loop back into itself through Java.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_getPressureSensitiveKey;
#pragma warning disable 0169
		static Delegate GetGetPressureSensitiveKeyHandler ()
		{
			if (cb_getPressureSensitiveKey == null)
				cb_getPressureSensitiveKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPressureSensitiveKey);
			return cb_getPressureSensitiveKey;
		}

		/// <summary>
		/// NewString gives Java a new local reference holding the managed string's contents, which
		/// Java receives as the method's return value.
		/// </summary>
		static IntPtr n_GetPressureSensitiveKey (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PressureSensitiveKey);
		}
#pragma warning restore 0169

		/// <summary>
		/// Key string that the Java tool reports for pressure sensitivity. GetString converts the
		/// returned Java string and, with TransferLocalRef, releases the local reference. A null
		/// Java result becomes null.
		/// </summary>
		public virtual unsafe string PressureSensitiveKey {
			[Register ("getPressureSensitiveKey", "()Ljava/lang/String;", "GetGetPressureSensitiveKeyHandler")]
			get {
				const string __id = "getPressureSensitiveKey.()Ljava/lang/String;";
			
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The reference is owned by this call from here on; reading __rm.Handle again
				// after this line would use a released reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getToolMode;
#pragma warning disable 0169
		static Delegate GetGetToolModeHandler ()
		{
			if (cb_getToolMode == null)
				cb_getToolMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetToolMode);
			return cb_getToolMode;
		}

		static IntPtr n_GetToolMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a fresh local reference for Java to receive, or IntPtr.Zero
			// when ToolMode is null.
			return JNIEnv.ToLocalJniHandle (__this.ToolMode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns a managed wrapper for the Java tool-mode object. GetObject gives null for a null
		/// handle and may reuse a wrapper that already exists for the same Java object.
		/// </summary>
		public override unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase ToolMode {
			[Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")]
			get {
				const string __id = "getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
			
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_canEraseStroke;
#pragma warning disable 0169
		static Delegate GetCanEraseStrokeHandler ()
		{
			if (cb_canEraseStroke == null)
				cb_canEraseStroke = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CanEraseStroke);
			return cb_canEraseStroke;
		}

		static bool n_CanEraseStroke (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanEraseStroke ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks the Java object at call time. Like CanRedoStroke and CanUndoStroke, nothing is
		/// cached here, so a value read before drawing, undo or redo may be out of date afterwards.
		/// </summary>
		[Register ("canEraseStroke", "()Z", "GetCanEraseStrokeHandler")]
		public virtual unsafe bool CanEraseStroke ()
		{
			const string __id = "canEraseStroke.()Z";
			
			// A JNI boolean result comes back as a C# bool with no further conversion.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		static Delegate cb_canRedoStroke;
#pragma warning disable 0169
		static Delegate GetCanRedoStrokeHandler ()
		{
			if (cb_canRedoStroke == null)
				cb_canRedoStroke = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CanRedoStroke);
			return cb_canRedoStroke;
		}

		static bool n_CanRedoStroke (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanRedoStroke ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's canRedoStroke. A C# override replaces the answer for Java callers as
		/// well, through n_CanRedoStroke.
		/// </summary>
		[Register ("canRedoStroke", "()Z", "GetCanRedoStrokeHandler")]
		public virtual unsafe bool CanRedoStroke ()
		{
			const string __id = "canRedoStroke.()Z";
			
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		static Delegate cb_canUndoStroke;
#pragma warning disable 0169
		static Delegate GetCanUndoStrokeHandler ()
		{
			if (cb_canUndoStroke == null)
				cb_canUndoStroke = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CanUndoStroke);
			return cb_canUndoStroke;
		}

		static bool n_CanUndoStroke (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanUndoStroke ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's canUndoStroke. It takes no arguments, so null is passed for the
		/// argument array.
		/// </summary>
		[Register ("canUndoStroke", "()Z", "GetCanUndoStrokeHandler")]
		public virtual unsafe bool CanUndoStroke ()
		{
			const string __id = "canUndoStroke.()Z";
			
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		static Delegate cb_clearStrokes;
#pragma warning disable 0169
		static Delegate GetClearStrokesHandler ()
		{
			if (cb_clearStrokes == null)
				cb_clearStrokes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearStrokes);
			return cb_clearStrokes;
		}

		static void n_ClearStrokes (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearStrokes ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's clearStrokes. Any change it makes is held in the Java object, so
		/// managed code must query again to see the effect.
		/// </summary>
		[Register ("clearStrokes", "()V", "GetClearStrokesHandler")]
		public virtual unsafe void ClearStrokes ()
		{
			const string __id = "clearStrokes.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_commitAnnotation;
#pragma warning disable 0169
		static Delegate GetCommitAnnotationHandler ()
		{
			if (cb_commitAnnotation == null)
				cb_commitAnnotation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CommitAnnotation);
			return cb_commitAnnotation;
		}

		static void n_CommitAnnotation (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CommitAnnotation ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's commitAnnotation. The result of the commit is not returned here; any
		/// outcome has to be read back from the Java side.
		/// </summary>
		[Register ("commitAnnotation", "()V", "GetCommitAnnotationHandler")]
		public virtual unsafe void CommitAnnotation ()
		{
			const string __id = "commitAnnotation.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// This is static and its Register attribute names no handler, so it cannot be overridden
		/// from C# and Java never calls back into managed code for it. It takes any Android View; a
		/// null view is passed through as a null reference for Java to handle.
		/// </summary>
		[Register ("computeThresholdValue", "(Landroid/view/View;F)F", "")]
		public static unsafe float ComputeThresholdValue (global::Android.Views.View pdfViewCtrl, float defaultValue)
		{
			const string __id = "computeThresholdValue.(Landroid/view/View;F)F";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (pdfViewCtrl == null ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				__args [1] = new JniArgumentValue (defaultValue);
				// The float result of the static Java call is returned unchanged.
				var __rm = _members.StaticMethods.InvokeSingleMethod (__id, __args);
				return __rm;
			} finally {
				GC.KeepAlive (pdfViewCtrl);
			}
		}

		static Delegate cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
#pragma warning disable 0169
		static Delegate GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler ()
		{
			if (cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ == null)
				cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_);
			return cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
		}

		/// <summary>
		/// Both arguments are wrapped with DoNotTransfer because Java still owns them; a null
		/// handle gives a null argument.
		/// </summary>
		static IntPtr n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_doc, IntPtr native_bbox)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFDoc doc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc> (native_doc, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Rect bbox = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_bbox, JniHandleOwnership.DoNotTransfer);
			// The annotation returned by the managed CreateMarkup is handed back to Java as a new
			// local reference, or zero for null.
			return JNIEnv.ToLocalJniHandle (__this.CreateMarkup (doc, bbox));
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks the Java tool to build an annotation in doc within bbox. The override means Java
		/// calls to createMarkup on a C# subclass go through n_CreateMarkup to the subclass
		/// version.
		/// </summary>
		[Register ("createMarkup", "(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;", "GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler")]
		protected override unsafe global::pdftronprivate.PDF.Annot CreateMarkup (global::pdftronprivate.PDF.PDFDoc doc, global::pdftronprivate.PDF.Rect bbox)
		{
			const string __id = "createMarkup.(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (doc == null ? IntPtr.Zero : ((global::Java.Lang.Object) doc).Handle);
				__args [1] = new JniArgumentValue (bbox == null ? IntPtr.Zero : ((global::Java.Lang.Object) bbox).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result arrives as a local reference that GetObject takes over; a null result
				// comes back as null.
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both arguments stay reachable until Java has returned, since only their raw
				// handles were placed in __args.
				GC.KeepAlive (doc);
				GC.KeepAlive (bbox);
			}
		}

		static Delegate cb_processMotionPoint_FFFI;
#pragma warning disable 0169
		static Delegate GetProcessMotionPoint_FFFIHandler ()
		{
			if (cb_processMotionPoint_FFFI == null)
				cb_processMotionPoint_FFFI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFFFI_V) n_ProcessMotionPoint_FFFI);
			return cb_processMotionPoint_FFFI;
		}

		/// <summary>
		/// The point arrives as primitives by value, so no wrapper lookup is needed beyond the one
		/// for this.
		/// </summary>
		static void n_ProcessMotionPoint_FFFI (IntPtr jnienv, IntPtr native__this, float x, float y, float pressure, int action)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ProcessMotionPoint (x, y, pressure, action);
		}
#pragma warning restore 0169

		/// <summary>
		/// Feeds one input point to the Java tool: position, pressure and an action code. The
		/// arguments must stay in the order of the signature, three floats then one int. No values
		/// are checked here.
		/// </summary>
		[Register ("processMotionPoint", "(FFFI)V", "GetProcessMotionPoint_FFFIHandler")]
		protected virtual unsafe void ProcessMotionPoint (float x, float y, float pressure, int action)
		{
			const string __id = "processMotionPoint.(FFFI)V";
			
			var __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (x);
			__args [1] = new JniArgumentValue (y);
			__args [2] = new JniArgumentValue (pressure);
			__args [3] = new JniArgumentValue (action);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_redoStroke;
#pragma warning disable 0169
		static Delegate GetRedoStrokeHandler ()
		{
			if (cb_redoStroke == null)
				cb_redoStroke = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RedoStroke);
			return cb_redoStroke;
		}

		static void n_RedoStroke (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RedoStroke ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's redoStroke. This side does not test CanRedoStroke first; calling it
		/// when nothing can be redone is left to the Java method.
		/// </summary>
		[Register ("redoStroke", "()V", "GetRedoStrokeHandler")]
		public virtual unsafe void RedoStroke ()
		{
			const string __id = "redoStroke.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_setAllowTapToSelect_Z;
#pragma warning disable 0169
		static Delegate GetSetAllowTapToSelect_ZHandler ()
		{
			if (cb_setAllowTapToSelect_Z == null)
				cb_setAllowTapToSelect_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetAllowTapToSelect_Z);
			return cb_setAllowTapToSelect_Z;
		}

		static void n_SetAllowTapToSelect_Z (IntPtr jnienv, IntPtr native__this, bool allowTapToSelect)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAllowTapToSelect (allowTapToSelect);
		}
#pragma warning restore 0169

		/// <summary>
		/// The flag is passed as a JNI boolean. A C# override also receives calls that Java makes
		/// through n_SetAllowTapToSelect_Z.
		/// </summary>
		[Register ("setAllowTapToSelect", "(Z)V", "GetSetAllowTapToSelect_ZHandler")]
		public virtual unsafe void SetAllowTapToSelect (bool allowTapToSelect)
		{
			const string __id = "setAllowTapToSelect.(Z)V";
			
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (allowTapToSelect);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Static, so it applies to the Java class rather than to one tool object, and it has no
		/// handler, so C# cannot override it.
		/// </summary>
		[Register ("setDebug", "(Z)V", "")]
		public static unsafe void SetDebug (bool debug)
		{
			const string __id = "setDebug.(Z)V";
			
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (debug);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		static Delegate cb_setFromEditToolbar_Z;
#pragma warning disable 0169
		static Delegate GetSetFromEditToolbar_ZHandler ()
		{
			if (cb_setFromEditToolbar_Z == null)
				cb_setFromEditToolbar_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetFromEditToolbar_Z);
			return cb_setFromEditToolbar_Z;
		}

		static void n_SetFromEditToolbar_Z (IntPtr jnienv, IntPtr native__this, bool fromEditToolbar)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetFromEditToolbar (fromEditToolbar);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the flag to Java's setFromEditToolbar without keeping a copy on the managed
		/// side.
		/// </summary>
		[Register ("setFromEditToolbar", "(Z)V", "GetSetFromEditToolbar_ZHandler")]
		public virtual unsafe void SetFromEditToolbar (bool fromEditToolbar)
		{
			const string __id = "setFromEditToolbar.(Z)V";
			
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (fromEditToolbar);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setInitInkItem_Lcom_pdftron_pdf_Annot_I;
#pragma warning disable 0169
		static Delegate GetSetInitInkItem_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_setInitInkItem_Lcom_pdftron_pdf_Annot_I == null)
				cb_setInitInkItem_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetInitInkItem_Lcom_pdftron_pdf_Annot_I);
			return cb_setInitInkItem_Lcom_pdftron_pdf_Annot_I;
		}

		static void n_SetInitInkItem_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_inkAnnot, int pageNum)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot inkAnnot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_inkAnnot, JniHandleOwnership.DoNotTransfer);
			__this.SetInitInkItem (inkAnnot, pageNum);
		}
#pragma warning restore 0169

		/// <summary>
		/// Hands Java an existing ink annotation and a page number. pageNum is passed as given,
		/// with no range check here, and a null annotation becomes a null reference.
		/// </summary>
		[Register ("setInitInkItem", "(Lcom/pdftron/pdf/Annot;I)V", "GetSetInitInkItem_Lcom_pdftron_pdf_Annot_IHandler")]
		public virtual unsafe void SetInitInkItem (global::pdftronprivate.PDF.Annot inkAnnot, int pageNum)
		{
			const string __id = "setInitInkItem.(Lcom/pdftron/pdf/Annot;I)V";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (inkAnnot == null ? IntPtr.Zero : ((global::Java.Lang.Object) inkAnnot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps inkAnnot reachable until the Java call returns.
				GC.KeepAlive (inkAnnot);
			}
		}

		static Delegate cb_setMultiStrokeMode_Z;
#pragma warning disable 0169
		static Delegate GetSetMultiStrokeMode_ZHandler ()
		{
			if (cb_setMultiStrokeMode_Z == null)
				cb_setMultiStrokeMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetMultiStrokeMode_Z);
			return cb_setMultiStrokeMode_Z;
		}

		static void n_SetMultiStrokeMode_Z (IntPtr jnienv, IntPtr native__this, bool mode)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMultiStrokeMode (mode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the multi-stroke flag to Java. Nothing managed changes, so the stroke queries
		/// above always reflect the Java state.
		/// </summary>
		[Register ("setMultiStrokeMode", "(Z)V", "GetSetMultiStrokeMode_ZHandler")]
		public virtual unsafe void SetMultiStrokeMode (bool mode)
		{
			const string __id = "setMultiStrokeMode.(Z)V";
			
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (mode);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Holds the listener implementor weakly, so this wrapper does not keep it alive by itself
		/// once Java stops referring to it.
		/// </summary>
		WeakReference weak_implementor_SetOnToolbarStateUpdateListener;

		/// <summary>
		/// Factory that AddEventHandler calls only when no live implementor exists. The implementor
		/// is built around this tool.
		/// </summary>
		global::pdftron.PDF.Controls.IOnToolbarStateUpdateListenerImplementor __CreateIOnToolbarStateUpdateListenerImplementor ()
		{
				return new global::pdftron.PDF.Controls.IOnToolbarStateUpdateListenerImplementor (this);
		}

		/// <summary>
		/// Bridges the Java toolbar-state listener to a C# event. Several handlers share one
		/// implementor object registered with Java.
		/// </summary>
		public event EventHandler ToolbarStateUpdate {
			add {
				// If the weak reference holds no live implementor, a new one is made and
				// registered through SetOnToolbarStateUpdateListener before value is added to its
				// Handler. Later handlers join that same implementor.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.IOnToolbarStateUpdateListener, global::pdftron.PDF.Controls.IOnToolbarStateUpdateListenerImplementor> (
						ref weak_implementor_SetOnToolbarStateUpdateListener,
						__CreateIOnToolbarStateUpdateListenerImplementor,
						SetOnToolbarStateUpdateListener,
						(__h) => __h.Handler += value);
			}
			remove {
				// Removes value from the implementor. When it has no handlers left, which
				// __IsEmpty reports, the Java listener is cleared by passing null.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.IOnToolbarStateUpdateListener, global::pdftron.PDF.Controls.IOnToolbarStateUpdateListenerImplementor> (
						ref weak_implementor_SetOnToolbarStateUpdateListener,
						global::pdftron.PDF.Controls.IOnToolbarStateUpdateListenerImplementor.__IsEmpty,
						__v           => SetOnToolbarStateUpdateListener (null),
						(__h) => __h.Handler -= value);
			}
		}

		static Delegate cb_setOnToolbarStateUpdateListener_Lcom_pdftron_pdf_controls_OnToolbarStateUpdateListener_;
#pragma warning disable 0169
		static Delegate GetSetOnToolbarStateUpdateListener_Lcom_pdftron_pdf_controls_OnToolbarStateUpdateListener_Handler ()
		{
			if (cb_setOnToolbarStateUpdateListener_Lcom_pdftron_pdf_controls_OnToolbarStateUpdateListener_ == null)
				cb_setOnToolbarStateUpdateListener_Lcom_pdftron_pdf_controls_OnToolbarStateUpdateListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnToolbarStateUpdateListener_Lcom_pdftron_pdf_controls_OnToolbarStateUpdateListener_);
			return cb_setOnToolbarStateUpdateListener_Lcom_pdftron_pdf_controls_OnToolbarStateUpdateListener_;
		}

		static void n_SetOnToolbarStateUpdateListener_Lcom_pdftron_pdf_controls_OnToolbarStateUpdateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Controls.IOnToolbarStateUpdateListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.IOnToolbarStateUpdateListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnToolbarStateUpdateListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Registers listener directly with the Java tool. The ToolbarStateUpdate event registers
		/// its implementor through this same method, and a null listener is passed as a null
		/// reference.
		/// </summary>
		[Register ("setOnToolbarStateUpdateListener", "(Lcom/pdftron/pdf/controls/OnToolbarStateUpdateListener;)V", "GetSetOnToolbarStateUpdateListener_Lcom_pdftron_pdf_controls_OnToolbarStateUpdateListener_Handler")]
		public virtual unsafe void SetOnToolbarStateUpdateListener (global::pdftron.PDF.Controls.IOnToolbarStateUpdateListener listener)
		{
			const string __id = "setOnToolbarStateUpdateListener.(Lcom/pdftron/pdf/controls/OnToolbarStateUpdateListener;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps listener reachable until the Java call returns.
				GC.KeepAlive (listener);
			}
		}

		static Delegate cb_setPressureSensitive_Z;
#pragma warning disable 0169
		static Delegate GetSetPressureSensitive_ZHandler ()
		{
			if (cb_setPressureSensitive_Z == null)
				cb_setPressureSensitive_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetPressureSensitive_Z);
			return cb_setPressureSensitive_Z;
		}

		static void n_SetPressureSensitive_Z (IntPtr jnienv, IntPtr native__this, bool isPressureSensitive)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPressureSensitive (isPressureSensitive);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the pressure-sensitivity flag to Java. PressureSensitiveKey is read separately
		/// and is not changed here.
		/// </summary>
		[Register ("setPressureSensitive", "(Z)V", "GetSetPressureSensitive_ZHandler")]
		public virtual unsafe void SetPressureSensitive (bool isPressureSensitive)
		{
			const string __id = "setPressureSensitive.(Z)V";
			
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isPressureSensitive);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setTimedModeEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetTimedModeEnabled_ZHandler ()
		{
			if (cb_setTimedModeEnabled_Z == null)
				cb_setTimedModeEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetTimedModeEnabled_Z);
			return cb_setTimedModeEnabled_Z;
		}

		static void n_SetTimedModeEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTimedModeEnabled (enabled);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the timed-mode flag to Java as a JNI boolean.
		/// </summary>
		[Register ("setTimedModeEnabled", "(Z)V", "GetSetTimedModeEnabled_ZHandler")]
		public virtual unsafe void SetTimedModeEnabled (bool enabled)
		{
			const string __id = "setTimedModeEnabled.(Z)V";
			
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enabled);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setupEraserProperty_Lcom_pdftron_pdf_model_AnnotStyle_;
#pragma warning disable 0169
		static Delegate GetSetupEraserProperty_Lcom_pdftron_pdf_model_AnnotStyle_Handler ()
		{
			if (cb_setupEraserProperty_Lcom_pdftron_pdf_model_AnnotStyle_ == null)
				cb_setupEraserProperty_Lcom_pdftron_pdf_model_AnnotStyle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetupEraserProperty_Lcom_pdftron_pdf_model_AnnotStyle_);
			return cb_setupEraserProperty_Lcom_pdftron_pdf_model_AnnotStyle_;
		}

		static void n_SetupEraserProperty_Lcom_pdftron_pdf_model_AnnotStyle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annotStyle)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Model.AnnotStyle annotStyle = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (native_annotStyle, JniHandleOwnership.DoNotTransfer);
			__this.SetupEraserProperty (annotStyle);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes an eraser style to the Java tool. A null style becomes a null reference, and the
		/// style object stays reachable until the call returns.
		/// </summary>
		[Register ("setupEraserProperty", "(Lcom/pdftron/pdf/model/AnnotStyle;)V", "GetSetupEraserProperty_Lcom_pdftron_pdf_model_AnnotStyle_Handler")]
		public virtual unsafe void SetupEraserProperty (global::pdftron.PDF.Model.AnnotStyle annotStyle)
		{
			const string __id = "setupEraserProperty.(Lcom/pdftron/pdf/model/AnnotStyle;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (annotStyle == null ? IntPtr.Zero : ((global::Java.Lang.Object) annotStyle).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (annotStyle);
			}
		}

		static Delegate cb_undoStroke;
#pragma warning disable 0169
		static Delegate GetUndoStrokeHandler ()
		{
			if (cb_undoStroke == null)
				cb_undoStroke = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UndoStroke);
			return cb_undoStroke;
		}

		static void n_UndoStroke (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.FreehandCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.FreehandCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UndoStroke ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's undoStroke. This side does not check CanUndoStroke first; calling it
		/// when nothing can be undone is left to the Java method.
		/// </summary>
		[Register ("undoStroke", "()V", "GetUndoStrokeHandler")]
		public virtual unsafe void UndoStroke ()
		{
			const string __id = "undoStroke.()V";
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
	
	}
}
