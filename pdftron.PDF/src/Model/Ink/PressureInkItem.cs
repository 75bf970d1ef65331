/*
 * Managed binding for a Java ink item that stores pressure values alongside its stroke points. The
 * two list properties read and write Java instance fields directly through JNI field access,
 * converting between Java lists and managed IList wrappers on each access. The public constructors
 * create a new Java object through the StartCreateInstance and FinishCreateInstance pair. They
 * pack the scalars, the view control and the nested point and pressure lists into JNI arguments
 * and delete the local references they make. Field and method lookups go through the static
 * _members descriptor for the Java class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Model.Ink {
	/// <summary>
	/// A PressureInkItem defines an <see cref="T:pdftron.PDF.Model.Ink.InkItem" /> that retains pressure data.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.model.ink']/class[@name='PressureInkItem']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/model/ink/PressureInkItem", DoNotGenerateAcw=true)]
	public class PressureInkItem : global::pdftron.PDF.Model.Ink.InkItem {
		/// <summary>
		/// Gets the current list of pressures of the currently active stroke.
		/// </summary>
		/// <java-name>
		/// currentActivePressure
		/// </java-name>
		[Register ("currentActivePressure")]
		public IList CurrentActivePressure {
			// Each read fetches the Java field's current list and wraps it, taking over the local
			// reference returned by the field access.
			get {
				global::System.IntPtr __ret = _members.InstanceFields.GetObjectValue ("currentActivePressure.Ljava/util/List;", this).Handle;
				return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The managed list is turned into a Java list held by a local reference; the
				// finally block deletes that reference whether or not SetValue throws, since the
				// Java field keeps its own.
				var __arg0 = global::Android.Runtime.JavaList.ToLocalJniHandle(value);
				try {
					_members.InstanceFields.SetValue ("currentActivePressure.Ljava/util/List;", this, new JniObjectReference (__arg0));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
			}
		}

		/// <summary>
		/// Gets the current list of pressures of finished strokes
		/// </summary>
		/// <java-name>
		/// finishedPressures
		/// </java-name>
		[Register ("finishedPressures")]
		public IList FinishedPressures {
			// Read and written the same way as CurrentActivePressure, but against the
			// finishedPressures field.
			get {
				global::System.IntPtr __ret = _members.InstanceFields.GetObjectValue ("finishedPressures.Ljava/util/List;", this).Handle;
				return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __arg0 = global::Android.Runtime.JavaList.ToLocalJniHandle(value);
				try {
					_members.InstanceFields.SetValue ("finishedPressures.Ljava/util/List;", this, new JniObjectReference (__arg0));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
			}
		}

		/// <summary>
		/// Declared with new so that code in this type gets the PressureInkItem Java class from its
		/// own _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Both threshold values name this class, not InkItem.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object from its handle; no Java constructor runs.
		/// </summary>
		protected PressureInkItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.model.ink']/class[@name='PressureInkItem']/constructor[@name='PressureInkItem' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='float'] and parameter[4][@type='float'] and parameter[5][@type='boolean'] and parameter[6][@type='com.pdftron.pdf.PDFViewCtrl']]"
		[Register (".ctor", "(IIFFZLcom/pdftron/pdf/PDFViewCtrl;)V", "")]
		public unsafe PressureInkItem (int pageNumber, int color, float opacity, float baseThickness, bool isStylus, global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call above passes a zero handle, so Handle is normally zero here; if it is
			// already set, the Java object exists and creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (pageNumber);
				__args [1] = new JniArgumentValue (color);
				__args [2] = new JniArgumentValue (opacity);
				__args [3] = new JniArgumentValue (baseThickness);
				__args [4] = new JniArgumentValue (isStylus);
				// A null pdfViewCtrl is passed to Java as a null reference (IntPtr.Zero).
				__args [5] = new JniArgumentValue ((pdfViewCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				// The descriptor (IIFFZLcom/pdftron/pdf/PDFViewCtrl;)V reads int, int, float,
				// float, boolean, PDFViewCtrl and a void return, matching slots 0 to 5 in order.
				var __r = _members.InstanceMethods.StartCreateInstance ("(IIFFZLcom/pdftron/pdf/PDFViewCtrl;)V", (((object) this).GetType ()), __args);
				// SetHandle binds the new Java object to this wrapper, taking over its local
				// reference, before FinishCreateInstance completes construction.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(IIFFZLcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
			} finally {
				// Keeps the view-control wrapper reachable until the Java calls have returned, so
				// its handle cannot be released by collection mid-call.
				global::System.GC.KeepAlive (pdfViewCtrl);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.model.ink']/class[@name='PressureInkItem']/constructor[@name='PressureInkItem' and count(parameter)=11 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.List&lt;android.graphics.PointF&gt;'] and parameter[3][@type='java.util.List&lt;java.lang.Float&gt;'] and parameter[4][@type='java.util.List&lt;java.util.List&lt;android.graphics.PointF&gt;&gt;'] and parameter[5][@type='java.util.List&lt;java.util.List&lt;java.lang.Float&gt;&gt;'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='float'] and parameter[9][@type='float'] and parameter[10][@type='float'] and parameter[11][@type='boolean']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/util/List;Ljava/util/List;Ljava/util/List;Ljava/util/List;IIFFFZ)V", "")]
		public unsafe PressureInkItem (string id, IList<global::Android.Graphics.PointF> currentActiveStroke, IList<global::Java.Lang.Float> currentActivePressure, IList<global::System.Collections.Generic.IList<global::Android.Graphics.PointF>> finishedStrokes, IList<global::System.Collections.Generic.IList<global::Java.Lang.Float>> finishedPressures, int pageNumber, int color, float opacity, float baseThickness, float paintThickness, bool isStylus) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Each string and list argument becomes a local reference here, and all five are
			// deleted in the finally block after the Java constructor has run or failed.
			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_currentActiveStroke = JavaList<global::Android.Graphics.PointF>.ToLocalJniHandle (currentActiveStroke);
			IntPtr native_currentActivePressure = JavaList<global::Java.Lang.Float>.ToLocalJniHandle (currentActivePressure);
			// Finished strokes go in as a list of lists, with one inner list of points per stroke;
			// finishedPressures is converted the same way.
			IntPtr native_finishedStrokes = JavaList<global::System.Collections.Generic.IList<global::Android.Graphics.PointF>>.ToLocalJniHandle (finishedStrokes);
			IntPtr native_finishedPressures = JavaList<global::System.Collections.Generic.IList<global::Java.Lang.Float>>.ToLocalJniHandle (finishedPressures);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [11];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_currentActiveStroke);
				__args [2] = new JniArgumentValue (native_currentActivePressure);
				__args [3] = new JniArgumentValue (native_finishedStrokes);
				__args [4] = new JniArgumentValue (native_finishedPressures);
				__args [5] = new JniArgumentValue (pageNumber);
				__args [6] = new JniArgumentValue (color);
				__args [7] = new JniArgumentValue (opacity);
				__args [8] = new JniArgumentValue (baseThickness);
				__args [9] = new JniArgumentValue (paintThickness);
				__args [10] = new JniArgumentValue (isStylus);
				// Slots 0 to 10 follow the descriptor order: id, four lists, then pageNumber,
				// color, opacity, baseThickness, paintThickness and isStylus, matching I I F F F
				// Z.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/List;Ljava/util/List;Ljava/util/List;Ljava/util/List;IIFFFZ)V", (((object) this).GetType ()), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/List;Ljava/util/List;Ljava/util/List;Ljava/util/List;IIFFFZ)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				JNIEnv.DeleteLocalRef (native_currentActiveStroke);
				JNIEnv.DeleteLocalRef (native_currentActivePressure);
				JNIEnv.DeleteLocalRef (native_finishedStrokes);
				JNIEnv.DeleteLocalRef (native_finishedPressures);
				// The managed lists stay reachable until the JNI calls above are complete.
				global::System.GC.KeepAlive (currentActiveStroke);
				global::System.GC.KeepAlive (currentActivePressure);
				global::System.GC.KeepAlive (finishedStrokes);
				global::System.GC.KeepAlive (finishedPressures);
			}
		}

		/// <summary>
		/// Declared last but, as a static field, initialized before any constructor or member of
		/// the class first runs; every field and method lookup above goes through it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/pdftron/pdf/model/ink/PressureInkItem", typeof (PressureInkItem));
	}
}
