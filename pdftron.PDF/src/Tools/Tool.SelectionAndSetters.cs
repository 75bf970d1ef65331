/*
 * Forwards a group of Tool members to their Java implementations and lets managed subclasses
 * override them. Each managed method packs its arguments into a stack-allocated JniArgumentValue
 * array and invokes the Java method through _members, using a constant id built from the Java name
 * and JNI signature. Each overridable method has a static Get…Handler, named in its Register
 * attribute, that lazily builds and caches a delegate to an n_… callback. When Java calls back,
 * that callback rebuilds managed wrappers from the raw handles without taking ownership and calls
 * the virtual method on the resolved Tool. Reference arguments are kept alive until the JNI call
 * returns, and map arguments get a temporary local reference that is deleted in finally.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {
	public abstract partial class Tool : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.ITool {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='raiseAnnotationPreModifyEvent' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;com.pdftron.pdf.Annot, java.lang.Integer&gt;']]"
		[global::Android.Runtime.Register ("raiseAnnotationPreModifyEvent", "(Ljava/util/Map;)V", "GetRaiseAnnotationPreModifyEvent_Ljava_util_Map_Handler")]
		protected virtual unsafe void RaiseAnnotationPreModifyEvent (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
		{
			// The id pairs the Java method name with its JNI signature. The signature is what
			// tells this map overload apart from any other Java method with the same name, so it
			// must match the Java declaration exactly.
			const string __id = "raiseAnnotationPreModifyEvent.(Ljava/util/Map;)V";
			// Converts the managed dictionary into a JNI local reference to a Java map. The
			// reference belongs to this method and must be released after the call, which the
			// finally block does.
			IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
			try {
				// The buffer is stack-allocated and sized to the Java parameter count. It lives
				// only for this call, so it must not be stored or used after the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_annots);
				// Dispatches to the Java method on this instance. Any annotation-to-integer map
				// passes as the single reference argument built above.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the local reference even when the Java call throws. Without this,
				// repeated calls on one thread could exhaust the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_annots);
				// Keeps the managed dictionary reachable until the Java call has finished.
				// Otherwise it could be collected while Java still reads through the handle
				// derived from it.
				global::System.GC.KeepAlive (annots);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on RaiseAnnotationPreModifyEvent names this connector, so the
		/// runtime can find the callback when a subclass overrides the method. The delegate is
		/// built on first request and cached in the static field, so later requests return the same
		/// instance and it stays reachable while native code holds it.
		/// </summary>
		static Delegate GetRaiseAnnotationPreModifyEvent_Ljava_util_Map_Handler ()
		{
			// This is a plain null check with no locking. If two threads race, both may create a
			// delegate and the last assignment wins, which is harmless because both wrap the same
			// callback.
			if (cb_raiseAnnotationPreModifyEvent_Ljava_util_Map_ == null)
				cb_raiseAnnotationPreModifyEvent_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RaiseAnnotationPreModifyEvent_Ljava_util_Map_);
			return cb_raiseAnnotationPreModifyEvent_Ljava_util_Map_;
		}

		/// <summary>
		/// Entry point used when Java invokes the method on an object backed by a managed subclass.
		/// It turns the raw instance and map handles back into managed objects and calls the
		/// managed virtual method.
		/// </summary>
		static void n_RaiseAnnotationPreModifyEvent_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
		{
			// DoNotTransfer leaves the JNI reference owned by the Java caller. The managed wrapper
			// therefore must not delete it.
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java map without taking ownership of its reference. A null handle
			// from Java yields null here.
			global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
			// The null-forgiving operator only silences the nullable warning. A null map from Java
			// still reaches the managed override as null.
			__this.RaiseAnnotationPreModifyEvent (annots!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='raiseAnnotationPreRemoveEvent' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.Annot'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("raiseAnnotationPreRemoveEvent", "(Lcom/pdftron/pdf/Annot;I)V", "GetRaiseAnnotationPreRemoveEvent_Lcom_pdftron_pdf_Annot_IHandler")]
		protected virtual unsafe void RaiseAnnotationPreRemoveEvent (global::pdftronprivate.PDF.Annot annot, int page)
		{
			// Same Java name as the map overload further down, but this signature takes one
			// annotation and a page number.
			const string __id = "raiseAnnotationPreRemoveEvent.(Lcom/pdftron/pdf/Annot;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null annotation is sent as IntPtr.Zero, which Java receives as null. Otherwise
				// the wrapper's existing handle is passed, and no new reference needs releasing
				// afterwards.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				// The page number is passed by value as a JNI int, unchanged, with no range check
				// on this side.
				__args [1] = new JniArgumentValue (page);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds the annotation wrapper alive across the call, since only its raw handle
				// went into the argument buffer.
				global::System.GC.KeepAlive (annot);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the single-annotation pre-remove overload. Its delegate type takes an
		/// object reference and an int, matching the managed callback below.
		/// </summary>
		static Delegate GetRaiseAnnotationPreRemoveEvent_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_raiseAnnotationPreRemoveEvent_Lcom_pdftron_pdf_Annot_I == null)
				cb_raiseAnnotationPreRemoveEvent_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_RaiseAnnotationPreRemoveEvent_Lcom_pdftron_pdf_Annot_I);
			return cb_raiseAnnotationPreRemoveEvent_Lcom_pdftron_pdf_Annot_I;
		}

		/// <summary>
		/// Callback for Java calls to the annotation-and-page form. The page arrives as a primitive
		/// and needs no conversion.
		/// </summary>
		static void n_RaiseAnnotationPreRemoveEvent_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int page)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the annotation wrapper from its handle without taking ownership. A null
			// handle produces null.
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			// Calls the managed override with the same page value Java supplied.
			__this.RaiseAnnotationPreRemoveEvent (annot!, page);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='raiseAnnotationPreRemoveEvent' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;com.pdftron.pdf.Annot, java.lang.Integer&gt;']]"
		[global::Android.Runtime.Register ("raiseAnnotationPreRemoveEvent", "(Ljava/util/Map;)V", "GetRaiseAnnotationPreRemoveEvent_Ljava_util_Map_Handler")]
		protected virtual unsafe void RaiseAnnotationPreRemoveEvent (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
		{
			// Map form of the pre-remove notification. It marshals the map exactly as the
			// pre-modify map method does.
			const string __id = "raiseAnnotationPreRemoveEvent.(Ljava/util/Map;)V";
			// Creates a local map reference that this method owns until the finally block deletes
			// it.
			IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_annots);
				// Invokes the Java map overload with the converted map as its only argument.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the temporary map reference on both the normal and the exception path.
				JNIEnv.DeleteLocalRef (native_annots);
				global::System.GC.KeepAlive (annots);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate for the pre-remove map callback, creating it on the first
		/// call.
		/// </summary>
		static Delegate GetRaiseAnnotationPreRemoveEvent_Ljava_util_Map_Handler ()
		{
			if (cb_raiseAnnotationPreRemoveEvent_Ljava_util_Map_ == null)
				cb_raiseAnnotationPreRemoveEvent_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RaiseAnnotationPreRemoveEvent_Ljava_util_Map_);
			return cb_raiseAnnotationPreRemoveEvent_Ljava_util_Map_;
		}

		/// <summary>
		/// Bridges Java calls of the map overload back to a managed override of
		/// RaiseAnnotationPreRemoveEvent.
		/// </summary>
		static void n_RaiseAnnotationPreRemoveEvent_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Builds a managed dictionary view over the Java map without taking ownership of the
			// handle.
			global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
			__this.RaiseAnnotationPreRemoveEvent (annots!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='raiseAnnotationRemovedEvent' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.Annot'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("raiseAnnotationRemovedEvent", "(Lcom/pdftron/pdf/Annot;I)V", "GetRaiseAnnotationRemovedEvent_Lcom_pdftron_pdf_Annot_IHandler")]
		protected virtual unsafe void RaiseAnnotationRemovedEvent (global::pdftronprivate.PDF.Annot annot, int page)
		{
			// Single-annotation form of the removed notification, which Java resolves by this
			// exact signature.
			const string __id = "raiseAnnotationRemovedEvent.(Lcom/pdftron/pdf/Annot;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null annotation is passed as a zero handle. Otherwise the wrapper's own handle
				// is used and needs no cleanup.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (page);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only KeepAlive runs in finally, because the annotation handle was borrowed
				// rather than created here.
				global::System.GC.KeepAlive (annot);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the connector delegate for the single-annotation removed
		/// callback.
		/// </summary>
		static Delegate GetRaiseAnnotationRemovedEvent_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_raiseAnnotationRemovedEvent_Lcom_pdftron_pdf_Annot_I == null)
				cb_raiseAnnotationRemovedEvent_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_RaiseAnnotationRemovedEvent_Lcom_pdftron_pdf_Annot_I);
			return cb_raiseAnnotationRemovedEvent_Lcom_pdftron_pdf_Annot_I;
		}

		/// <summary>
		/// Java-to-managed entry for the annotation-and-page removed notification.
		/// </summary>
		static void n_RaiseAnnotationRemovedEvent_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int page)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Looks up or creates the managed wrapper for the annotation without transferring
			// ownership.
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.RaiseAnnotationRemovedEvent (annot!, page);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='raiseAnnotationRemovedEvent' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;com.pdftron.pdf.Annot, java.lang.Integer&gt;']]"
		[global::Android.Runtime.Register ("raiseAnnotationRemovedEvent", "(Ljava/util/Map;)V", "GetRaiseAnnotationRemovedEvent_Ljava_util_Map_Handler")]
		protected virtual unsafe void RaiseAnnotationRemovedEvent (global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots)
		{
			// Map form of the removed notification, distinguished from the single-annotation form
			// only by its signature.
			const string __id = "raiseAnnotationRemovedEvent.(Ljava/util/Map;)V";
			// Converts the dictionary to a Java map reference owned by this call.
			IntPtr native_annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.ToLocalJniHandle (annots);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_annots);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the map reference whether or not the Java method throws.
				JNIEnv.DeleteLocalRef (native_annots);
				// Keeps the dictionary reachable until the map reference is gone.
				global::System.GC.KeepAlive (annots);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Returns the cached connector delegate for the removed-map callback, creating it if
		/// absent.
		/// </summary>
		static Delegate GetRaiseAnnotationRemovedEvent_Ljava_util_Map_Handler ()
		{
			if (cb_raiseAnnotationRemovedEvent_Ljava_util_Map_ == null)
				cb_raiseAnnotationRemovedEvent_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RaiseAnnotationRemovedEvent_Ljava_util_Map_);
			return cb_raiseAnnotationRemovedEvent_Ljava_util_Map_;
		}

		/// <summary>
		/// Rebuilds the map from its handle and forwards it to the managed override.
		/// </summary>
		static void n_RaiseAnnotationRemovedEvent_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annots)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>? annots = global::Android.Runtime.JavaDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer>.FromJniHandle (native_annots, JniHandleOwnership.DoNotTransfer);
			__this.RaiseAnnotationRemovedEvent (annots!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='removeAnnotView' and count(parameter)=0]"
		[global::Android.Runtime.Register ("removeAnnotView", "()V", "GetRemoveAnnotViewHandler")]
		protected virtual unsafe void RemoveAnnotView ()
		{
			// This is the parameterless overload of four removeAnnotView variants. The signature
			// selects which one Java runs.
			const string __id = "removeAnnotView.()V";
			try {
				// With no arguments, a null buffer is passed. No reference is created, so the
				// finally block has nothing to release.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector named by the parameterless RemoveAnnotView registration. It caches its
		/// delegate after the first call.
		/// </summary>
		static Delegate GetRemoveAnnotViewHandler ()
		{
			if (cb_removeAnnotView == null)
				cb_removeAnnotView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RemoveAnnotView);
			return cb_removeAnnotView;
		}

		/// <summary>
		/// Callback used when Java invokes the parameterless removeAnnotView on a managed subclass
		/// instance.
		/// </summary>
		static void n_RemoveAnnotView (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAnnotView ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='removeAnnotView' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("removeAnnotView", "(Z)V", "GetRemoveAnnotView_ZHandler")]
		protected virtual unsafe void RemoveAnnotView (bool delayRemoval)
		{
			// One-flag overload, selected in Java by the single boolean parameter in this
			// signature.
			const string __id = "removeAnnotView.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag is marshalled as a JNI boolean value. No reference handling is
				// involved.
				__args [0] = new JniArgumentValue (delayRemoval);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the one-boolean removeAnnotView callback.
		/// </summary>
		static Delegate GetRemoveAnnotView_ZHandler ()
		{
			if (cb_removeAnnotView_Z == null)
				cb_removeAnnotView_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_RemoveAnnotView_Z);
			return cb_removeAnnotView_Z;
		}

		/// <summary>
		/// Receives the flag from Java already converted to a managed bool and passes it on
		/// unchanged.
		/// </summary>
		static void n_RemoveAnnotView_Z (IntPtr jnienv, IntPtr native__this, bool delayRemoval)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAnnotView (delayRemoval);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='removeAnnotView' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("removeAnnotView", "(ZZ)V", "GetRemoveAnnotView_ZZHandler")]
		protected virtual unsafe void RemoveAnnotView (bool delayRemoval, bool removeRotateView)
		{
			// Two-flag overload. Argument order must match the Java parameter order.
			const string __id = "removeAnnotView.(ZZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (delayRemoval);
				__args [1] = new JniArgumentValue (removeRotateView);
				// Both flags travel by value, so the empty finally block has nothing to release.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the two-boolean callback, creating it only on the first request.
		/// </summary>
		static Delegate GetRemoveAnnotView_ZZHandler ()
		{
			if (cb_removeAnnotView_ZZ == null)
				cb_removeAnnotView_ZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZ_V) n_RemoveAnnotView_ZZ);
			return cb_removeAnnotView_ZZ;
		}

		/// <summary>
		/// Passes both flags from Java to the managed override in the order they arrived.
		/// </summary>
		static void n_RemoveAnnotView_ZZ (IntPtr jnienv, IntPtr native__this, bool delayRemoval, bool removeRotateView)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAnnotView (delayRemoval, removeRotateView);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='removeAnnotView' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("removeAnnotView", "(ZZZ)V", "GetRemoveAnnotView_ZZZHandler")]
		protected virtual unsafe void RemoveAnnotView (bool delayRemoval, bool removeRotateView, bool showAnnotation)
		{
			// Three-flag overload of removeAnnotView. Its signature lists three booleans.
			const string __id = "removeAnnotView.(ZZZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (delayRemoval);
				__args [1] = new JniArgumentValue (removeRotateView);
				__args [2] = new JniArgumentValue (showAnnotation);
				// Invokes the Java method with delayRemoval, removeRotateView and showAnnotation
				// in that order. Swapping positions would silently change the meaning, since all
				// three share the same type.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds on first use and then reuses the delegate for the three-boolean callback.
		/// </summary>
		static Delegate GetRemoveAnnotView_ZZZHandler ()
		{
			if (cb_removeAnnotView_ZZZ == null)
				cb_removeAnnotView_ZZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZZ_V) n_RemoveAnnotView_ZZZ);
			return cb_removeAnnotView_ZZZ;
		}

		/// <summary>
		/// Forwards all three flags from Java to the managed override in their original order.
		/// </summary>
		static void n_RemoveAnnotView_ZZZ (IntPtr jnienv, IntPtr native__this, bool delayRemoval, bool removeRotateView, bool showAnnotation)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAnnotView (delayRemoval, removeRotateView, showAnnotation);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='removeRotateHandle' and count(parameter)=0]"
		[global::Android.Runtime.Register ("removeRotateHandle", "()V", "GetRemoveRotateHandleHandler")]
		protected virtual unsafe void RemoveRotateHandle ()
		{
			// Parameterless call with a null argument buffer, so nothing needs releasing.
			const string __id = "removeRotateHandle.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for RemoveRotateHandle. Its delegate is cached in the static field once
		/// created.
		/// </summary>
		static Delegate GetRemoveRotateHandleHandler ()
		{
			if (cb_removeRotateHandle == null)
				cb_removeRotateHandle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RemoveRotateHandle);
			return cb_removeRotateHandle;
		}

		/// <summary>
		/// Callback used when Java calls removeRotateHandle on a managed subclass.
		/// </summary>
		static void n_RemoveRotateHandle (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveRotateHandle ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='safeSetNextToolMode' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolModeBase']]"
		[global::Android.Runtime.Register ("safeSetNextToolMode", "(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;)Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetSafeSetNextToolMode_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Handler")]
		protected virtual unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase SafeSetNextToolMode (global::pdftron.PDF.Tools.ToolManager.IToolModeBase? toolMode)
		{
			// Unlike the other methods here, this signature returns a ToolModeBase reference, so
			// the call goes through the object-returning invoke path.
			const string __id = "safeSetNextToolMode.(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;)Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null tool mode is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((toolMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolMode).Handle);
				// The result is a JNI reference to whatever tool mode the Java method returned,
				// which may be null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands ownership of the returned local reference to the managed
				// wrapper, so it is released through that wrapper rather than here. A null
				// reference yields null, despite the non-nullable return type.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the argument's wrapper alive until the Java call has returned.
				global::System.GC.KeepAlive (toolMode);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for SafeSetNextToolMode. Its delegate type has an object-reference parameter
		/// and an object-reference result.
		/// </summary>
		static Delegate GetSafeSetNextToolMode_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Handler ()
		{
			if (cb_safeSetNextToolMode_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_ == null)
				cb_safeSetNextToolMode_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SafeSetNextToolMode_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_);
			return cb_safeSetNextToolMode_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_;
		}

		/// <summary>
		/// Returns an IntPtr because Java expects a tool-mode reference back from the managed
		/// override.
		/// </summary>
		static IntPtr n_SafeSetNextToolMode_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_toolMode)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming tool mode without taking ownership. It is passed on without the
			// null-forgiving operator, because the managed parameter is nullable.
			global::pdftron.PDF.Tools.ToolManager.IToolModeBase? toolMode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (native_toolMode, JniHandleOwnership.DoNotTransfer);
			// Converts the override's result into a new local reference for Java to receive. A
			// null result becomes IntPtr.Zero.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SafeSetNextToolMode (toolMode));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='selectAnnot' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.Annot'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("selectAnnot", "(Lcom/pdftron/pdf/Annot;I)V", "GetSelectAnnot_Lcom_pdftron_pdf_Annot_IHandler")]
		public virtual unsafe void SelectAnnot (global::pdftronprivate.PDF.Annot annot, int pageNum)
		{
			// Public and virtual: callers outside the class hierarchy can call selectAnnot, and
			// subclasses can override it.
			const string __id = "selectAnnot.(Lcom/pdftron/pdf/Annot;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null annotation becomes a null Java reference. The page number follows as the
				// second argument.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (annot);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that lets Java reach a managed SelectAnnot override.
		/// </summary>
		static Delegate GetSelectAnnot_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_selectAnnot_Lcom_pdftron_pdf_Annot_I == null)
				cb_selectAnnot_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SelectAnnot_Lcom_pdftron_pdf_Annot_I);
			return cb_selectAnnot_Lcom_pdftron_pdf_Annot_I;
		}

		/// <summary>
		/// Resolves the annotation and forwards it with the page number to the managed SelectAnnot.
		/// </summary>
		static void n_SelectAnnot_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.SelectAnnot (annot!, pageNum);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='setAnnot' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.Annot'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("setAnnot", "(Lcom/pdftron/pdf/Annot;I)V", "GetSetAnnot_Lcom_pdftron_pdf_Annot_IHandler")]
		protected virtual unsafe void SetAnnot (global::pdftronprivate.PDF.Annot annot, int pageNum)
		{
			// Protected setter with the same annotation-and-page shape as SelectAnnot, but bound
			// to the Java setAnnot method.
			const string __id = "setAnnot.(Lcom/pdftron/pdf/Annot;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Uses the wrapper's existing handle, or zero for null, so no reference is created
				// that would need deleting.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (annot);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for SetAnnot, built once and reused afterwards.
		/// </summary>
		static Delegate GetSetAnnot_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_setAnnot_Lcom_pdftron_pdf_Annot_I == null)
				cb_setAnnot_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetAnnot_Lcom_pdftron_pdf_Annot_I);
			return cb_setAnnot_Lcom_pdftron_pdf_Annot_I;
		}

		/// <summary>
		/// Java-side calls of setAnnot on a managed subclass arrive here and go to the managed
		/// override.
		/// </summary>
		static void n_SetAnnot_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.SetAnnot (annot!, pageNum);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='setAuthor' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.annots.Markup']]"
		[global::Android.Runtime.Register ("setAuthor", "(Lcom/pdftron/pdf/annots/Markup;)V", "GetSetAuthor_Lcom_pdftron_pdf_annots_Markup_Handler")]
		protected virtual unsafe void SetAuthor (global::pdftronprivate.PDF.Annots.Markup annot)
		{
			// Takes a Markup annotation rather than the general Annot type, matching the Java
			// parameter type in the signature.
			const string __id = "setAuthor.(Lcom/pdftron/pdf/annots/Markup;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The Markup wrapper's handle is passed directly, or zero when the argument is
				// null.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (annot);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the SetAuthor callback.
		/// </summary>
		static Delegate GetSetAuthor_Lcom_pdftron_pdf_annots_Markup_Handler ()
		{
			if (cb_setAuthor_Lcom_pdftron_pdf_annots_Markup_ == null)
				cb_setAuthor_Lcom_pdftron_pdf_annots_Markup_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAuthor_Lcom_pdftron_pdf_annots_Markup_);
			return cb_setAuthor_Lcom_pdftron_pdf_annots_Markup_;
		}

		/// <summary>
		/// Rebuilds a Markup wrapper from the handle and calls the managed SetAuthor override.
		/// </summary>
		static void n_SetAuthor_Lcom_pdftron_pdf_annots_Markup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The handle is resolved as a Markup wrapper without taking ownership of the
			// reference.
			global::pdftronprivate.PDF.Annots.Markup? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annots.Markup> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.SetAuthor (annot!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='setCurrentDefaultToolModeHelper' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.tools.ToolManager.ToolModeBase']]"
		[global::Android.Runtime.Register ("setCurrentDefaultToolModeHelper", "(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;)V", "GetSetCurrentDefaultToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Handler")]
		public virtual unsafe void SetCurrentDefaultToolModeHelper (global::pdftron.PDF.Tools.ToolManager.IToolModeBase? defaultToolMode)
		{
			// The parameter is nullable, so callers may pass null. Java then receives a null
			// default tool mode.
			const string __id = "setCurrentDefaultToolModeHelper.(Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Borrows the tool mode's handle for the duration of the call, with zero standing
				// for null.
				__args [0] = new JniArgumentValue ((defaultToolMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultToolMode).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the tool-mode wrapper reachable until Java has returned.
				global::System.GC.KeepAlive (defaultToolMode);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for SetCurrentDefaultToolModeHelper, cached after its first creation.
		/// </summary>
		static Delegate GetSetCurrentDefaultToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Handler ()
		{
			if (cb_setCurrentDefaultToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_ == null)
				cb_setCurrentDefaultToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCurrentDefaultToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_);
			return cb_setCurrentDefaultToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_;
		}

		/// <summary>
		/// Callback used when Java calls the helper on a managed subclass instance.
		/// </summary>
		static void n_SetCurrentDefaultToolModeHelper_Lcom_pdftron_pdf_tools_ToolManager_ToolModeBase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_defaultToolMode)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.IToolModeBase? defaultToolMode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (native_defaultToolMode, JniHandleOwnership.DoNotTransfer);
			// The null-forgiving operator is redundant because the managed parameter is already
			// nullable. A null from Java passes through as null.
			__this.SetCurrentDefaultToolModeHelper (defaultToolMode!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='setDateToNow' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.Annot']]"
		[global::Android.Runtime.Register ("setDateToNow", "(Lcom/pdftron/pdf/Annot;)V", "GetSetDateToNow_Lcom_pdftron_pdf_Annot_Handler")]
		protected virtual unsafe void SetDateToNow (global::pdftronprivate.PDF.Annot annot)
		{
			// Protected annotation setter bound to the Java setDateToNow method by this signature.
			const string __id = "setDateToNow.(Lcom/pdftron/pdf/Annot;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Borrows the annotation's handle, or zero for null, so nothing has to be released
				// afterwards.
				__args [0] = new JniArgumentValue ((annot == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annot).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (annot);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the SetDateToNow callback.
		/// </summary>
		static Delegate GetSetDateToNow_Lcom_pdftron_pdf_Annot_Handler ()
		{
			if (cb_setDateToNow_Lcom_pdftron_pdf_Annot_ == null)
				cb_setDateToNow_Lcom_pdftron_pdf_Annot_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDateToNow_Lcom_pdftron_pdf_Annot_);
			return cb_setDateToNow_Lcom_pdftron_pdf_Annot_;
		}

		/// <summary>
		/// Forwards Java calls of setDateToNow to the managed override with the resolved
		/// annotation.
		/// </summary>
		static void n_SetDateToNow_Lcom_pdftron_pdf_Annot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
			__this.SetDateToNow (annot!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setDebug", "(Z)V", "")]
		public static unsafe void SetDebug (bool debug)
		{
			// The Register attribute for setDebug has an empty connector name, so there is no
			// callback and subclasses cannot override this static method.
			const string __id = "setDebug.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (debug);
				// Calls the Java static method through the static-method path, so no instance is
				// involved.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='Tool']/method[@name='setJustCreatedFromAnotherTool' and count(parameter)=0]"
		[global::Android.Runtime.Register ("setJustCreatedFromAnotherTool", "()V", "GetSetJustCreatedFromAnotherToolHandler")]
		protected virtual unsafe void SetJustCreatedFromAnotherTool ()
		{
			// Parameterless protected call with no argument buffer. The empty finally block
			// mirrors the other methods.
			const string __id = "setJustCreatedFromAnotherTool.()V";
			try {
				// Dispatches to the Java method on this instance. No reference is created, so
				// nothing needs releasing afterwards.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for SetJustCreatedFromAnotherTool, created on first request and cached.
		/// </summary>
		static Delegate GetSetJustCreatedFromAnotherToolHandler ()
		{
			if (cb_setJustCreatedFromAnotherTool == null)
				cb_setJustCreatedFromAnotherTool = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetJustCreatedFromAnotherTool);
			return cb_setJustCreatedFromAnotherTool;
		}

		/// <summary>
		/// Final callback in the set: it resolves the Tool instance and calls its managed
		/// SetJustCreatedFromAnotherTool.
		/// </summary>
		static void n_SetJustCreatedFromAnotherTool (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Tools.Tool __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.Tool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetJustCreatedFromAnotherTool ();
		}
#pragma warning restore 0169
	}
}
#pragma warning restore 1591
