/*
 * Bridges a Java annotation-style object into .NET: its style setters, JSON export,
 * listener-refresh calls and style-change listener. Outbound, each public virtual method packs its
 * arguments into a stack array and invokes the Java method identified by a name-plus-JNI-signature
 * key through the shared _members lookup. Inbound, each Get...Handler lazily builds and caches a
 * delegate over an n_ callback. That callback finds the .NET wrapper for the Java object and calls
 * the matching virtual method, so a .NET override receives calls made from Java. The nine events
 * share one listener implementor, held through a weak reference, which is registered with
 * SetAnnotAppearanceChangeListener on first subscription and cleared once EventHelper finds it
 * empty.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Model {
	public partial class AnnotStyle : global::Java.Lang.Object {

#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute of SetStyle(int, int, float, float). It
		/// creates the JNI-callable delegate over n_SetStyle_IIFF on first use and returns the
		/// cached one afterwards. The Action type must list the parameters exactly as the callback
		/// takes them: environment pointer, object handle, then the four Java arguments in order.
		/// </summary>
		static Delegate GetSetStyle_IIFFHandler ()
		{
			// The null check makes creation lazy, and storing the delegate in a static field keeps
			// it referenced for as long as native code may call through it.
			if (cb_setStyle_IIFF == null)
				cb_setStyle_IIFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, float, float>) n_SetStyle_IIFF);
			// Every later call returns this same instance, so repeated registrations never build a
			// second delegate.
			return cb_setStyle_IIFF;
		}

		/// <summary>
		/// Entry point Java reaches for setStyle(IIFF). The two colors and the two floats arrive as
		/// primitives and are forwarded unchanged.
		/// </summary>
		static void n_SetStyle_IIFF (IntPtr jnienv, IntPtr native__this, int strokeColor, int fillColor, float thickness, float opacity)
		{
			// DoNotTransfer leaves the JNI reference owned by the calling Java frame, so the
			// wrapper lookup neither takes over nor deletes native__this.
			global::pdftron.PDF.Model.AnnotStyle __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls through the virtual method, so a subclass override runs when one exists.
			__this.SetStyle (strokeColor, fillColor, thickness, opacity);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached connector pattern, for setTextSize(FZ); after the two JNI pointers the
		/// delegate takes a float and a bool.
		/// </summary>
		static Delegate GetSetTextSize_FZHandler ()
		{
			if (cb_setTextSize_FZ == null)
				cb_setTextSize_FZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, bool>) n_SetTextSize_FZ);
			// Returns the cached delegate, which is built only on the first call.
			return cb_setTextSize_FZ;
		}

		/// <summary>
		/// Forwards the text size and the done flag from Java to the virtual SetTextSize.
		/// </summary>
		static void n_SetTextSize_FZ (IntPtr jnienv, IntPtr native__this, float textSize, bool done)
		{
			// The object handle is borrowed with DoNotTransfer, as in every callback here.
			global::pdftron.PDF.Model.AnnotStyle __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTextSize (textSize, done);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for setThickness(FZ), built and cached the same way as the text-size one.
		/// </summary>
		static Delegate GetSetThickness_FZHandler ()
		{
			if (cb_setThickness_FZ == null)
				cb_setThickness_FZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, bool>) n_SetThickness_FZ);
			return cb_setThickness_FZ;
		}

		/// <summary>
		/// Forwards Java's thickness value and done flag to the virtual SetThickness.
		/// </summary>
		static void n_SetThickness_FZ (IntPtr jnienv, IntPtr native__this, float thickness, bool done)
		{
			global::pdftron.PDF.Model.AnnotStyle __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThickness (thickness, done);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for toJSONString. Its delegate is a Func rather than an Action because the
		/// callback must return a Java string reference to its caller.
		/// </summary>
		static Delegate GetToJSONStringHandler ()
		{
			if (cb_toJSONString == null)
				cb_toJSONString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToJSONString);
			return cb_toJSONString;
		}

		/// <summary>
		/// Callback that lets Java read the JSON text from a .NET override.
		/// </summary>
		static IntPtr n_ToJSONString (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Model.AnnotStyle __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewString copies the .NET result into a new Java string and returns its
			// handle, because Java can only receive a JNI reference, not a .NET object.
			return JNIEnv.NewString (__this.ToJSONString ());
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for the parameterless updateAllListeners, so the delegate carries only the
		/// environment and object pointers.
		/// </summary>
		static Delegate GetUpdateAllListenersHandler ()
		{
			if (cb_updateAllListeners == null)
				cb_updateAllListeners = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UpdateAllListeners);
			return cb_updateAllListeners;
		}

		/// <summary>
		/// Forwards a Java call to the virtual UpdateAllListeners with no arguments.
		/// </summary>
		static void n_UpdateAllListeners (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Model.AnnotStyle __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateAllListeners ();
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for updateBorderEffectListner. Its first Java argument is an object, so it
		/// arrives as an IntPtr handle rather than a primitive.
		/// </summary>
		static Delegate GetUpdateBorderEffectListner_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_ZHandler ()
		{
			if (cb_updateBorderEffectListner_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_Z == null)
				cb_updateBorderEffectListner_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_UpdateBorderEffectListner_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_Z);
			return cb_updateBorderEffectListner_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_Z;
		}

		/// <summary>
		/// Callback receiving a border-effect object handle and an update flag from Java.
		/// </summary>
		static void n_UpdateBorderEffectListner_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_borderEffect, bool update)
		{
			global::pdftron.PDF.Model.AnnotStyle __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The border-effect handle is turned into its .NET wrapper, also with DoNotTransfer,
			// so the reference stays owned by the Java caller.
			global::pdftron.PDF.Tools.RectCreate.BorderEffect borderEffect = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.RectCreate.BorderEffect> (native_borderEffect, JniHandleOwnership.DoNotTransfer);
			__this.UpdateBorderEffectListner (borderEffect, update);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for updateTextSizeListener(FZZ); the delegate carries a float followed by two
		/// bools.
		/// </summary>
		static Delegate GetUpdateTextSizeListener_FZZHandler ()
		{
			if (cb_updateTextSizeListener_FZZ == null)
				cb_updateTextSizeListener_FZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, bool, bool>) n_UpdateTextSizeListener_FZZ);
			return cb_updateTextSizeListener_FZZ;
		}

		/// <summary>
		/// The two bools keep their Java order, update first and done second, when passed on.
		/// </summary>
		static void n_UpdateTextSizeListener_FZZ (IntPtr jnienv, IntPtr native__this, float textSize, bool update, bool done)
		{
			global::pdftron.PDF.Model.AnnotStyle __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateTextSizeListener (textSize, update, done);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for updateThicknessListener(FZZ), with the same float-bool-bool layout as the
		/// text-size listener.
		/// </summary>
		static Delegate GetUpdateThicknessListener_FZZHandler ()
		{
			if (cb_updateThicknessListener_FZZ == null)
				cb_updateThicknessListener_FZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, bool, bool>) n_UpdateThicknessListener_FZZ);
			return cb_updateThicknessListener_FZZ;
		}

		/// <summary>
		/// Forwards thickness, update and done to the virtual UpdateThicknessListener in the order
		/// Java passed them.
		/// </summary>
		static void n_UpdateThicknessListener_FZZ (IntPtr jnienv, IntPtr native__this, float thickness, bool update, bool done)
		{
			global::pdftron.PDF.Model.AnnotStyle __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateThicknessListener (thickness, update, done);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setStyle' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.model.AnnotStyle']]"
		[Register ("setStyle", "(Lcom/pdftron/pdf/model/AnnotStyle;)V", "GetSetStyle_Lcom_pdftron_pdf_model_AnnotStyle_Handler")]
		public virtual unsafe void SetStyle (global::pdftron.PDF.Model.AnnotStyle other)
		{
			// The key joins the Java method name to its JNI signature.
			// "(Lcom/pdftron/pdf/model/AnnotStyle;)V" means one AnnotStyle argument and a void
			// return, and the method lookup fails at run time if it stops matching the Java
			// method.
			const string __id = "setStyle.(Lcom/pdftron/pdf/model/AnnotStyle;)V";
			try {
				// One stack slot per Java parameter; the block lives only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument becomes IntPtr.Zero, which Java sees as null; otherwise the
				// wrapper's own JNI handle is passed.
				__args [0] = new JniArgumentValue ((object) other == null ? IntPtr.Zero : ((global::Java.Lang.Object) other).Handle);
				// Dispatches through _members using the key above, with this as the Java receiver.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps other reachable until the Java call returns, so its handle is not released
				// mid-call, including when the call throws.
				GC.KeepAlive (other);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setStyle' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='float'] and parameter[4][@type='float']]"
		[Register ("setStyle", "(IIFF)V", "GetSetStyle_IIFFHandler")]
		public virtual unsafe void SetStyle (int strokeColor, int fillColor, float thickness, float opacity)
		{
			// "(IIFF)V" reads as int, int, float, float with no return value: stroke color, fill
			// color, thickness, opacity.
			const string __id = "setStyle.(IIFF)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// Slot order must follow the signature. Both colors are ints, so swapping these
				// two lines would silently send the stroke color as the fill and vice versa.
				__args [0] = new JniArgumentValue (strokeColor);
				__args [1] = new JniArgumentValue (fillColor);
				__args [2] = new JniArgumentValue (thickness);
				__args [3] = new JniArgumentValue (opacity);
				// No KeepAlive appears in the finally because every argument is a primitive copied
				// into its slot.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setTextSize' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register ("setTextSize", "(FZ)V", "GetSetTextSize_FZHandler")]
		public virtual unsafe void SetTextSize (float textSize, bool done)
		{
			// "(FZ)V": a float, then a boolean (Z in JNI), with no return value.
			const string __id = "setTextSize.(FZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (textSize);
				// The done flag fills the Z slot, second in the signature.
				__args [1] = new JniArgumentValue (done);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setThickness' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register ("setThickness", "(FZ)V", "GetSetThickness_FZHandler")]
		public virtual unsafe void SetThickness (float thickness, bool done)
		{
			// Same float-then-boolean layout as setTextSize, keyed to setThickness.
			const string __id = "setThickness.(FZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (thickness);
				__args [1] = new JniArgumentValue (done);
				// Calls the Java setThickness with the two packed arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='toJSONString']"
		[Register ("toJSONString", "()Ljava/lang/String;", "GetToJSONStringHandler")]
		public virtual unsafe string ToJSONString ()
		{
			// "()Ljava/lang/String;" takes no arguments and returns a java.lang.String.
			const string __id = "toJSONString.()Ljava/lang/String;";
			try {
				// A null argument pointer is passed because there are no parameters.
				// TransferLocalRef hands the returned local reference to GetString, which copies
				// the characters into a .NET string and releases the reference, so no Java local
				// reference outlives the call.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='updateAllListeners']"
		[Register ("updateAllListeners", "()V", "GetUpdateAllListenersHandler")]
		public virtual unsafe void UpdateAllListeners ()
		{
			// "()V": no arguments and no return value.
			const string __id = "updateAllListeners.()V";
			try {
				// A null argument pointer stands for the empty parameter list.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='updateBorderEffectListner' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.tools.RectCreate.BorderEffect'] and parameter[2][@type='boolean']]"
		[Register ("updateBorderEffectListner", "(Lcom/pdftron/pdf/tools/RectCreate$BorderEffect;Z)V", "GetUpdateBorderEffectListner_Lcom_pdftron_pdf_tools_RectCreate_BorderEffect_ZHandler")]
		public virtual unsafe void UpdateBorderEffectListner (global::pdftron.PDF.Tools.RectCreate.BorderEffect borderEffect, bool update)
		{
			// JNI writes a nested class with $, so RectCreate.BorderEffect appears as
			// RectCreate$BorderEffect in this key.
			const string __id = "updateBorderEffectListner.(Lcom/pdftron/pdf/tools/RectCreate$BorderEffect;Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Uses the same null-to-zero mapping as SetStyle(AnnotStyle).
				__args [0] = new JniArgumentValue ((object) borderEffect == null ? IntPtr.Zero : ((global::Java.Lang.Object) borderEffect).Handle);
				__args [1] = new JniArgumentValue (update);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps borderEffect alive until the Java call has finished with its handle.
				GC.KeepAlive (borderEffect);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='updateTextSizeListener' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[Register ("updateTextSizeListener", "(FZZ)V", "GetUpdateTextSizeListener_FZZHandler")]
		public virtual unsafe void UpdateTextSizeListener (float textSize, bool update, bool done)
		{
			// "(FZZ)V": a float followed by two booleans, update then done.
			const string __id = "updateTextSizeListener.(FZZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (textSize);
				__args [1] = new JniArgumentValue (update);
				// The done flag must sit in the third slot, because both booleans share a type and
				// nothing checks their names.
				__args [2] = new JniArgumentValue (done);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='updateThicknessListener' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[Register ("updateThicknessListener", "(FZZ)V", "GetUpdateThicknessListener_FZZHandler")]
		public virtual unsafe void UpdateThicknessListener (float thickness, bool update, bool done)
		{
			// Same float-bool-bool layout as updateTextSizeListener.
			const string __id = "updateThicknessListener.(FZZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (thickness);
				__args [1] = new JniArgumentValue (update);
				__args [2] = new JniArgumentValue (done);
				// Invokes the Java updateThicknessListener with the three packed values.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Each event below follows one pattern and differs only in which handler list on the
		/// shared implementor it edits; this one edits the border-effect list.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Model.AnnotStyle.ChangeAnnotBorderEffectEventArgs> ChangeAnnotBorderEffect {
			add {
				// On add, if no live implementor is held, EventHelper creates one with
				// __CreateIOnAnnotStyleChangeListenerImplementor, registers it through
				// SetAnnotAppearanceChangeListener and stores it weakly. The handler is then
				// appended. A later subscription to any other event reuses that implementor
				// instead of registering a second listener.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						__CreateIOnAnnotStyleChangeListenerImplementor,
						SetAnnotAppearanceChangeListener,
						__h => __h.OnChangeAnnotBorderEffectHandler += value);
			}
			// Removal uses the same weak field as add, so it reaches the implementor that
			// registration created.
			remove {
				// The handler is detached first. Only when __IsEmpty reports the implementor empty
				// is the Java listener cleared with SetAnnotAppearanceChangeListener(null) and the
				// weak reference dropped.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor.__IsEmpty,
						__v => SetAnnotAppearanceChangeListener (null),
						__h => __h.OnChangeAnnotBorderEffectHandler -= value);
			}
		}

		/// <summary>
		/// Fill-color changes, through the same shared implementor.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Model.AnnotStyle.ChangeAnnotFillColorEventArgs> ChangeAnnotFillColor {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						__CreateIOnAnnotStyleChangeListenerImplementor,
						SetAnnotAppearanceChangeListener,
						__h => __h.OnChangeAnnotFillColorHandler += value);
			}
			remove {
				// Unsubscribing here clears the Java listener only if __IsEmpty then holds for the
				// whole implementor.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor.__IsEmpty,
						__v => SetAnnotAppearanceChangeListener (null),
						__h => __h.OnChangeAnnotFillColorHandler -= value);
			}
		}

		/// <summary>
		/// Font changes; the handler goes on OnChangeAnnotFontHandler.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Model.AnnotStyle.ChangeAnnotFontEventArgs> ChangeAnnotFont {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						__CreateIOnAnnotStyleChangeListenerImplementor,
						SetAnnotAppearanceChangeListener,
						__h => __h.OnChangeAnnotFontHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor.__IsEmpty,
						__v => SetAnnotAppearanceChangeListener (null),
						__h => __h.OnChangeAnnotFontHandler -= value);
			}
		}

		/// <summary>
		/// Icon changes, on the same implementor and weak field.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Model.AnnotStyle.ChangeAnnotIconEventArgs> ChangeAnnotIcon {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						__CreateIOnAnnotStyleChangeListenerImplementor,
						SetAnnotAppearanceChangeListener,
						__h => __h.OnChangeAnnotIconHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor.__IsEmpty,
						__v => SetAnnotAppearanceChangeListener (null),
						__h => __h.OnChangeAnnotIconHandler -= value);
			}
		}

		/// <summary>
		/// Opacity changes; subscribing registers the listener only if no live implementor exists
		/// yet.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Model.AnnotStyle.ChangeAnnotOpacityEventArgs> ChangeAnnotOpacity {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						__CreateIOnAnnotStyleChangeListenerImplementor,
						SetAnnotAppearanceChangeListener,
						__h => __h.OnChangeAnnotOpacityHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor.__IsEmpty,
						__v => SetAnnotAppearanceChangeListener (null),
						__h => __h.OnChangeAnnotOpacityHandler -= value);
			}
		}

		/// <summary>
		/// Stroke-color changes, edited on OnChangeAnnotStrokeColorHandler.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Model.AnnotStyle.ChangeAnnotStrokeColorEventArgs> ChangeAnnotStrokeColor {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						__CreateIOnAnnotStyleChangeListenerImplementor,
						SetAnnotAppearanceChangeListener,
						__h => __h.OnChangeAnnotStrokeColorHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor.__IsEmpty,
						__v => SetAnnotAppearanceChangeListener (null),
						__h => __h.OnChangeAnnotStrokeColorHandler -= value);
			}
		}

		/// <summary>
		/// Text-color changes, sharing the single registered listener.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Model.AnnotStyle.ChangeAnnotTextColorEventArgs> ChangeAnnotTextColor {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						__CreateIOnAnnotStyleChangeListenerImplementor,
						SetAnnotAppearanceChangeListener,
						__h => __h.OnChangeAnnotTextColorHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor.__IsEmpty,
						__v => SetAnnotAppearanceChangeListener (null),
						__h => __h.OnChangeAnnotTextColorHandler -= value);
			}
		}

		/// <summary>
		/// Text-size changes, carried by the same implementor as the other eight events.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Model.AnnotStyle.ChangeAnnotTextSizeEventArgs> ChangeAnnotTextSize {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						__CreateIOnAnnotStyleChangeListenerImplementor,
						SetAnnotAppearanceChangeListener,
						__h => __h.OnChangeAnnotTextSizeHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor.__IsEmpty,
						__v => SetAnnotAppearanceChangeListener (null),
						__h => __h.OnChangeAnnotTextSizeHandler -= value);
			}
		}

		/// <summary>
		/// Thickness changes, edited on OnChangeAnnotThicknessHandler.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Model.AnnotStyle.ChangeAnnotThicknessEventArgs> ChangeAnnotThickness {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						__CreateIOnAnnotStyleChangeListenerImplementor,
						SetAnnotAppearanceChangeListener,
						__h => __h.OnChangeAnnotThicknessHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor.__IsEmpty,
						__v => SetAnnotAppearanceChangeListener (null),
						__h => __h.OnChangeAnnotThicknessHandler -= value);
			}
		}

		/// <summary>
		/// Date-format changes, the last event sharing
		/// weak_implementor_SetAnnotAppearanceChangeListener.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Model.AnnotStyle.ChangeDateFormatEventArgs> ChangeDateFormat {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						__CreateIOnAnnotStyleChangeListenerImplementor,
						SetAnnotAppearanceChangeListener,
						__h => __h.OnChangeDateFormatHandler += value);
			}
			// As with the other events, removing this handler clears the listener only once
			// __IsEmpty reports no handlers left.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener, global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor>(
						ref weak_implementor_SetAnnotAppearanceChangeListener,
						global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListenerImplementor.__IsEmpty,
						__v => SetAnnotAppearanceChangeListener (null),
						__h => __h.OnChangeDateFormatHandler -= value);
			}
		}
	}
}
