/*
 * Lets .NET code use and extend a Java sticky-note creation tool through JNI. Each managed member
 * forwards to the Java method with the same signature through the shared _members table. Each
 * static n_ method takes a call coming from Java, finds the managed peer of the Java object and
 * invokes the matching virtual member, so a .NET subclass override answers Java callers. The
 * Get...Handler methods build each callback delegate on first request and cache it in a static
 * field; Register attributes name them so the runtime can wire them up. Object arguments travel as
 * handles and are kept alive with GC.KeepAlive until the Java call returns, while strings are
 * copied into Java local references that are deleted afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	/// <summary>
	/// Binds this type to the existing Java class of that name. DoNotGenerateAcw tells the Android
	/// build not to emit a Java wrapper class for it, because the Java class already exists in the
	/// library.
	/// </summary>
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/StickyNoteCreate", DoNotGenerateAcw=true)]
	public class StickyNoteCreate : global::pdftron.PDF.Tools.SimpleShapeCreate, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Tools.DialogAnnotNote.IDialogAnnotNoteListener {
		/// <summary>
		/// Hides the base class's class_ref with this class's own JNI class handle, taken from
		/// _members, so lookups against it resolve StickyNoteCreate rather than SimpleShapeCreate.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the member table for this class, so calls made through the inherited
		/// JniPeerMembers property also resolve methods on the StickyNoteCreate Java type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this class's own Java class handle as the threshold, matching the _members table
		/// rather than the base class's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass: the managed type registered in _members, which is
		/// StickyNoteCreate itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer states whether
		/// this wrapper takes over the JNI reference or only borrows it.
		/// </summary>
		protected StickyNoteCreate (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/constructor[@name='StickyNoteCreate' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe StickyNoteCreate (global::pdftronprivate.PDF.PDFViewCtrl ctrl)
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object already backs this instance, as happens when
			// the runtime builds the managed peer of an object Java created. Creating a second
			// Java object here would leave one of the two without a peer, so the constructor
			// stops.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot for the (PDFViewCtrl) constructor signature. A null ctrl is
				// sent as a zero handle, which Java receives as null.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				// Allocates the Java object. Passing GetType() rather than a fixed type lets a
				// managed subclass be created through its own registered Java type.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", GetType (), __args);
				// The handle is attached before FinishCreateInstance runs the Java constructor
				// body. If that body calls an overridable method, the n_ callbacks can then find
				// this managed peer. TransferLocalRef hands the local reference to this wrapper,
				// which takes over and releases it.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same signature and the same argument slots
				// used at allocation.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Keeps ctrl's managed wrapper reachable until the Java constructor has finished
				// using its handle; otherwise it could be collected while the call is still in
				// progress.
				global::System.GC.KeepAlive (ctrl);
			}
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached callback delegate for getCreateAnnotType. It stays null until the runtime first
		/// asks for the handler, and after that every instance shares it.
		/// </summary>
		static Delegate cb_getCreateAnnotType;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Named as the third argument of the Register attribute on CreateAnnotType. The runtime
		/// calls it when a managed subclass overrides that property, so Java can reach the
		/// override. It builds the delegate once and returns the cached one after that.
		/// </summary>
		static Delegate GetGetCreateAnnotTypeHandler ()
		{
			if (cb_getCreateAnnotType == null)
				cb_getCreateAnnotType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCreateAnnotType);
			return cb_getCreateAnnotType;
		}

		/// <summary>
		/// Entry point when Java calls getCreateAnnotType on an object with a managed peer. It
		/// looks the peer up with DoNotTransfer, because the reference belongs to the Java caller,
		/// and returns the managed property's value.
		/// </summary>
		static int n_GetCreateAnnotType (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).CreateAnnotType;
		}

		/// <summary>
		/// Reads the annotation type as a raw int straight from Java, with no mapping applied in
		/// managed code.
		/// </summary>
		public override unsafe int CreateAnnotType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='getCreateAnnotType' and count(parameter)=0]"
			[Register ("getCreateAnnotType", "()I", "GetGetCreateAnnotTypeHandler")]
			get {
				// The key "name.signature" is how _members finds the Java method ID and caches it.
				// The call is virtual, so the most derived Java override answers.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getCreateAnnotType.()I", this, null);
			}
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the getToolMode callback; it is filled lazily by
		/// GetGetToolModeHandler.
		/// </summary>
		static Delegate cb_getToolMode;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Registered handler for ToolMode overrides, built once on first request and then reused.
		/// </summary>
		static Delegate GetGetToolModeHandler ()
		{
			if (cb_getToolMode == null)
				cb_getToolMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetToolMode);
			return cb_getToolMode;
		}

		/// <summary>
		/// Java-to-managed path for getToolMode.
		/// </summary>
		static IntPtr n_GetToolMode (IntPtr jnienv, IntPtr native__this)
		{
			// The managed ToolMode value goes back to Java as a fresh local reference, which the
			// Java caller then owns.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).ToolMode);
		}

		/// <summary>
		/// Returns the tool mode as an IToolModeBase interface wrapper around the Java object.
		/// </summary>
		public override unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase ToolMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='getToolMode' and count(parameter)=0]"
			[Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")]
			get {
				// TransferLocalRef hands the returned local reference to the new wrapper; a Java
				// null yields a managed null.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the createMarkup callback.
		/// </summary>
		static Delegate cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Handler named by CreateMarkup's Register attribute. Through it, Java calls to
		/// createMarkup reach a managed override.
		/// </summary>
		static Delegate GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler ()
		{
			if (cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ == null)
				cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_);
			return cb_createMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_;
		}

		/// <summary>
		/// Java-to-managed path for createMarkup. The Java caller still owns the document and
		/// rectangle references, so they are wrapped with DoNotTransfer.
		/// </summary>
		static IntPtr n_CreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_doc, IntPtr native_bbox)
		{
			// Finds the managed peer first, so the override on the actual managed subclass runs.
			global::pdftron.PDF.Tools.StickyNoteCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFDoc doc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc> (native_doc, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Rect bbox = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_bbox, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The Annot returned by managed code goes back as a new local reference for Java to
			// use.
			return JNIEnv.ToLocalJniHandle (__this.CreateMarkup (doc, bbox));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='createMarkup' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.PDFDoc'] and parameter[2][@type='com.pdftron.pdf.Rect']]"
		[Register ("createMarkup", "(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;", "GetCreateMarkup_Lcom_pdftron_pdf_PDFDoc_Lcom_pdftron_pdf_Rect_Handler")]
		protected override unsafe global::pdftronprivate.PDF.Annot CreateMarkup (global::pdftronprivate.PDF.PDFDoc doc, global::pdftronprivate.PDF.Rect bbox)
		{
			// Forwards the document and bounding box to the Java createMarkup and wraps the Annot
			// it returns; the Java method decides what is created.
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// Casting to Java.Lang.Object reaches the JNI handle. A null argument is sent as a
				// zero handle, meaning Java null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((doc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) doc).Handle);
				// The second slot must hold the Rect, matching the order in the (PDFDoc, Rect)
				// signature.
				__args [1] = new global::Java.Interop.JniArgumentValue ((bbox == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bbox).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createMarkup.(Lcom/pdftron/pdf/PDFDoc;Lcom/pdftron/pdf/Rect;)Lcom/pdftron/pdf/Annot;", this, __args);
				// Takes over the returned local reference as a managed Annot; a null result from
				// Java stays null.
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both argument wrappers must stay reachable until Java returns, because their
				// handles were used directly. Without this they could be finalized in the middle
				// of the call.
				global::System.GC.KeepAlive (doc);
				global::System.GC.KeepAlive (bbox);
			}
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the onAnnotButtonPressed callback.
		/// </summary>
		static Delegate cb_onAnnotButtonPressed_I;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Lazily built handler used when a managed subclass overrides OnAnnotButtonPressed.
		/// </summary>
		static Delegate GetOnAnnotButtonPressed_IHandler ()
		{
			if (cb_onAnnotButtonPressed_I == null)
				cb_onAnnotButtonPressed_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnAnnotButtonPressed_I);
			return cb_onAnnotButtonPressed_I;
		}

		/// <summary>
		/// Java-to-managed path; the int button code is passed on unchanged.
		/// </summary>
		static void n_OnAnnotButtonPressed_I (IntPtr jnienv, IntPtr native__this, int button)
		{
			// Dispatches to the peer's virtual method, so a managed override receives Java's call.
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnAnnotButtonPressed (button);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onAnnotButtonPressed' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onAnnotButtonPressed", "(I)V", "GetOnAnnotButtonPressed_IHandler")]
		public virtual unsafe void OnAnnotButtonPressed (int button)
		{
			// A primitive argument carries no handle, so this method needs no try/finally or
			// KeepAlive.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (button);
			// Virtual Java call; the button code is handed over without interpretation.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onAnnotButtonPressed.(I)V", this, __args);
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the border-effect change callback.
		/// </summary>
		static Delegate cb_onChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Registered handler for OnChangeAnnotBorderEffect overrides, created on first use.
		/// </summary>
		static Delegate GetOnChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_Handler ()
		{
			if (cb_onChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_ == null)
				cb_onChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_);
			return cb_onChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_;
		}

		/// <summary>
		/// Java-to-managed path for a border-effect change, with the BorderEffect argument passed
		/// as an object handle.
		/// </summary>
		static void n_OnChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_borderEffect)
		{
			global::pdftron.PDF.Tools.StickyNoteCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps Java's BorderEffect object without taking over its reference.
			global::pdftron.PDF.Tools.RectCreate.BorderEffect borderEffect = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.RectCreate.BorderEffect> (native_borderEffect, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnChangeAnnotBorderEffect (borderEffect);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeAnnotBorderEffect' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.RectCreate.BorderEffect']]"
		[Register ("onChangeAnnotBorderEffect", "(Lcom/pdftron/pdf/tools/RectCreate$BorderEffect;)V", "GetOnChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_Handler")]
		public virtual unsafe void OnChangeAnnotBorderEffect (global::pdftron.PDF.Tools.RectCreate.BorderEffect borderEffect)
		{
			// Forwards the new border effect to the Java tool.
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null border effect reaches Java as null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((borderEffect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) borderEffect).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeAnnotBorderEffect.(Lcom/pdftron/pdf/tools/RectCreate$BorderEffect;)V", this, __args);
			} finally {
				// Keeps the BorderEffect wrapper alive for as long as Java holds its raw handle.
				global::System.GC.KeepAlive (borderEffect);
			}
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the fill-colour callback.
		/// </summary>
		static Delegate cb_onChangeAnnotFillColor_I;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Handler through which Java reaches a managed OnChangeAnnotFillColor override.
		/// </summary>
		static Delegate GetOnChangeAnnotFillColor_IHandler ()
		{
			if (cb_onChangeAnnotFillColor_I == null)
				cb_onChangeAnnotFillColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnChangeAnnotFillColor_I);
			return cb_onChangeAnnotFillColor_I;
		}

		/// <summary>
		/// The colour arrives as a plain int and is forwarded unchanged.
		/// </summary>
		static void n_OnChangeAnnotFillColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnChangeAnnotFillColor (color);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeAnnotFillColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onChangeAnnotFillColor", "(I)V", "GetOnChangeAnnotFillColor_IHandler")]
		public virtual unsafe void OnChangeAnnotFillColor (int color)
		{
			// Packs the colour int into the single slot of the (I) signature.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeAnnotFillColor.(I)V", this, __args);
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the font change callback.
		/// </summary>
		static Delegate cb_onChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Lazily built handler for OnChangeAnnotFont overrides.
		/// </summary>
		static Delegate GetOnChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_Handler ()
		{
			if (cb_onChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_ == null)
				cb_onChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_);
			return cb_onChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_;
		}

		/// <summary>
		/// Java-to-managed path for a font change.
		/// </summary>
		static void n_OnChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_ (IntPtr jnienv, IntPtr native__this, IntPtr native_font)
		{
			global::pdftron.PDF.Tools.StickyNoteCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps Java's FontResource with DoNotTransfer, leaving its reference with the caller.
			global::pdftron.PDF.Model.FontResource font = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.FontResource> (native_font, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnChangeAnnotFont (font);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeAnnotFont' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.model.FontResource']]"
		[Register ("onChangeAnnotFont", "(Lcom/pdftron/pdf/model/FontResource;)V", "GetOnChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_Handler")]
		public virtual unsafe void OnChangeAnnotFont (global::pdftron.PDF.Model.FontResource font)
		{
			// Forwards the chosen font to the Java tool.
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Uses font.Handle directly, with no cast; a null font becomes a zero handle.
				__args [0] = new global::Java.Interop.JniArgumentValue ((font == null) ? IntPtr.Zero : font.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeAnnotFont.(Lcom/pdftron/pdf/model/FontResource;)V", this, __args);
			} finally {
				// Keeps the font wrapper alive until the Java method returns.
				global::System.GC.KeepAlive (font);
			}
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the icon change callback.
		/// </summary>
		static Delegate cb_onChangeAnnotIcon_Ljava_lang_String_;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Handler used when a managed subclass overrides OnChangeAnnotIcon.
		/// </summary>
		static Delegate GetOnChangeAnnotIcon_Ljava_lang_String_Handler ()
		{
			if (cb_onChangeAnnotIcon_Ljava_lang_String_ == null)
				cb_onChangeAnnotIcon_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeAnnotIcon_Ljava_lang_String_);
			return cb_onChangeAnnotIcon_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for an icon change.
		/// </summary>
		static void n_OnChangeAnnotIcon_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_icon)
		{
			global::pdftron.PDF.Tools.StickyNoteCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string; DoNotTransfer leaves the Java
			// reference for the caller to release.
			string icon = JNIEnv.GetString (native_icon, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeAnnotIcon (icon);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeAnnotIcon' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onChangeAnnotIcon", "(Ljava/lang/String;)V", "GetOnChangeAnnotIcon_Ljava_lang_String_Handler")]
		public virtual unsafe void OnChangeAnnotIcon (string icon)
		{
			// Creates a Java string copy of icon as a local reference; the finally block must
			// release it.
			IntPtr native_icon = JNIEnv.NewString (icon);
			// The try/finally makes sure the local reference is deleted even if the Java call
			// throws.
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_icon);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeAnnotIcon.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the local reference at once instead of leaving it in the thread's limited
				// local reference table until control goes back to Java.
				JNIEnv.DeleteLocalRef (native_icon);
			}
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the opacity callback, which takes a float and a boolean.
		/// </summary>
		static Delegate cb_onChangeAnnotOpacity_FZ;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Lazily built handler for OnChangeAnnotOpacity overrides.
		/// </summary>
		static Delegate GetOnChangeAnnotOpacity_FZHandler ()
		{
			if (cb_onChangeAnnotOpacity_FZ == null)
				cb_onChangeAnnotOpacity_FZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFZ_V) n_OnChangeAnnotOpacity_FZ);
			return cb_onChangeAnnotOpacity_FZ;
		}

		/// <summary>
		/// Java-to-managed path; both primitives are passed through in the same order.
		/// </summary>
		static void n_OnChangeAnnotOpacity_FZ (IntPtr jnienv, IntPtr native__this, float opacity, bool done)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnChangeAnnotOpacity (opacity, done);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeAnnotOpacity' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register ("onChangeAnnotOpacity", "(FZ)V", "GetOnChangeAnnotOpacity_FZHandler")]
		public virtual unsafe void OnChangeAnnotOpacity (float opacity, bool done)
		{
			// Two slots, filled in the order of the (FZ) signature: the float first, then the
			// boolean. Swapping them would put the wrong JNI types in the slots.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (opacity);
			__args [1] = new global::Java.Interop.JniArgumentValue (done);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeAnnotOpacity.(FZ)V", this, __args);
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the stroke-colour callback.
		/// </summary>
		static Delegate cb_onChangeAnnotStrokeColor_I;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Handler through which Java reaches a managed OnChangeAnnotStrokeColor override.
		/// </summary>
		static Delegate GetOnChangeAnnotStrokeColor_IHandler ()
		{
			if (cb_onChangeAnnotStrokeColor_I == null)
				cb_onChangeAnnotStrokeColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnChangeAnnotStrokeColor_I);
			return cb_onChangeAnnotStrokeColor_I;
		}

		/// <summary>
		/// Java-to-managed path for a stroke-colour change; the colour int is passed unchanged.
		/// </summary>
		static void n_OnChangeAnnotStrokeColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnChangeAnnotStrokeColor (color);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeAnnotStrokeColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onChangeAnnotStrokeColor", "(I)V", "GetOnChangeAnnotStrokeColor_IHandler")]
		public virtual unsafe void OnChangeAnnotStrokeColor (int color)
		{
			// Single int slot for the (I) signature; no handle is involved, so nothing needs to be
			// kept alive.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (color);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeAnnotStrokeColor.(I)V", this, __args);
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the text-colour callback.
		/// </summary>
		static Delegate cb_onChangeAnnotTextColor_I;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Lazily built handler for OnChangeAnnotTextColor overrides.
		/// </summary>
		static Delegate GetOnChangeAnnotTextColor_IHandler ()
		{
			if (cb_onChangeAnnotTextColor_I == null)
				cb_onChangeAnnotTextColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnChangeAnnotTextColor_I);
			return cb_onChangeAnnotTextColor_I;
		}

		/// <summary>
		/// Java-to-managed path for a text-colour change.
		/// </summary>
		static void n_OnChangeAnnotTextColor_I (IntPtr jnienv, IntPtr native__this, int textColor)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnChangeAnnotTextColor (textColor);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeAnnotTextColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onChangeAnnotTextColor", "(I)V", "GetOnChangeAnnotTextColor_IHandler")]
		public virtual unsafe void OnChangeAnnotTextColor (int textColor)
		{
			// Forwards the text colour to the Java tool as a raw int.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (textColor);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeAnnotTextColor.(I)V", this, __args);
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the text-size callback.
		/// </summary>
		static Delegate cb_onChangeAnnotTextSize_FZ;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Handler used when a managed subclass overrides OnChangeAnnotTextSize.
		/// </summary>
		static Delegate GetOnChangeAnnotTextSize_FZHandler ()
		{
			if (cb_onChangeAnnotTextSize_FZ == null)
				cb_onChangeAnnotTextSize_FZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFZ_V) n_OnChangeAnnotTextSize_FZ);
			return cb_onChangeAnnotTextSize_FZ;
		}

		/// <summary>
		/// Java-to-managed path; the size and the flag are passed through unchanged.
		/// </summary>
		static void n_OnChangeAnnotTextSize_FZ (IntPtr jnienv, IntPtr native__this, float textSize, bool done)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnChangeAnnotTextSize (textSize, done);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeAnnotTextSize' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register ("onChangeAnnotTextSize", "(FZ)V", "GetOnChangeAnnotTextSize_FZHandler")]
		public virtual unsafe void OnChangeAnnotTextSize (float textSize, bool done)
		{
			// Slots follow the (FZ) signature order: the size as a float, then the boolean.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (textSize);
			__args [1] = new global::Java.Interop.JniArgumentValue (done);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeAnnotTextSize.(FZ)V", this, __args);
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the thickness callback.
		/// </summary>
		static Delegate cb_onChangeAnnotThickness_FZ;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Lazily built handler for OnChangeAnnotThickness overrides.
		/// </summary>
		static Delegate GetOnChangeAnnotThickness_FZHandler ()
		{
			if (cb_onChangeAnnotThickness_FZ == null)
				cb_onChangeAnnotThickness_FZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFZ_V) n_OnChangeAnnotThickness_FZ);
			return cb_onChangeAnnotThickness_FZ;
		}

		/// <summary>
		/// Java-to-managed path for a thickness change.
		/// </summary>
		static void n_OnChangeAnnotThickness_FZ (IntPtr jnienv, IntPtr native__this, float thickness, bool done)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnChangeAnnotThickness (thickness, done);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeAnnotThickness' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register ("onChangeAnnotThickness", "(FZ)V", "GetOnChangeAnnotThickness_FZHandler")]
		public virtual unsafe void OnChangeAnnotThickness (float thickness, bool done)
		{
			// Same float-then-boolean layout as the other (FZ) forwarders.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (thickness);
			__args [1] = new global::Java.Interop.JniArgumentValue (done);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeAnnotThickness.(FZ)V", this, __args);
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the date-format callback.
		/// </summary>
		static Delegate cb_onChangeDateFormat_Ljava_lang_String_;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Handler through which Java reaches a managed OnChangeDateFormat override.
		/// </summary>
		static Delegate GetOnChangeDateFormat_Ljava_lang_String_Handler ()
		{
			if (cb_onChangeDateFormat_Ljava_lang_String_ == null)
				cb_onChangeDateFormat_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeDateFormat_Ljava_lang_String_);
			return cb_onChangeDateFormat_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string inline and passes it to the peer's virtual method.
		/// </summary>
		static void n_OnChangeDateFormat_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dateFormat)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnChangeDateFormat (JNIEnv.GetString (native_dateFormat, JniHandleOwnership.DoNotTransfer));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeDateFormat' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onChangeDateFormat", "(Ljava/lang/String;)V", "GetOnChangeDateFormat_Ljava_lang_String_Handler")]
		public virtual unsafe void OnChangeDateFormat (string dateFormat)
		{
			// Java copy of the format string, held as a local reference and released in the
			// finally block.
			IntPtr native_dateFormat = JNIEnv.NewString (dateFormat);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_dateFormat);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeDateFormat.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Releases the local string reference whether or not the call succeeded.
				JNIEnv.DeleteLocalRef (native_dateFormat);
			}
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the overlay-text callback.
		/// </summary>
		static Delegate cb_onChangeOverlayText_Ljava_lang_String_;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Lazily built handler for OnChangeOverlayText overrides.
		/// </summary>
		static Delegate GetOnChangeOverlayText_Ljava_lang_String_Handler ()
		{
			if (cb_onChangeOverlayText_Ljava_lang_String_ == null)
				cb_onChangeOverlayText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeOverlayText_Ljava_lang_String_);
			return cb_onChangeOverlayText_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path; the Java string becomes a managed string before dispatch.
		/// </summary>
		static void n_OnChangeOverlayText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_overlayText)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnChangeOverlayText (JNIEnv.GetString (native_overlayText, JniHandleOwnership.DoNotTransfer));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeOverlayText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onChangeOverlayText", "(Ljava/lang/String;)V", "GetOnChangeOverlayText_Ljava_lang_String_Handler")]
		public virtual unsafe void OnChangeOverlayText (string overlayText)
		{
			// Makes a Java copy of the overlay text for the call and deletes it in the finally
			// block.
			IntPtr native_overlayText = JNIEnv.NewString (overlayText);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_overlayText);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeOverlayText.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Deleting the reference here keeps repeated calls from filling the local
				// reference table.
				JNIEnv.DeleteLocalRef (native_overlayText);
			}
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the rich-content toggle callback.
		/// </summary>
		static Delegate cb_onChangeRichContentEnabled_Z;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Handler used when a managed subclass overrides OnChangeRichContentEnabled.
		/// </summary>
		static Delegate GetOnChangeRichContentEnabled_ZHandler ()
		{
			if (cb_onChangeRichContentEnabled_Z == null)
				cb_onChangeRichContentEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnChangeRichContentEnabled_Z);
			return cb_onChangeRichContentEnabled_Z;
		}

		/// <summary>
		/// Java-to-managed path; the boolean is forwarded unchanged.
		/// </summary>
		static void n_OnChangeRichContentEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnChangeRichContentEnabled (enabled);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeRichContentEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("onChangeRichContentEnabled", "(Z)V", "GetOnChangeRichContentEnabled_ZHandler")]
		public virtual unsafe void OnChangeRichContentEnabled (bool enabled)
		{
			// Single boolean slot for the (Z) signature.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (enabled);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeRichContentEnabled.(Z)V", this, __args);
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the ruler property callback.
		/// </summary>
		static Delegate cb_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Lazily built handler for OnChangeRulerProperty overrides.
		/// </summary>
		static Delegate GetOnChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_Handler ()
		{
			if (cb_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_ == null)
				cb_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_);
			return cb_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_;
		}

		/// <summary>
		/// Java-to-managed path for a ruler property change.
		/// </summary>
		static void n_OnChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rulerItem)
		{
			global::pdftron.PDF.Tools.StickyNoteCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps Java's RulerItem with DoNotTransfer, because the caller keeps its reference.
			global::pdftron.PDF.Model.RulerItem rulerItem = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.RulerItem> (native_rulerItem, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnChangeRulerProperty (rulerItem);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeRulerProperty' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.model.RulerItem']]"
		[Register ("onChangeRulerProperty", "(Lcom/pdftron/pdf/model/RulerItem;)V", "GetOnChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_Handler")]
		public virtual unsafe void OnChangeRulerProperty (global::pdftron.PDF.Model.RulerItem rulerItem)
		{
			// Forwards the RulerItem to the Java tool.
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null rulerItem is sent as a zero handle, meaning Java null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((rulerItem == null) ? IntPtr.Zero : rulerItem.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeRulerProperty.(Lcom/pdftron/pdf/model/RulerItem;)V", this, __args);
			} finally {
				// Keeps the RulerItem wrapper reachable until Java is done with its handle.
				global::System.GC.KeepAlive (rulerItem);
			}
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the snapping toggle callback.
		/// </summary>
		static Delegate cb_onChangeSnapping_Z;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Handler through which Java reaches a managed OnChangeSnapping override.
		/// </summary>
		static Delegate GetOnChangeSnapping_ZHandler ()
		{
			if (cb_onChangeSnapping_Z == null)
				cb_onChangeSnapping_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnChangeSnapping_Z);
			return cb_onChangeSnapping_Z;
		}

		/// <summary>
		/// Java-to-managed path; the snap flag is passed on as is.
		/// </summary>
		static void n_OnChangeSnapping_Z (IntPtr jnienv, IntPtr native__this, bool snap)
		{
			global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnChangeSnapping (snap);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='onChangeSnapping' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("onChangeSnapping", "(Z)V", "GetOnChangeSnapping_ZHandler")]
		public virtual unsafe void OnChangeSnapping (bool snap)
		{
			// The boolean goes into the one slot of the (Z) signature.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (snap);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onChangeSnapping.(Z)V", this, __args);
		}

#pragma warning disable 0649, 0169
		/// <summary>
		/// Cached delegate for the target-point callback.
		/// </summary>
		static Delegate cb_setTargetPoint_Landroid_graphics_PointF_;
#pragma warning restore 0649, 0169

		/// <summary>
		/// Lazily built handler for SetTargetPoint overrides.
		/// </summary>
		static Delegate GetSetTargetPoint_Landroid_graphics_PointF_Handler ()
		{
			if (cb_setTargetPoint_Landroid_graphics_PointF_ == null)
				cb_setTargetPoint_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTargetPoint_Landroid_graphics_PointF_);
			return cb_setTargetPoint_Landroid_graphics_PointF_;
		}

		/// <summary>
		/// Java-to-managed path; the Android PointF is wrapped before dispatch.
		/// </summary>
		static void n_SetTargetPoint_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point)
		{
			global::pdftron.PDF.Tools.StickyNoteCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.StickyNoteCreate> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Java PointF without taking over its reference.
			global::Android.Graphics.PointF point = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_point, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetTargetPoint (point);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='StickyNoteCreate']/method[@name='setTargetPoint' and count(parameter)=1 and parameter[1][@type='android.graphics.PointF']]"
		[Register ("setTargetPoint", "(Landroid/graphics/PointF;)V", "GetSetTargetPoint_Landroid_graphics_PointF_Handler")]
		public virtual unsafe void SetTargetPoint (global::Android.Graphics.PointF point)
		{
			// Hands the point to the Java setTargetPoint method.
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The cast reaches the JNI handle of the PointF; a null point becomes Java null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setTargetPoint.(Landroid/graphics/PointF;)V", this, __args);
			} finally {
				// Keeps the PointF wrapper alive while Java uses its handle.
				global::System.GC.KeepAlive (point);
			}
		}

		/// <summary>
		/// The single member table behind every Java call in this class, binding the Java class
		/// name to this managed type. As the only static field with an initializer, it is set when
		/// the type initializes, before any constructor or property here uses it. It caches the
		/// method IDs looked up by the "name.signature" keys.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/StickyNoteCreate", typeof (StickyNoteCreate));
	}
}
