/*
 * Exposes a Java annotation-editing tool class to .NET by forwarding each member across JNI
 * through one shared table, _members, keyed by Java name-and-signature strings. Managed calls pack
 * their arguments into stack-allocated JniArgumentValue arrays, invoke the Java method or field,
 * wrap any returned local reference and free temporary references in finally blocks. Java calls
 * arrive at the static n_ methods, reached through lazily cached connector delegates; each finds
 * the managed peer, converts the arguments and calls the virtual member, so a managed override
 * runs. Field properties read or write the Java instance on every access, so the constructor must
 * have bound a Java object first.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	/// <summary>
	/// <para>This class implements most of the functionality needed to edit existing <c>com.pdftron.pdf.Annot</c> objects in the document as well as the common functionality of transform all <c>com.pdftron.pdf.Annot</c> objects.</para>
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='AnnotEdit']"
	[Register ("com/pdftron/pdf/tools/AnnotEdit", DoNotGenerateAcw=true)]
	public unsafe class AnnotEdit : pdftron.PDF.Tools.BaseTool, global::Android.Text.ITextWatcher, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Tools.DialogAnnotNote.IDialogAnnotNoteListener, global::pdftron.PDF.Tools.Utils.InlineEditText.IInlineEditTextListener {

		/// <summary>
		/// Register ties this constant to the Java static field e_unknown, but a C# const is copied
		/// into every caller at compile time, so a different value on the Java side would not reach
		/// code already compiled against -1. With EMoving it is one of the two negative codes in
		/// this class, and both lie outside the 0 to 7 range of the positional e_ constants.
		/// </summary>
		[Register ("e_unknown")]
		public const  int EUnknown = (int) -1;

		/// <summary>
		/// Raw JNI class handle for the Java class, taken from the peer type cached in _members.
		/// The handle belongs to that table and stays valid as long as it does, so callers may pass
		/// it to JNI functions but must never delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Single per-type table of Java members. It resolves the Java class from the name given
		/// here, then looks up each method or field ID the first time an __id string is used and
		/// caches it, so later calls skip the lookup. The typeof (AnnotEdit) argument records which
		/// managed type these members belong to, which ThresholdType reports back.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/AnnotEdit", typeof (AnnotEdit));

		/// <summary>
		/// Lets the base classes reach this same member table, so inherited JNI calls resolve
		/// against this Java class and not a base one; the two attributes only hide the property
		/// from the debugger and from editor completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The jclass used as the target class when a call has to bypass virtual dispatch; it is
		/// the same handle class_ref returns.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type this binding stands for, which stays AnnotEdit even when the runtime object
		/// is a subclass. When the object's runtime type equals it, Java methods are called
		/// virtually; when it differs, as for a managed subclass, the call goes non-virtually to
		/// this Java class's body, so an override that calls base reaches Java instead of looping
		/// back into itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when it needs a managed wrapper for a Java object that already
		/// exists; transfer says whether the wrapper takes over javaReference or only borrows it,
		/// and no Java constructor runs.
		/// </summary>
		protected AnnotEdit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object bound to the given view control. The base call passes
		/// IntPtr.Zero so the wrapper starts unbound; the body then creates the Java object and
		/// binds it.
		/// </summary>
		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public AnnotEdit (global::pdftronprivate.PDF.PDFViewCtrl? ctrl) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI constructor signature: a single com.pdftron.pdf.PDFViewCtrl argument and a void
			// result. The same string is the cache key for the constructor ID inside _members.
			const string __id = "(Lcom/pdftron/pdf/PDFViewCtrl;)V";

			// A non-zero handle means the runtime bound this wrapper to a Java object before the
			// body ran, as happens when Java code constructs the object and activates its managed
			// peer; creating another Java object here would leave one of the two without a peer,
			// so the constructor stops.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot on the stack, matching the single parameter in the signature;
				// it disappears when the method returns, so no heap allocation or pinning is
				// involved.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null ctrl becomes a null Java reference rather than a managed exception, so
				// any null check happens in the Java constructor.
				__args [0] = new JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				// Passing the runtime type rather than typeof (AnnotEdit) lets a managed subclass
				// get an instance of its own Java class, which is what lets Java reach that
				// subclass's overrides through the n_ callbacks.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Binds this wrapper to the new object. TransferLocalRef hands the local reference
				// to the wrapper, which keeps its own reference and releases the local one, so
				// nothing else may delete __r afterwards.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Second half of the two-step creation, with the same signature and arguments as
				// the start call; it has to come after SetHandle because it works on the Java
				// object this wrapper is now bound to.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the ctrl wrapper reachable until the JNI calls above have returned.
				// Without it the collector could finalize ctrl once its raw handle was copied into
				// __args and release that reference while Java is still using it.
				GC.KeepAlive (ctrl);
			}
		}

		/// <summary>
		/// Negative like EUnknown, so it can never equal one of the eight non-negative positional
		/// codes that follow.
		/// </summary>
		[Register ("e_moving")]
		public const  int EMoving = (int) -2;

		/// <summary>
		/// The codes 3, 2, 1, 0 here and 6, 7, 5, 4 further down are all distinct and cover 0 to 7
		/// with no gaps, eight values in all, the same number as RectangularCtrlPtsCnt.
		/// </summary>
		[Register ("e_ul")]
		public const  int EUl = (int) 3;

		[Register ("e_ur")]
		public const  int EUr = (int) 2;

		[Register ("e_lr")]
		public const  int ELr = (int) 1;

		[Register ("e_ll")]
		public const  int ELl = (int) 0;

		/// <summary>
		/// Every constant in this group is a C# const, so each can serve as a case label in a
		/// switch on an int without a lookup at run time.
		/// </summary>
		[Register ("e_lm")]
		public const  int ELm = (int) 6;

		[Register ("e_ml")]
		public const  int EMl = (int) 7;

		[Register ("e_um")]
		public const  int EUm = (int) 5;

		[Register ("e_mr")]
		public const  int EMr = (int) 4;

		/// <summary>
		/// Eight, one for each code from 0 to 7 above. The per-instance CtrlPtsCnt property is a
		/// separate Java field that can be read or changed at run time, so the two values need not
		/// agree.
		/// </summary>
		[Register ("RECTANGULAR_CTRL_PTS_CNT")]
		public const  int RectangularCtrlPtsCnt = (int) 8;

		/// <summary>
		/// Cached connector delegate for getAnnotScreenBBox; it stays null until the runtime first
		/// asks for this handler and is then reused.
		/// </summary>
		static Delegate cb_getAnnotScreenBBox;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on AnnotScreenBBox, so the runtime finds it by that name
		/// when a managed subclass overrides the property and its Java class needs a native method.
		/// Nothing in C# calls it directly. The delegate is built lazily without a lock; two
		/// threads racing here would each build an equivalent wrapper and one assignment would win,
		/// which does no harm.
		/// </summary>
		static Delegate GetGetAnnotScreenBBoxHandler ()
		{
			// The cast to _JniMarshal_PP_L fixes the native shape: the JNI environment and this
			// pointers in, one object reference out. JNINativeWrapper.CreateDelegate wraps
			// n_GetAnnotScreenBBox so that a managed exception is handled by the runtime rather
			// than unwinding raw through Java frames.
			if (cb_getAnnotScreenBBox == null)
				cb_getAnnotScreenBBox = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnnotScreenBBox);
			return cb_getAnnotScreenBBox;
		}

		/// <summary>
		/// Entry point Java calls for getAnnotScreenBBox on an object whose class belongs to a
		/// managed subclass. It finds the managed peer of native__this with DoNotTransfer, because
		/// that reference belongs to the JNI call frame, then reads the virtual property so the
		/// subclass override supplies the value.
		/// </summary>
		static IntPtr n_GetAnnotScreenBBox (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the Rect into a new local reference that Java receives as the
			// method's result; a null result becomes a zero handle, which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__this.AnnotScreenBBox);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java getAnnotScreenBBox with no arguments, hence null for the argument pointer.
		/// The returned local reference is taken over by GetObject with TransferLocalRef; a zero
		/// handle gives null, which the Rect? type allows.
		/// </summary>
		protected virtual global::pdftronprivate.PDF.Rect? AnnotScreenBBox {
			[Register ("getAnnotScreenBBox", "()Lcom/pdftron/pdf/Rect;", "GetGetAnnotScreenBBoxHandler")]
			get {
				// The __id joins the Java method name and its JNI descriptor with a dot; _members
				// parses it on first use and caches the method ID under this string.
				const string __id = "getAnnotScreenBBox.()Lcom/pdftron/pdf/Rect;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Int field CTRL_PTS_CNT of the Java object. Every get and every set is a separate JNI
		/// field access on this instance, with nothing cached on the managed side, so a value
		/// changed by Java code shows up on the next read.
		/// </summary>
		[Register ("CTRL_PTS_CNT")]
		protected int CtrlPtsCnt {
			get {
				const string __id = "CTRL_PTS_CNT.I";
			var __v = _members.InstanceFields.GetInt32Value (__id, this);
			return __v;
			}
			set {
				const string __id = "CTRL_PTS_CNT.I";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Boolean field mAnnotIsTextMarkup; Z is the JNI code for boolean. Managed subclasses and
		/// Java code read and write this one value on the Java object.
		/// </summary>
		[Register ("mAnnotIsTextMarkup")]
		protected bool MAnnotIsTextMarkup {
			get {
				const string __id = "mAnnotIsTextMarkup.Z";
			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			set {
				const string __id = "mAnnotIsTextMarkup.Z";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Object field holding the style dialog. The getter receives a local reference from the
		/// field read and GetObject with TransferLocalRef takes it over; a field holding null gives
		/// null even though the property type is not marked nullable.
		/// </summary>
		[Register ("mAnnotStyleDialog")]
		protected  global::pdftron.PDF.Controls.AnnotStyleDialogFragment MAnnotStyleDialog {
			get {
				const string __id = "mAnnotStyleDialog.Lcom/pdftron/pdf/controls/AnnotStyleDialogFragment;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.AnnotStyleDialogFragment> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mAnnotStyleDialog.Lcom/pdftron/pdf/controls/AnnotStyleDialogFragment;";
			// Temporary local reference for value; assigning null yields a zero handle and so
			// clears the Java field. The finally block deletes the reference once the field holds
			// the object, because on a thread that stays in managed code undeleted local
			// references pile up against the JNI local-reference limit.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// RectF field mBBox, read afresh on every access. Each get is a JNI field read plus a
		/// wrapper lookup, so code that uses several of its sides, such as a drawing pass, is
		/// cheaper reading it once into a local.
		/// </summary>
		[Register ("mBBox")]
		protected  global::Android.Graphics.RectF MBBox {
			get {
				const string __id = "mBBox.Landroid/graphics/RectF;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mBBox.Landroid/graphics/RectF;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Separate Java field mBBoxOnDown with the same get and set handling as MBBox; assigning
		/// one of the two never changes the other field.
		/// </summary>
		[Register ("mBBoxOnDown")]
		protected  global::Android.Graphics.RectF MBBoxOnDown {
			get {
				const string __id = "mBBoxOnDown.Landroid/graphics/RectF;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mBBoxOnDown.Landroid/graphics/RectF;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// RectF field mContentBox. The setter stores whatever RectF it receives; no bounds or
		/// ordering checks on its sides happen here.
		/// </summary>
		[Register ("mContentBox")]
		protected  global::Android.Graphics.RectF MContentBox {
			get {
				const string __id = "mContentBox.Landroid/graphics/RectF;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mContentBox.Landroid/graphics/RectF;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Field mContentBoxOnDown. Its descriptor must name the field's exact Java type, RectF,
		/// because JNI looks fields up by name and type together.
		/// </summary>
		[Register ("mContentBoxOnDown")]
		protected  global::Android.Graphics.RectF MContentBoxOnDown {
			get {
				const string __id = "mContentBoxOnDown.Landroid/graphics/RectF;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mContentBoxOnDown.Landroid/graphics/RectF;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Field mCtrlPts, a Java array of PointF as the leading [ in the descriptor shows. The
		/// getter hands the array reference to JavaArray, which presents it as a managed IList; a
		/// null field gives null.
		/// </summary>
		[Register ("mCtrlPts")]
		protected  global::System.Collections.Generic.IList<global::Android.Graphics.PointF> MCtrlPts {
			get {
				const string __id = "mCtrlPts.[Landroid/graphics/PointF;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Android.Runtime.JavaArray<global::Android.Graphics.PointF>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mCtrlPts.[Landroid/graphics/PointF;";
			// JavaArray.ToLocalJniHandle turns the list into a local reference to a Java PointF
			// array; the finally block deletes that reference once the field stores the array.
			IntPtr native_value = global::Android.Runtime.JavaArray<global::Android.Graphics.PointF>.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Array field mCtrlPtsInflated, handled like MCtrlPts. The two are independent Java fields
		/// and can hold arrays of different lengths, so code should not index one by the other's
		/// count.
		/// </summary>
		[Register ("mCtrlPtsInflated")]
		protected  global::System.Collections.Generic.IList<global::Android.Graphics.PointF> MCtrlPtsInflated {
			get {
				const string __id = "mCtrlPtsInflated.[Landroid/graphics/PointF;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Android.Runtime.JavaArray<global::Android.Graphics.PointF>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mCtrlPtsInflated.[Landroid/graphics/PointF;";
			IntPtr native_value = global::Android.Runtime.JavaArray<global::Android.Graphics.PointF>.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Array field mCtrlPtsOnDown. Each get reads the field again, so if Java replaces the
		/// array between two reads, the two lists refer to different arrays.
		/// </summary>
		[Register ("mCtrlPtsOnDown")]
		protected  global::System.Collections.Generic.IList<global::Android.Graphics.PointF> MCtrlPtsOnDown {
			get {
				const string __id = "mCtrlPtsOnDown.[Landroid/graphics/PointF;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Android.Runtime.JavaArray<global::Android.Graphics.PointF>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mCtrlPtsOnDown.[Landroid/graphics/PointF;";
			IntPtr native_value = global::Android.Runtime.JavaArray<global::Android.Graphics.PointF>.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Boolean field mCtrlPtsSet, read and written straight on the Java instance each time.
		/// </summary>
		[Register ("mCtrlPtsSet")]
		protected bool MCtrlPtsSet {
			get {
				const string __id = "mCtrlPtsSet.Z";
			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			set {
				const string __id = "mCtrlPtsSet.Z";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Cached connector delegate for getAnnotScreenContentBox, null until first requested.
		/// </summary>
		static Delegate cb_getAnnotScreenContentBox;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on AnnotScreenContentBox, with the same lazy,
		/// unlocked caching as the other handlers.
		/// </summary>
		static Delegate GetGetAnnotScreenContentBoxHandler ()
		{
			if (cb_getAnnotScreenContentBox == null)
				cb_getAnnotScreenContentBox = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnnotScreenContentBox);
			return cb_getAnnotScreenContentBox;
		}

		/// <summary>
		/// Java-to-managed path for getAnnotScreenContentBox: the managed peer's virtual property
		/// supplies the Rect, and a null result goes back as a zero handle.
		/// </summary>
		static IntPtr n_GetAnnotScreenContentBox (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AnnotScreenContentBox);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java getAnnotScreenContentBox; a null Java result comes back as null, so callers
		/// must check before reading coordinates.
		/// </summary>
		protected virtual global::pdftronprivate.PDF.Rect? AnnotScreenContentBox {
			[Register ("getAnnotScreenContentBox", "()Lcom/pdftron/pdf/Rect;", "GetGetAnnotScreenContentBoxHandler")]
			get {
				const string __id = "getAnnotScreenContentBox.()Lcom/pdftron/pdf/Rect;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Float field mCtrlRadius; descriptor F is a 32-bit Java float, read with GetSingleValue
		/// so it matches C# float with no conversion.
		/// </summary>
		[Register ("mCtrlRadius")]
		protected float MCtrlRadius {
			get {
				const string __id = "mCtrlRadius.F";
			var __v = _members.InstanceFields.GetSingleValue (__id, this);
			return __v;
			}
			set {
				const string __id = "mCtrlRadius.F";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Cached connector for getAnnotStyleBuilder, created on first request.
		/// </summary>
		static Delegate cb_getAnnotStyleBuilder;
#pragma warning disable 0169
		/// <summary>
		/// Handler that the Register attribute on AnnotStyleBuilder names; the first call builds
		/// the wrapper and later calls return the cached one.
		/// </summary>
		static Delegate GetGetAnnotStyleBuilderHandler ()
		{
			if (cb_getAnnotStyleBuilder == null)
				cb_getAnnotStyleBuilder = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnnotStyleBuilder);
			return cb_getAnnotStyleBuilder;
		}

		/// <summary>
		/// Returns to Java a new local reference to the Builder the managed property yields, or a
		/// zero handle for null.
		/// </summary>
		static IntPtr n_GetAnnotStyleBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AnnotStyleBuilder);
		}

#pragma warning restore 0169

		/// <summary>
		/// Nested Java class AnnotStyleDialogFragment$Builder, which the binding exposes as the
		/// nested managed type AnnotStyleDialogFragment.Builder; the $ separator appears only in
		/// the JNI descriptor.
		/// </summary>
		protected virtual global::pdftron.PDF.Controls.AnnotStyleDialogFragment.Builder? AnnotStyleBuilder {
			[Register ("getAnnotStyleBuilder", "()Lcom/pdftron/pdf/controls/AnnotStyleDialogFragment$Builder;", "GetGetAnnotStyleBuilderHandler")]
			get {
				const string __id = "getAnnotStyleBuilder.()Lcom/pdftron/pdf/controls/AnnotStyleDialogFragment$Builder;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.AnnotStyleDialogFragment.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// DashPathEffect field mDashPathEffect. Setting it only replaces the Java field; objects
		/// that already received the old effect keep it.
		/// </summary>
		[Register ("mDashPathEffect")]
		protected  global::Android.Graphics.DashPathEffect MDashPathEffect {
			get {
				const string __id = "mDashPathEffect.Landroid/graphics/DashPathEffect;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.DashPathEffect> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mDashPathEffect.Landroid/graphics/DashPathEffect;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Int field mEffCtrlPtId, read and written directly on the Java instance.
		/// </summary>
		[Register ("mEffCtrlPtId")]
		protected int MEffCtrlPtId {
			get {
				const string __id = "mEffCtrlPtId.I";
			var __v = _members.InstanceFields.GetInt32Value (__id, this);
			return __v;
			}
			set {
				const string __id = "mEffCtrlPtId.I";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Boolean field mHandleEffCtrlPtsDisabled, read and written directly; the name is used
		/// here as it stands.
		/// </summary>
		[Register ("mHandleEffCtrlPtsDisabled")]
		protected bool MHandleEffCtrlPtsDisabled {
			get {
				const string __id = "mHandleEffCtrlPtsDisabled.Z";
			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			set {
				const string __id = "mHandleEffCtrlPtsDisabled.Z";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Boolean field mHideCtrlPts. IsCtrlPtsHidden below is a separate Java method call and
		/// does not read this property on the managed side.
		/// </summary>
		[Register ("mHideCtrlPts")]
		protected bool MHideCtrlPts {
			get {
				const string __id = "mHideCtrlPts.Z";
			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			set {
				const string __id = "mHideCtrlPts.Z";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Boolean field mMaintainAspectRatio, stored on the Java object.
		/// </summary>
		[Register ("mMaintainAspectRatio")]
		protected bool MMaintainAspectRatio {
			get {
				const string __id = "mMaintainAspectRatio.Z";
			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			set {
				const string __id = "mMaintainAspectRatio.Z";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Boolean field mModifiedAnnot; writing it from C# changes the same Java field that Java
		/// code reads.
		/// </summary>
		[Register ("mModifiedAnnot")]
		protected bool MModifiedAnnot {
			get {
				const string __id = "mModifiedAnnot.Z";
			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			set {
				const string __id = "mModifiedAnnot.Z";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// RectF field mPageCropOnClientF, following the same local-reference handling as the other
		/// RectF fields.
		/// </summary>
		[Register ("mPageCropOnClientF")]
		protected  global::Android.Graphics.RectF MPageCropOnClientF {
			get {
				const string __id = "mPageCropOnClientF.Landroid/graphics/RectF;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mPageCropOnClientF.Landroid/graphics/RectF;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Connector for getCreateAnnotType. The _JniMarshal_PP_I shape takes nothing besides the
		/// environment and this pointers and returns an int, so no reference conversion is needed
		/// on the way back.
		/// </summary>
		static Delegate cb_getCreateAnnotType;
#pragma warning disable 0169
		static Delegate GetGetCreateAnnotTypeHandler ()
		{
			if (cb_getCreateAnnotType == null)
				cb_getCreateAnnotType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCreateAnnotType);
			return cb_getCreateAnnotType;
		}

		/// <summary>
		/// Returns the managed property's int unchanged to Java.
		/// </summary>
		static int n_GetCreateAnnotType (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreateAnnotType;
		}

#pragma warning restore 0169

		/// <summary>
		/// Overrides the base tool's property, so code that holds this object through the base type
		/// still gets the answer of Java getCreateAnnotType; InvokeVirtualInt32Method returns the
		/// int directly.
		/// </summary>
		public override int CreateAnnotType {
			[Register ("getCreateAnnotType", "()I", "GetGetCreateAnnotTypeHandler")]
			get {
				const string __id = "getCreateAnnotType.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Paint field mPaint. Code that draws with it through this property pays one JNI field
		/// read per access.
		/// </summary>
		[Register ("mPaint")]
		protected  global::Android.Graphics.Paint MPaint {
			get {
				const string __id = "mPaint.Landroid/graphics/Paint;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mPaint.Landroid/graphics/Paint;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Cached connector for getFreeTextEditText.
		/// </summary>
		static Delegate cb_getFreeTextEditText;
#pragma warning disable 0169
		/// <summary>
		/// Builds the connector delegate on first use; the _PP_L shape means one object reference
		/// returned.
		/// </summary>
		static Delegate GetGetFreeTextEditTextHandler ()
		{
			if (cb_getFreeTextEditText == null)
				cb_getFreeTextEditText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFreeTextEditText);
			return cb_getFreeTextEditText;
		}

		/// <summary>
		/// Hands Java a local reference to the EditText a managed override returns, or a zero
		/// handle when it returns null.
		/// </summary>
		static IntPtr n_GetFreeTextEditText (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FreeTextEditText);
		}

#pragma warning restore 0169

		/// <summary>
		/// Public property over Java getFreeTextEditText; the EditText? type reflects that Java may
		/// return null, so callers check before use.
		/// </summary>
		public virtual global::Android.Widget.EditText? FreeTextEditText {
			[Register ("getFreeTextEditText", "()Landroid/widget/EditText;", "GetGetFreeTextEditTextHandler")]
			get {
				const string __id = "getFreeTextEditText.()Landroid/widget/EditText;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Android.Widget.EditText> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Boolean field mScaled, stored on the Java object.
		/// </summary>
		[Register ("mScaled")]
		protected bool MScaled {
			get {
				const string __id = "mScaled.Z";
			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			set {
				const string __id = "mScaled.Z";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Int field mSelectionBoxMargin; the value crosses as a Java int with no unit conversion
		/// on the way.
		/// </summary>
		[Register ("mSelectionBoxMargin")]
		protected int MSelectionBoxMargin {
			get {
				const string __id = "mSelectionBoxMargin.I";
			var __v = _members.InstanceFields.GetInt32Value (__id, this);
			return __v;
			}
			set {
				const string __id = "mSelectionBoxMargin.I";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Cached connector for hasAnnotSelected.
		/// </summary>
		static Delegate cb_hasAnnotSelected;
#pragma warning disable 0169
		/// <summary>
		/// Lazy connector; _JniMarshal_PP_Z is the shape with no arguments and a boolean result.
		/// </summary>
		static Delegate GetHasAnnotSelectedHandler ()
		{
			if (cb_hasAnnotSelected == null)
				cb_hasAnnotSelected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasAnnotSelected);
			return cb_hasAnnotSelected;
		}

		/// <summary>
		/// Returns the managed override's bool to Java, which the marshaling turns into a JNI
		/// boolean.
		/// </summary>
		static bool n_HasAnnotSelected (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasAnnotSelected;
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java hasAnnotSelected; InvokeVirtualBooleanMethod converts the JNI boolean back
		/// into a bool.
		/// </summary>
		protected virtual bool HasAnnotSelected {
			[Register ("hasAnnotSelected", "()Z", "GetHasAnnotSelectedHandler")]
			get {
				const string __id = "hasAnnotSelected.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector for getInlineEditTextPosition.
		/// </summary>
		static Delegate cb_getInlineEditTextPosition;
#pragma warning disable 0169
		/// <summary>
		/// Created on first request and reused afterwards.
		/// </summary>
		static Delegate GetGetInlineEditTextPositionHandler ()
		{
			if (cb_getInlineEditTextPosition == null)
				cb_getInlineEditTextPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInlineEditTextPosition);
			return cb_getInlineEditTextPosition;
		}

		/// <summary>
		/// Converts the managed RectF into a local reference for Java, zero for null.
		/// </summary>
		static IntPtr n_GetInlineEditTextPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.InlineEditTextPosition);
		}

#pragma warning restore 0169

		/// <summary>
		/// Public read of Java getInlineEditTextPosition; null is a possible answer, as the RectF?
		/// type shows.
		/// </summary>
		public virtual global::Android.Graphics.RectF? InlineEditTextPosition {
			[Register ("getInlineEditTextPosition", "()Landroid/graphics/RectF;", "GetGetInlineEditTextPositionHandler")]
			get {
				const string __id = "getInlineEditTextPosition.()Landroid/graphics/RectF;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector for isAnnotResizable.
		/// </summary>
		static Delegate cb_isAnnotResizable;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on IsAnnotResizable.
		/// </summary>
		static Delegate GetIsAnnotResizableHandler ()
		{
			if (cb_isAnnotResizable == null)
				cb_isAnnotResizable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAnnotResizable);
			return cb_isAnnotResizable;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides IsAnnotResizable; it returns that
		/// override's answer.
		/// </summary>
		static bool n_IsAnnotResizable (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAnnotResizable;
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java isAnnotResizable with no arguments and returns its boolean.
		/// </summary>
		protected virtual bool IsAnnotResizable {
			[Register ("isAnnotResizable", "()Z", "GetIsAnnotResizableHandler")]
			get {
				const string __id = "isAnnotResizable.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Boolean field mSnapEnabled on the Java instance. OnChangeSnapping further down is a
		/// separate Java method, and nothing on the managed side ties the two together.
		/// </summary>
		[Register ("mSnapEnabled")]
		protected bool MSnapEnabled {
			get {
				const string __id = "mSnapEnabled.Z";
			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			set {
				const string __id = "mSnapEnabled.Z";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Cached connector for isCtrlPtsHidden.
		/// </summary>
		static Delegate cb_isCtrlPtsHidden;
#pragma warning disable 0169
		/// <summary>
		/// Lazily built connector, same shape as the other boolean getters.
		/// </summary>
		static Delegate GetIsCtrlPtsHiddenHandler ()
		{
			if (cb_isCtrlPtsHidden == null)
				cb_isCtrlPtsHidden = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsCtrlPtsHidden);
			return cb_isCtrlPtsHidden;
		}

		/// <summary>
		/// Reads the managed peer's IsCtrlPtsHidden, so a subclass override answers Java.
		/// </summary>
		static bool n_IsCtrlPtsHidden (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCtrlPtsHidden;
		}

#pragma warning restore 0169

		/// <summary>
		/// Public, so code outside the class hierarchy can query it, whereas MHideCtrlPts is
		/// protected; the answer here comes from the Java method.
		/// </summary>
		public virtual bool IsCtrlPtsHidden {
			[Register ("isCtrlPtsHidden", "()Z", "GetIsCtrlPtsHiddenHandler")]
			get {
				const string __id = "isCtrlPtsHidden.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector for isFreeTextEditing.
		/// </summary>
		static Delegate cb_isFreeTextEditing;
#pragma warning disable 0169
		/// <summary>
		/// Created on first request; the runtime finds it by the name in the Register attribute.
		/// </summary>
		static Delegate GetIsFreeTextEditingHandler ()
		{
			if (cb_isFreeTextEditing == null)
				cb_isFreeTextEditing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsFreeTextEditing);
			return cb_isFreeTextEditing;
		}

		/// <summary>
		/// Forwards Java's call to the managed IsFreeTextEditing property.
		/// </summary>
		static bool n_IsFreeTextEditing (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsFreeTextEditing;
		}

#pragma warning restore 0169

		/// <summary>
		/// Public query answered by Java isFreeTextEditing.
		/// </summary>
		public virtual bool IsFreeTextEditing {
			[Register ("isFreeTextEditing", "()Z", "GetIsFreeTextEditingHandler")]
			get {
				const string __id = "isFreeTextEditing.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector for isSupportMove.
		/// </summary>
		static Delegate cb_isSupportMove;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the protected IsSupportMove property, built lazily.
		/// </summary>
		static Delegate GetIsSupportMoveHandler ()
		{
			if (cb_isSupportMove == null)
				cb_isSupportMove = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSupportMove);
			return cb_isSupportMove;
		}

		/// <summary>
		/// Returns the managed override's answer to Java.
		/// </summary>
		static bool n_IsSupportMove (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSupportMove;
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java isSupportMove and returns its boolean unchanged.
		/// </summary>
		protected virtual bool IsSupportMove {
			[Register ("isSupportMove", "()Z", "GetIsSupportMoveHandler")]
			get {
				const string __id = "isSupportMove.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector for getLoupeType.
		/// </summary>
		static Delegate cb_getLoupeType;
#pragma warning disable 0169
		/// <summary>
		/// Builds the int-returning connector on first use.
		/// </summary>
		static Delegate GetGetLoupeTypeHandler ()
		{
			if (cb_getLoupeType == null)
				cb_getLoupeType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLoupeType);
			return cb_getLoupeType;
		}

		/// <summary>
		/// Passes the managed LoupeType value back to Java as a plain int.
		/// </summary>
		static int n_GetLoupeType (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LoupeType;
		}

#pragma warning restore 0169

		/// <summary>
		/// Overrides the base tool's LoupeType, so callers working through the base type reach Java
		/// getLoupeType on this object.
		/// </summary>
		protected override int LoupeType {
			[Register ("getLoupeType", "()I", "GetGetLoupeTypeHandler")]
			get {
				const string __id = "getLoupeType.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector for getNewAnnotPagePosition.
		/// </summary>
		static Delegate cb_getNewAnnotPagePosition;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by NewAnnotPagePosition's Register attribute.
		/// </summary>
		static Delegate GetGetNewAnnotPagePositionHandler ()
		{
			if (cb_getNewAnnotPagePosition == null)
				cb_getNewAnnotPagePosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNewAnnotPagePosition);
			return cb_getNewAnnotPagePosition;
		}

		/// <summary>
		/// Wraps the managed override's Rect as a local reference for Java, or zero for null.
		/// </summary>
		static IntPtr n_GetNewAnnotPagePosition (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.NewAnnotPagePosition);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java getNewAnnotPagePosition and wraps the returned Rect, or gives null.
		/// </summary>
		protected virtual global::pdftronprivate.PDF.Rect? NewAnnotPagePosition {
			[Register ("getNewAnnotPagePosition", "()Lcom/pdftron/pdf/Rect;", "GetGetNewAnnotPagePositionHandler")]
			get {
				const string __id = "getNewAnnotPagePosition.()Lcom/pdftron/pdf/Rect;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector for getNewContentRectPagePosition.
		/// </summary>
		static Delegate cb_getNewContentRectPagePosition;
#pragma warning disable 0169
		/// <summary>
		/// Lazily created connector for the content-rect getter.
		/// </summary>
		static Delegate GetGetNewContentRectPagePositionHandler ()
		{
			if (cb_getNewContentRectPagePosition == null)
				cb_getNewContentRectPagePosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNewContentRectPagePosition);
			return cb_getNewContentRectPagePosition;
		}

		/// <summary>
		/// Returns the override's Rect to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetNewContentRectPagePosition (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.NewContentRectPagePosition);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java getNewContentRectPagePosition; the result is an independent Rect? that may be
		/// null.
		/// </summary>
		protected virtual global::pdftronprivate.PDF.Rect? NewContentRectPagePosition {
			[Register ("getNewContentRectPagePosition", "()Lcom/pdftron/pdf/Rect;", "GetGetNewContentRectPagePositionHandler")]
			get {
				const string __id = "getNewContentRectPagePosition.()Lcom/pdftron/pdf/Rect;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector for getOldAnnotScreenPosition.
		/// </summary>
		static Delegate cb_getOldAnnotScreenPosition;
#pragma warning disable 0169
		/// <summary>
		/// Connector built on first request.
		/// </summary>
		static Delegate GetGetOldAnnotScreenPositionHandler ()
		{
			if (cb_getOldAnnotScreenPosition == null)
				cb_getOldAnnotScreenPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOldAnnotScreenPosition);
			return cb_getOldAnnotScreenPosition;
		}

		/// <summary>
		/// Converts the managed Rect for Java, zero for null.
		/// </summary>
		static IntPtr n_GetOldAnnotScreenPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OldAnnotScreenPosition);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java getOldAnnotScreenPosition and wraps the result.
		/// </summary>
		protected virtual global::pdftronprivate.PDF.Rect? OldAnnotScreenPosition {
			[Register ("getOldAnnotScreenPosition", "()Lcom/pdftron/pdf/Rect;", "GetGetOldAnnotScreenPositionHandler")]
			get {
				const string __id = "getOldAnnotScreenPosition.()Lcom/pdftron/pdf/Rect;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector for getToolMode.
		/// </summary>
		static Delegate cb_getToolMode;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the ToolMode override, created lazily.
		/// </summary>
		static Delegate GetGetToolModeHandler ()
		{
			if (cb_getToolMode == null)
				cb_getToolMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetToolMode);
			return cb_getToolMode;
		}

		/// <summary>
		/// Hands Java a local reference to the IToolModeBase the managed property returns.
		/// </summary>
		static IntPtr n_GetToolMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ToolMode);
		}

#pragma warning restore 0169

		/// <summary>
		/// Overrides the base tool's ToolMode. The Java result is typed as the interface
		/// ToolManager$ToolModeBase, so GetObject returns an object implementing IToolModeBase for
		/// whatever Java class actually came back.
		/// </summary>
		public override global::pdftron.PDF.Tools.ToolManager.IToolModeBase? ToolMode {
			[Register ("getToolMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetToolModeHandler")]
			get {
				const string __id = "getToolMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector for adjustExtraFreeTextProps.
		/// </summary>
		static Delegate cb_adjustExtraFreeTextProps_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPLL_V: two object arguments after env and this, no result.
		/// </summary>
		static Delegate GetAdjustExtraFreeTextProps_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_Handler ()
		{
			if (cb_adjustExtraFreeTextProps_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_ == null)
				cb_adjustExtraFreeTextProps_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AdjustExtraFreeTextProps_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_);
			return cb_adjustExtraFreeTextProps_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_;
		}

		/// <summary>
		/// Wraps both incoming Rect references with DoNotTransfer, since Java owns them for the
		/// duration of the call, then calls the managed method so an override sees the same two
		/// rectangles.
		/// </summary>
		static void n_AdjustExtraFreeTextProps_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oldContentRect, IntPtr native_newContentRect)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Rect oldContentRect = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_oldContentRect, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Rect newContentRect = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_newContentRect, JniHandleOwnership.DoNotTransfer);
			__this.AdjustExtraFreeTextProps (oldContentRect, newContentRect);
		}

#pragma warning restore 0169

		/// <summary>
		/// Passes oldContentRect and newContentRect in that order; the parameters are not marked
		/// nullable, but a null is still checked and sent as a null Java reference rather than
		/// throwing here.
		/// </summary>
		[Register ("adjustExtraFreeTextProps", "(Lcom/pdftron/pdf/Rect;Lcom/pdftron/pdf/Rect;)V", "GetAdjustExtraFreeTextProps_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_Handler")]
		protected virtual void AdjustExtraFreeTextProps (global::pdftronprivate.PDF.Rect oldContentRect, global::pdftronprivate.PDF.Rect newContentRect)
		{
			const string __id = "adjustExtraFreeTextProps.(Lcom/pdftron/pdf/Rect;Lcom/pdftron/pdf/Rect;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((oldContentRect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oldContentRect).Handle);
				__args [1] = new JniArgumentValue ((newContentRect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) newContentRect).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both rectangles are kept alive until the call returns, since only their raw
				// handles sit in __args.
				GC.KeepAlive (oldContentRect);
				GC.KeepAlive (newContentRect);
			}
		}

		/// <summary>
		/// Cached connector for afterTextChanged, part of the Android ITextWatcher contract this
		/// class implements.
		/// </summary>
		static Delegate cb_afterTextChanged_Landroid_text_Editable_;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request when a managed subclass overrides AfterTextChanged.
		/// </summary>
		static Delegate GetAfterTextChanged_Landroid_text_Editable_Handler ()
		{
			if (cb_afterTextChanged_Landroid_text_Editable_ == null)
				cb_afterTextChanged_Landroid_text_Editable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AfterTextChanged_Landroid_text_Editable_);
			return cb_afterTextChanged_Landroid_text_Editable_;
		}

		/// <summary>
		/// Android calls afterTextChanged on the watcher with an Editable; this wraps it as
		/// IEditable with DoNotTransfer and calls the managed method.
		/// </summary>
		static void n_AfterTextChanged_Landroid_text_Editable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_s)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.IEditable s = global::Java.Lang.Object.GetObject<global::Android.Text.IEditable> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.AfterTextChanged (s);
		}

#pragma warning restore 0169

		/// <summary>
		/// Forwards the IEditable to Java afterTextChanged; because it is typed as an interface,
		/// the cast to Java.Lang.Object takes its handle, and null becomes a null reference.
		/// </summary>
		[Register ("afterTextChanged", "(Landroid/text/Editable;)V", "GetAfterTextChanged_Landroid_text_Editable_Handler")]
		public virtual void AfterTextChanged (global::Android.Text.IEditable? s)
		{
			const string __id = "afterTextChanged.(Landroid/text/Editable;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((s == null) ? IntPtr.Zero : ((global::Java.Lang.Object) s).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (s);
			}
		}

		/// <summary>
		/// Cached connector for beforeTextChanged, the first ITextWatcher callback.
		/// </summary>
		static Delegate cb_beforeTextChanged_Ljava_lang_CharSequence_III;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPLIII_V: one object and three ints, no result.
		/// </summary>
		static Delegate GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler ()
		{
			if (cb_beforeTextChanged_Ljava_lang_CharSequence_III == null)
				cb_beforeTextChanged_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_V) n_BeforeTextChanged_Ljava_lang_CharSequence_III);
			return cb_beforeTextChanged_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// Wraps the incoming CharSequence as ICharSequence and passes start, count and after
		/// through unchanged to the managed override.
		/// </summary>
		static void n_BeforeTextChanged_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_s, int start, int count, int after)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.BeforeTextChanged (s, start, count, after);
		}

#pragma warning restore 0169

		/// <summary>
		/// Under the ITextWatcher contract, count characters starting at start are about to be
		/// replaced by after new ones; typing one character at index 3 of "abc" arrives as (s =
		/// "abc", start 3, count 0, after 1).
		/// </summary>
		[Register ("beforeTextChanged", "(Ljava/lang/CharSequence;III)V", "GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public virtual void BeforeTextChanged (global::Java.Lang.ICharSequence? s, int start, int count, int after)
		{
			const string __id = "beforeTextChanged.(Ljava/lang/CharSequence;III)V";
			// CharSequence.ToLocalJniHandle gives a local reference for s, or zero for null; it is
			// made before the try and deleted in finally once the call is done.
			IntPtr native_s = CharSequence.ToLocalJniHandle (s);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_s);
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue (after);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_s);
				GC.KeepAlive (s);
			}
		}

		/// <summary>
		/// Convenience overload for a .NET string: it wraps s in a Java String, calls the
		/// ICharSequence overload, which is virtual, so overrides still run, and disposes the
		/// wrapper at once instead of leaving its reference for the collector.
		/// </summary>
		public void BeforeTextChanged (string? s, int start, int count, int after)
		{
			global::Java.Lang.String? native_s = s == null ? null : new global::Java.Lang.String (s);
			try {
			BeforeTextChanged (native_s, start, count, after);
			} finally {
				if (native_s != null)
					native_s.Dispose ();
			}
		}

		/// <summary>
		/// Cached connector for calibration.
		/// </summary>
		static Delegate cb_calibration;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the parameterless Calibration, built lazily.
		/// </summary>
		static Delegate GetCalibrationHandler ()
		{
			if (cb_calibration == null)
				cb_calibration = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Calibration);
			return cb_calibration;
		}

		/// <summary>
		/// Calls the managed Calibration so a subclass override runs when Java invokes calibration.
		/// </summary>
		static void n_Calibration (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Calibration ();
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java calibration with no arguments and no result.
		/// </summary>
		[Register ("calibration", "()V", "GetCalibrationHandler")]
		protected virtual void Calibration ()
		{
			const string __id = "calibration.()V";
			try {

				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for canDrawLoupe.
		/// </summary>
		static Delegate cb_canDrawLoupe;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request for overrides of CanDrawLoupe.
		/// </summary>
		static Delegate GetCanDrawLoupeHandler ()
		{
			if (cb_canDrawLoupe == null)
				cb_canDrawLoupe = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CanDrawLoupe);
			return cb_canDrawLoupe;
		}

		/// <summary>
		/// Returns the managed override's bool to Java.
		/// </summary>
		static bool n_CanDrawLoupe (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanDrawLoupe ();
		}

#pragma warning restore 0169

		/// <summary>
		/// Overrides the base tool's CanDrawLoupe, so the base class's callers get Java
		/// canDrawLoupe's answer for this object.
		/// </summary>
		[Register ("canDrawLoupe", "()Z", "GetCanDrawLoupeHandler")]
		protected override bool CanDrawLoupe ()
		{
			const string __id = "canDrawLoupe.()Z";
			try {

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for changeAnnotAppearance.
		/// </summary>
		static Delegate cb_changeAnnotAppearance;
#pragma warning disable 0169
		/// <summary>
		/// Lazy connector for a void method without arguments.
		/// </summary>
		static Delegate GetChangeAnnotAppearanceHandler ()
		{
			if (cb_changeAnnotAppearance == null)
				cb_changeAnnotAppearance = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ChangeAnnotAppearance);
			return cb_changeAnnotAppearance;
		}

		/// <summary>
		/// Forwards Java's call to the managed ChangeAnnotAppearance.
		/// </summary>
		static void n_ChangeAnnotAppearance (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ChangeAnnotAppearance ();
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java changeAnnotAppearance; nothing is passed or returned.
		/// </summary>
		[Register ("changeAnnotAppearance", "()V", "GetChangeAnnotAppearanceHandler")]
		protected virtual void ChangeAnnotAppearance ()
		{
			const string __id = "changeAnnotAppearance.()V";
			try {

				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for createImageCropperMenu.
		/// </summary>
		static Delegate cb_createImageCropperMenu;
#pragma warning disable 0169
		/// <summary>
		/// Connector returning an object reference, created on first use.
		/// </summary>
		static Delegate GetCreateImageCropperMenuHandler ()
		{
			if (cb_createImageCropperMenu == null)
				cb_createImageCropperMenu = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CreateImageCropperMenu);
			return cb_createImageCropperMenu;
		}

		/// <summary>
		/// Converts the QuickMenu a managed override builds into a local reference for Java, zero
		/// for null.
		/// </summary>
		static IntPtr n_CreateImageCropperMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateImageCropperMenu ());
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java createImageCropperMenu and wraps the QuickMenu it returns, or gives null.
		/// </summary>
		[Register ("createImageCropperMenu", "()Lcom/pdftron/pdf/tools/QuickMenu;", "GetCreateImageCropperMenuHandler")]
		protected virtual global::pdftron.PDF.Tools.QuickMenu? CreateImageCropperMenu ()
		{
			const string __id = "createImageCropperMenu.()Lcom/pdftron/pdf/tools/QuickMenu;";
			try {

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.QuickMenu> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for cropImageAnnot.
		/// </summary>
		static Delegate cb_cropImageAnnot;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily for overrides of CropImageAnnot.
		/// </summary>
		static Delegate GetCropImageAnnotHandler ()
		{
			if (cb_cropImageAnnot == null)
				cb_cropImageAnnot = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CropImageAnnot);
			return cb_cropImageAnnot;
		}

		/// <summary>
		/// Forwards Java's call to the managed CropImageAnnot.
		/// </summary>
		static void n_CropImageAnnot (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CropImageAnnot ();
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java cropImageAnnot with no arguments.
		/// </summary>
		[Register ("cropImageAnnot", "()V", "GetCropImageAnnotHandler")]
		protected virtual void CropImageAnnot ()
		{
			const string __id = "cropImageAnnot.()V";
			try {

				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for drawSelectionBox.
		/// </summary>
		static Delegate cb_drawSelectionBox_Landroid_graphics_Canvas_FFFF;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPLFFFF_V: one object and four floats, no result.
		/// </summary>
		static Delegate GetDrawSelectionBox_Landroid_graphics_Canvas_FFFFHandler ()
		{
			if (cb_drawSelectionBox_Landroid_graphics_Canvas_FFFF == null)
				cb_drawSelectionBox_Landroid_graphics_Canvas_FFFF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLFFFF_V) n_DrawSelectionBox_Landroid_graphics_Canvas_FFFF);
			return cb_drawSelectionBox_Landroid_graphics_Canvas_FFFF;
		}

		/// <summary>
		/// Wraps the Canvas with DoNotTransfer and passes the four edges through in Java's order,
		/// left, top, right, bottom.
		/// </summary>
		static void n_DrawSelectionBox_Landroid_graphics_Canvas_FFFF (IntPtr jnienv, IntPtr native__this, IntPtr native_canvas, float left, float top, float right, float bottom)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas? canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			__this.DrawSelectionBox (canvas, left, top, right, bottom);
		}

#pragma warning restore 0169

		/// <summary>
		/// Arguments go in the order canvas, left, top, right, bottom, matching the descriptor
		/// (Landroid/graphics/Canvas;FFFF)V; SnapToAspectRatio and UpdateCtrlPts take right before
		/// top instead, so values must not be copied from one call to the other unchanged.
		/// </summary>
		[Register ("drawSelectionBox", "(Landroid/graphics/Canvas;FFFF)V", "GetDrawSelectionBox_Landroid_graphics_Canvas_FFFFHandler")]
		protected virtual void DrawSelectionBox (global::Android.Graphics.Canvas? canvas, float left, float top, float right, float bottom)
		{
			const string __id = "drawSelectionBox.(Landroid/graphics/Canvas;FFFF)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [1] = new JniArgumentValue (left);
				__args [2] = new JniArgumentValue (top);
				__args [3] = new JniArgumentValue (right);
				__args [4] = new JniArgumentValue (bottom);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (canvas);
			}
		}

		/// <summary>
		/// Cached connector for editAnnotSize.
		/// </summary>
		static Delegate cb_editAnnotSize_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPL_Z: one object argument and a boolean result.
		/// </summary>
		static Delegate GetEditAnnotSize_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_Handler ()
		{
			if (cb_editAnnotSize_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ == null)
				cb_editAnnotSize_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_EditAnnotSize_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_);
			return cb_editAnnotSize_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_;
		}

		/// <summary>
		/// The Java type PDFViewCtrl$PriorEventMode in the signature arrives as the managed
		/// PDFViewCtrl.PriorEventType, wrapped with DoNotTransfer.
		/// </summary>
		static bool n_EditAnnotSize_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_priorEventMode)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType priorEventMode = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType> (native_priorEventMode, JniHandleOwnership.DoNotTransfer);
			return __this.EditAnnotSize (priorEventMode);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java editAnnotSize with the prior event mode and returns its boolean; a null mode
		/// is passed on as null.
		/// </summary>
		[Register ("editAnnotSize", "(Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z", "GetEditAnnotSize_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_Handler")]
		protected virtual bool EditAnnotSize (global::pdftronprivate.PDF.PDFViewCtrl.PriorEventType? priorEventMode)
		{
			const string __id = "editAnnotSize.(Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((priorEventMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) priorEventMode).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (priorEventMode);
			}
		}

		/// <summary>
		/// Cached connector for the four-argument editBorderEffect.
		/// </summary>
		static Delegate cb_editBorderEffect_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_RectCreate_BorderEffect_Z;
#pragma warning disable 0169
		/// <summary>
		/// Its shape _JniMarshal_PPLILZ_V spells the arguments after env and this: an object, an
		/// int, an object and a boolean.
		/// </summary>
		static Delegate GetEditBorderEffect_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_RectCreate_BorderEffect_ZHandler ()
		{
			if (cb_editBorderEffect_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_RectCreate_BorderEffect_Z == null)
				cb_editBorderEffect_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_RectCreate_BorderEffect_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILZ_V) n_EditBorderEffect_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_RectCreate_BorderEffect_Z);
			return cb_editBorderEffect_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_RectCreate_BorderEffect_Z;
		}

		/// <summary>
		/// Wraps the annotation and the border effect with DoNotTransfer; pageNum and raiseEvent
		/// pass through as values.
		/// </summary>
		static void n_EditBorderEffect_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_RectCreate_BorderEffect_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum, IntPtr native_borderEffect, bool raiseEvent)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.RectCreate.BorderEffect? borderEffect = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.RectCreate.BorderEffect> (native_borderEffect, JniHandleOwnership.DoNotTransfer);
			__this.EditBorderEffect (annot, pageNum, borderEffect, raiseEvent);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends annot, pageNum, borderEffect and raiseEvent in that order; pageNum is a plain Java
		/// int, and no range check on it happens here.
		/// </summary>
		[Register ("editBorderEffect", "(Lcom/pdftron/pdf/Annot;ILcom/pdftron/pdf/tools/RectCreate$BorderEffect;Z)V", "GetEditBorderEffect_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_tools_RectCreate_BorderEffect_ZHandler")]
		protected virtual void EditBorderEffect (global::pdftronprivate.PDF.Annot? annot, int pageNum, global::pdftron.PDF.Tools.RectCreate.BorderEffect? borderEffect, bool raiseEvent)
		{
			const string __id = "editBorderEffect.(Lcom/pdftron/pdf/Annot;ILcom/pdftron/pdf/tools/RectCreate$BorderEffect;Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue ((borderEffect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) borderEffect).Handle);
				__args [3] = new JniArgumentValue (raiseEvent);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both object arguments are kept alive for the duration of the call.
				GC.KeepAlive (annot);
				GC.KeepAlive (borderEffect);
			}
		}

		/// <summary>
		/// Cached connector for the one-argument editBorderEffect, kept separate from the
		/// four-argument one because each JNI signature gets its own delegate.
		/// </summary>
		static Delegate cb_editBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily; the _PPL_V shape is the single-object form.
		/// </summary>
		static Delegate GetEditBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_Handler ()
		{
			if (cb_editBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_ == null)
				cb_editBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_EditBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_);
			return cb_editBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_;
		}

		/// <summary>
		/// Wraps the border effect and calls the one-argument managed overload.
		/// </summary>
		static void n_EditBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_borderEffect)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.RectCreate.BorderEffect borderEffect = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.RectCreate.BorderEffect> (native_borderEffect, JniHandleOwnership.DoNotTransfer);
			__this.EditBorderEffect (borderEffect);
		}

#pragma warning restore 0169

		/// <summary>
		/// Overloads that share the name editBorderEffect are told apart only by their JNI
		/// descriptors, so this call always reaches the one-argument Java method.
		/// </summary>
		[Register ("editBorderEffect", "(Lcom/pdftron/pdf/tools/RectCreate$BorderEffect;)V", "GetEditBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_Handler")]
		protected virtual void EditBorderEffect (global::pdftron.PDF.Tools.RectCreate.BorderEffect borderEffect)
		{
			const string __id = "editBorderEffect.(Lcom/pdftron/pdf/tools/RectCreate$BorderEffect;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((borderEffect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) borderEffect).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (borderEffect);
			}
		}

		/// <summary>
		/// Cached connector for the four-argument editColor.
		/// </summary>
		static Delegate cb_editColor_Lcom_pdftron_pdf_Annot_IIZ;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPLIIZ_V: object, int, int and boolean.
		/// </summary>
		static Delegate GetEditColor_Lcom_pdftron_pdf_Annot_IIZHandler ()
		{
			if (cb_editColor_Lcom_pdftron_pdf_Annot_IIZ == null)
				cb_editColor_Lcom_pdftron_pdf_Annot_IIZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIZ_V) n_EditColor_Lcom_pdftron_pdf_Annot_IIZ);
			return cb_editColor_Lcom_pdftron_pdf_Annot_IIZ;
		}

		/// <summary>
		/// Wraps the annotation and passes pageNum, color and raiseEvent through to the managed
		/// overload.
		/// </summary>
		static void n_EditColor_Lcom_pdftron_pdf_Annot_IIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum, int color, bool raiseEvent)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.EditColor (annot, pageNum, color, raiseEvent);
		}

#pragma warning restore 0169

		/// <summary>
		/// color travels as a signed Java int, so a 32-bit value with the high bit set, such as
		/// 0xFFFF0000, must be passed from C# as unchecked ((int) 0xFFFF0000), which is -65536.
		/// </summary>
		[Register ("editColor", "(Lcom/pdftron/pdf/Annot;IIZ)V", "GetEditColor_Lcom_pdftron_pdf_Annot_IIZHandler")]
		protected virtual void EditColor (global::pdftronprivate.PDF.Annot? annot, int pageNum, int color, bool raiseEvent)
		{
			const string __id = "editColor.(Lcom/pdftron/pdf/Annot;IIZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue (color);
				__args [3] = new JniArgumentValue (raiseEvent);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Cached connector for the one-argument editColor.
		/// </summary>
		static Delegate cb_editColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request for overrides of EditColor (int).
		/// </summary>
		static Delegate GetEditColor_IHandler ()
		{
			if (cb_editColor_I == null)
				cb_editColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_EditColor_I);
			return cb_editColor_I;
		}

		/// <summary>
		/// Passes the int from Java to the managed override unchanged.
		/// </summary>
		static void n_EditColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EditColor (color);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java editColor with only the int; no annotation or page is passed in this form.
		/// </summary>
		[Register ("editColor", "(I)V", "GetEditColor_IHandler")]
		protected virtual void EditColor (int color)
		{
			const string __id = "editColor.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (color);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for the four-argument editFillColor.
		/// </summary>
		static Delegate cb_editFillColor_Lcom_pdftron_pdf_Annot_IIZ;
#pragma warning disable 0169
		/// <summary>
		/// Same object, int, int, boolean shape as editColor.
		/// </summary>
		static Delegate GetEditFillColor_Lcom_pdftron_pdf_Annot_IIZHandler ()
		{
			if (cb_editFillColor_Lcom_pdftron_pdf_Annot_IIZ == null)
				cb_editFillColor_Lcom_pdftron_pdf_Annot_IIZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIZ_V) n_EditFillColor_Lcom_pdftron_pdf_Annot_IIZ);
			return cb_editFillColor_Lcom_pdftron_pdf_Annot_IIZ;
		}

		/// <summary>
		/// Wraps the annotation and calls the managed four-argument EditFillColor.
		/// </summary>
		static void n_EditFillColor_Lcom_pdftron_pdf_Annot_IIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum, int color, bool raiseEvent)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.EditFillColor (annot, pageNum, color, raiseEvent);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends annot, pageNum, color and raiseEvent; a null annot is passed on as a null Java
		/// reference.
		/// </summary>
		[Register ("editFillColor", "(Lcom/pdftron/pdf/Annot;IIZ)V", "GetEditFillColor_Lcom_pdftron_pdf_Annot_IIZHandler")]
		protected virtual void EditFillColor (global::pdftronprivate.PDF.Annot? annot, int pageNum, int color, bool raiseEvent)
		{
			const string __id = "editFillColor.(Lcom/pdftron/pdf/Annot;IIZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue (color);
				__args [3] = new JniArgumentValue (raiseEvent);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Cached connector for the one-argument editFillColor.
		/// </summary>
		static Delegate cb_editFillColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Lazily created; _PPI_V is a single-int argument with no result.
		/// </summary>
		static Delegate GetEditFillColor_IHandler ()
		{
			if (cb_editFillColor_I == null)
				cb_editFillColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_EditFillColor_I);
			return cb_editFillColor_I;
		}

		/// <summary>
		/// Forwards the int to the managed EditFillColor (int).
		/// </summary>
		static void n_EditFillColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EditFillColor (color);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java editFillColor (int); the int crosses without conversion.
		/// </summary>
		[Register ("editFillColor", "(I)V", "GetEditFillColor_IHandler")]
		protected virtual void EditFillColor (int color)
		{
			const string __id = "editFillColor.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (color);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for editFont.
		/// </summary>
		static Delegate cb_editFont_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily for the single-string form.
		/// </summary>
		static Delegate GetEditFont_Ljava_lang_String_Handler ()
		{
			if (cb_editFont_Ljava_lang_String_ == null)
				cb_editFont_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_EditFont_Ljava_lang_String_);
			return cb_editFont_Ljava_lang_String_;
		}

		/// <summary>
		/// JNIEnv.GetString reads the Java string with DoNotTransfer, leaving the reference with
		/// Java; the trailing ! only silences nullability warnings, so a null Java string still
		/// arrives as null.
		/// </summary>
		static void n_EditFont_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pdftronFontName)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string pdftronFontName = JNIEnv.GetString (native_pdftronFontName, JniHandleOwnership.DoNotTransfer)!;
			__this.EditFont (pdftronFontName);
		}

#pragma warning restore 0169

		/// <summary>
		/// The parameter name pdftronFontName is used as it stands; the value crosses as a Java
		/// String.
		/// </summary>
		[Register ("editFont", "(Ljava/lang/String;)V", "GetEditFont_Ljava_lang_String_Handler")]
		protected virtual void EditFont (string? pdftronFontName)
		{
			const string __id = "editFont.(Ljava/lang/String;)V";
			// JNIEnv.NewString makes a new Java string local reference from the managed text, zero
			// for null; it is created before the try and deleted in finally.
			IntPtr native_pdftronFontName = JNIEnv.NewString (pdftronFontName);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pdftronFontName);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_pdftronFontName);
			}
		}

		/// <summary>
		/// Cached connector for editFreeTextDateFormat.
		/// </summary>
		static Delegate cb_editFreeTextDateFormat_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Single-string connector, built on first request.
		/// </summary>
		static Delegate GetEditFreeTextDateFormat_Ljava_lang_String_Handler ()
		{
			if (cb_editFreeTextDateFormat_Ljava_lang_String_ == null)
				cb_editFreeTextDateFormat_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_EditFreeTextDateFormat_Ljava_lang_String_);
			return cb_editFreeTextDateFormat_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the incoming Java string and calls the managed EditFreeTextDateFormat.
		/// </summary>
		static void n_EditFreeTextDateFormat_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dateFormat)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string dateFormat = JNIEnv.GetString (native_dateFormat, JniHandleOwnership.DoNotTransfer)!;
			__this.EditFreeTextDateFormat (dateFormat);
		}

#pragma warning restore 0169

		/// <summary>
		/// Passes dateFormat to Java as a String; the managed side does no parsing or validation of
		/// the format.
		/// </summary>
		[Register ("editFreeTextDateFormat", "(Ljava/lang/String;)V", "GetEditFreeTextDateFormat_Ljava_lang_String_Handler")]
		protected virtual void EditFreeTextDateFormat (string? dateFormat)
		{
			const string __id = "editFreeTextDateFormat.(Ljava/lang/String;)V";
			IntPtr native_dateFormat = JNIEnv.NewString (dateFormat);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_dateFormat);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_dateFormat);
			}
		}

		/// <summary>
		/// Cached connector for the four-argument editIcon.
		/// </summary>
		static Delegate cb_editIcon_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// Shares the object, int, object, boolean shape with editBorderEffect, the icon being the
		/// second object.
		/// </summary>
		static Delegate GetEditIcon_Lcom_pdftron_pdf_Annot_ILjava_lang_String_ZHandler ()
		{
			if (cb_editIcon_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z == null)
				cb_editIcon_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILZ_V) n_EditIcon_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z);
			return cb_editIcon_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z;
		}

		/// <summary>
		/// Wraps the annotation, reads the icon string, and calls the managed four-argument
		/// EditIcon.
		/// </summary>
		static void n_EditIcon_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum, IntPtr native_icon, bool raiseEvent)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			string icon = JNIEnv.GetString (native_icon, JniHandleOwnership.DoNotTransfer)!;
			__this.EditIcon (annot, pageNum, icon, raiseEvent);
		}

#pragma warning restore 0169

		/// <summary>
		/// The icon string is turned into a local reference before the try, and both it and annot
		/// are released or kept alive in finally.
		/// </summary>
		[Register ("editIcon", "(Lcom/pdftron/pdf/Annot;ILjava/lang/String;Z)V", "GetEditIcon_Lcom_pdftron_pdf_Annot_ILjava_lang_String_ZHandler")]
		protected virtual void EditIcon (global::pdftronprivate.PDF.Annot? annot, int pageNum, string? icon, bool raiseEvent)
		{
			const string __id = "editIcon.(Lcom/pdftron/pdf/Annot;ILjava/lang/String;Z)V";
			IntPtr native_icon = JNIEnv.NewString (icon);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue (native_icon);
				__args [3] = new JniArgumentValue (raiseEvent);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_icon);
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Cached connector for the one-argument editIcon.
		/// </summary>
		static Delegate cb_editIcon_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily for overrides of EditIcon (string).
		/// </summary>
		static Delegate GetEditIcon_Ljava_lang_String_Handler ()
		{
			if (cb_editIcon_Ljava_lang_String_ == null)
				cb_editIcon_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_EditIcon_Ljava_lang_String_);
			return cb_editIcon_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the icon name from Java and calls the managed one-argument form.
		/// </summary>
		static void n_EditIcon_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_icon)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string icon = JNIEnv.GetString (native_icon, JniHandleOwnership.DoNotTransfer)!;
			__this.EditIcon (icon);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java editIcon with just the icon string, zero handle for null.
		/// </summary>
		[Register ("editIcon", "(Ljava/lang/String;)V", "GetEditIcon_Ljava_lang_String_Handler")]
		protected virtual void EditIcon (string? icon)
		{
			const string __id = "editIcon.(Ljava/lang/String;)V";
			IntPtr native_icon = JNIEnv.NewString (icon);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_icon);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_icon);
			}
		}

		/// <summary>
		/// Cached connector for the four-argument editOpacity.
		/// </summary>
		static Delegate cb_editOpacity_Lcom_pdftron_pdf_Annot_IFZ;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPLIFZ_V: object, int, float and boolean.
		/// </summary>
		static Delegate GetEditOpacity_Lcom_pdftron_pdf_Annot_IFZHandler ()
		{
			if (cb_editOpacity_Lcom_pdftron_pdf_Annot_IFZ == null)
				cb_editOpacity_Lcom_pdftron_pdf_Annot_IFZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIFZ_V) n_EditOpacity_Lcom_pdftron_pdf_Annot_IFZ);
			return cb_editOpacity_Lcom_pdftron_pdf_Annot_IFZ;
		}

		/// <summary>
		/// Wraps the annotation and passes pageNum, opacity and raiseEvent through to the managed
		/// override.
		/// </summary>
		static void n_EditOpacity_Lcom_pdftron_pdf_Annot_IFZ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum, float opacity, bool raiseEvent)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.EditOpacity (annot, pageNum, opacity, raiseEvent);
		}

#pragma warning restore 0169

		/// <summary>
		/// opacity is a 32-bit float; no clamping to any range happens on the managed side.
		/// </summary>
		[Register ("editOpacity", "(Lcom/pdftron/pdf/Annot;IFZ)V", "GetEditOpacity_Lcom_pdftron_pdf_Annot_IFZHandler")]
		protected virtual void EditOpacity (global::pdftronprivate.PDF.Annot? annot, int pageNum, float opacity, bool raiseEvent)
		{
			const string __id = "editOpacity.(Lcom/pdftron/pdf/Annot;IFZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue (opacity);
				__args [3] = new JniArgumentValue (raiseEvent);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Cached connector for the one-argument editOpacity.
		/// </summary>
		static Delegate cb_editOpacity_F;
#pragma warning disable 0169
		/// <summary>
		/// _PPF_V: a single float, no result.
		/// </summary>
		static Delegate GetEditOpacity_FHandler ()
		{
			if (cb_editOpacity_F == null)
				cb_editOpacity_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_EditOpacity_F);
			return cb_editOpacity_F;
		}

		/// <summary>
		/// Forwards the float to the managed EditOpacity (float).
		/// </summary>
		static void n_EditOpacity_F (IntPtr jnienv, IntPtr native__this, float opacity)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EditOpacity (opacity);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java editOpacity (float) with the value unchanged.
		/// </summary>
		[Register ("editOpacity", "(F)V", "GetEditOpacity_FHandler")]
		protected virtual void EditOpacity (float opacity)
		{
			const string __id = "editOpacity.(F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (opacity);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for the four-argument editRedactionOverlayText.
		/// </summary>
		static Delegate cb_editRedactionOverlayText_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// Object, int, object, boolean shape, where the second object is a string.
		/// </summary>
		static Delegate GetEditRedactionOverlayText_Lcom_pdftron_pdf_Annot_ILjava_lang_String_ZHandler ()
		{
			if (cb_editRedactionOverlayText_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z == null)
				cb_editRedactionOverlayText_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILZ_V) n_EditRedactionOverlayText_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z);
			return cb_editRedactionOverlayText_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z;
		}

		/// <summary>
		/// Wraps the annotation and reads the overlay text before calling the managed four-argument
		/// overload.
		/// </summary>
		static void n_EditRedactionOverlayText_Lcom_pdftron_pdf_Annot_ILjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum, IntPtr native_overlayText, bool raiseEvent)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			string overlayText = JNIEnv.GetString (native_overlayText, JniHandleOwnership.DoNotTransfer)!;
			__this.EditRedactionOverlayText (annot, pageNum, overlayText, raiseEvent);
		}

#pragma warning restore 0169

		/// <summary>
		/// overlayText becomes a local Java string reference deleted in finally; an empty string
		/// and null reach Java as different values, an empty String and a null reference.
		/// </summary>
		[Register ("editRedactionOverlayText", "(Lcom/pdftron/pdf/Annot;ILjava/lang/String;Z)V", "GetEditRedactionOverlayText_Lcom_pdftron_pdf_Annot_ILjava_lang_String_ZHandler")]
		protected virtual void EditRedactionOverlayText (global::pdftronprivate.PDF.Annot? annot, int pageNum, string? overlayText, bool raiseEvent)
		{
			const string __id = "editRedactionOverlayText.(Lcom/pdftron/pdf/Annot;ILjava/lang/String;Z)V";
			IntPtr native_overlayText = JNIEnv.NewString (overlayText);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue (native_overlayText);
				__args [3] = new JniArgumentValue (raiseEvent);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_overlayText);
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Cached connector for the one-argument editRedactionOverlayText.
		/// </summary>
		static Delegate cb_editRedactionOverlayText_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily for the string-only overload.
		/// </summary>
		static Delegate GetEditRedactionOverlayText_Ljava_lang_String_Handler ()
		{
			if (cb_editRedactionOverlayText_Ljava_lang_String_ == null)
				cb_editRedactionOverlayText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_EditRedactionOverlayText_Ljava_lang_String_);
			return cb_editRedactionOverlayText_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the overlay text from Java and calls the managed one-argument form.
		/// </summary>
		static void n_EditRedactionOverlayText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_overlayText)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string overlayText = JNIEnv.GetString (native_overlayText, JniHandleOwnership.DoNotTransfer)!;
			__this.EditRedactionOverlayText (overlayText);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java editRedactionOverlayText with only the text.
		/// </summary>
		[Register ("editRedactionOverlayText", "(Ljava/lang/String;)V", "GetEditRedactionOverlayText_Ljava_lang_String_Handler")]
		protected virtual void EditRedactionOverlayText (string? overlayText)
		{
			const string __id = "editRedactionOverlayText.(Ljava/lang/String;)V";
			IntPtr native_overlayText = JNIEnv.NewString (overlayText);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_overlayText);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_overlayText);
			}
		}

		/// <summary>
		/// Cached connector for the four-argument editRuler.
		/// </summary>
		static Delegate cb_editRuler_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_model_RulerItem_Z;
#pragma warning disable 0169
		/// <summary>
		/// Object, int, object, boolean; the second object is a RulerItem.
		/// </summary>
		static Delegate GetEditRuler_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_model_RulerItem_ZHandler ()
		{
			if (cb_editRuler_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_model_RulerItem_Z == null)
				cb_editRuler_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_model_RulerItem_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILZ_V) n_EditRuler_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_model_RulerItem_Z);
			return cb_editRuler_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_model_RulerItem_Z;
		}

		/// <summary>
		/// Wraps the annotation and the RulerItem with DoNotTransfer before calling the managed
		/// override.
		/// </summary>
		static void n_EditRuler_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_model_RulerItem_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum, IntPtr native_rulerItem, bool raiseEvent)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Model.RulerItem? rulerItem = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.RulerItem> (native_rulerItem, JniHandleOwnership.DoNotTransfer);
			__this.EditRuler (annot, pageNum, rulerItem, raiseEvent);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends annot, pageNum, rulerItem and raiseEvent; both objects are kept alive until Java
		/// returns.
		/// </summary>
		[Register ("editRuler", "(Lcom/pdftron/pdf/Annot;ILcom/pdftron/pdf/model/RulerItem;Z)V", "GetEditRuler_Lcom_pdftron_pdf_Annot_ILcom_pdftron_pdf_model_RulerItem_ZHandler")]
		protected virtual void EditRuler (global::pdftronprivate.PDF.Annot? annot, int pageNum, global::pdftron.PDF.Model.RulerItem? rulerItem, bool raiseEvent)
		{
			const string __id = "editRuler.(Lcom/pdftron/pdf/Annot;ILcom/pdftron/pdf/model/RulerItem;Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue ((rulerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rulerItem).Handle);
				__args [3] = new JniArgumentValue (raiseEvent);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (annot);
				GC.KeepAlive (rulerItem);
			}
		}

		/// <summary>
		/// Cached connector for the one-argument editRuler.
		/// </summary>
		static Delegate cb_editRuler_Lcom_pdftron_pdf_model_RulerItem_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily built single-object connector.
		/// </summary>
		static Delegate GetEditRuler_Lcom_pdftron_pdf_model_RulerItem_Handler ()
		{
			if (cb_editRuler_Lcom_pdftron_pdf_model_RulerItem_ == null)
				cb_editRuler_Lcom_pdftron_pdf_model_RulerItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_EditRuler_Lcom_pdftron_pdf_model_RulerItem_);
			return cb_editRuler_Lcom_pdftron_pdf_model_RulerItem_;
		}

		/// <summary>
		/// Wraps the RulerItem and calls the managed EditRuler (RulerItem).
		/// </summary>
		static void n_EditRuler_Lcom_pdftron_pdf_model_RulerItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rulerItem)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Model.RulerItem? rulerItem = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.RulerItem> (native_rulerItem, JniHandleOwnership.DoNotTransfer);
			__this.EditRuler (rulerItem);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java editRuler with just the RulerItem, null passed on as null.
		/// </summary>
		[Register ("editRuler", "(Lcom/pdftron/pdf/model/RulerItem;)V", "GetEditRuler_Lcom_pdftron_pdf_model_RulerItem_Handler")]
		protected virtual void EditRuler (global::pdftron.PDF.Model.RulerItem? rulerItem)
		{
			const string __id = "editRuler.(Lcom/pdftron/pdf/model/RulerItem;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((rulerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rulerItem).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (rulerItem);
			}
		}

		/// <summary>
		/// Cached connector for editTextColor.
		/// </summary>
		static Delegate cb_editTextColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Single-int connector, built on first request.
		/// </summary>
		static Delegate GetEditTextColor_IHandler ()
		{
			if (cb_editTextColor_I == null)
				cb_editTextColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_EditTextColor_I);
			return cb_editTextColor_I;
		}

		/// <summary>
		/// Passes the color int from Java to the managed override.
		/// </summary>
		static void n_EditTextColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EditTextColor (color);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java editTextColor; like the other color arguments this is a signed Java int.
		/// </summary>
		[Register ("editTextColor", "(I)V", "GetEditTextColor_IHandler")]
		protected virtual void EditTextColor (int color)
		{
			const string __id = "editTextColor.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (color);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for editTextSize.
		/// </summary>
		static Delegate cb_editTextSize_F;
#pragma warning disable 0169
		/// <summary>
		/// Single-float connector, created lazily.
		/// </summary>
		static Delegate GetEditTextSize_FHandler ()
		{
			if (cb_editTextSize_F == null)
				cb_editTextSize_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_EditTextSize_F);
			return cb_editTextSize_F;
		}

		/// <summary>
		/// Forwards the float text size to the managed EditTextSize.
		/// </summary>
		static void n_EditTextSize_F (IntPtr jnienv, IntPtr native__this, float textSize)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EditTextSize (textSize);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java editTextSize with the float unchanged; no unit conversion happens on the way.
		/// </summary>
		[Register ("editTextSize", "(F)V", "GetEditTextSize_FHandler")]
		protected virtual void EditTextSize (float textSize)
		{
			const string __id = "editTextSize.(F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (textSize);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for the four-argument editThickness.
		/// </summary>
		static Delegate cb_editThickness_Lcom_pdftron_pdf_Annot_IFZ;
#pragma warning disable 0169
		/// <summary>
		/// Object, int, float, boolean shape, as for editOpacity.
		/// </summary>
		static Delegate GetEditThickness_Lcom_pdftron_pdf_Annot_IFZHandler ()
		{
			if (cb_editThickness_Lcom_pdftron_pdf_Annot_IFZ == null)
				cb_editThickness_Lcom_pdftron_pdf_Annot_IFZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIFZ_V) n_EditThickness_Lcom_pdftron_pdf_Annot_IFZ);
			return cb_editThickness_Lcom_pdftron_pdf_Annot_IFZ;
		}

		/// <summary>
		/// Wraps the annotation and passes pageNum, thickness and raiseEvent to the managed
		/// override.
		/// </summary>
		static void n_EditThickness_Lcom_pdftron_pdf_Annot_IFZ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum, float thickness, bool raiseEvent)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.EditThickness (annot, pageNum, thickness, raiseEvent);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends annot, pageNum, thickness and raiseEvent in that order; annot is kept alive in
		/// finally.
		/// </summary>
		[Register ("editThickness", "(Lcom/pdftron/pdf/Annot;IFZ)V", "GetEditThickness_Lcom_pdftron_pdf_Annot_IFZHandler")]
		protected virtual void EditThickness (global::pdftronprivate.PDF.Annot? annot, int pageNum, float thickness, bool raiseEvent)
		{
			const string __id = "editThickness.(Lcom/pdftron/pdf/Annot;IFZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue (thickness);
				__args [3] = new JniArgumentValue (raiseEvent);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Cached connector for the one-argument editThickness.
		/// </summary>
		static Delegate cb_editThickness_F;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request.
		/// </summary>
		static Delegate GetEditThickness_FHandler ()
		{
			if (cb_editThickness_F == null)
				cb_editThickness_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_EditThickness_F);
			return cb_editThickness_F;
		}

		/// <summary>
		/// Forwards the float thickness to the managed EditThickness (float).
		/// </summary>
		static void n_EditThickness_F (IntPtr jnienv, IntPtr native__this, float thickness)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EditThickness (thickness);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java editThickness (float) with the value as given.
		/// </summary>
		[Register ("editThickness", "(F)V", "GetEditThickness_FHandler")]
		protected virtual void EditThickness (float thickness)
		{
			const string __id = "editThickness.(F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (thickness);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for enterDate.
		/// </summary>
		static Delegate cb_enterDate;
#pragma warning disable 0169
		/// <summary>
		/// Lazily created connector for a public void method with no arguments.
		/// </summary>
		static Delegate GetEnterDateHandler ()
		{
			if (cb_enterDate == null)
				cb_enterDate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EnterDate);
			return cb_enterDate;
		}

		/// <summary>
		/// Forwards Java's call to the managed EnterDate.
		/// </summary>
		static void n_EnterDate (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnterDate ();
		}

#pragma warning restore 0169

		/// <summary>
		/// Public, so any holder of the tool can trigger Java enterDate; nothing is passed or
		/// returned.
		/// </summary>
		[Register ("enterDate", "()V", "GetEnterDateHandler")]
		public virtual void EnterDate ()
		{
			const string __id = "enterDate.()V";
			try {

				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for enterText.
		/// </summary>
		static Delegate cb_enterText;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request for overrides of EnterText.
		/// </summary>
		static Delegate GetEnterTextHandler ()
		{
			if (cb_enterText == null)
				cb_enterText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EnterText);
			return cb_enterText;
		}

		/// <summary>
		/// Forwards Java's call to the managed EnterText.
		/// </summary>
		static void n_EnterText (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnterText ();
		}

#pragma warning restore 0169

		/// <summary>
		/// Public call to Java enterText with no arguments.
		/// </summary>
		[Register ("enterText", "()V", "GetEnterTextHandler")]
		public virtual void EnterText ()
		{
			const string __id = "enterText.()V";
			try {

				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for getEffectCtrlPointId.
		/// </summary>
		static Delegate cb_getEffectCtrlPointId_FF;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPFF_I: two floats in, an int out.
		/// </summary>
		static Delegate GetGetEffectCtrlPointId_FFHandler ()
		{
			if (cb_getEffectCtrlPointId_FF == null)
				cb_getEffectCtrlPointId_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_GetEffectCtrlPointId_FF);
			return cb_getEffectCtrlPointId_FF;
		}

		/// <summary>
		/// Returns the managed override's int for the point (x, y) to Java.
		/// </summary>
		static int n_GetEffectCtrlPointId_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetEffectCtrlPointId (x, y);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends x then y as floats and returns Java's int answer unchanged; no mapping onto the e_
		/// constants happens on the managed side.
		/// </summary>
		[Register ("getEffectCtrlPointId", "(FF)I", "GetGetEffectCtrlPointId_FFHandler")]
		public virtual int GetEffectCtrlPointId (float x, float y)
		{
			const string __id = "getEffectCtrlPointId.(FF)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for getMenuResByAnnot.
		/// </summary>
		static Delegate cb_getMenuResByAnnot_Lcom_pdftron_pdf_Annot_;
#pragma warning disable 0169
		/// <summary>
		/// _PPL_I: one object argument and an int result.
		/// </summary>
		static Delegate GetGetMenuResByAnnot_Lcom_pdftron_pdf_Annot_Handler ()
		{
			if (cb_getMenuResByAnnot_Lcom_pdftron_pdf_Annot_ == null)
				cb_getMenuResByAnnot_Lcom_pdftron_pdf_Annot_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_GetMenuResByAnnot_Lcom_pdftron_pdf_Annot_);
			return cb_getMenuResByAnnot_Lcom_pdftron_pdf_Annot_;
		}

		/// <summary>
		/// Wraps the annotation and returns the managed override's int.
		/// </summary>
		static int n_GetMenuResByAnnot_Lcom_pdftron_pdf_Annot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			return __this.GetMenuResByAnnot (annot);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java getMenuResByAnnot with the annotation, null passed on as null, and returns
		/// its int.
		/// </summary>
		[Register ("getMenuResByAnnot", "(Lcom/pdftron/pdf/Annot;)I", "GetGetMenuResByAnnot_Lcom_pdftron_pdf_Annot_Handler")]
		protected virtual int GetMenuResByAnnot (global::pdftronprivate.PDF.Annot? annot)
		{
			const string __id = "getMenuResByAnnot.(Lcom/pdftron/pdf/Annot;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Cached connector for getScreenRect.
		/// </summary>
		static Delegate cb_getScreenRect_Lcom_pdftron_pdf_Rect_;
#pragma warning disable 0169
		/// <summary>
		/// _PPL_L: an object in and an object out.
		/// </summary>
		static Delegate GetGetScreenRect_Lcom_pdftron_pdf_Rect_Handler ()
		{
			if (cb_getScreenRect_Lcom_pdftron_pdf_Rect_ == null)
				cb_getScreenRect_Lcom_pdftron_pdf_Rect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetScreenRect_Lcom_pdftron_pdf_Rect_);
			return cb_getScreenRect_Lcom_pdftron_pdf_Rect_;
		}

		/// <summary>
		/// Wraps the incoming Rect and hands back the managed override's RectF as a new local
		/// reference.
		/// </summary>
		static IntPtr n_GetScreenRect_Lcom_pdftron_pdf_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_screen_rect)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Rect screen_rect = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_screen_rect, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetScreenRect (screen_rect));
		}

#pragma warning restore 0169

		/// <summary>
		/// Turns a pdftron Rect into an Android RectF via Java getScreenRect; the return type is
		/// not marked nullable, but a null from Java still comes back as null.
		/// </summary>
		[Register ("getScreenRect", "(Lcom/pdftron/pdf/Rect;)Landroid/graphics/RectF;", "GetGetScreenRect_Lcom_pdftron_pdf_Rect_Handler")]
		protected virtual global::Android.Graphics.RectF GetScreenRect (global::pdftronprivate.PDF.Rect? screen_rect)
		{
			const string __id = "getScreenRect.(Lcom/pdftron/pdf/Rect;)Landroid/graphics/RectF;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((screen_rect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) screen_rect).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (screen_rect);
			}
		}

		/// <summary>
		/// Cached connector for getVisualCtrlPts.
		/// </summary>
		static Delegate cb_getVisualCtrlPts;
#pragma warning disable 0169
		/// <summary>
		/// Connector returning a reference, here to an array.
		/// </summary>
		static Delegate GetGetVisualCtrlPtsHandler ()
		{
			if (cb_getVisualCtrlPts == null)
				cb_getVisualCtrlPts = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVisualCtrlPts);
			return cb_getVisualCtrlPts;
		}

		/// <summary>
		/// JNIEnv.NewArray builds a Java PointF array from the managed override's result and
		/// returns its local reference to Java.
		/// </summary>
		static IntPtr n_GetVisualCtrlPts (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetVisualCtrlPts ());
		}

#pragma warning restore 0169

		/// <summary>
		/// JNIEnv.GetArray with TransferLocalRef converts the returned Java array into a managed
		/// PointF[] and releases the local reference; the cast is needed because GetArray is typed
		/// to return a general Array.
		/// </summary>
		[Register ("getVisualCtrlPts", "()[Landroid/graphics/PointF;", "GetGetVisualCtrlPtsHandler")]
		protected virtual global::Android.Graphics.PointF[] GetVisualCtrlPts ()
		{
			const string __id = "getVisualCtrlPts.()[Landroid/graphics/PointF;";
			try {

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return (global::Android.Graphics.PointF[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.Graphics.PointF));
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for hideImageCropper.
		/// </summary>
		static Delegate cb_hideImageCropper;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily for the void, argument-free form.
		/// </summary>
		static Delegate GetHideImageCropperHandler ()
		{
			if (cb_hideImageCropper == null)
				cb_hideImageCropper = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HideImageCropper);
			return cb_hideImageCropper;
		}

		/// <summary>
		/// Forwards Java's call to the managed HideImageCropper.
		/// </summary>
		static void n_HideImageCropper (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HideImageCropper ();
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java hideImageCropper; ShowImageCropper further down is the matching call.
		/// </summary>
		[Register ("hideImageCropper", "()V", "GetHideImageCropperHandler")]
		protected virtual void HideImageCropper ()
		{
			const string __id = "hideImageCropper.()V";
			try {

				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for onAnnotButtonPressed.
		/// </summary>
		static Delegate cb_onAnnotButtonPressed_I;
#pragma warning disable 0169
		/// <summary>
		/// Single-int connector.
		/// </summary>
		static Delegate GetOnAnnotButtonPressed_IHandler ()
		{
			if (cb_onAnnotButtonPressed_I == null)
				cb_onAnnotButtonPressed_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnAnnotButtonPressed_I);
			return cb_onAnnotButtonPressed_I;
		}

		/// <summary>
		/// Forwards the button int from Java to the managed override.
		/// </summary>
		static void n_OnAnnotButtonPressed_I (IntPtr jnienv, IntPtr native__this, int button)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnAnnotButtonPressed (button);
		}

#pragma warning restore 0169

		/// <summary>
		/// Public callback taking an int code for the button; the code is passed to Java unchanged.
		/// </summary>
		[Register ("onAnnotButtonPressed", "(I)V", "GetOnAnnotButtonPressed_IHandler")]
		public virtual void OnAnnotButtonPressed (int button)
		{
			const string __id = "onAnnotButtonPressed.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (button);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for onChangeAnnotBorderEffect.
		/// </summary>
		static Delegate cb_onChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_;
#pragma warning disable 0169
		/// <summary>
		/// Single-object connector, built on first request.
		/// </summary>
		static Delegate GetOnChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_Handler ()
		{
			if (cb_onChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_ == null)
				cb_onChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_);
			return cb_onChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_;
		}

		/// <summary>
		/// Wraps the BorderEffect with DoNotTransfer and calls the managed override.
		/// </summary>
		static void n_OnChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_borderEffect)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.RectCreate.BorderEffect borderEffect = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.RectCreate.BorderEffect> (native_borderEffect, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeAnnotBorderEffect (borderEffect);
		}

#pragma warning restore 0169

		/// <summary>
		/// Public listener-style method forwarding the border effect to Java; a null is passed on
		/// as null despite the non-nullable type.
		/// </summary>
		[Register ("onChangeAnnotBorderEffect", "(Lcom/pdftron/pdf/tools/RectCreate$BorderEffect;)V", "GetOnChangeAnnotBorderEffect_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_Handler")]
		public virtual void OnChangeAnnotBorderEffect (global::pdftron.PDF.Tools.RectCreate.BorderEffect borderEffect)
		{
			const string __id = "onChangeAnnotBorderEffect.(Lcom/pdftron/pdf/tools/RectCreate$BorderEffect;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((borderEffect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) borderEffect).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (borderEffect);
			}
		}

		/// <summary>
		/// Cached connector for onChangeAnnotFillColor.
		/// </summary>
		static Delegate cb_onChangeAnnotFillColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily for the single-int form.
		/// </summary>
		static Delegate GetOnChangeAnnotFillColor_IHandler ()
		{
			if (cb_onChangeAnnotFillColor_I == null)
				cb_onChangeAnnotFillColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnChangeAnnotFillColor_I);
			return cb_onChangeAnnotFillColor_I;
		}

		/// <summary>
		/// Passes the fill color from Java to the managed override.
		/// </summary>
		static void n_OnChangeAnnotFillColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeAnnotFillColor (color);
		}

#pragma warning restore 0169

		/// <summary>
		/// Forwards the fill color to Java as a signed int.
		/// </summary>
		[Register ("onChangeAnnotFillColor", "(I)V", "GetOnChangeAnnotFillColor_IHandler")]
		public virtual void OnChangeAnnotFillColor (int color)
		{
			const string __id = "onChangeAnnotFillColor.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (color);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for onChangeAnnotFont.
		/// </summary>
		static Delegate cb_onChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_;
#pragma warning disable 0169
		/// <summary>
		/// Single-object connector for the FontResource form.
		/// </summary>
		static Delegate GetOnChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_Handler ()
		{
			if (cb_onChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_ == null)
				cb_onChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_);
			return cb_onChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_;
		}

		/// <summary>
		/// Wraps the FontResource and calls the managed OnChangeAnnotFont.
		/// </summary>
		static void n_OnChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_ (IntPtr jnienv, IntPtr native__this, IntPtr native_font)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Model.FontResource? font = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.FontResource> (native_font, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeAnnotFont (font);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends the FontResource to Java and keeps it alive until the call returns.
		/// </summary>
		[Register ("onChangeAnnotFont", "(Lcom/pdftron/pdf/model/FontResource;)V", "GetOnChangeAnnotFont_Lcom_pdftron_pdf_model_FontResource_Handler")]
		public virtual void OnChangeAnnotFont (global::pdftron.PDF.Model.FontResource? font)
		{
			const string __id = "onChangeAnnotFont.(Lcom/pdftron/pdf/model/FontResource;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((font == null) ? IntPtr.Zero : ((global::Java.Lang.Object) font).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (font);
			}
		}

		/// <summary>
		/// Cached connector for onChangeAnnotIcon.
		/// </summary>
		static Delegate cb_onChangeAnnotIcon_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Single-string connector, built on first request.
		/// </summary>
		static Delegate GetOnChangeAnnotIcon_Ljava_lang_String_Handler ()
		{
			if (cb_onChangeAnnotIcon_Ljava_lang_String_ == null)
				cb_onChangeAnnotIcon_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeAnnotIcon_Ljava_lang_String_);
			return cb_onChangeAnnotIcon_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the icon name from Java and calls the managed override.
		/// </summary>
		static void n_OnChangeAnnotIcon_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_icon)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string icon = JNIEnv.GetString (native_icon, JniHandleOwnership.DoNotTransfer)!;
			__this.OnChangeAnnotIcon (icon);
		}

#pragma warning restore 0169

		/// <summary>
		/// Makes a Java string from icon, passes it to Java onChangeAnnotIcon, then deletes the
		/// local reference.
		/// </summary>
		[Register ("onChangeAnnotIcon", "(Ljava/lang/String;)V", "GetOnChangeAnnotIcon_Ljava_lang_String_Handler")]
		public virtual void OnChangeAnnotIcon (string? icon)
		{
			const string __id = "onChangeAnnotIcon.(Ljava/lang/String;)V";
			IntPtr native_icon = JNIEnv.NewString (icon);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_icon);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_icon);
			}
		}

		/// <summary>
		/// Cached connector for onChangeAnnotOpacity.
		/// </summary>
		static Delegate cb_onChangeAnnotOpacity_FZ;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPFZ_V: a float and a boolean.
		/// </summary>
		static Delegate GetOnChangeAnnotOpacity_FZHandler ()
		{
			if (cb_onChangeAnnotOpacity_FZ == null)
				cb_onChangeAnnotOpacity_FZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFZ_V) n_OnChangeAnnotOpacity_FZ);
			return cb_onChangeAnnotOpacity_FZ;
		}

		/// <summary>
		/// Passes opacity and done through to the managed override.
		/// </summary>
		static void n_OnChangeAnnotOpacity_FZ (IntPtr jnienv, IntPtr native__this, float opacity, bool done)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeAnnotOpacity (opacity, done);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends opacity and done in that order; the binding itself attaches no meaning to done
		/// beyond passing it on.
		/// </summary>
		[Register ("onChangeAnnotOpacity", "(FZ)V", "GetOnChangeAnnotOpacity_FZHandler")]
		public virtual void OnChangeAnnotOpacity (float opacity, bool done)
		{
			const string __id = "onChangeAnnotOpacity.(FZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (opacity);
				__args [1] = new JniArgumentValue (done);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for onChangeAnnotStrokeColor.
		/// </summary>
		static Delegate cb_onChangeAnnotStrokeColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Single-int connector.
		/// </summary>
		static Delegate GetOnChangeAnnotStrokeColor_IHandler ()
		{
			if (cb_onChangeAnnotStrokeColor_I == null)
				cb_onChangeAnnotStrokeColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnChangeAnnotStrokeColor_I);
			return cb_onChangeAnnotStrokeColor_I;
		}

		/// <summary>
		/// Passes the stroke color to the managed override.
		/// </summary>
		static void n_OnChangeAnnotStrokeColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeAnnotStrokeColor (color);
		}

#pragma warning restore 0169

		/// <summary>
		/// Forwards the stroke color to Java as a signed int.
		/// </summary>
		[Register ("onChangeAnnotStrokeColor", "(I)V", "GetOnChangeAnnotStrokeColor_IHandler")]
		public virtual void OnChangeAnnotStrokeColor (int color)
		{
			const string __id = "onChangeAnnotStrokeColor.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (color);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for onChangeAnnotTextColor.
		/// </summary>
		static Delegate cb_onChangeAnnotTextColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request.
		/// </summary>
		static Delegate GetOnChangeAnnotTextColor_IHandler ()
		{
			if (cb_onChangeAnnotTextColor_I == null)
				cb_onChangeAnnotTextColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnChangeAnnotTextColor_I);
			return cb_onChangeAnnotTextColor_I;
		}

		/// <summary>
		/// Passes textColor from Java to the managed override.
		/// </summary>
		static void n_OnChangeAnnotTextColor_I (IntPtr jnienv, IntPtr native__this, int textColor)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeAnnotTextColor (textColor);
		}

#pragma warning restore 0169

		/// <summary>
		/// Forwards textColor to Java unchanged.
		/// </summary>
		[Register ("onChangeAnnotTextColor", "(I)V", "GetOnChangeAnnotTextColor_IHandler")]
		public virtual void OnChangeAnnotTextColor (int textColor)
		{
			const string __id = "onChangeAnnotTextColor.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (textColor);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for onChangeAnnotTextSize.
		/// </summary>
		static Delegate cb_onChangeAnnotTextSize_FZ;
#pragma warning disable 0169
		/// <summary>
		/// Float and boolean connector.
		/// </summary>
		static Delegate GetOnChangeAnnotTextSize_FZHandler ()
		{
			if (cb_onChangeAnnotTextSize_FZ == null)
				cb_onChangeAnnotTextSize_FZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFZ_V) n_OnChangeAnnotTextSize_FZ);
			return cb_onChangeAnnotTextSize_FZ;
		}

		/// <summary>
		/// Passes textSize and done through to the managed override.
		/// </summary>
		static void n_OnChangeAnnotTextSize_FZ (IntPtr jnienv, IntPtr native__this, float textSize, bool done)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeAnnotTextSize (textSize, done);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends the float size and the done flag to Java in that order.
		/// </summary>
		[Register ("onChangeAnnotTextSize", "(FZ)V", "GetOnChangeAnnotTextSize_FZHandler")]
		public virtual void OnChangeAnnotTextSize (float textSize, bool done)
		{
			const string __id = "onChangeAnnotTextSize.(FZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (textSize);
				__args [1] = new JniArgumentValue (done);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for onChangeAnnotThickness.
		/// </summary>
		static Delegate cb_onChangeAnnotThickness_FZ;
#pragma warning disable 0169
		/// <summary>
		/// Float and boolean connector, built lazily.
		/// </summary>
		static Delegate GetOnChangeAnnotThickness_FZHandler ()
		{
			if (cb_onChangeAnnotThickness_FZ == null)
				cb_onChangeAnnotThickness_FZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFZ_V) n_OnChangeAnnotThickness_FZ);
			return cb_onChangeAnnotThickness_FZ;
		}

		/// <summary>
		/// Passes thickness and done to the managed override.
		/// </summary>
		static void n_OnChangeAnnotThickness_FZ (IntPtr jnienv, IntPtr native__this, float thickness, bool done)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeAnnotThickness (thickness, done);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends thickness then done to Java.
		/// </summary>
		[Register ("onChangeAnnotThickness", "(FZ)V", "GetOnChangeAnnotThickness_FZHandler")]
		public virtual void OnChangeAnnotThickness (float thickness, bool done)
		{
			const string __id = "onChangeAnnotThickness.(FZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (thickness);
				__args [1] = new JniArgumentValue (done);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for onChangeDateFormat.
		/// </summary>
		static Delegate cb_onChangeDateFormat_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Single-string connector.
		/// </summary>
		static Delegate GetOnChangeDateFormat_Ljava_lang_String_Handler ()
		{
			if (cb_onChangeDateFormat_Ljava_lang_String_ == null)
				cb_onChangeDateFormat_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeDateFormat_Ljava_lang_String_);
			return cb_onChangeDateFormat_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the date format string from Java and calls the managed override.
		/// </summary>
		static void n_OnChangeDateFormat_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dateFormat)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string dateFormat = JNIEnv.GetString (native_dateFormat, JniHandleOwnership.DoNotTransfer)!;
			__this.OnChangeDateFormat (dateFormat);
		}

#pragma warning restore 0169

		/// <summary>
		/// Converts dateFormat to a Java string for onChangeDateFormat and frees the local
		/// reference in finally.
		/// </summary>
		[Register ("onChangeDateFormat", "(Ljava/lang/String;)V", "GetOnChangeDateFormat_Ljava_lang_String_Handler")]
		public virtual void OnChangeDateFormat (string? dateFormat)
		{
			const string __id = "onChangeDateFormat.(Ljava/lang/String;)V";
			IntPtr native_dateFormat = JNIEnv.NewString (dateFormat);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_dateFormat);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_dateFormat);
			}
		}

		/// <summary>
		/// Cached connector for onChangeOverlayText.
		/// </summary>
		static Delegate cb_onChangeOverlayText_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request.
		/// </summary>
		static Delegate GetOnChangeOverlayText_Ljava_lang_String_Handler ()
		{
			if (cb_onChangeOverlayText_Ljava_lang_String_ == null)
				cb_onChangeOverlayText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeOverlayText_Ljava_lang_String_);
			return cb_onChangeOverlayText_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the overlay text from Java and calls the managed override.
		/// </summary>
		static void n_OnChangeOverlayText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_overlayText)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string overlayText = JNIEnv.GetString (native_overlayText, JniHandleOwnership.DoNotTransfer)!;
			__this.OnChangeOverlayText (overlayText);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends overlayText to Java onChangeOverlayText as a String, or null.
		/// </summary>
		[Register ("onChangeOverlayText", "(Ljava/lang/String;)V", "GetOnChangeOverlayText_Ljava_lang_String_Handler")]
		public virtual void OnChangeOverlayText (string? overlayText)
		{
			const string __id = "onChangeOverlayText.(Ljava/lang/String;)V";
			IntPtr native_overlayText = JNIEnv.NewString (overlayText);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_overlayText);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_overlayText);
			}
		}

		/// <summary>
		/// Cached connector for onChangeRichContentEnabled.
		/// </summary>
		static Delegate cb_onChangeRichContentEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// _PPZ_V: a single boolean.
		/// </summary>
		static Delegate GetOnChangeRichContentEnabled_ZHandler ()
		{
			if (cb_onChangeRichContentEnabled_Z == null)
				cb_onChangeRichContentEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnChangeRichContentEnabled_Z);
			return cb_onChangeRichContentEnabled_Z;
		}

		/// <summary>
		/// Passes enabled to the managed override.
		/// </summary>
		static void n_OnChangeRichContentEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeRichContentEnabled (enabled);
		}

#pragma warning restore 0169

		/// <summary>
		/// Forwards the enabled flag to Java.
		/// </summary>
		[Register ("onChangeRichContentEnabled", "(Z)V", "GetOnChangeRichContentEnabled_ZHandler")]
		public virtual void OnChangeRichContentEnabled (bool enabled)
		{
			const string __id = "onChangeRichContentEnabled.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (enabled);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for onChangeRulerProperty.
		/// </summary>
		static Delegate cb_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_;
#pragma warning disable 0169
		/// <summary>
		/// Single-object connector for the RulerItem form.
		/// </summary>
		static Delegate GetOnChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_Handler ()
		{
			if (cb_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_ == null)
				cb_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_);
			return cb_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_;
		}

		/// <summary>
		/// Wraps the RulerItem and calls the managed override.
		/// </summary>
		static void n_OnChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rulerItem)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Model.RulerItem? rulerItem = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.RulerItem> (native_rulerItem, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeRulerProperty (rulerItem);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends the RulerItem to Java and keeps it alive until the call returns.
		/// </summary>
		[Register ("onChangeRulerProperty", "(Lcom/pdftron/pdf/model/RulerItem;)V", "GetOnChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_Handler")]
		public virtual void OnChangeRulerProperty (global::pdftron.PDF.Model.RulerItem? rulerItem)
		{
			const string __id = "onChangeRulerProperty.(Lcom/pdftron/pdf/model/RulerItem;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((rulerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rulerItem).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (rulerItem);
			}
		}

		/// <summary>
		/// Cached connector for onChangeSnapping.
		/// </summary>
		static Delegate cb_onChangeSnapping_Z;
#pragma warning disable 0169
		/// <summary>
		/// Single-boolean connector.
		/// </summary>
		static Delegate GetOnChangeSnapping_ZHandler ()
		{
			if (cb_onChangeSnapping_Z == null)
				cb_onChangeSnapping_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnChangeSnapping_Z);
			return cb_onChangeSnapping_Z;
		}

		/// <summary>
		/// Passes snap to the managed override.
		/// </summary>
		static void n_OnChangeSnapping_Z (IntPtr jnienv, IntPtr native__this, bool snap)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnChangeSnapping (snap);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java onChangeSnapping; it does not set MSnapEnabled on the managed side.
		/// </summary>
		[Register ("onChangeSnapping", "(Z)V", "GetOnChangeSnapping_ZHandler")]
		public virtual void OnChangeSnapping (bool snap)
		{
			const string __id = "onChangeSnapping.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (snap);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for onTextChanged, the second ITextWatcher callback.
		/// </summary>
		static Delegate cb_onTextChanged_Ljava_lang_CharSequence_III;
#pragma warning disable 0169
		/// <summary>
		/// Same one-object, three-int shape as beforeTextChanged.
		/// </summary>
		static Delegate GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler ()
		{
			if (cb_onTextChanged_Ljava_lang_CharSequence_III == null)
				cb_onTextChanged_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_V) n_OnTextChanged_Ljava_lang_CharSequence_III);
			return cb_onTextChanged_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// Wraps the CharSequence and passes start, before and count to the managed override.
		/// </summary>
		static void n_OnTextChanged_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_s, int start, int before, int count)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.OnTextChanged (s, start, before, count);
		}

#pragma warning restore 0169

		/// <summary>
		/// Note the argument order start, before, count, which differs from beforeTextChanged's
		/// start, count, after; for one character typed at index 3 of "abc" the call is (s =
		/// "abcx", start 3, before 0, count 1).
		/// </summary>
		[Register ("onTextChanged", "(Ljava/lang/CharSequence;III)V", "GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public virtual void OnTextChanged (global::Java.Lang.ICharSequence? s, int start, int before, int count)
		{
			const string __id = "onTextChanged.(Ljava/lang/CharSequence;III)V";
			// Local reference for s, zero for null, deleted in finally together with keeping s
			// alive.
			IntPtr native_s = CharSequence.ToLocalJniHandle (s);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_s);
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (before);
				__args [3] = new JniArgumentValue (count);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_s);
				GC.KeepAlive (s);
			}
		}

		/// <summary>
		/// String overload: wraps s in a Java String, calls the virtual ICharSequence form so
		/// overrides still run, then disposes the wrapper at once.
		/// </summary>
		public void OnTextChanged (string? s, int start, int before, int count)
		{
			global::Java.Lang.String? native_s = s == null ? null : new global::Java.Lang.String (s);
			try {
			OnTextChanged (native_s, start, before, count);
			} finally {
				if (native_s != null)
					native_s.Dispose ();
			}
		}

		/// <summary>
		/// Cached connector for refreshAppearanceImpl.
		/// </summary>
		static Delegate cb_refreshAppearanceImpl_Lcom_pdftron_pdf_Annot_I;
#pragma warning disable 0169
		/// <summary>
		/// _PPLI_V: an object and an int.
		/// </summary>
		static Delegate GetRefreshAppearanceImpl_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_refreshAppearanceImpl_Lcom_pdftron_pdf_Annot_I == null)
				cb_refreshAppearanceImpl_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_RefreshAppearanceImpl_Lcom_pdftron_pdf_Annot_I);
			return cb_refreshAppearanceImpl_Lcom_pdftron_pdf_Annot_I;
		}

		/// <summary>
		/// Wraps the annotation and passes pageNum to the managed override.
		/// </summary>
		static void n_RefreshAppearanceImpl_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.RefreshAppearanceImpl (annot, pageNum);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends annot and pageNum to Java refreshAppearanceImpl; annot is kept alive until it
		/// returns.
		/// </summary>
		[Register ("refreshAppearanceImpl", "(Lcom/pdftron/pdf/Annot;I)V", "GetRefreshAppearanceImpl_Lcom_pdftron_pdf_Annot_IHandler")]
		protected virtual void RefreshAppearanceImpl (global::pdftronprivate.PDF.Annot? annot, int pageNum)
		{
			const string __id = "refreshAppearanceImpl.(Lcom/pdftron/pdf/Annot;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (annot);
			}
		}

		/// <summary>
		/// Cached connector for resizeCallout.
		/// </summary>
		static Delegate cb_resizeCallout_Lcom_pdftron_pdf_annots_Markup_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_;
#pragma warning disable 0169
		/// <summary>
		/// _PPLLL_V: three object arguments.
		/// </summary>
		static Delegate GetResizeCallout_Lcom_pdftron_pdf_annots_Markup_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_Handler ()
		{
			if (cb_resizeCallout_Lcom_pdftron_pdf_annots_Markup_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_ == null)
				cb_resizeCallout_Lcom_pdftron_pdf_annots_Markup_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_ResizeCallout_Lcom_pdftron_pdf_annots_Markup_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_);
			return cb_resizeCallout_Lcom_pdftron_pdf_annots_Markup_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_;
		}

		/// <summary>
		/// Wraps the Markup and both Rects with DoNotTransfer and calls the managed override in the
		/// same order.
		/// </summary>
		static void n_ResizeCallout_Lcom_pdftron_pdf_annots_Markup_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_markup, IntPtr native_originalAnnotRect, IntPtr native_adjustedAnnotRect)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annots.Markup? markup = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annots.Markup> (native_markup, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Rect originalAnnotRect = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_originalAnnotRect, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Rect adjustedAnnotRect = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect> (native_adjustedAnnotRect, JniHandleOwnership.DoNotTransfer);
			__this.ResizeCallout (markup, originalAnnotRect, adjustedAnnotRect);
		}

#pragma warning restore 0169

		/// <summary>
		/// Sends markup, originalAnnotRect and adjustedAnnotRect in that order; each is
		/// null-checked, converted to a handle and kept alive in finally.
		/// </summary>
		[Register ("resizeCallout", "(Lcom/pdftron/pdf/annots/Markup;Lcom/pdftron/pdf/Rect;Lcom/pdftron/pdf/Rect;)V", "GetResizeCallout_Lcom_pdftron_pdf_annots_Markup_Lcom_pdftron_pdf_Rect_Lcom_pdftron_pdf_Rect_Handler")]
		protected virtual void ResizeCallout (global::pdftronprivate.PDF.Annots.Markup? markup, global::pdftronprivate.PDF.Rect originalAnnotRect, global::pdftronprivate.PDF.Rect adjustedAnnotRect)
		{
			const string __id = "resizeCallout.(Lcom/pdftron/pdf/annots/Markup;Lcom/pdftron/pdf/Rect;Lcom/pdftron/pdf/Rect;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((markup == null) ? IntPtr.Zero : ((global::Java.Lang.Object) markup).Handle);
				__args [1] = new JniArgumentValue ((originalAnnotRect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) originalAnnotRect).Handle);
				__args [2] = new JniArgumentValue ((adjustedAnnotRect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adjustedAnnotRect).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (markup);
				GC.KeepAlive (originalAnnotRect);
				GC.KeepAlive (adjustedAnnotRect);
			}
		}

		/// <summary>
		/// Cached connector for rotateStampAnnot.
		/// </summary>
		static Delegate cb_rotateStampAnnot_IZ;
#pragma warning disable 0169
		/// <summary>
		/// _PPIZ_V: an int and a boolean.
		/// </summary>
		static Delegate GetRotateStampAnnot_IZHandler ()
		{
			if (cb_rotateStampAnnot_IZ == null)
				cb_rotateStampAnnot_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_RotateStampAnnot_IZ);
			return cb_rotateStampAnnot_IZ;
		}

		/// <summary>
		/// Passes degree and snap through to the managed override.
		/// </summary>
		static void n_RotateStampAnnot_IZ (IntPtr jnienv, IntPtr native__this, int degree, bool snap)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RotateStampAnnot (degree, snap);
		}

#pragma warning restore 0169

		/// <summary>
		/// degree crosses as a Java int, so only whole degrees can be expressed through this call;
		/// snap follows it.
		/// </summary>
		[Register ("rotateStampAnnot", "(IZ)V", "GetRotateStampAnnot_IZHandler")]
		protected virtual void RotateStampAnnot (int degree, bool snap)
		{
			const string __id = "rotateStampAnnot.(IZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (degree);
				__args [1] = new JniArgumentValue (snap);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for saveAndQuitInlineEditText.
		/// </summary>
		static Delegate cb_saveAndQuitInlineEditText_Z;
#pragma warning disable 0169
		/// <summary>
		/// Single-boolean connector.
		/// </summary>
		static Delegate GetSaveAndQuitInlineEditText_ZHandler ()
		{
			if (cb_saveAndQuitInlineEditText_Z == null)
				cb_saveAndQuitInlineEditText_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SaveAndQuitInlineEditText_Z);
			return cb_saveAndQuitInlineEditText_Z;
		}

		/// <summary>
		/// Passes immediatelyRemoveView to the managed override.
		/// </summary>
		static void n_SaveAndQuitInlineEditText_Z (IntPtr jnienv, IntPtr native__this, bool immediatelyRemoveView)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SaveAndQuitInlineEditText (immediatelyRemoveView);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java saveAndQuitInlineEditText with the flag as given.
		/// </summary>
		[Register ("saveAndQuitInlineEditText", "(Z)V", "GetSaveAndQuitInlineEditText_ZHandler")]
		protected virtual void SaveAndQuitInlineEditText (bool immediatelyRemoveView)
		{
			const string __id = "saveAndQuitInlineEditText.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (immediatelyRemoveView);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for the argument-free setCtrlPts.
		/// </summary>
		static Delegate cb_setCtrlPts;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily; kept apart from the boolean overload's connector.
		/// </summary>
		static Delegate GetSetCtrlPtsHandler ()
		{
			if (cb_setCtrlPts == null)
				cb_setCtrlPts = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetCtrlPts);
			return cb_setCtrlPts;
		}

		/// <summary>
		/// Forwards Java's call to the managed SetCtrlPts ().
		/// </summary>
		static void n_SetCtrlPts (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCtrlPts ();
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java setCtrlPts ()V, which is a different Java method from setCtrlPts (Z)V below.
		/// </summary>
		[Register ("setCtrlPts", "()V", "GetSetCtrlPtsHandler")]
		protected virtual void SetCtrlPts ()
		{
			const string __id = "setCtrlPts.()V";
			try {

				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for setCtrlPts with a boolean.
		/// </summary>
		static Delegate cb_setCtrlPts_Z;
#pragma warning disable 0169
		/// <summary>
		/// Single-boolean connector.
		/// </summary>
		static Delegate GetSetCtrlPts_ZHandler ()
		{
			if (cb_setCtrlPts_Z == null)
				cb_setCtrlPts_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCtrlPts_Z);
			return cb_setCtrlPts_Z;
		}

		/// <summary>
		/// Passes resetAnnotView to the managed override.
		/// </summary>
		static void n_SetCtrlPts_Z (IntPtr jnienv, IntPtr native__this, bool resetAnnotView)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCtrlPts (resetAnnotView);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java setCtrlPts (Z)V with resetAnnotView.
		/// </summary>
		[Register ("setCtrlPts", "(Z)V", "GetSetCtrlPts_ZHandler")]
		protected virtual void SetCtrlPts (bool resetAnnotView)
		{
			const string __id = "setCtrlPts.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (resetAnnotView);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='AnnotEdit']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDebug", "(Z)V", "")]
		public static void SetDebug (bool debug)
		{
			// Static Java call: it goes through StaticMethods with no instance, and its Register
			// attribute names no connector, so a managed subclass cannot override it.
			const string __id = "setDebug.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (debug);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for setOriginalCtrlPtsDisabled.
		/// </summary>
		static Delegate cb_setOriginalCtrlPtsDisabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request.
		/// </summary>
		static Delegate GetSetOriginalCtrlPtsDisabled_ZHandler ()
		{
			if (cb_setOriginalCtrlPtsDisabled_Z == null)
				cb_setOriginalCtrlPtsDisabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetOriginalCtrlPtsDisabled_Z);
			return cb_setOriginalCtrlPtsDisabled_Z;
		}

		/// <summary>
		/// Passes disabled to the managed override.
		/// </summary>
		static void n_SetOriginalCtrlPtsDisabled_Z (IntPtr jnienv, IntPtr native__this, bool disabled)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOriginalCtrlPtsDisabled (disabled);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java setOriginalCtrlPtsDisabled; it does not touch MHandleEffCtrlPtsDisabled on
		/// the managed side.
		/// </summary>
		[Register ("setOriginalCtrlPtsDisabled", "(Z)V", "GetSetOriginalCtrlPtsDisabled_ZHandler")]
		protected virtual void SetOriginalCtrlPtsDisabled (bool disabled)
		{
			const string __id = "setOriginalCtrlPtsDisabled.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (disabled);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for setUpFromFreeTextCreate.
		/// </summary>
		static Delegate cb_setUpFromFreeTextCreate_Z;
#pragma warning disable 0169
		/// <summary>
		/// Single-boolean connector.
		/// </summary>
		static Delegate GetSetUpFromFreeTextCreate_ZHandler ()
		{
			if (cb_setUpFromFreeTextCreate_Z == null)
				cb_setUpFromFreeTextCreate_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetUpFromFreeTextCreate_Z);
			return cb_setUpFromFreeTextCreate_Z;
		}

		/// <summary>
		/// Passes flag to the managed override.
		/// </summary>
		static void n_SetUpFromFreeTextCreate_Z (IntPtr jnienv, IntPtr native__this, bool flag)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetUpFromFreeTextCreate (flag);
		}

#pragma warning restore 0169

		/// <summary>
		/// Public call to Java setUpFromFreeTextCreate with the flag.
		/// </summary>
		[Register ("setUpFromFreeTextCreate", "(Z)V", "GetSetUpFromFreeTextCreate_ZHandler")]
		public virtual void SetUpFromFreeTextCreate (bool flag)
		{
			const string __id = "setUpFromFreeTextCreate.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (flag);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for setUpFromStickyCreate.
		/// </summary>
		static Delegate cb_setUpFromStickyCreate_Z;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily.
		/// </summary>
		static Delegate GetSetUpFromStickyCreate_ZHandler ()
		{
			if (cb_setUpFromStickyCreate_Z == null)
				cb_setUpFromStickyCreate_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetUpFromStickyCreate_Z);
			return cb_setUpFromStickyCreate_Z;
		}

		/// <summary>
		/// Passes flag to the managed override.
		/// </summary>
		static void n_SetUpFromStickyCreate_Z (IntPtr jnienv, IntPtr native__this, bool flag)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetUpFromStickyCreate (flag);
		}

#pragma warning restore 0169

		/// <summary>
		/// Public call to Java setUpFromStickyCreate with the flag.
		/// </summary>
		[Register ("setUpFromStickyCreate", "(Z)V", "GetSetUpFromStickyCreate_ZHandler")]
		public virtual void SetUpFromStickyCreate (bool flag)
		{
			const string __id = "setUpFromStickyCreate.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (flag);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for showImageCropper.
		/// </summary>
		static Delegate cb_showImageCropper;
#pragma warning disable 0169
		/// <summary>
		/// Void, argument-free connector.
		/// </summary>
		static Delegate GetShowImageCropperHandler ()
		{
			if (cb_showImageCropper == null)
				cb_showImageCropper = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ShowImageCropper);
			return cb_showImageCropper;
		}

		/// <summary>
		/// Forwards Java's call to the managed ShowImageCropper.
		/// </summary>
		static void n_ShowImageCropper (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowImageCropper ();
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java showImageCropper; HideImageCropper is the matching call.
		/// </summary>
		[Register ("showImageCropper", "()V", "GetShowImageCropperHandler")]
		protected virtual void ShowImageCropper ()
		{
			const string __id = "showImageCropper.()V";
			try {

				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for snapToAspectRatio.
		/// </summary>
		static Delegate cb_snapToAspectRatio_FFFF;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPFFFF_Z: four floats and a boolean result.
		/// </summary>
		static Delegate GetSnapToAspectRatio_FFFFHandler ()
		{
			if (cb_snapToAspectRatio_FFFF == null)
				cb_snapToAspectRatio_FFFF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFFFF_Z) n_SnapToAspectRatio_FFFF);
			return cb_snapToAspectRatio_FFFF;
		}

		/// <summary>
		/// Passes the four floats in Java's order, left, right, top, bottom, and returns the
		/// override's bool.
		/// </summary>
		static bool n_SnapToAspectRatio_FFFF (IntPtr jnienv, IntPtr native__this, float left, float right, float top, float bottom)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SnapToAspectRatio (left, right, top, bottom);
		}

#pragma warning restore 0169

		/// <summary>
		/// Takes left, right, top, bottom: a box with left 10, top 20, right 110, bottom 70 is
		/// passed here as (10, 110, 20, 70), whereas DrawSelectionBox and UpdateAnnotView take it
		/// as (10, 20, 110, 70).
		/// </summary>
		[Register ("snapToAspectRatio", "(FFFF)Z", "GetSnapToAspectRatio_FFFFHandler")]
		protected virtual bool SnapToAspectRatio (float left, float right, float top, float bottom)
		{
			const string __id = "snapToAspectRatio.(FFFF)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (left);
				__args [1] = new JniArgumentValue (right);
				__args [2] = new JniArgumentValue (top);
				__args [3] = new JniArgumentValue (bottom);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for snapToPerfectShape.
		/// </summary>
		static Delegate cb_snapToPerfectShape_FFFF;
#pragma warning disable 0169
		/// <summary>
		/// _PPFFFF_L: four floats and an object result.
		/// </summary>
		static Delegate GetSnapToPerfectShape_FFFFHandler ()
		{
			if (cb_snapToPerfectShape_FFFF == null)
				cb_snapToPerfectShape_FFFF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFFFF_L) n_SnapToPerfectShape_FFFF);
			return cb_snapToPerfectShape_FFFF;
		}

		/// <summary>
		/// Returns the override's Float as a local reference, or zero when it returns null.
		/// </summary>
		static IntPtr n_SnapToPerfectShape_FFFF (IntPtr jnienv, IntPtr native__this, float left, float right, float top, float bottom)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SnapToPerfectShape (left, right, top, bottom));
		}

#pragma warning restore 0169

		/// <summary>
		/// Returns a boxed Java Float, so null is a possible answer separate from every number;
		/// callers must check for null before reading the value. Arguments use the same left,
		/// right, top, bottom order as SnapToAspectRatio.
		/// </summary>
		[Register ("snapToPerfectShape", "(FFFF)Ljava/lang/Float;", "GetSnapToPerfectShape_FFFFHandler")]
		protected virtual global::Java.Lang.Float? SnapToPerfectShape (float left, float right, float top, float bottom)
		{
			const string __id = "snapToPerfectShape.(FFFF)Ljava/lang/Float;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (left);
				__args [1] = new JniArgumentValue (right);
				__args [2] = new JniArgumentValue (top);
				__args [3] = new JniArgumentValue (bottom);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for toggleToFreeTextDialog.
		/// </summary>
		static Delegate cb_toggleToFreeTextDialog_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Single-string connector.
		/// </summary>
		static Delegate GetToggleToFreeTextDialog_Ljava_lang_String_Handler ()
		{
			if (cb_toggleToFreeTextDialog_Ljava_lang_String_ == null)
				cb_toggleToFreeTextDialog_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ToggleToFreeTextDialog_Ljava_lang_String_);
			return cb_toggleToFreeTextDialog_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads interImText from Java and calls the managed override.
		/// </summary>
		static void n_ToggleToFreeTextDialog_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_interImText)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string interImText = JNIEnv.GetString (native_interImText, JniHandleOwnership.DoNotTransfer)!;
			__this.ToggleToFreeTextDialog (interImText);
		}

#pragma warning restore 0169

		/// <summary>
		/// Public; converts interImText to a Java string, calls Java toggleToFreeTextDialog, and
		/// frees the local reference.
		/// </summary>
		[Register ("toggleToFreeTextDialog", "(Ljava/lang/String;)V", "GetToggleToFreeTextDialog_Ljava_lang_String_Handler")]
		public virtual void ToggleToFreeTextDialog (string? interImText)
		{
			const string __id = "toggleToFreeTextDialog.(Ljava/lang/String;)V";
			IntPtr native_interImText = JNIEnv.NewString (interImText);
				try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_interImText);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_interImText);
			}
		}

		/// <summary>
		/// Cached connector for updateAnnot.
		/// </summary>
		static Delegate cb_updateAnnot;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request.
		/// </summary>
		static Delegate GetUpdateAnnotHandler ()
		{
			if (cb_updateAnnot == null)
				cb_updateAnnot = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UpdateAnnot);
			return cb_updateAnnot;
		}

		/// <summary>
		/// Forwards Java's call to the managed UpdateAnnot.
		/// </summary>
		static void n_UpdateAnnot (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateAnnot ();
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java updateAnnot with no arguments and no result.
		/// </summary>
		[Register ("updateAnnot", "()V", "GetUpdateAnnotHandler")]
		protected virtual void UpdateAnnot ()
		{
			const string __id = "updateAnnot.()V";
			try {

				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for updateAnnotView.
		/// </summary>
		static Delegate cb_updateAnnotView_FFFF;
#pragma warning disable 0169
		/// <summary>
		/// Four-float, void connector.
		/// </summary>
		static Delegate GetUpdateAnnotView_FFFFHandler ()
		{
			if (cb_updateAnnotView_FFFF == null)
				cb_updateAnnotView_FFFF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFFFF_V) n_UpdateAnnotView_FFFF);
			return cb_updateAnnotView_FFFF;
		}

		/// <summary>
		/// Passes left, top, right, bottom to the managed override in that order.
		/// </summary>
		static void n_UpdateAnnotView_FFFF (IntPtr jnienv, IntPtr native__this, float left, float top, float right, float bottom)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateAnnotView (left, top, right, bottom);
		}

#pragma warning restore 0169

		/// <summary>
		/// Takes the edges as left, top, right, bottom, the order DrawSelectionBox uses; nothing
		/// checks that left is below right or top below bottom.
		/// </summary>
		[Register ("updateAnnotView", "(FFFF)V", "GetUpdateAnnotView_FFFFHandler")]
		protected virtual void UpdateAnnotView (float left, float top, float right, float bottom)
		{
			const string __id = "updateAnnotView.(FFFF)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (left);
				__args [1] = new JniArgumentValue (top);
				__args [2] = new JniArgumentValue (right);
				__args [3] = new JniArgumentValue (bottom);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for updateAnnotViewCtrlPt.
		/// </summary>
		static Delegate cb_updateAnnotViewCtrlPt;
#pragma warning disable 0169
		/// <summary>
		/// Void, argument-free connector, built lazily.
		/// </summary>
		static Delegate GetUpdateAnnotViewCtrlPtHandler ()
		{
			if (cb_updateAnnotViewCtrlPt == null)
				cb_updateAnnotViewCtrlPt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UpdateAnnotViewCtrlPt);
			return cb_updateAnnotViewCtrlPt;
		}

		/// <summary>
		/// Forwards Java's call to the managed UpdateAnnotViewCtrlPt.
		/// </summary>
		static void n_UpdateAnnotViewCtrlPt (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateAnnotViewCtrlPt ();
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java updateAnnotViewCtrlPt with no arguments.
		/// </summary>
		[Register ("updateAnnotViewCtrlPt", "()V", "GetUpdateAnnotViewCtrlPtHandler")]
		protected virtual void UpdateAnnotViewCtrlPt ()
		{
			const string __id = "updateAnnotViewCtrlPt.()V";
			try {

				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for updateCtrlPts.
		/// </summary>
		static Delegate cb_updateCtrlPts_ZFFFFLandroid_graphics_RectF_;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPZFFFFL_V: a boolean, four floats and an object.
		/// </summary>
		static Delegate GetUpdateCtrlPts_ZFFFFLandroid_graphics_RectF_Handler ()
		{
			if (cb_updateCtrlPts_ZFFFFLandroid_graphics_RectF_ == null)
				cb_updateCtrlPts_ZFFFFLandroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZFFFFL_V) n_UpdateCtrlPts_ZFFFFLandroid_graphics_RectF_);
			return cb_updateCtrlPts_ZFFFFLandroid_graphics_RectF_;
		}

		/// <summary>
		/// Wraps the RectF with DoNotTransfer and passes translate and the four edges in Java's
		/// order to the managed override.
		/// </summary>
		static void n_UpdateCtrlPts_ZFFFFLandroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, bool translate, float left, float right, float top, float bottom, IntPtr native_which)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.RectF? which = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_which, JniHandleOwnership.DoNotTransfer);
			__this.UpdateCtrlPts (translate, left, right, top, bottom, which);
		}

#pragma warning restore 0169

		/// <summary>
		/// Order is translate, left, right, top, bottom, which, with right before top as in
		/// SnapToAspectRatio; which may be null and is sent as a null reference.
		/// </summary>
		[Register ("updateCtrlPts", "(ZFFFFLandroid/graphics/RectF;)V", "GetUpdateCtrlPts_ZFFFFLandroid_graphics_RectF_Handler")]
		protected virtual void UpdateCtrlPts (bool translate, float left, float right, float top, float bottom, global::Android.Graphics.RectF? which)
		{
			const string __id = "updateCtrlPts.(ZFFFFLandroid/graphics/RectF;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (translate);
				__args [1] = new JniArgumentValue (left);
				__args [2] = new JniArgumentValue (right);
				__args [3] = new JniArgumentValue (top);
				__args [4] = new JniArgumentValue (bottom);
				__args [5] = new JniArgumentValue ((which == null) ? IntPtr.Zero : ((global::Java.Lang.Object) which).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (which);
			}
		}

		/// <summary>
		/// Cached connector for the four-float updateRotateView.
		/// </summary>
		static Delegate cb_updateRotateView_FFFF;
#pragma warning disable 0169
		/// <summary>
		/// Kept apart from the two-int overload's connector because the signatures differ.
		/// </summary>
		static Delegate GetUpdateRotateView_FFFFHandler ()
		{
			if (cb_updateRotateView_FFFF == null)
				cb_updateRotateView_FFFF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFFFF_V) n_UpdateRotateView_FFFF);
			return cb_updateRotateView_FFFF;
		}

		/// <summary>
		/// Passes min_x, min_y, max_x, max_y to the managed override.
		/// </summary>
		static void n_UpdateRotateView_FFFF (IntPtr jnienv, IntPtr native__this, float min_x, float min_y, float max_x, float max_y)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateRotateView (min_x, min_y, max_x, max_y);
		}

#pragma warning restore 0169

		/// <summary>
		/// Calls Java updateRotateView (FFFF)V with the bounds as given.
		/// </summary>
		[Register ("updateRotateView", "(FFFF)V", "GetUpdateRotateView_FFFFHandler")]
		protected virtual void UpdateRotateView (float min_x, float min_y, float max_x, float max_y)
		{
			const string __id = "updateRotateView.(FFFF)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (min_x);
				__args [1] = new JniArgumentValue (min_y);
				__args [2] = new JniArgumentValue (max_x);
				__args [3] = new JniArgumentValue (max_y);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for the two-int updateRotateView.
		/// </summary>
		static Delegate cb_updateRotateView_II;
#pragma warning disable 0169
		/// <summary>
		/// _PPII_V: two ints.
		/// </summary>
		static Delegate GetUpdateRotateView_IIHandler ()
		{
			if (cb_updateRotateView_II == null)
				cb_updateRotateView_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_UpdateRotateView_II);
			return cb_updateRotateView_II;
		}

		/// <summary>
		/// Passes left and top to the managed override.
		/// </summary>
		static void n_UpdateRotateView_II (IntPtr jnienv, IntPtr native__this, int left, int top)
		{
			global::pdftron.PDF.Tools.AnnotEdit __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.AnnotEdit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateRotateView (left, top);
		}

#pragma warning restore 0169

		/// <summary>
		/// A C# call with two int arguments binds to this (II)V overload, while four arguments
		/// select the float one; the ints cross without scaling.
		/// </summary>
		[Register ("updateRotateView", "(II)V", "GetUpdateRotateView_IIHandler")]
		protected virtual void UpdateRotateView (int left, int top)
		{
			const string __id = "updateRotateView.(II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (left);
				__args [1] = new JniArgumentValue (top);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}
}
