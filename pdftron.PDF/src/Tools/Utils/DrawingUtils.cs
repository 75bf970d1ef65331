/*
 * Exposes a set of static Java drawing and geometry helpers to C# by forwarding each call through
 * JNI. Every static method follows the same path. It packs its arguments into a stack-allocated
 * JniArgumentValue array, turning each wrapped Java object into its raw handle, or IntPtr.Zero for
 * null, and turning any list, array or string parameter into a temporary local reference. It then
 * invokes the Java method through the shared static _members table, using the method's name and
 * JNI descriptor. A finally block releases the temporary references and keeps every wrapped
 * argument alive until the Java call has returned. The Java side does all the computing and
 * drawing, and the C# side keeps no state beyond _members, so no call depends on another having
 * run first.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools.Utils {
	/// <summary>
	/// Binds this managed type to the named Java class. DoNotGenerateAcw tells the build not to
	/// create a Java callable wrapper for this type, so the named Java class must already exist in
	/// the app, and every JNI lookup below resolves against it.
	/// </summary>
	[global::Android.Runtime.Register ("com/pdftron/pdf/utils/DrawingUtils", DoNotGenerateAcw=true)]
	public class DrawingUtils : global::Java.Lang.Object {

		/// <summary>
		/// Mirrors the Java field sSelectionBoxMargin as a C# const, so the value 16 is compiled
		/// into each C# caller. Editing it here changes neither the Java field nor any Java drawing
		/// code that reads that field, so the two can drift apart.
		/// </summary>
		[Register ("sSelectionBoxMargin")]
		public const int SSelectionBoxMargin = 16;
		/// <summary>
		/// Raw JNI handle of the bound Java class. It is read from _members, so it always names the
		/// same class the static calls below invoke.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// Reads the class reference that _members holds. The static readonly initializer
				// of _members has already run before any static member of this type is touched, so
				// this never sees an unset table.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from the debugger and from IntelliSense because it belongs to the binding
		/// infrastructure, not to callers.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base Java.Lang.Object the same member table the static methods use, so
			// instance-level lookups and the static calls agree on which Java class this is.
			get { return _members; }
		}

		/// <summary>
		/// The base Java.Lang.Object reads ThresholdClass and ThresholdType together to tell
		/// whether an instance is exactly this bound type or a managed subclass of it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Comes from _members, so it matches class_ref and the class used for every invocation
			// in this type.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type registered with _members, which is typeof(DrawingUtils) as passed
			// in its initializer below.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java object handle instead of creating one. The transfer
		/// argument decides whether this wrapper takes over the given reference or leaves it with
		/// the caller, so passing the wrong ownership either leaks the reference or releases it
		/// twice.
		/// </summary>
		protected DrawingUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Single static table that ties this type to its Java class by JNI name. The constructor,
		/// class_ref, the threshold properties and every static call below go through it. The class
		/// name here must name the same Java class as the Register attribute on the type, or
		/// lookups would target a different class than the one the type is registered for.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/utils/DrawingUtils", typeof (DrawingUtils));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/constructor[@name='DrawingUtils' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DrawingUtils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor call leaves Handle at zero for an ordinary new, so a non-zero
			// Handle means a Java instance was attached before this body ran. Returning then keeps
			// the wrapper from creating a second Java object and abandoning the first.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object for the Java type that matches GetType(), so a managed
			// subclass gets its own Java type rather than a plain DrawingUtils. "()V" is the JNI
			// descriptor of the no-argument constructor.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The wrapper takes over the local reference returned by the allocation. This has to
			// happen before FinishCreateInstance, so that the Java constructor runs against an
			// object whose managed peer is already registered.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object allocated above, completing
			// creation. Any Java exception it raises surfaces here after the handle is already
			// set.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='calcArrow' and count(parameter)=6 and parameter[1][@type='android.graphics.PointF'] and parameter[2][@type='android.graphics.PointF'] and parameter[3][@type='android.graphics.PointF'] and parameter[4][@type='android.graphics.PointF'] and parameter[5][@type='float'] and parameter[6][@type='double']]"
		[Register ("calcArrow", "(Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;FD)V", "")]
		public static unsafe void CalcArrow (global::Android.Graphics.PointF pt1, global::Android.Graphics.PointF pt2, global::Android.Graphics.PointF pt3, global::Android.Graphics.PointF pt4, float thickness, double zoom)
		{
			// Forwards to the static Java calcArrow. Its descriptor ends in V, so it returns
			// nothing, and any result can only come back through the objects passed in. The four
			// PointF arguments go over as handles of the caller's own Java objects, so whatever
			// the Java method writes into them is visible to the caller after return.
			try {
				// Six slots, in descriptor order: four PointF, one F (float) and one D (double).
				// The slot count and order must match the descriptor exactly. The array lives on
				// the stack, so repeated calls from a drawing loop make no heap allocations.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				// A null wrapper becomes IntPtr.Zero, which Java receives as null. This method
				// does no null check of its own, so how a null point is handled is entirely up to
				// the Java method.
				__args [0] = new JniArgumentValue ((pt1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt1).Handle);
				__args [1] = new JniArgumentValue ((pt2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt2).Handle);
				__args [2] = new JniArgumentValue ((pt3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt3).Handle);
				__args [3] = new JniArgumentValue ((pt4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt4).Handle);
				// JniArgumentValue picks its constructor by C# type. The float thickness fills the
				// F slot and the double zoom fills the D slot; if either parameter's C# type
				// changed, the slot would no longer match what Java reads.
				__args [4] = new JniArgumentValue (thickness);
				__args [5] = new JniArgumentValue (zoom);
				// The key is the Java method name, a dot, and its JNI descriptor, and the method
				// is resolved by this exact text. If the Java signature changes without this
				// string being updated, the lookup fails when the call is made. A Java exception
				// raised during the call surfaces as a managed exception, and the finally block
				// still runs.
				_members.StaticMethods.InvokeVoidMethod ("calcArrow.(Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;FD)V", __args);
			} finally {
				// Only the raw handles sit in the argument array, so without these calls a wrapper
				// could become unreachable mid-call and its finalizer could release the Java
				// reference while Java is still using it. The float and double arguments are plain
				// values and need no keep-alive.
				global::System.GC.KeepAlive (pt1);
				global::System.GC.KeepAlive (pt2);
				global::System.GC.KeepAlive (pt3);
				global::System.GC.KeepAlive (pt4);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='calcRuler' and count(parameter)=8 and parameter[1][@type='android.graphics.PointF'] and parameter[2][@type='android.graphics.PointF'] and parameter[3][@type='android.graphics.PointF'] and parameter[4][@type='android.graphics.PointF'] and parameter[5][@type='android.graphics.PointF'] and parameter[6][@type='android.graphics.PointF'] and parameter[7][@type='float'] and parameter[8][@type='double']]"
		[Register ("calcRuler", "(Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;FD)V", "")]
		public static unsafe void CalcRuler (global::Android.Graphics.PointF pt1, global::Android.Graphics.PointF pt2, global::Android.Graphics.PointF pt3, global::Android.Graphics.PointF pt4, global::Android.Graphics.PointF pt5, global::Android.Graphics.PointF pt6, float thickness, double zoom)
		{
			// Same pattern as CalcArrow, with six points instead of four. Java returns nothing
			// here either, so results can only arrive through the six caller-owned PointF objects.
			try {
				// Eight slots: the descriptor lists six PointF, then F, then D, giving 6 + 1 + 1 =
				// 8.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue ((pt1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt1).Handle);
				__args [1] = new JniArgumentValue ((pt2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt2).Handle);
				__args [2] = new JniArgumentValue ((pt3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt3).Handle);
				__args [3] = new JniArgumentValue ((pt4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt4).Handle);
				__args [4] = new JniArgumentValue ((pt5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt5).Handle);
				__args [5] = new JniArgumentValue ((pt6 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt6).Handle);
				// Thickness and zoom are the only value arguments, in slots 6 and 7, matching the
				// trailing FD of the descriptor.
				__args [6] = new JniArgumentValue (thickness);
				__args [7] = new JniArgumentValue (zoom);
				// Must name calcRuler with its full eight-parameter descriptor, kept in step with
				// the Java signature.
				_members.StaticMethods.InvokeVoidMethod ("calcRuler.(Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;FD)V", __args);
			} finally {
				// All six points are kept alive until Java has returned, for the same reason as in
				// CalcArrow.
				global::System.GC.KeepAlive (pt1);
				global::System.GC.KeepAlive (pt2);
				global::System.GC.KeepAlive (pt3);
				global::System.GC.KeepAlive (pt4);
				global::System.GC.KeepAlive (pt5);
				global::System.GC.KeepAlive (pt6);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='distance' and count(parameter)=2 and parameter[1][@type='android.graphics.PointF'] and parameter[2][@type='android.graphics.PointF']]"
		[Register ("distance", "(Landroid/graphics/PointF;Landroid/graphics/PointF;)D", "")]
		public static unsafe double Distance (global::Android.Graphics.PointF p1, global::Android.Graphics.PointF p2)
		{
			// Returns the Java double result directly; there is no wrapper object or reference to
			// release afterwards.
			try {
				// Two slots, one for each PointF in the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [1] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// InvokeDoubleMethod maps the D return type straight to a C# double.
				var __rm = _members.StaticMethods.InvokeDoubleMethod ("distance.(Landroid/graphics/PointF;Landroid/graphics/PointF;)D", __args);
				// The return sits inside try, so the finally block still runs before the caller
				// sees the value, and both points stay alive for the whole call.
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawArrow' and count(parameter)=7 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.graphics.PointF'] and parameter[3][@type='android.graphics.PointF'] and parameter[4][@type='android.graphics.PointF'] and parameter[5][@type='android.graphics.PointF'] and parameter[6][@type='android.graphics.Path'] and parameter[7][@type='android.graphics.Paint']]"
		[Register ("drawArrow", "(Landroid/graphics/Canvas;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/Path;Landroid/graphics/Paint;)V", "")]
		public static unsafe void DrawArrow (global::Android.Graphics.Canvas canvas, global::Android.Graphics.PointF pt1, global::Android.Graphics.PointF pt2, global::Android.Graphics.PointF pt3, global::Android.Graphics.PointF pt4, global::Android.Graphics.Path path, global::Android.Graphics.Paint paint)
		{
			// Seven reference arguments go over in descriptor order: canvas, four points, path and
			// paint. Java returns nothing, so the effect is whatever it draws on the canvas or
			// writes into the caller's objects.
			try {
				// Seven slots, one for each L-typed entry in the descriptor. There are no value
				// parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [1] = new JniArgumentValue ((pt1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt1).Handle);
				__args [2] = new JniArgumentValue ((pt2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt2).Handle);
				__args [3] = new JniArgumentValue ((pt3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt3).Handle);
				__args [4] = new JniArgumentValue ((pt4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt4).Handle);
				// Path and paint are passed as handles of the caller's own objects, so any change
				// Java makes to them, such as the path's contents, remains on them after return.
				__args [5] = new JniArgumentValue ((path == null) ? IntPtr.Zero : ((global::Java.Lang.Object) path).Handle);
				__args [6] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				// The key must match the Java drawArrow signature exactly, including parameter
				// order.
				_members.StaticMethods.InvokeVoidMethod ("drawArrow.(Landroid/graphics/Canvas;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/Path;Landroid/graphics/Paint;)V", __args);
			} finally {
				// Every argument is a reference type, so all seven are kept alive.
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (pt1);
				global::System.GC.KeepAlive (pt2);
				global::System.GC.KeepAlive (pt3);
				global::System.GC.KeepAlive (pt4);
				global::System.GC.KeepAlive (path);
				global::System.GC.KeepAlive (paint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawCloud' and count(parameter)=10 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Canvas'] and parameter[4][@type='java.util.ArrayList<android.graphics.PointF>'] and parameter[5][@type='android.graphics.Path'] and parameter[6][@type='android.graphics.Paint'] and parameter[7][@type='int'] and parameter[8][@type='android.graphics.Paint'] and parameter[9][@type='int'] and parameter[10][@type='double']]"
		[Register ("drawCloud", "(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Path;Landroid/graphics/Paint;ILandroid/graphics/Paint;ID)V", "")]
		public static unsafe void DrawCloud (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int pageNum, global::Android.Graphics.Canvas canvas, global::System.Collections.Generic.IList<global::Android.Graphics.PointF> canvasPoints, global::Android.Graphics.Path path, global::Android.Graphics.Paint paint, int strokeColor, global::Android.Graphics.Paint fillPaint, int fillColor, double borderIntensity)
		{
			// Converts the managed list into a Java list as a local reference. This happens before
			// try, so if the conversion throws, there is nothing yet to release. The descriptor
			// declares the parameter as java/util/ArrayList.
			var native_canvasPoints = global::Android.Runtime.JavaList<global::Android.Graphics.PointF>.ToLocalJniHandle (canvasPoints);
			try {
				// Ten slots in the order: view, page, canvas, list, path, paint, stroke color,
				// fill paint, fill color, intensity.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				// The int page number goes over as a JNI int (I) and needs no keep-alive.
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				// native_canvasPoints is already a raw JNI reference, so it is passed as is,
				// without the null-to-zero mapping the wrappers use.
				__args [3] = new JniArgumentValue (native_canvasPoints);
				__args [4] = new JniArgumentValue ((path == null) ? IntPtr.Zero : ((global::Java.Lang.Object) path).Handle);
				__args [5] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				// The layout here is stroke paint, then stroke color, then fill paint, then fill
				// color. Both colors are ints, so swapping them would still compile and run, but
				// with the wrong colors.
				__args [6] = new JniArgumentValue (strokeColor);
				__args [7] = new JniArgumentValue ((fillPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fillPaint).Handle);
				__args [8] = new JniArgumentValue (fillColor);
				// The double borderIntensity fills the trailing D of the descriptor.
				__args [9] = new JniArgumentValue (borderIntensity);
				// Must name drawCloud; DrawCloudyRect uses the identical descriptor with a
				// different name.
				_members.StaticMethods.InvokeVoidMethod ("drawCloud.(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Path;Landroid/graphics/Paint;ILandroid/graphics/Paint;ID)V", __args);
			} finally {
				// Releases the temporary list reference as soon as the call ends, instead of
				// waiting for the enclosing JNI frame to end. Without this, repeated calls would
				// pile up local references.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_canvasPoints);
				global::System.GC.KeepAlive (pdfViewCtrl);
				global::System.GC.KeepAlive (canvas);
				// Keeps the managed list, and through it its PointF wrappers, reachable until Java
				// has returned.
				global::System.GC.KeepAlive (canvasPoints);
				global::System.GC.KeepAlive (path);
				global::System.GC.KeepAlive (paint);
				global::System.GC.KeepAlive (fillPaint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawCloudyRect' and count(parameter)=10 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Canvas'] and parameter[4][@type='java.util.ArrayList<android.graphics.PointF>'] and parameter[5][@type='android.graphics.Path'] and parameter[6][@type='android.graphics.Paint'] and parameter[7][@type='int'] and parameter[8][@type='android.graphics.Paint'] and parameter[9][@type='int'] and parameter[10][@type='double']]"
		[Register ("drawCloudyRect", "(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Path;Landroid/graphics/Paint;ILandroid/graphics/Paint;ID)V", "")]
		public static unsafe void DrawCloudyRect (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int pageNum, global::Android.Graphics.Canvas canvas, global::System.Collections.Generic.IList<global::Android.Graphics.PointF> canvasPoints, global::Android.Graphics.Path path, global::Android.Graphics.Paint paint, int strokeColor, global::Android.Graphics.Paint fillPaint, int fillColor, double borderIntensity)
		{
			// Takes exactly the same parameters and descriptor as DrawCloud; only the Java method
			// name differs. Putting the other method's key here would call the other method with
			// no error.
			var native_canvasPoints = global::Android.Runtime.JavaList<global::Android.Graphics.PointF>.ToLocalJniHandle (canvasPoints);
			try {
				// Ten slots, laid out exactly as in DrawCloud.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				// Raw reference to the converted list, passed directly.
				__args [3] = new JniArgumentValue (native_canvasPoints);
				__args [4] = new JniArgumentValue ((path == null) ? IntPtr.Zero : ((global::Java.Lang.Object) path).Handle);
				__args [5] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				__args [6] = new JniArgumentValue (strokeColor);
				__args [7] = new JniArgumentValue ((fillPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fillPaint).Handle);
				__args [8] = new JniArgumentValue (fillColor);
				__args [9] = new JniArgumentValue (borderIntensity);
				// The name drawCloudyRect is the only thing that tells this call apart from
				// drawCloud.
				_members.StaticMethods.InvokeVoidMethod ("drawCloudyRect.(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Path;Landroid/graphics/Paint;ILandroid/graphics/Paint;ID)V", __args);
			} finally {
				// Releases the temporary list first. The managed wrappers are then held until the
				// end of the call.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_canvasPoints);
				global::System.GC.KeepAlive (pdfViewCtrl);
				global::System.GC.KeepAlive (canvas);
				// Keeps the source list reachable for the duration of the call.
				global::System.GC.KeepAlive (canvasPoints);
				global::System.GC.KeepAlive (path);
				global::System.GC.KeepAlive (paint);
				global::System.GC.KeepAlive (fillPaint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawCloudyRectangle' and count(parameter)=11 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Canvas'] and parameter[4][@type='android.graphics.Path'] and parameter[5][@type='android.graphics.PointF'] and parameter[6][@type='android.graphics.PointF'] and parameter[7][@type='int'] and parameter[8][@type='int'] and parameter[9][@type='android.graphics.Paint'] and parameter[10][@type='android.graphics.Paint'] and parameter[11][@type='double']]"
		[Register ("drawCloudyRectangle", "(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Landroid/graphics/Path;Landroid/graphics/PointF;Landroid/graphics/PointF;IILandroid/graphics/Paint;Landroid/graphics/Paint;D)V", "")]
		public static unsafe void DrawCloudyRectangle (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int pageNumber, global::Android.Graphics.Canvas canvas, global::Android.Graphics.Path path, global::Android.Graphics.PointF pt1, global::Android.Graphics.PointF pt2, int fillColor, int strokeColor, global::Android.Graphics.Paint fillPaint, global::Android.Graphics.Paint paint, double borderIntensity)
		{
			try {
				// Eleven slots: view, page, canvas, path, two points, two ints, two paints and one
				// double.
				JniArgumentValue* __args = stackalloc JniArgumentValue [11];
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				__args [1] = new JniArgumentValue (pageNumber);
				__args [2] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [3] = new JniArgumentValue ((path == null) ? IntPtr.Zero : ((global::Java.Lang.Object) path).Handle);
				__args [4] = new JniArgumentValue ((pt1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt1).Handle);
				__args [5] = new JniArgumentValue ((pt2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt2).Handle);
				// fillColor comes first, the reverse of DrawCloud's order. Because both colors are
				// ints, a swap here compiles without error.
				__args [6] = new JniArgumentValue (fillColor);
				__args [7] = new JniArgumentValue (strokeColor);
				// fillPaint comes before the stroke paint, again the reverse of DrawCloud.
				__args [8] = new JniArgumentValue ((fillPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fillPaint).Handle);
				__args [9] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				// borderIntensity is the last slot, matching the trailing D.
				__args [10] = new JniArgumentValue (borderIntensity);
				// Must keep pace with the Java drawCloudyRectangle signature; any reordering there
				// requires reordering the slots above.
				_members.StaticMethods.InvokeVoidMethod ("drawCloudyRectangle.(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Landroid/graphics/Path;Landroid/graphics/PointF;Landroid/graphics/PointF;IILandroid/graphics/Paint;Landroid/graphics/Paint;D)V", __args);
			} finally {
				// Seven reference arguments are kept alive. The page number, the colors and the
				// intensity are values.
				global::System.GC.KeepAlive (pdfViewCtrl);
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (path);
				global::System.GC.KeepAlive (pt1);
				global::System.GC.KeepAlive (pt2);
				global::System.GC.KeepAlive (fillPaint);
				global::System.GC.KeepAlive (paint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawCtrlPts' and count(parameter)=10 and parameter[1][@type='android.content.res.Resources'] and parameter[2][@type='android.graphics.Canvas'] and parameter[3][@type='android.graphics.Paint'] and parameter[4][@type='android.graphics.PointF'] and parameter[5][@type='android.graphics.PointF'] and parameter[6][@type='android.graphics.PointF'] and parameter[7][@type='android.graphics.PointF'] and parameter[8][@type='float'] and parameter[9][@type='boolean'] and parameter[10][@type='boolean']]"
		[Register ("drawCtrlPts", "(Landroid/content/res/Resources;Landroid/graphics/Canvas;Landroid/graphics/Paint;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;FZZ)V", "")]
		public static unsafe void DrawCtrlPts (global::Android.Content.Res.Resources resources, global::Android.Graphics.Canvas canvas, global::Android.Graphics.Paint paint, global::Android.Graphics.PointF pt1, global::Android.Graphics.PointF pt2, global::Android.Graphics.PointF midH, global::Android.Graphics.PointF midV, float radius, bool hasPermission, bool maintainAspectRatio)
		{
			// Ten slots in order: resources, canvas, paint, pt1, pt2, midH, midV, then the float
			// radius and two booleans. The four points are passed as handles in a fixed order, so
			// passing the middle points in the wrong slots would not be caught.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue ((resources == null) ? IntPtr.Zero : ((global::Java.Lang.Object) resources).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				__args [3] = new JniArgumentValue ((pt1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt1).Handle);
				__args [4] = new JniArgumentValue ((pt2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt2).Handle);
				__args [5] = new JniArgumentValue ((midH == null) ? IntPtr.Zero : ((global::Java.Lang.Object) midH).Handle);
				__args [6] = new JniArgumentValue ((midV == null) ? IntPtr.Zero : ((global::Java.Lang.Object) midV).Handle);
				// radius fills the F slot.
				__args [7] = new JniArgumentValue (radius);
				// Each bool becomes a JNI boolean (Z). hasPermission comes before
				// maintainAspectRatio, matching the two trailing Z entries of the descriptor.
				__args [8] = new JniArgumentValue (hasPermission);
				__args [9] = new JniArgumentValue (maintainAspectRatio);
				// The descriptor ends in FZZ, so any change to the float or boolean parameters
				// must be reflected both here and in the slots above.
				_members.StaticMethods.InvokeVoidMethod ("drawCtrlPts.(Landroid/content/res/Resources;Landroid/graphics/Canvas;Landroid/graphics/Paint;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;FZZ)V", __args);
			} finally {
				// Only the seven reference arguments need keep-alive; the radius and flags are
				// values.
				global::System.GC.KeepAlive (resources);
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (paint);
				global::System.GC.KeepAlive (pt1);
				global::System.GC.KeepAlive (pt2);
				global::System.GC.KeepAlive (midH);
				global::System.GC.KeepAlive (midV);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawCtrlPtsAdvancedShape' and count(parameter)=7 and parameter[1][@type='android.content.res.Resources'] and parameter[2][@type='android.graphics.Canvas'] and parameter[3][@type='android.graphics.Paint'] and parameter[4][@type='android.graphics.PointF[]'] and parameter[5][@type='float'] and parameter[6][@type='boolean'] and parameter[7][@type='boolean']]"
		[Register ("drawCtrlPtsAdvancedShape", "(Landroid/content/res/Resources;Landroid/graphics/Canvas;Landroid/graphics/Paint;[Landroid/graphics/PointF;FZZ)V", "")]
		public static unsafe void DrawCtrlPtsAdvancedShape (global::Android.Content.Res.Resources resources, global::Android.Graphics.Canvas canvas, global::Android.Graphics.Paint paint, global::Android.Graphics.PointF[] ctrlPts, float radius, bool hasPermission, bool skipEndPoint)
		{
			// Builds a Java PointF array from ctrlPts as a local reference before try, so a
			// failure here leaves nothing to release.
			var native_ctrlPts = global::Android.Runtime.JNIEnv.NewArray (ctrlPts);
			try {
				// Seven slots; the point array takes a single slot as [Landroid/graphics/PointF;.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((resources == null) ? IntPtr.Zero : ((global::Java.Lang.Object) resources).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				// The raw array reference goes over directly.
				__args [3] = new JniArgumentValue (native_ctrlPts);
				__args [4] = new JniArgumentValue (radius);
				// hasPermission and skipEndPoint fill the two trailing Z entries, in that order.
				__args [5] = new JniArgumentValue (hasPermission);
				__args [6] = new JniArgumentValue (skipEndPoint);
				// The descriptor marks the array parameter with a leading [, so it must stay a
				// Java array, not a list.
				_members.StaticMethods.InvokeVoidMethod ("drawCtrlPtsAdvancedShape.(Landroid/content/res/Resources;Landroid/graphics/Canvas;Landroid/graphics/Paint;[Landroid/graphics/PointF;FZZ)V", __args);
			} finally {
				// Runs only when the caller passed an array. CopyArray writes the Java array's
				// elements back into ctrlPts, so any element Java replaced during the call shows
				// up in the managed array. The copy must come before DeleteLocalRef, because it
				// reads the array through that reference.
				if (ctrlPts != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_ctrlPts, ctrlPts);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_ctrlPts);
				}
				// The wrapper arguments, and the managed array itself, stay reachable until after
				// the copy back.
				global::System.GC.KeepAlive (resources);
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (paint);
				global::System.GC.KeepAlive (ctrlPts);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawCtrlPtsLine' and count(parameter)=7 and parameter[1][@type='android.content.res.Resources'] and parameter[2][@type='android.graphics.Canvas'] and parameter[3][@type='android.graphics.Paint'] and parameter[4][@type='android.graphics.PointF'] and parameter[5][@type='android.graphics.PointF'] and parameter[6][@type='float'] and parameter[7][@type='boolean']]"
		[Register ("drawCtrlPtsLine", "(Landroid/content/res/Resources;Landroid/graphics/Canvas;Landroid/graphics/Paint;Landroid/graphics/PointF;Landroid/graphics/PointF;FZ)V", "")]
		public static unsafe void DrawCtrlPtsLine (global::Android.Content.Res.Resources resources, global::Android.Graphics.Canvas canvas, global::Android.Graphics.Paint paint, global::Android.Graphics.PointF pt1, global::Android.Graphics.PointF pt2, float radius, bool hasPermission)
		{
			// A two-point variant of DrawCtrlPts, with a single permission flag and no middle
			// points. Seven slots: resources, canvas, paint, two points, the float radius and one
			// boolean.
			try {
				// Slot count 7 matches the descriptor's five L entries plus F and Z.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((resources == null) ? IntPtr.Zero : ((global::Java.Lang.Object) resources).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [2] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				__args [3] = new JniArgumentValue ((pt1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt1).Handle);
				__args [4] = new JniArgumentValue ((pt2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt2).Handle);
				// radius and hasPermission are values in the last two slots, matching the trailing
				// FZ.
				__args [5] = new JniArgumentValue (radius);
				__args [6] = new JniArgumentValue (hasPermission);
				// The key must match the Java drawCtrlPtsLine signature.
				_members.StaticMethods.InvokeVoidMethod ("drawCtrlPtsLine.(Landroid/content/res/Resources;Landroid/graphics/Canvas;Landroid/graphics/Paint;Landroid/graphics/PointF;Landroid/graphics/PointF;FZ)V", __args);
			} finally {
				// Keeps the five reference arguments alive.
				global::System.GC.KeepAlive (resources);
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (paint);
				global::System.GC.KeepAlive (pt1);
				global::System.GC.KeepAlive (pt2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawGuideline' and count(parameter)=6 and parameter[1][@type='com.pdftron.pdf.widget.AnnotView.SnapMode'] and parameter[2][@type='float'] and parameter[3][@type='android.graphics.Canvas'] and parameter[4][@type='android.graphics.RectF'] and parameter[5][@type='android.graphics.Path'] and parameter[6][@type='android.graphics.Paint']]"
		[Register ("drawGuideline", "(Lcom/pdftron/pdf/widget/AnnotView$SnapMode;FLandroid/graphics/Canvas;Landroid/graphics/RectF;Landroid/graphics/Path;Landroid/graphics/Paint;)V", "")]
		public static unsafe void DrawGuideline (global::pdftron.PDF.Widget.AnnotView.SnapMode snapMode, float extend, global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bbox, global::Android.Graphics.Path path, global::Android.Graphics.Paint paint)
		{
			// snapMode is a bound Java object, not a C# enum, so it is passed by handle, and null
			// arrives in Java as null. In the descriptor, AnnotView$SnapMode is JNI notation for a
			// class nested inside AnnotView.
			try {
				// Six slots: mode, float extend, canvas, bbox, path and paint.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((snapMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) snapMode).Handle);
				// extend fills the F slot.
				__args [1] = new JniArgumentValue (extend);
				__args [2] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [3] = new JniArgumentValue ((bbox == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bbox).Handle);
				__args [4] = new JniArgumentValue ((path == null) ? IntPtr.Zero : ((global::Java.Lang.Object) path).Handle);
				__args [5] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				// The key is distinguished from the int overload only by its first descriptor
				// entry.
				_members.StaticMethods.InvokeVoidMethod ("drawGuideline.(Lcom/pdftron/pdf/widget/AnnotView$SnapMode;FLandroid/graphics/Canvas;Landroid/graphics/RectF;Landroid/graphics/Path;Landroid/graphics/Paint;)V", __args);
			} finally {
				// snapMode is a reference, so it is kept alive along with canvas, bbox, path and
				// paint.
				global::System.GC.KeepAlive (snapMode);
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (bbox);
				global::System.GC.KeepAlive (path);
				global::System.GC.KeepAlive (paint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawGuideline' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='float'] and parameter[3][@type='android.graphics.Canvas'] and parameter[4][@type='android.graphics.RectF'] and parameter[5][@type='android.graphics.Path'] and parameter[6][@type='android.graphics.Paint']]"
		[Register ("drawGuideline", "(IFLandroid/graphics/Canvas;Landroid/graphics/RectF;Landroid/graphics/Path;Landroid/graphics/Paint;)V", "")]
		public static unsafe void DrawGuideline (int degree, float radius, global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bbox, global::Android.Graphics.Path path, global::Android.Graphics.Paint paint)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				// degree is an int passed by value, which is why only four objects appear in the
				// keep-alive list below.
				__args [0] = new JniArgumentValue (degree);
				__args [1] = new JniArgumentValue (radius);
				__args [2] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [3] = new JniArgumentValue ((bbox == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bbox).Handle);
				__args [4] = new JniArgumentValue ((path == null) ? IntPtr.Zero : ((global::Java.Lang.Object) path).Handle);
				__args [5] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				// The descriptor starts with IF, which is what separates this Java method from the
				// SnapMode overload.
				_members.StaticMethods.InvokeVoidMethod ("drawGuideline.(IFLandroid/graphics/Canvas;Landroid/graphics/RectF;Landroid/graphics/Path;Landroid/graphics/Paint;)V", __args);
			} finally {
				// Only the four reference arguments are kept alive.
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (bbox);
				global::System.GC.KeepAlive (path);
				global::System.GC.KeepAlive (paint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawInk' and count(parameter)=5 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='android.graphics.Canvas'] and parameter[3][@type='java.util.ArrayList&lt;com.pdftron.pdf.model.Ink.InkItem&gt;'] and parameter[4][@type='android.graphics.Matrix'] and parameter[5][@type='android.graphics.PointF']]"
		[Register ("drawInk", "(Lcom/pdftron/pdf/PDFViewCtrl;Landroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Matrix;Landroid/graphics/PointF;)V", "")]
		public static unsafe void DrawInk (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, global::Android.Graphics.Canvas canvas, global::System.Collections.Generic.IList<global::pdftron.PDF.Model.Ink.InkItem> inks, global::Android.Graphics.Matrix transform, global::Android.Graphics.PointF offset)
		{
			// Converts the managed InkItem list into a Java list as a local reference before try.
			// The descriptor declares the parameter as java/util/ArrayList.
			var native_inks = global::Android.Runtime.JavaList<global::pdftron.PDF.Model.Ink.InkItem>.ToLocalJniHandle (inks);
			try {
				// Five slots: view, canvas, ink list, matrix and offset point.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				__args [1] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				// Raw reference to the converted ink list.
				__args [2] = new JniArgumentValue (native_inks);
				// transform and offset are passed as handles of the caller's objects; null arrives
				// in Java as null.
				__args [3] = new JniArgumentValue ((transform == null) ? IntPtr.Zero : ((global::Java.Lang.Object) transform).Handle);
				__args [4] = new JniArgumentValue ((offset == null) ? IntPtr.Zero : ((global::Java.Lang.Object) offset).Handle);
				// The key must match the Java drawInk signature.
				_members.StaticMethods.InvokeVoidMethod ("drawInk.(Lcom/pdftron/pdf/PDFViewCtrl;Landroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Matrix;Landroid/graphics/PointF;)V", __args);
			} finally {
				// Releases the temporary list before the keep-alive calls. The managed wrappers
				// stay reachable until the method returns.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_inks);
				global::System.GC.KeepAlive (pdfViewCtrl);
				global::System.GC.KeepAlive (canvas);
				// Keeps the managed ink list, and through it its item wrappers, reachable for the
				// whole call.
				global::System.GC.KeepAlive (inks);
				global::System.GC.KeepAlive (transform);
				global::System.GC.KeepAlive (offset);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawLine' and count(parameter)=4 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.graphics.PointF'] and parameter[3][@type='android.graphics.PointF'] and parameter[4][@type='android.graphics.Paint']]"
		[Register ("drawLine", "(Landroid/graphics/Canvas;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/Paint;)V", "")]
		public static unsafe void DrawLine (global::Android.Graphics.Canvas canvas, global::Android.Graphics.PointF pt1, global::Android.Graphics.PointF pt2, global::Android.Graphics.Paint paint)
		{
			// The simplest forwarder: four reference arguments and no temporary references, so the
			// finally block only keeps the wrappers alive.
			try {
				// Four slots: canvas, two points and paint.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [1] = new JniArgumentValue ((pt1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt1).Handle);
				__args [2] = new JniArgumentValue ((pt2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt2).Handle);
				__args [3] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				// The key must match the Java drawLine signature.
				_members.StaticMethods.InvokeVoidMethod ("drawLine.(Landroid/graphics/Canvas;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/Paint;)V", __args);
			} finally {
				// Each of the four arguments is a wrapper, so all four are kept alive.
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (pt1);
				global::System.GC.KeepAlive (pt2);
				global::System.GC.KeepAlive (paint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawOval' and count(parameter)=9 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.graphics.PointF'] and parameter[3][@type='android.graphics.PointF'] and parameter[4][@type='float'] and parameter[5][@type='android.graphics.RectF'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='android.graphics.Paint'] and parameter[9][@type='android.graphics.Paint']]"
		[Register ("drawOval", "(Landroid/graphics/Canvas;Landroid/graphics/PointF;Landroid/graphics/PointF;FLandroid/graphics/RectF;IILandroid/graphics/Paint;Landroid/graphics/Paint;)V", "")]
		public static unsafe void DrawOval (global::Android.Graphics.Canvas canvas, global::Android.Graphics.PointF pt1, global::Android.Graphics.PointF pt2, float thicknessDraw, global::Android.Graphics.RectF oval, int fillColor, int strokeColor, global::Android.Graphics.Paint fillPaint, global::Android.Graphics.Paint paint)
		{
			// Nine slots: canvas, two points, float thicknessDraw, the oval RectF, then fillColor,
			// strokeColor, fillPaint and paint. The oval is passed as the caller's own object, so
			// any values Java writes into it remain there after return.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [9];
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [1] = new JniArgumentValue ((pt1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt1).Handle);
				__args [2] = new JniArgumentValue ((pt2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt2).Handle);
				// thicknessDraw fills the F slot between the points and the RectF.
				__args [3] = new JniArgumentValue (thicknessDraw);
				__args [4] = new JniArgumentValue ((oval == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oval).Handle);
				// The fill color comes before the stroke color, the same order DrawRectangle uses.
				__args [5] = new JniArgumentValue (fillColor);
				__args [6] = new JniArgumentValue (strokeColor);
				__args [7] = new JniArgumentValue ((fillPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fillPaint).Handle);
				__args [8] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				// The key must match the Java drawOval signature, including the IILPaint;LPaint;
				// tail.
				_members.StaticMethods.InvokeVoidMethod ("drawOval.(Landroid/graphics/Canvas;Landroid/graphics/PointF;Landroid/graphics/PointF;FLandroid/graphics/RectF;IILandroid/graphics/Paint;Landroid/graphics/Paint;)V", __args);
			} finally {
				// The six reference arguments are kept alive; the thickness and colors are values.
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (pt1);
				global::System.GC.KeepAlive (pt2);
				global::System.GC.KeepAlive (oval);
				global::System.GC.KeepAlive (fillPaint);
				global::System.GC.KeepAlive (paint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawPolygon' and count(parameter)=9 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Canvas'] and parameter[4][@type='java.util.ArrayList&lt;android.graphics.PointF&gt;'] and parameter[5][@type='android.graphics.Path'] and parameter[6][@type='android.graphics.Paint'] and parameter[7][@type='int'] and parameter[8][@type='android.graphics.Paint'] and parameter[9][@type='int']]"
		[Register ("drawPolygon", "(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Path;Landroid/graphics/Paint;ILandroid/graphics/Paint;I)V", "")]
		public static unsafe void DrawPolygon (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int pageNum, global::Android.Graphics.Canvas canvas, global::System.Collections.Generic.IList<global::Android.Graphics.PointF> canvasPoints, global::Android.Graphics.Path path, global::Android.Graphics.Paint paint, int strokeColor, global::Android.Graphics.Paint fillPaint, int fillColor)
		{
			// Same layout as DrawCloud without the trailing intensity: view, page, canvas, list,
			// path, paint, stroke color, fill paint, fill color. The list is converted before try.
			var native_canvasPoints = global::Android.Runtime.JavaList<global::Android.Graphics.PointF>.ToLocalJniHandle (canvasPoints);
			try {
				// Nine slots; the descriptor ends in I, with no D.
				JniArgumentValue* __args = stackalloc JniArgumentValue [9];
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				// Raw reference to the converted point list.
				__args [3] = new JniArgumentValue (native_canvasPoints);
				__args [4] = new JniArgumentValue ((path == null) ? IntPtr.Zero : ((global::Java.Lang.Object) path).Handle);
				__args [5] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				__args [6] = new JniArgumentValue (strokeColor);
				__args [7] = new JniArgumentValue ((fillPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fillPaint).Handle);
				__args [8] = new JniArgumentValue (fillColor);
				// Resolved by its full nine-parameter descriptor, which keeps it apart from the
				// ten-parameter overload below.
				_members.StaticMethods.InvokeVoidMethod ("drawPolygon.(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Path;Landroid/graphics/Paint;ILandroid/graphics/Paint;I)V", __args);
			} finally {
				// Releases the temporary list reference once the call has finished.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_canvasPoints);
				global::System.GC.KeepAlive (pdfViewCtrl);
				global::System.GC.KeepAlive (canvas);
				// Keeps the managed point list reachable until Java has returned.
				global::System.GC.KeepAlive (canvasPoints);
				global::System.GC.KeepAlive (path);
				global::System.GC.KeepAlive (paint);
				global::System.GC.KeepAlive (fillPaint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawPolygon' and count(parameter)=10 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Canvas'] and parameter[4][@type='java.util.ArrayList&lt;android.graphics.PointF&gt;'] and parameter[5][@type='android.graphics.Path'] and parameter[6][@type='android.graphics.Paint'] and parameter[7][@type='int'] and parameter[8][@type='android.graphics.Paint'] and parameter[9][@type='int'] and parameter[10][@type='android.graphics.Matrix']]"
		[Register ("drawPolygon", "(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Path;Landroid/graphics/Paint;ILandroid/graphics/Paint;ILandroid/graphics/Matrix;)V", "")]
		public static unsafe void DrawPolygon (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int pageNum, global::Android.Graphics.Canvas canvas, global::System.Collections.Generic.IList<global::Android.Graphics.PointF> canvasPoints, global::Android.Graphics.Path path, global::Android.Graphics.Paint paint, int strokeColor, global::Android.Graphics.Paint fillPaint, int fillColor, global::Android.Graphics.Matrix transform)
		{
			// Adds a Matrix transform as a tenth argument. C# picks this overload over the
			// nine-parameter one by argument count, so even a null transform selects it.
			var native_canvasPoints = global::Android.Runtime.JavaList<global::Android.Graphics.PointF>.ToLocalJniHandle (canvasPoints);
			try {
				// Ten slots; the last one holds the Matrix handle.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				// Raw reference to the converted point list.
				__args [3] = new JniArgumentValue (native_canvasPoints);
				__args [4] = new JniArgumentValue ((path == null) ? IntPtr.Zero : ((global::Java.Lang.Object) path).Handle);
				__args [5] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				__args [6] = new JniArgumentValue (strokeColor);
				__args [7] = new JniArgumentValue ((fillPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fillPaint).Handle);
				__args [8] = new JniArgumentValue (fillColor);
				// A null transform becomes IntPtr.Zero and reaches Java as null.
				__args [9] = new JniArgumentValue ((transform == null) ? IntPtr.Zero : ((global::Java.Lang.Object) transform).Handle);
				// The descriptor ends in ILandroid/graphics/Matrix;, which is what separates it
				// from the nine-parameter drawPolygon.
				_members.StaticMethods.InvokeVoidMethod ("drawPolygon.(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Path;Landroid/graphics/Paint;ILandroid/graphics/Paint;ILandroid/graphics/Matrix;)V", __args);
			} finally {
				// Releases the temporary list reference first.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_canvasPoints);
				global::System.GC.KeepAlive (pdfViewCtrl);
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (canvasPoints);
				global::System.GC.KeepAlive (path);
				global::System.GC.KeepAlive (paint);
				global::System.GC.KeepAlive (fillPaint);
				// transform is the only argument this overload keeps alive beyond the other one's
				// list.
				global::System.GC.KeepAlive (transform);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawPolyline' and count(parameter)=7 and parameter[1][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Canvas'] and parameter[4][@type='java.util.ArrayList&lt;android.graphics.PointF&gt;'] and parameter[5][@type='android.graphics.Path'] and parameter[6][@type='android.graphics.Paint'] and parameter[7][@type='int']]"
		[Register ("drawPolyline", "(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Path;Landroid/graphics/Paint;I)V", "")]
		public static unsafe void DrawPolyline (global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, int pageNum, global::Android.Graphics.Canvas canvas, global::System.Collections.Generic.IList<global::Android.Graphics.PointF> canvasPoints, global::Android.Graphics.Path path, global::Android.Graphics.Paint paint, int strokeColor)
		{
			// A stroke-only variant with no fill paint or fill color. Seven slots: view, page,
			// canvas, list, path, paint and stroke color. The list is converted before try.
			var native_canvasPoints = global::Android.Runtime.JavaList<global::Android.Graphics.PointF>.ToLocalJniHandle (canvasPoints);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				__args [2] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				// Raw reference to the converted point list.
				__args [3] = new JniArgumentValue (native_canvasPoints);
				__args [4] = new JniArgumentValue ((path == null) ? IntPtr.Zero : ((global::Java.Lang.Object) path).Handle);
				__args [5] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				__args [6] = new JniArgumentValue (strokeColor);
				// The key must match the Java drawPolyline signature.
				_members.StaticMethods.InvokeVoidMethod ("drawPolyline.(Lcom/pdftron/pdf/PDFViewCtrl;ILandroid/graphics/Canvas;Ljava/util/ArrayList;Landroid/graphics/Path;Landroid/graphics/Paint;I)V", __args);
			} finally {
				// Releases the temporary list reference once Java has returned.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_canvasPoints);
				global::System.GC.KeepAlive (pdfViewCtrl);
				global::System.GC.KeepAlive (canvas);
				// Keeps the source list reachable for the whole call.
				global::System.GC.KeepAlive (canvasPoints);
				global::System.GC.KeepAlive (path);
				global::System.GC.KeepAlive (paint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawRectangle' and count(parameter)=8 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.graphics.PointF'] and parameter[3][@type='android.graphics.PointF'] and parameter[4][@type='float'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='android.graphics.Paint'] and parameter[8][@type='android.graphics.Paint']]"
		[Register ("drawRectangle", "(Landroid/graphics/Canvas;Landroid/graphics/PointF;Landroid/graphics/PointF;FIILandroid/graphics/Paint;Landroid/graphics/Paint;)V", "")]
		public static unsafe void DrawRectangle (global::Android.Graphics.Canvas canvas, global::Android.Graphics.PointF pt1, global::Android.Graphics.PointF pt2, float thicknessDraw, int fillColor, int strokeColor, global::Android.Graphics.Paint fillPaint, global::Android.Graphics.Paint paint)
		{
			// Same layout as DrawOval without the RectF: canvas, two points, float thicknessDraw,
			// fillColor, strokeColor, fillPaint and paint, in eight slots.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [1] = new JniArgumentValue ((pt1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt1).Handle);
				__args [2] = new JniArgumentValue ((pt2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt2).Handle);
				// thicknessDraw fills the single F slot.
				__args [3] = new JniArgumentValue (thicknessDraw);
				// Fill color first, then stroke color. Both are ints, so a swap would compile
				// silently.
				__args [4] = new JniArgumentValue (fillColor);
				__args [5] = new JniArgumentValue (strokeColor);
				__args [6] = new JniArgumentValue ((fillPaint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fillPaint).Handle);
				__args [7] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				// The key must match the Java drawRectangle signature.
				_members.StaticMethods.InvokeVoidMethod ("drawRectangle.(Landroid/graphics/Canvas;Landroid/graphics/PointF;Landroid/graphics/PointF;FIILandroid/graphics/Paint;Landroid/graphics/Paint;)V", __args);
			} finally {
				// Five reference arguments are kept alive; the thickness and the colors are
				// values.
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (pt1);
				global::System.GC.KeepAlive (pt2);
				global::System.GC.KeepAlive (fillPaint);
				global::System.GC.KeepAlive (paint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawRuler' and count(parameter)=11 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.graphics.PointF'] and parameter[3][@type='android.graphics.PointF'] and parameter[4][@type='android.graphics.PointF'] and parameter[5][@type='android.graphics.PointF'] and parameter[6][@type='android.graphics.PointF'] and parameter[7][@type='android.graphics.PointF'] and parameter[8][@type='android.graphics.Path'] and parameter[9][@type='android.graphics.Paint'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='double']]"
		[Register ("drawRuler", "(Landroid/graphics/Canvas;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/Path;Landroid/graphics/Paint;Ljava/lang/String;D)V", "")]
		public static unsafe void DrawRuler (global::Android.Graphics.Canvas canvas, global::Android.Graphics.PointF pt1, global::Android.Graphics.PointF pt2, global::Android.Graphics.PointF pt3, global::Android.Graphics.PointF pt4, global::Android.Graphics.PointF pt5, global::Android.Graphics.PointF pt6, global::Android.Graphics.Path path, global::Android.Graphics.Paint paint, string text, double zoom)
		{
			// Creates a Java string from text as a local reference before try, so a failure here
			// leaves nothing to release.
			var native_text = global::Android.Runtime.JNIEnv.NewString (text);
			try {
				// Eleven slots: canvas, six points, path, paint, the text and zoom. That is nine
				// L-typed entries, then String, then D.
				JniArgumentValue* __args = stackalloc JniArgumentValue [11];
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				__args [1] = new JniArgumentValue ((pt1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt1).Handle);
				__args [2] = new JniArgumentValue ((pt2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt2).Handle);
				__args [3] = new JniArgumentValue ((pt3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt3).Handle);
				__args [4] = new JniArgumentValue ((pt4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt4).Handle);
				__args [5] = new JniArgumentValue ((pt5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt5).Handle);
				__args [6] = new JniArgumentValue ((pt6 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt6).Handle);
				__args [7] = new JniArgumentValue ((path == null) ? IntPtr.Zero : ((global::Java.Lang.Object) path).Handle);
				__args [8] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				// Raw reference to the Java string created above.
				__args [9] = new JniArgumentValue (native_text);
				// zoom fills the trailing D slot.
				__args [10] = new JniArgumentValue (zoom);
				// The key must match the Java drawRuler signature, including the String parameter
				// before the double.
				_members.StaticMethods.InvokeVoidMethod ("drawRuler.(Landroid/graphics/Canvas;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/PointF;Landroid/graphics/Path;Landroid/graphics/Paint;Ljava/lang/String;D)V", __args);
			} finally {
				// Releases the temporary Java string. The managed string needs no keep-alive,
				// because Java was given its own string object rather than a wrapper handle.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_text);
				global::System.GC.KeepAlive (canvas);
				global::System.GC.KeepAlive (pt1);
				global::System.GC.KeepAlive (pt2);
				global::System.GC.KeepAlive (pt3);
				global::System.GC.KeepAlive (pt4);
				global::System.GC.KeepAlive (pt5);
				global::System.GC.KeepAlive (pt6);
				global::System.GC.KeepAlive (path);
				// The nine wrapper arguments stay reachable until the call has returned.
				global::System.GC.KeepAlive (paint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='drawSelectionBox' and count(parameter)=8 and parameter[1][@type='android.graphics.Paint'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='android.graphics.Canvas'] and parameter[4][@type='float'] and parameter[5][@type='float'] and parameter[6][@type='float'] and parameter[7][@type='float'] and parameter[8][@type='boolean']]"
		[Register ("drawSelectionBox", "(Landroid/graphics/Paint;Landroid/content/Context;Landroid/graphics/Canvas;FFFFZ)V", "")]
		public static unsafe void DrawSelectionBox (global::Android.Graphics.Paint paint, global::Android.Content.Context context, global::Android.Graphics.Canvas canvas, float left, float top, float right, float bottom, bool hasSelectionPermission)
		{
			// Only paint, context and canvas are objects. The four edges and the permission flag
			// are values, so they need no keep-alive.
			try {
				// Eight slots: paint, context, canvas, four floats and one boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue ((paint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paint).Handle);
				__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [2] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				// The four edges fill the FFFF run in the order left, top, right, bottom. Since
				// all four are floats, passing them in the wrong order compiles without error.
				__args [3] = new JniArgumentValue (left);
				__args [4] = new JniArgumentValue (top);
				__args [5] = new JniArgumentValue (right);
				__args [6] = new JniArgumentValue (bottom);
				// hasSelectionPermission fills the trailing Z slot.
				__args [7] = new JniArgumentValue (hasSelectionPermission);
				// Note that paint comes first in this descriptor, unlike the other draw methods,
				// which lead with canvas or a view.
				_members.StaticMethods.InvokeVoidMethod ("drawSelectionBox.(Landroid/graphics/Paint;Landroid/content/Context;Landroid/graphics/Canvas;FFFFZ)V", __args);
			} finally {
				// Keeps the three wrapper arguments alive until Java has returned.
				global::System.GC.KeepAlive (paint);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (canvas);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='DrawingUtils']/method[@name='midpoint' and count(parameter)=2 and parameter[1][@type='android.graphics.PointF'] and parameter[2][@type='android.graphics.PointF']]"
		[Register ("midpoint", "(Landroid/graphics/PointF;Landroid/graphics/PointF;)Landroid/graphics/PointF;", "")]
		public static unsafe global::Android.Graphics.PointF Midpoint (global::Android.Graphics.PointF pt1, global::Android.Graphics.PointF pt2)
		{
			// The only method here that returns a Java object. The result comes back as a PointF
			// wrapper around the Java return value.
			try {
				// Two slots, one for each point.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((pt1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt1).Handle);
				__args [1] = new JniArgumentValue ((pt2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pt2).Handle);
				// InvokeObjectMethod hands back a JNI reference to the returned Java object.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("midpoint.(Landroid/graphics/PointF;Landroid/graphics/PointF;)Landroid/graphics/PointF;", __args);
				// TransferLocalRef makes the wrapper take over the returned local reference, so no
				// DeleteLocalRef is needed here. The PointF returned to the caller owns that
				// reference from this point on.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The two input points stay alive until the return value has been wrapped.
				global::System.GC.KeepAlive (pt1);
				global::System.GC.KeepAlive (pt2);
			}
		}

	}
}
