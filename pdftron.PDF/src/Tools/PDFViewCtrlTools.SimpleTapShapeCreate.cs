/*
 * Exposes the Java SimpleTapShapeCreate tool to managed code and lets managed subclasses override
 * its behaviour. Calls from managed code go out through _members by JNI name and signature. Calls
 * from Java come back in through the static n_ methods, each reached through a cached delegate
 * that its Get...Handler builds on first use and that the [Register] attribute names. A managed
 * subclass must implement AddAnnotation and may override CreateAnnotation, GetBBox and
 * SetTargetPoint, and its base calls reach the Java code. The two icon size properties read and
 * write Java fields directly on every access.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleTapShapeCreate']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/SimpleTapShapeCreate", DoNotGenerateAcw=true)]
	public abstract class SimpleTapShapeCreate : global::pdftron.PDF.Tools.SimpleShapeCreate {
		/// <summary>
		/// Handle of the Java class itself, shared by every instance; new hides the base class's
		/// member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/SimpleTapShapeCreate", typeof (SimpleTapShapeCreate));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class this binding is registered for, next to ThresholdType's managed
		/// type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object, for example one that Java hands to managed code; no new
		/// Java object is created.
		/// </summary>
		protected SimpleTapShapeCreate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_addAnnotation;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once and caches it in cb_addAnnotation. The runtime requests it when
		/// it registers native methods, so a Java call to addAnnotation reaches a managed override.
		/// </summary>
		static Delegate GetAddAnnotationHandler ()
		{
			if (cb_addAnnotation == null)
				cb_addAnnotation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AddAnnotation);
			return cb_addAnnotation;
		}

		static void n_AddAnnotation (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the reference belongs to the JNI call, so the wrapper looked up or
			// created here must not delete it.
			global::pdftron.PDF.Tools.SimpleTapShapeCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.SimpleTapShapeCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// AddAnnotation is abstract here, so virtual dispatch lands in the managed subclass's
			// implementation.
			__this.AddAnnotation ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleTapShapeCreate']/method[@name='addAnnotation' and count(parameter)=0]"
		[Register ("addAnnotation", "()V", "GetAddAnnotationHandler")]
		public abstract void AddAnnotation ();

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleTapShapeCreate']/constructor[@name='SimpleTapShapeCreate' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl']]"
		[Register (".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe SimpleTapShapeCreate (global::pdftronprivate.PDF.PDFViewCtrl ctrl) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Another constructor in the chain may already have bound a Java object to this
			// wrapper; in that case no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((ctrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ctrl).Handle);
				// Creates the Java object for the runtime type. For a managed subclass, that is
				// the subclass's Java-side counterpart, not plain SimpleTapShapeCreate.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", GetType (), __args);
				// The wrapper takes ownership of the new local reference. This must happen before
				// FinishCreateInstance, which works on this object's handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Keeps ctrl alive until the Java constructor is done with its reference.
				GC.KeepAlive (ctrl);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleTapShapeCreate']/field[@name='mIconHeight']"
		[Register ("mIconHeight")]
		protected int MIconHeight {
			get {
				// Every get and set crosses JNI to the int field mIconHeight; MIconWidth works the
				// same way. Nothing is cached on the managed side, so a value Java writes is seen
				// at once.
				return _members.InstanceFields.GetInt32Value ("mIconHeight.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mIconHeight.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleTapShapeCreate']/field[@name='mIconWidth']"
		[Register ("mIconWidth")]
		protected int MIconWidth {
			get {
				return _members.InstanceFields.GetInt32Value ("mIconWidth.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mIconWidth.I", this, value);
			}
		}

		static Delegate cb_createAnnotation_Landroid_graphics_PointF_I;
#pragma warning disable 0169
		static Delegate GetCreateAnnotation_Landroid_graphics_PointF_IHandler ()
		{
			if (cb_createAnnotation_Landroid_graphics_PointF_I == null)
				cb_createAnnotation_Landroid_graphics_PointF_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, bool>) n_CreateAnnotation_Landroid_graphics_PointF_I);
			return cb_createAnnotation_Landroid_graphics_PointF_I;
		}

		static bool n_CreateAnnotation_Landroid_graphics_PointF_I (IntPtr jnienv, IntPtr native__this, IntPtr native_targetPoint, int pageNum)
		{
			global::pdftron.PDF.Tools.SimpleTapShapeCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.SimpleTapShapeCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java point arrives here as a null PointF; the ! only silences the nullability
			// warning.
			global::Android.Graphics.PointF? targetPoint = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF>(native_targetPoint, JniHandleOwnership.DoNotTransfer)!;
			// The bool result goes straight back to Java as the JNI return value.
			bool __ret = __this.CreateAnnotation (targetPoint, pageNum);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleTapShapeCreate']/method[@name='createAnnotation' and count(parameter)=2 and parameter[1][@type='android.graphics.PointF'] and parameter[2][@type='int']]"
		[Register ("createAnnotation", "(Landroid/graphics/PointF;I)Z", "GetCreateAnnotation_Landroid_graphics_PointF_IHandler")]
		protected virtual unsafe bool CreateAnnotation (global::Android.Graphics.PointF targetPoint, int pageNum)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((targetPoint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) targetPoint).Handle);
				// pageNum passes by value, so only targetPoint needs a reference and a KeepAlive.
				__args [1] = new JniArgumentValue (pageNum);
				// The Java method is called virtually when this object is exactly
				// SimpleTapShapeCreate's peer type and non-virtually for a managed subclass. That
				// way, a subclass override that calls base.CreateAnnotation reaches the Java code
				// and does not recurse.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("createAnnotation.(Landroid/graphics/PointF;I)Z", this, __args);
			} finally {
				GC.KeepAlive (targetPoint);
			}
		}

		static Delegate cb_getBBox_Landroid_graphics_PointF_I;
#pragma warning disable 0169
		static Delegate GetGetBBox_Landroid_graphics_PointF_IHandler ()
		{
			if (cb_getBBox_Landroid_graphics_PointF_I == null)
				cb_getBBox_Landroid_graphics_PointF_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_GetBBox_Landroid_graphics_PointF_I);
			return cb_getBBox_Landroid_graphics_PointF_I;
		}

		static IntPtr n_GetBBox_Landroid_graphics_PointF_I (IntPtr jnienv, IntPtr native__this, IntPtr native_targetPoint, int pageNum)
		{
			global::pdftron.PDF.Tools.SimpleTapShapeCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.SimpleTapShapeCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.PointF? targetPoint = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF>(native_targetPoint, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java its own new local reference to the returned Rect; a null
			// result becomes a null reference.
			return JNIEnv.ToLocalJniHandle (__this.GetBBox (targetPoint, pageNum));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleTapShapeCreate']/method[@name='getBBox' and count(parameter)=2 and parameter[1][@type='android.graphics.PointF'] and parameter[2][@type='int']]"
		[Register ("getBBox", "(Landroid/graphics/PointF;I)Lcom/pdftron/pdf/Rect;", "GetGetBBox_Landroid_graphics_PointF_IHandler")]
		protected virtual unsafe global::pdftronprivate.PDF.Rect GetBBox (global::Android.Graphics.PointF targetPoint, int pageNum)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((targetPoint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) targetPoint).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBBox.(Landroid/graphics/PointF;I)Lcom/pdftron/pdf/Rect;", this, __args);
				// The new Rect wrapper owns the returned local reference through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Rect>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (targetPoint);
			}
		}

		static Delegate cb_setTargetPoint_Landroid_graphics_PointF_Z;
#pragma warning disable 0169
		static Delegate GetSetTargetPoint_Landroid_graphics_PointF_ZHandler ()
		{
			if (cb_setTargetPoint_Landroid_graphics_PointF_Z == null)
				cb_setTargetPoint_Landroid_graphics_PointF_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_SetTargetPoint_Landroid_graphics_PointF_Z);
			return cb_setTargetPoint_Landroid_graphics_PointF_Z;
		}

		static void n_SetTargetPoint_Landroid_graphics_PointF_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_point, bool createAnnot)
		{
			global::pdftron.PDF.Tools.SimpleTapShapeCreate __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.SimpleTapShapeCreate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.PointF? point = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF>(native_point, JniHandleOwnership.DoNotTransfer)!;
			__this.SetTargetPoint (point, createAnnot);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='SimpleTapShapeCreate']/method[@name='setTargetPoint' and count(parameter)=2 and parameter[1][@type='android.graphics.PointF'] and parameter[2][@type='boolean']]"
		[Register ("setTargetPoint", "(Landroid/graphics/PointF;Z)V", "GetSetTargetPoint_Landroid_graphics_PointF_ZHandler")]
		public virtual unsafe void SetTargetPoint (global::Android.Graphics.PointF point, bool createAnnot)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				__args [1] = new JniArgumentValue (createAnnot);
				// Nothing comes back from this call; any effect of the point and of the
				// createAnnot flag takes place on the Java object.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setTargetPoint.(Landroid/graphics/PointF;Z)V", this, __args);
			} finally {
				GC.KeepAlive (point);
			}
		}

	}
}
