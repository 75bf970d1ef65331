/*
 * Exposes the Java loupe widget, a CardView subclass that takes a PDFViewCtrl, to managed code by
 * forwarding each call over JNI. Each public method packs its arguments into a stack-allocated
 * JniArgumentValue array and invokes the Java method named by a "name.(signature)" string through
 * the shared _members table. For the opposite direction, each method has a static n_ callback and
 * a lazily cached delegate, named in its Register attribute, so Java calls can reach managed
 * overrides. All wrappers of the class share the static peer table and the cached delegates.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace pdftron.PDF.Widget {
	/// <summary>
	/// Maps this type to the Java class path, so the runtime pairs Java instances of that class
	/// with this wrapper.
	/// </summary>
	[Android.Runtime.Register ("com/pdftron/pdf/widget/SelectionLoupe", DoNotGenerateAcw=true)]
	public class SelectionLoupe : global::AndroidX.CardView.Widget.CardView {
		/// <summary>
		/// Holds the Java class reference and the method-ID lookups for every call below; it is
		/// static, so all instances share one lookup table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/SelectionLoupe", typeof (SelectionLoupe));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same peer table as ThresholdClass.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared peer table, so base-class calls on this instance resolve against the
		/// loupe's Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle the runtime checks when deciding whether a call must go through JNI or can
		/// stay in managed code.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass; a managed subclass differs from it, which lets
		/// the runtime tell the two apart.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether the wrapper takes over the JNI
		/// reference it is handed.
		/// </summary>
		protected SelectionLoupe (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe SelectionLoupe (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, for example when Java built
			// it and the runtime is creating the wrapper, so a second Java instance must not be
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null pdfViewCtrl is sent as IntPtr.Zero, which Java receives as null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				// Passing the runtime type lets a managed subclass be instantiated through its own
				// Java class rather than the base one.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", ((object) this).GetType (), __args);
				// The wrapper takes ownership of the local reference, so no separate release of
				// __r is needed.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor body only after SetHandle, so callbacks made during
				// construction find a live wrapper.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Keeps the argument's wrapper alive until the JNI call returns, because only its
				// raw handle was copied into __args.
				GC.KeepAlive (pdfViewCtrl);
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;I)V", "")]
		public unsafe SelectionLoupe (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int type) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				// The int goes to Java unchanged; the code gives no meaning to its values.
				__args [1] = new global::Java.Interop.JniArgumentValue (type);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;I)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;I)V", this, __args);
			} finally {
				GC.KeepAlive (pdfViewCtrl);
			}
		}

		/// <summary>
		/// Each delegate is built on first use by its Get...Handler method and then reused for
		/// every later registration.
		/// </summary>
		static Delegate cb_dismiss;
		static Delegate cb_setup_Landroid_graphics_Bitmap_;
		static Delegate cb_setup_Landroid_graphics_Bitmap_F;
		static Delegate cb_show;
		static Delegate cb_show_FF;
#pragma warning disable 0169
		static Delegate GetDismissHandler ()
		{
			// Wraps n_Dismiss so that exceptions are handled at the JNI boundary; the null check
			// means it is built only once.
			if (cb_dismiss == null)
				cb_dismiss = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Dismiss);
			return cb_dismiss;
		}

		static void n_Dismiss (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the existing managed wrapper for the Java object without taking ownership of
			// the reference, then dispatches virtually, so an override of Dismiss runs.
			global::pdftron.PDF.Widget.SelectionLoupe __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.SelectionLoupe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Dismiss ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("dismiss", "()V", "GetDismissHandler")]
		public virtual unsafe void Dismiss ()
		{
			// Calls Java dismiss through virtual dispatch with no arguments, hence the null
			// argument pointer.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("dismiss.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetSetup_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setup_Landroid_graphics_Bitmap_ == null)
				cb_setup_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Setup_Landroid_graphics_Bitmap_);
			return cb_setup_Landroid_graphics_Bitmap_;
		}

		static void n_Setup_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmap)
		{
			global::pdftron.PDF.Widget.SelectionLoupe __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.SelectionLoupe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The bitmap reference is borrowed rather than owned, so it stays valid only for the
			// length of this callback.
			global::Android.Graphics.Bitmap bitmap = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bitmap, JniHandleOwnership.DoNotTransfer);
			__this.Setup (bitmap);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("setup", "(Landroid/graphics/Bitmap;)V", "GetSetup_Landroid_graphics_Bitmap_Handler")]
		public virtual unsafe void Setup (global::Android.Graphics.Bitmap bitmap)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null bitmap is sent to Java as a null reference, not rejected here.
				__args [0] = new global::Java.Interop.JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setup.(Landroid/graphics/Bitmap;)V", this, __args);
			} finally {
				// Holds the bitmap wrapper alive across the call, since JNI sees only its handle.
				GC.KeepAlive (bitmap);
			}
		}

#pragma warning disable 0169
		static Delegate GetSetup_Landroid_graphics_Bitmap_FHandler ()
		{
			if (cb_setup_Landroid_graphics_Bitmap_F == null)
				cb_setup_Landroid_graphics_Bitmap_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLF_V) n_Setup_Landroid_graphics_Bitmap_F);
			return cb_setup_Landroid_graphics_Bitmap_F;
		}

		/// <summary>
		/// Java's float cornerRadius arrives as a plain float and is passed on unchanged.
		/// </summary>
		static void n_Setup_Landroid_graphics_Bitmap_F (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmap, float cornerRadius)
		{
			global::pdftron.PDF.Widget.SelectionLoupe __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.SelectionLoupe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap bitmap = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bitmap, JniHandleOwnership.DoNotTransfer);
			__this.Setup (bitmap, cornerRadius);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("setup", "(Landroid/graphics/Bitmap;F)V", "GetSetup_Landroid_graphics_Bitmap_FHandler")]
		public virtual unsafe void Setup (global::Android.Graphics.Bitmap bitmap, float cornerRadius)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
				// The float matches the F in the "(Landroid/graphics/Bitmap;F)V" signature; a
				// mismatched type or order would make the method lookup fail.
				__args [1] = new global::Java.Interop.JniArgumentValue (cornerRadius);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setup.(Landroid/graphics/Bitmap;F)V", this, __args);
			} finally {
				GC.KeepAlive (bitmap);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as for dismiss, reusing the two-pointer, void-returning delegate shape
		/// for the no-argument show.
		/// </summary>
		static Delegate GetShowHandler ()
		{
			if (cb_show == null)
				cb_show = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Show);
			return cb_show;
		}

		static void n_Show (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Widget.SelectionLoupe __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.SelectionLoupe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's show() lands here and is routed to the managed Show, so subclasses can
			// intercept it.
			__this.Show ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("show", "()V", "GetShowHandler")]
		public virtual unsafe void Show ()
		{
			// No arguments are passed, matching the "()V" signature.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("show.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetShow_FFHandler ()
		{
			if (cb_show_FF == null)
				cb_show_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_V) n_Show_FF);
			return cb_show_FF;
		}

		/// <summary>
		/// Coordinates arrive as Java floats in the argument order x, then y.
		/// </summary>
		static void n_Show_FF (IntPtr jnienv, IntPtr native__this, float xPosInView, float yPosInView)
		{
			global::pdftron.PDF.Widget.SelectionLoupe __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.SelectionLoupe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Show (xPosInView, yPosInView);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("show", "(FF)V", "GetShow_FFHandler")]
		public virtual unsafe void Show (float xPosInView, float yPosInView)
		{
			// No try/finally is needed here because only floats are passed and there is no object
			// to keep alive; Show(12.5f, 40f) fills __args[0]=12.5f and __args[1]=40f, matching
			// "(FF)V".
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (xPosInView);
			__args [1] = new global::Java.Interop.JniArgumentValue (yPosInView);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("show.(FF)V", this, __args);
		}
	}
}
