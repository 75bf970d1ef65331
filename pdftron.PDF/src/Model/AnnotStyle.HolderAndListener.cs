/*
 * Connects a Java annotation-style change listener with .NET code in both directions.
 * IOnAnnotStyleChangeListenerImplementor is a Java-visible object whose callbacks turn each Java
 * call into a .NET EventHandler call. Each callback wraps its arguments in one of the
 * Change...EventArgs classes and passes the stored sender. The invoker goes the other way: its
 * public methods look up a Java method ID on first use, pack the arguments into a JValue array and
 * call the Java object through its handle. Its static n_ methods are the entry points Java calls;
 * they find the .NET listener behind the native handle and forward the call, while the
 * Get...Handler methods build and cache the delegates for those entry points.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Model {
	public partial class AnnotStyle : global::Java.Lang.Object {
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='AnnotStyleHolder']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/model/AnnotStyle$AnnotStyleHolder", "", "pdftron.PDF.Model.AnnotStyle/IAnnotStyleHolderInvoker")]
		public interface IAnnotStyleHolder : global::Android.Runtime.IJavaObject {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='AnnotStyleHolder']/method[@name='getAnnotPreview' and count(parameter)=0]"
			global::pdftron.PDF.Tools.Utils.AnnotationPropertyPreviewView AnnotPreview { [global::Android.Runtime.Register ("getAnnotPreview", "()Lcom/pdftron/pdf/utils/AnnotationPropertyPreviewView;", "GetGetAnnotPreviewHandler:pdftron.PDF.Model.AnnotStyle/IAnnotStyleHolderInvoker, PDFViewCtrlTools")] get; }

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='AnnotStyleHolder']/method[@name='getAnnotPreviews' and count(parameter)=0]"
			global::Android.Util.SparseArray AnnotPreviews { [global::Android.Runtime.Register ("getAnnotPreviews", "()Landroid/util/SparseArray;", "GetGetAnnotPreviewsHandler:pdftron.PDF.Model.AnnotStyle/IAnnotStyleHolderInvoker, PDFViewCtrlTools")] get; }

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='AnnotStyleHolder']/method[@name='getAnnotStyle' and count(parameter)=0]"
			global::pdftron.PDF.Model.AnnotStyle AnnotStyle { [global::Android.Runtime.Register ("getAnnotStyle", "()Lcom/pdftron/pdf/model/AnnotStyle;", "GetGetAnnotStyleHandler:pdftron.PDF.Model.AnnotStyle/IAnnotStyleHolderInvoker, PDFViewCtrlTools")] get; }

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='AnnotStyleHolder']/method[@name='onAnnotStyleLayoutUpdated' and count(parameter)=0]"
			[global::Android.Runtime.Register ("onAnnotStyleLayoutUpdated", "()V", "GetOnAnnotStyleLayoutUpdatedHandler:pdftron.PDF.Model.AnnotStyle/IAnnotStyleHolderInvoker, PDFViewCtrlTools")]
			void OnAnnotStyleLayoutUpdated ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='AnnotStyleHolder']/method[@name='setAnnotPreviewVisibility' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setAnnotPreviewVisibility", "(I)V", "GetSetAnnotPreviewVisibility_IHandler:pdftron.PDF.Model.AnnotStyle/IAnnotStyleHolderInvoker, PDFViewCtrlTools")]
			void SetAnnotPreviewVisibility (int p0);

		}

		/// <summary>
		/// Registered under a Java class name so Java code can hold it as a listener. Each callback
		/// reads exactly one handler field, and a null field makes that callback do nothing.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/model/AnnotStyle_OnAnnotStyleChangeListenerImplementor")]
		internal sealed class IOnAnnotStyleChangeListenerImplementor : global::Java.Lang.Object, IOnAnnotStyleChangeListener {
			/// <summary>
			/// Passed as the first argument to every handler. It is set once in the constructor and
			/// never changed afterwards.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java peer first. StartCreateInstance returns a local reference, and
			/// TransferLocalRef hands it to the base object, which then owns it and releases it.
			/// </summary>
			public IOnAnnotStyleChangeListenerImplementor (object sender) :
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/model/AnnotStyle_OnAnnotStyleChangeListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java constructor matching the "()V" signature on the object allocated
				// by StartCreateInstance, using the handle the base constructor now holds. Both
				// calls must use the same signature.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle,
				                                                     "()V");
				// The sender is stored only after the Java object is fully constructed.
				this.sender = sender;
			}

			/// <summary>
			/// These are public fields rather than events, so callers assign or combine delegates
			/// on them directly. Each of the fourteen fields serves exactly one callback below, and
			/// __IsEmpty checks all of them.
			/// </summary>
			public EventHandler<ChangeAnnotBorderEffectEventArgs> OnChangeAnnotBorderEffectHandler;
			public EventHandler<ChangeAnnotFillColorEventArgs> OnChangeAnnotFillColorHandler;
			public EventHandler<ChangeAnnotFontEventArgs> OnChangeAnnotFontHandler;
			public EventHandler<ChangeAnnotIconEventArgs> OnChangeAnnotIconHandler;
			public EventHandler<ChangeAnnotOpacityEventArgs> OnChangeAnnotOpacityHandler;
			public EventHandler<ChangeAnnotStrokeColorEventArgs> OnChangeAnnotStrokeColorHandler;
			public EventHandler<ChangeAnnotTextColorEventArgs> OnChangeAnnotTextColorHandler;
			public EventHandler<ChangeAnnotTextSizeEventArgs> OnChangeAnnotTextSizeHandler;
			public EventHandler<ChangeAnnotThicknessEventArgs> OnChangeAnnotThicknessHandler;
			public EventHandler<ChangeDateFormatEventArgs> OnChangeDateFormatHandler;
			public EventHandler<ChangeOverlayTextEventArgs> OnChangeOverlayTextHandler;
			public EventHandler<ChangeRichContentEnabledEventArgs> OnChangeRichContentEnabledHandler;
			public EventHandler<ChangeRulerPropertyEventArgs> OnChangeRulerPropertyHandler;
			public EventHandler<ChangeSnappingEventArgs> OnChangeSnappingHandler;

			/// <summary>
			/// Called when the border effect changes. The BorderEffect value is passed through
			/// unchanged inside ChangeAnnotBorderEffectEventArgs.
			/// </summary>
			public void OnChangeAnnotBorderEffect (global::pdftron.PDF.Tools.RectCreate.BorderEffect p0)
			{
				// Copying the field into a local means the null check and the call see the same
				// delegate, even if another thread clears the field in between. Every callback
				// below uses this same pattern.
				var __h = OnChangeAnnotBorderEffectHandler;
				if (__h != null)
					__h (sender, new ChangeAnnotBorderEffectEventArgs (p0));
			}

			/// <summary>
			/// The int is forwarded exactly as received, with no conversion, and becomes
			/// ChangeAnnotFillColorEventArgs.P0.
			/// </summary>
			public void OnChangeAnnotFillColor (int p0)
			{
				var __h = OnChangeAnnotFillColorHandler;
				if (__h != null)
					__h (sender, new ChangeAnnotFillColorEventArgs (p0));
			}

			/// <summary>
			/// The FontResource reference itself goes into the args, so handlers see the same
			/// object the caller passed.
			/// </summary>
			public void OnChangeAnnotFont (global::pdftron.PDF.Model.FontResource p0)
			{
				var __h = OnChangeAnnotFontHandler;
				if (__h != null)
					__h (sender, new ChangeAnnotFontEventArgs (p0));
			}

			/// <summary>
			/// No null or empty check is made here; whatever string arrives becomes P0.
			/// </summary>
			public void OnChangeAnnotIcon (string p0)
			{
				var __h = OnChangeAnnotIconHandler;
				if (__h != null)
					__h (sender, new ChangeAnnotIconEventArgs (p0));
			}

			/// <summary>
			/// Both arguments are forwarded in order: the float becomes P0 and the bool becomes P1.
			/// Text size and thickness follow the same pattern.
			/// </summary>
			public void OnChangeAnnotOpacity (float p0, bool p1)
			{
				var __h = OnChangeAnnotOpacityHandler;
				if (__h != null)
					__h (sender, new ChangeAnnotOpacityEventArgs (p0, p1));
			}

			/// <summary>
			/// Like the fill-color callback, the int goes through unchanged.
			/// </summary>
			public void OnChangeAnnotStrokeColor (int p0)
			{
				var __h = OnChangeAnnotStrokeColorHandler;
				if (__h != null)
					__h (sender, new ChangeAnnotStrokeColorEventArgs (p0));
			}

			/// <summary>
			/// The int goes through unchanged, as in the stroke-color callback.
			/// </summary>
			public void OnChangeAnnotTextColor (int p0)
			{
				var __h = OnChangeAnnotTextColorHandler;
				if (__h != null)
					__h (sender, new ChangeAnnotTextColorEventArgs (p0));
			}

			/// <summary>
			/// Float to P0 and bool to P1, as in the opacity callback.
			/// </summary>
			public void OnChangeAnnotTextSize (float p0, bool p1)
			{
				var __h = OnChangeAnnotTextSizeHandler;
				if (__h != null)
					__h (sender, new ChangeAnnotTextSizeEventArgs (p0, p1));
			}

			/// <summary>
			/// Float to P0 and bool to P1, as in the opacity callback.
			/// </summary>
			public void OnChangeAnnotThickness (float p0, bool p1)
			{
				var __h = OnChangeAnnotThicknessHandler;
				if (__h != null)
					__h (sender, new ChangeAnnotThicknessEventArgs (p0, p1));
			}

			/// <summary>
			/// The string is forwarded as given, with no check for null or empty.
			/// </summary>
			public void OnChangeDateFormat (string p0)
			{
				var __h = OnChangeDateFormatHandler;
				if (__h != null)
					__h (sender, new ChangeDateFormatEventArgs (p0));
			}

			/// <summary>
			/// The string is forwarded as given, with no check for null or empty.
			/// </summary>
			public void OnChangeOverlayText (string p0)
			{
				var __h = OnChangeOverlayTextHandler;
				if (__h != null)
					__h (sender, new ChangeOverlayTextEventArgs (p0));
			}

			/// <summary>
			/// The bool is forwarded as given and becomes P0.
			/// </summary>
			public void OnChangeRichContentEnabled (bool p0)
			{
				var __h = OnChangeRichContentEnabledHandler;
				if (__h != null)
					__h (sender, new ChangeRichContentEnabledEventArgs (p0));
			}

			/// <summary>
			/// The RulerItem reference goes into the args as given, so a handler that changes it
			/// changes the caller's object.
			/// </summary>
			public void OnChangeRulerProperty (global::pdftron.PDF.Model.RulerItem p0)
			{
				var __h = OnChangeRulerPropertyHandler;
				if (__h != null)
					__h (sender, new ChangeRulerPropertyEventArgs (p0));
			}

			/// <summary>
			/// The bool is forwarded as given and becomes P0.
			/// </summary>
			public void OnChangeSnapping (bool p0)
			{
				var __h = OnChangeSnappingHandler;
				if (__h != null)
					__h (sender, new ChangeSnappingEventArgs (p0));
			}

			/// <summary>
			/// Returns true only when no handler is attached to any of the fourteen callbacks. In
			/// that case firing any callback would reach nothing. The argument is read without a
			/// null check, so passing null throws NullReferenceException.
			/// </summary>
			internal static bool __IsEmpty (IOnAnnotStyleChangeListenerImplementor value)
			{
				return value.OnChangeAnnotBorderEffectHandler == null
					&& value.OnChangeAnnotFillColorHandler == null
					&& value.OnChangeAnnotFontHandler == null
					&& value.OnChangeAnnotIconHandler == null
					&& value.OnChangeAnnotOpacityHandler == null
					&& value.OnChangeAnnotStrokeColorHandler == null
					&& value.OnChangeAnnotTextColorHandler == null
					&& value.OnChangeAnnotTextSizeHandler == null
					&& value.OnChangeAnnotThicknessHandler == null
					&& value.OnChangeDateFormatHandler == null
					&& value.OnChangeOverlayTextHandler == null
					&& value.OnChangeRichContentEnabledHandler == null
					&& value.OnChangeRulerPropertyHandler == null
					&& value.OnChangeSnappingHandler == null;
			}
		}

		/// <summary>
		/// Holds the single border-effect argument. P0 is read-only and fixed at construction, so
		/// every handler invoked with one args object sees the same value.
		/// </summary>
		public class ChangeAnnotBorderEffectEventArgs : global::System.EventArgs {
			public ChangeAnnotBorderEffectEventArgs (global::pdftron.PDF.Tools.RectCreate.BorderEffect p0)
			{
				this.p0 = p0;
			}

			/// <summary>
			/// Backing field for P0. It is assigned only in the constructor.
			/// </summary>
			global::pdftron.PDF.Tools.RectCreate.BorderEffect p0;
			public global::pdftron.PDF.Tools.RectCreate.BorderEffect P0 {
				get { return p0; }
			}

		}

		/// <summary>
		/// Holds the fill-color int exactly as the callback received it.
		/// </summary>
		public class ChangeAnnotFillColorEventArgs : global::System.EventArgs {
			public ChangeAnnotFillColorEventArgs (int p0)
			{
				this.p0 = p0;
			}

			int p0;
			public int P0 {
				get { return p0; }
			}

		}

		/// <summary>
		/// Holds the FontResource reference passed to the callback; the object is not copied here.
		/// </summary>
		public class ChangeAnnotFontEventArgs : global::System.EventArgs {
			public ChangeAnnotFontEventArgs (global::pdftron.PDF.Model.FontResource p0)
			{
				this.p0 = p0;
			}

			global::pdftron.PDF.Model.FontResource p0;
			public global::pdftron.PDF.Model.FontResource P0 {
				get { return p0; }
			}

		}

		/// <summary>
		/// Holds the icon string as received, which may be null or empty.
		/// </summary>
		public class ChangeAnnotIconEventArgs : global::System.EventArgs {
			public ChangeAnnotIconEventArgs (string p0)
			{
				this.p0 = p0;
			}

			string p0;
			public string P0 {
				get { return p0; }
			}

		}

		/// <summary>
		/// P0 is the float and P1 the bool from the opacity callback, stored in call order.
		/// </summary>
		public class ChangeAnnotOpacityEventArgs : global::System.EventArgs {
			public ChangeAnnotOpacityEventArgs (float p0, bool p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			float p0;
			public float P0 {
				get { return p0; }
			}

			bool p1;
			public bool P1 {
				get { return p1; }
			}

		}

		/// <summary>
		/// Holds the stroke-color int exactly as received.
		/// </summary>
		public class ChangeAnnotStrokeColorEventArgs : global::System.EventArgs {
			public ChangeAnnotStrokeColorEventArgs (int p0)
			{
				this.p0 = p0;
			}

			int p0;
			public int P0 {
				get { return p0; }
			}

		}

		/// <summary>
		/// Holds the text-color int exactly as received.
		/// </summary>
		public class ChangeAnnotTextColorEventArgs : global::System.EventArgs {
			public ChangeAnnotTextColorEventArgs (int p0)
			{
				this.p0 = p0;
			}

			int p0;
			public int P0 {
				get { return p0; }
			}

		}

		/// <summary>
		/// P0 is the float and P1 the bool from the text-size callback, stored in call order.
		/// </summary>
		public class ChangeAnnotTextSizeEventArgs : global::System.EventArgs {
			public ChangeAnnotTextSizeEventArgs (float p0, bool p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			float p0;
			public float P0 {
				get { return p0; }
			}

			bool p1;
			public bool P1 {
				get { return p1; }
			}

		}

		/// <summary>
		/// P0 is the float and P1 the bool from the thickness callback, stored in call order.
		/// </summary>
		public class ChangeAnnotThicknessEventArgs : global::System.EventArgs {
			public ChangeAnnotThicknessEventArgs (float p0, bool p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			float p0;
			public float P0 {
				get { return p0; }
			}

			bool p1;
			public bool P1 {
				get { return p1; }
			}

		}

		/// <summary>
		/// Holds the date-format string as received, with no validation.
		/// </summary>
		public class ChangeDateFormatEventArgs : global::System.EventArgs {
			public ChangeDateFormatEventArgs (string p0)
			{
				this.p0 = p0;
			}

			string p0;
			public string P0 {
				get { return p0; }
			}

		}

		/// <summary>
		/// Holds the overlay text string as received, with no validation.
		/// </summary>
		public class ChangeOverlayTextEventArgs : global::System.EventArgs {
			public ChangeOverlayTextEventArgs (string p0)
			{
				this.p0 = p0;
			}

			string p0;
			public string P0 {
				get { return p0; }
			}

		}

		/// <summary>
		/// Holds the single bool from the rich-content callback.
		/// </summary>
		public class ChangeRichContentEnabledEventArgs : global::System.EventArgs {
			public ChangeRichContentEnabledEventArgs (bool p0)
			{
				this.p0 = p0;
			}

			bool p0;
			public bool P0 {
				get { return p0; }
			}

		}

		/// <summary>
		/// Holds the RulerItem reference; it is shared with the caller, not copied.
		/// </summary>
		public class ChangeRulerPropertyEventArgs : global::System.EventArgs {
			public ChangeRulerPropertyEventArgs (global::pdftron.PDF.Model.RulerItem p0)
			{
				this.p0 = p0;
			}

			global::pdftron.PDF.Model.RulerItem p0;
			public global::pdftron.PDF.Model.RulerItem P0 {
				get { return p0; }
			}

		}

		/// <summary>
		/// Holds the single bool from the snapping callback.
		/// </summary>
		public class ChangeSnappingEventArgs : global::System.EventArgs {
			public ChangeSnappingEventArgs (bool p0)
			{
				this.p0 = p0;
			}

			bool p0;
			public bool P0 {
				get { return p0; }
			}

		}

		internal partial class IOnAnnotStyleChangeListenerInvoker : global::Java.Lang.Object, IOnAnnotStyleChangeListener {

			// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='OnAnnotStyleChangeListener']"
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/model/AnnotStyle$OnAnnotStyleChangeListener", typeof (IOnAnnotStyleChangeListenerInvoker));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='OnAnnotStyleChangeListener']/method[@name='onChangeAnnotOpacity' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
			public unsafe void OnChangeAnnotOpacity (float p0, bool p1)
			{
				// The method ID is looked up on first use and kept in id_onChangeAnnotOpacity_FZ.
				// "(FZ)V" is the JNI signature for a float and a boolean returning void, and it
				// must match the Java method or the lookup fails. Two threads racing here would
				// each look up the same ID.
				if (id_onChangeAnnotOpacity_FZ == IntPtr.Zero)
					id_onChangeAnnotOpacity_FZ = JNIEnv.GetMethodID (class_ref, "onChangeAnnotOpacity", "(FZ)V");
				// The argument array lives on the stack and is valid only for this call, which is
				// all CallVoidMethod needs. Its slots must follow the signature order: float
				// first, then boolean.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Invokes the Java method on this invoker's handle. What happens next depends
				// entirely on the Java object's implementation.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChangeAnnotOpacity_FZ, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate for the native entry point once and caches it in a static
			/// field. Later lookups then return the same instance, and the delegate stays reachable
			/// while native code may call it.
			/// </summary>
			static Delegate GetOnChangeAnnotStrokeColor_IHandler ()
			{
				if (cb_onChangeAnnotStrokeColor_I == null)
					cb_onChangeAnnotStrokeColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnChangeAnnotStrokeColor_I);
				return cb_onChangeAnnotStrokeColor_I;
			}

			/// <summary>
			/// Runs when Java calls onChangeAnnotStrokeColor on a listener backed by .NET.
			/// DoNotTransfer leaves ownership of native__this with the caller, so nothing is
			/// released here.
			/// </summary>
			static void n_OnChangeAnnotStrokeColor_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnChangeAnnotStrokeColor (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='OnAnnotStyleChangeListener']/method[@name='onChangeAnnotStrokeColor' and count(parameter)=1 and parameter[1][@type='int']]"
			public unsafe void OnChangeAnnotStrokeColor (int p0)
			{
				// The same lazy lookup as for opacity; "(I)V" means one int argument and a void
				// return.
				if (id_onChangeAnnotStrokeColor_I == IntPtr.Zero)
					id_onChangeAnnotStrokeColor_I = JNIEnv.GetMethodID (class_ref, "onChangeAnnotStrokeColor", "(I)V");
				// A single stack slot is enough for the one int argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChangeAnnotStrokeColor_I, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// The same caching as for stroke color, reusing the _JniMarshal_PPI_V delegate shape
			/// for one int.
			/// </summary>
			static Delegate GetOnChangeAnnotTextColor_IHandler ()
			{
				if (cb_onChangeAnnotTextColor_I == null)
					cb_onChangeAnnotTextColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnChangeAnnotTextColor_I);
				return cb_onChangeAnnotTextColor_I;
			}

			/// <summary>
			/// Finds the .NET listener behind the handle without taking ownership and forwards the
			/// int unchanged.
			/// </summary>
			static void n_OnChangeAnnotTextColor_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnChangeAnnotTextColor (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='OnAnnotStyleChangeListener']/method[@name='onChangeAnnotTextColor' and count(parameter)=1 and parameter[1][@type='int']]"
			public unsafe void OnChangeAnnotTextColor (int p0)
			{
				// Lazy lookup with the "(I)V" signature, identical in shape to the stroke-color
				// call.
				if (id_onChangeAnnotTextColor_I == IntPtr.Zero)
					id_onChangeAnnotTextColor_I = JNIEnv.GetMethodID (class_ref, "onChangeAnnotTextColor", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChangeAnnotTextColor_I, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PPFZ_V adds a float and a boolean after the two pointers, matching
			/// n_OnChangeAnnotTextSize_FZ.
			/// </summary>
			static Delegate GetOnChangeAnnotTextSize_FZHandler ()
			{
				if (cb_onChangeAnnotTextSize_FZ == null)
					cb_onChangeAnnotTextSize_FZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFZ_V) n_OnChangeAnnotTextSize_FZ);
				return cb_onChangeAnnotTextSize_FZ;
			}

			/// <summary>
			/// Forwards the float and bool in their original order to the .NET listener.
			/// </summary>
			static void n_OnChangeAnnotTextSize_FZ (IntPtr jnienv, IntPtr native__this, float p0, bool p1)
			{
				global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnChangeAnnotTextSize (p0, p1);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='OnAnnotStyleChangeListener']/method[@name='onChangeAnnotTextSize' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
			public unsafe void OnChangeAnnotTextSize (float p0, bool p1)
			{
				// "(FZ)V" must agree with the two JValue slots filled below, float first.
				if (id_onChangeAnnotTextSize_FZ == IntPtr.Zero)
					id_onChangeAnnotTextSize_FZ = JNIEnv.GetMethodID (class_ref, "onChangeAnnotTextSize", "(FZ)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChangeAnnotTextSize_FZ, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// Cached delegate with the same float-and-boolean shape as text size.
			/// </summary>
			static Delegate GetOnChangeAnnotThickness_FZHandler ()
			{
				if (cb_onChangeAnnotThickness_FZ == null)
					cb_onChangeAnnotThickness_FZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFZ_V) n_OnChangeAnnotThickness_FZ);
				return cb_onChangeAnnotThickness_FZ;
			}

			/// <summary>
			/// Forwards the float and bool in order without taking ownership of native__this.
			/// </summary>
			static void n_OnChangeAnnotThickness_FZ (IntPtr jnienv, IntPtr native__this, float p0, bool p1)
			{
				global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnChangeAnnotThickness (p0, p1);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='OnAnnotStyleChangeListener']/method[@name='onChangeAnnotThickness' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
			public unsafe void OnChangeAnnotThickness (float p0, bool p1)
			{
				// Lazy lookup with "(FZ)V"; argument order must stay float first, then boolean.
				if (id_onChangeAnnotThickness_FZ == IntPtr.Zero)
					id_onChangeAnnotThickness_FZ = JNIEnv.GetMethodID (class_ref, "onChangeAnnotThickness", "(FZ)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChangeAnnotThickness_FZ, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// The string entry point uses _JniMarshal_PPL_V: two pointers and one object
			/// reference.
			/// </summary>
			static Delegate GetOnChangeDateFormat_Ljava_lang_String_Handler ()
			{
				if (cb_onChangeDateFormat_Ljava_lang_String_ == null)
					cb_onChangeDateFormat_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeDateFormat_Ljava_lang_String_);
				return cb_onChangeDateFormat_Ljava_lang_String_;
			}

			/// <summary>
			/// Here the argument arrives as a Java reference, not a .NET string, so it has to be
			/// converted before forwarding.
			/// </summary>
			static void n_OnChangeDateFormat_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the Java string to a .NET string. DoNotTransfer keeps the caller's
				// reference intact, so it is not deleted here.
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnChangeDateFormat (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='OnAnnotStyleChangeListener']/method[@name='onChangeDateFormat' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			public unsafe void OnChangeDateFormat (string p0)
			{
				// The signature names java.lang.String, so the argument must be passed as a Java
				// object reference.
				if (id_onChangeDateFormat_Ljava_lang_String_ == IntPtr.Zero)
					id_onChangeDateFormat_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onChangeDateFormat", "(Ljava/lang/String;)V");
				// NewString creates a Java string and returns a local reference that this method
				// owns, so it must be deleted after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChangeDateFormat_Ljava_lang_String_, __args);
				// Releases the local reference created above. Without this, repeated calls on a
				// long-lived native thread would keep filling the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}

#pragma warning disable 0169
			/// <summary>
			/// The same delegate shape as the date-format entry point: two pointers and one object
			/// reference.
			/// </summary>
			static Delegate GetOnChangeOverlayText_Ljava_lang_String_Handler ()
			{
				if (cb_onChangeOverlayText_Ljava_lang_String_ == null)
					cb_onChangeOverlayText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeOverlayText_Ljava_lang_String_);
				return cb_onChangeOverlayText_Ljava_lang_String_;
			}

			/// <summary>
			/// Mirrors the date-format entry point: it resolves the listener, converts the string
			/// and forwards it.
			/// </summary>
			static void n_OnChangeOverlayText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts without taking ownership of native_p0.
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnChangeOverlayText (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='OnAnnotStyleChangeListener']/method[@name='onChangeOverlayText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			public unsafe void OnChangeOverlayText (string p0)
			{
				// The string signature requires a Java object reference, created below.
				if (id_onChangeOverlayText_Ljava_lang_String_ == IntPtr.Zero)
					id_onChangeOverlayText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onChangeOverlayText", "(Ljava/lang/String;)V");
				// This creates a local reference owned here, which is released once the Java call
				// returns.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChangeOverlayText_Ljava_lang_String_, __args);
				// Frees the string reference, as in the date-format call, to avoid growing the
				// local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}

#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PPZ_V takes the two pointers plus one boolean.
			/// </summary>
			static Delegate GetOnChangeRichContentEnabled_ZHandler ()
			{
				if (cb_onChangeRichContentEnabled_Z == null)
					cb_onChangeRichContentEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnChangeRichContentEnabled_Z);
				return cb_onChangeRichContentEnabled_Z;
			}

			/// <summary>
			/// Forwards the bool unchanged without taking ownership of native__this.
			/// </summary>
			static void n_OnChangeRichContentEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnChangeRichContentEnabled (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='OnAnnotStyleChangeListener']/method[@name='onChangeRichContentEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			public unsafe void OnChangeRichContentEnabled (bool p0)
			{
				// "(Z)V" is one boolean and a void return.
				if (id_onChangeRichContentEnabled_Z == IntPtr.Zero)
					id_onChangeRichContentEnabled_Z = JNIEnv.GetMethodID (class_ref, "onChangeRichContentEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChangeRichContentEnabled_Z, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// The RulerItem entry point takes an object reference, so it uses the same
			/// _JniMarshal_PPL_V shape as the string callbacks.
			/// </summary>
			static Delegate GetOnChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_Handler ()
			{
				if (cb_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_ == null)
					cb_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_);
				return cb_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_;
			}

			/// <summary>
			/// Receives the RulerItem as a raw handle that must be mapped to a .NET object.
			/// </summary>
			static void n_OnChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the handle to a RulerItem wrapper without taking ownership of native_p0, so
				// the caller keeps responsibility for that reference.
				global::pdftron.PDF.Model.RulerItem p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.RulerItem> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnChangeRulerProperty (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='OnAnnotStyleChangeListener']/method[@name='onChangeRulerProperty' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.model.RulerItem']]"
			public unsafe void OnChangeRulerProperty (global::pdftron.PDF.Model.RulerItem p0)
			{
				// The signature names the Java RulerItem class and must match it exactly for the
				// lookup to succeed.
				if (id_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_ == IntPtr.Zero)
					id_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_ = JNIEnv.GetMethodID (class_ref, "onChangeRulerProperty", "(Lcom/pdftron/pdf/model/RulerItem;)V");
				JValue* __args = stackalloc JValue [1];
				// A null RulerItem becomes IntPtr.Zero, which Java receives as null. Otherwise the
				// existing handle is passed, so no new reference is created and none needs
				// deleting, unlike the string methods.
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChangeRulerProperty_Lcom_pdftron_pdf_model_RulerItem_, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the boolean-shaped delegate, like the rich-content entry point.
			/// </summary>
			static Delegate GetOnChangeSnapping_ZHandler ()
			{
				if (cb_onChangeSnapping_Z == null)
					cb_onChangeSnapping_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnChangeSnapping_Z);
				return cb_onChangeSnapping_Z;
			}

			/// <summary>
			/// Forwards the bool unchanged to the .NET listener.
			/// </summary>
			static void n_OnChangeSnapping_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnChangeSnapping (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/interface[@name='OnAnnotStyleChangeListener']/method[@name='onChangeSnapping' and count(parameter)=1 and parameter[1][@type='boolean']]"
			public unsafe void OnChangeSnapping (bool p0)
			{
				// "(Z)V" is one boolean and a void return.
				if (id_onChangeSnapping_Z == IntPtr.Zero)
					id_onChangeSnapping_Z = JNIEnv.GetMethodID (class_ref, "onChangeSnapping", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Calls Java with the single boolean slot; nothing needs freeing afterwards
				// because no reference was created.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onChangeSnapping_Z, __args);
			}

		}

	}
}
