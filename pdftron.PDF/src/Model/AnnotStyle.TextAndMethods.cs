/*
 * Exposes a Java annotation-style object to C# and lets Java call back into C# overrides of its
 * members. Each wrapper names its Java method by a name-plus-JNI-signature id and invokes it
 * through `_members`, either virtually on this instance or statically. Each Java-overridable
 * member also has a handler getter and an `n_` callback. The getter creates and caches a delegate.
 * The callback rebuilds the managed instance from the raw JNI handle and calls the managed member,
 * so a C# override runs when Java calls the method. Strings become Java local references that are
 * released in `finally`, and object arguments are held with `GC.KeepAlive` until the call returns.
 */
using System;
using System.Text;
using Java.Interop;
using Android.Runtime;

namespace pdftron.PDF.Model {
	public partial class AnnotStyle : Java.Lang.Object {

		/// <summary>
		/// Entry point for Java calls to setSnap. It finds the managed peer for the Java object and
		/// assigns through the virtual `Snap` property, so a managed override of the setter is what
		/// actually runs.
		/// </summary>
		static void n_SetSnap_Z (IntPtr jnienv, IntPtr native__this, bool snap)
		{
			// `DoNotTransfer` leaves the incoming handle owned by the JNI caller, so looking up
			// the peer must not delete the reference Java passed in.
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Snap = snap;
		}

		/// <summary>
		/// Boolean property backed by the Java getSnap/setSnap pair. Reading and writing each cross
		/// into Java, so no value is cached on the managed side and every access reflects the Java
		/// object's current state.
		/// </summary>
		public virtual unsafe bool Snap {
			// The Register attribute binds this accessor to the Java method name and JNI
			// signature. The third string names the static handler getter that Java uses to reach
			// a managed override.
			[Register ("getSnap", "()Z", "GetGetSnapHandler")]
			get {
				// The id is the Java method name, a dot, then its JNI signature. Here `()Z` means
				// no arguments and a boolean result. It must match the Java declaration exactly,
				// or the method lookup fails when the property is first used.
				const string __id = "getSnap.()Z";

				try {
					// The call is dispatched virtually, so a Java subclass's override of getSnap
					// is honoured. Passing null for the arguments fits the empty parameter list.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setSnap", "(Z)V", "GetSetSnap_ZHandler")]
			set {
				const string __id = "setSnap.(Z)V";
				try {
					// A one-slot argument array on the stack is enough for the single boolean. It
					// lives only for this call, so the setter makes no heap allocation.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Creates the marshalling delegate for n_GetStampId on first use and returns the cached
		/// one afterwards. Holding it in a static field keeps it from being garbage-collected while
		/// Java still holds a pointer to it.
		/// </summary>
		static Delegate GetGetStampIdHandler ()
		{
			if (cb_getStampId == null)
				cb_getStampId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStampId);
			return cb_getStampId;
		}

		/// <summary>
		/// Java-side getter callback. It reads the possibly overridden managed `StampId` and hands
		/// Java a new local string reference built from it.
		/// </summary>
		static IntPtr n_GetStampId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.StampId);
		}

		static Delegate GetSetStampId_Ljava_lang_String_Handler ()
		{
			if (cb_setStampId_Ljava_lang_String_ == null)
				cb_setStampId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetStampId_Ljava_lang_String_);
			return cb_setStampId_Ljava_lang_String_;
		}

		static void n_SetStampId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_stampId)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string's characters into a managed string. With `DoNotTransfer`, the
			// caller's reference stays alive and stays the caller's to free.
			var stampId = JNIEnv.GetString (native_stampId, JniHandleOwnership.DoNotTransfer);
			__this.StampId = stampId;
		}

		/// <summary>
		/// String property backed by getStampId/setStampId. Each get returns a fresh managed string
		/// copied from Java.
		/// </summary>
		public virtual unsafe string StampId {
			[Register ("getStampId", "()Ljava/lang/String;", "GetGetStampIdHandler")]
			get {
				const string __id = "getStampId.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// `TransferLocalRef` makes `GetString` consume and delete the local reference
					// returned by Java. Repeated reads therefore do not pile up references in the
					// local reference table.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setStampId", "(Ljava/lang/String;)V", "GetSetStampId_Ljava_lang_String_Handler")]
			set {
				const string __id = "setStampId.(Ljava/lang/String;)V";

				// The Java string is created before the try block. If creation itself fails, there
				// is no reference yet that the finally block would need to release.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Freed in `finally` so the local reference is released even when the Java
					// setter throws. Without this, repeated assignments within one native frame
					// could exhaust the local reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same lazy, cached delegate pattern as the other handler getters, here for an
		/// int-returning callback with signature `(env, this) -&gt; int`.
		/// </summary>
		static Delegate GetGetTextColorHandler ()
		{
			if (cb_getTextColor == null)
				cb_getTextColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTextColor);
			return cb_getTextColor;
		}

		/// <summary>
		/// Returns the managed `TextColor` straight to Java. An int needs no reference handling, so
		/// nothing is allocated or released.
		/// </summary>
		static int n_GetTextColor (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TextColor;
		}

		static Delegate GetSetTextColor_IHandler ()
		{
			if (cb_setTextColor_I == null)
				cb_setTextColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTextColor_I);
			return cb_setTextColor_I;
		}

		static void n_SetTextColor_I (IntPtr jnienv, IntPtr native__this, int textColor)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TextColor = textColor;
		}

		/// <summary>
		/// Int property over getTextColor/setTextColor. The value passes through unchanged in both
		/// directions; the JNI signatures `()I` and `(I)V` fix it as a 32-bit int.
		/// </summary>
		public virtual unsafe int TextColor {
			[Register ("getTextColor", "()I", "GetGetTextColorHandler")]
			get {
				const string __id = "getTextColor.()I";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setTextColor", "(I)V", "GetSetTextColor_IHandler")]
			set {
				const string __id = "setTextColor.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazily builds and caches the callback delegate that Java invokes for getTextContent on a
		/// managed subclass.
		/// </summary>
		static Delegate GetGetTextContentHandler ()
		{
			if (cb_getTextContent == null)
				cb_getTextContent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTextContent);
			return cb_getTextContent;
		}

		static IntPtr n_GetTextContent (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// `NewString` creates a local reference that is returned to Java rather than deleted
			// here. Ownership passes to the JNI caller.
			return JNIEnv.NewString (__this.TextContent);
		}

		static Delegate GetSetTextContent_Ljava_lang_String_Handler ()
		{
			if (cb_setTextContent_Ljava_lang_String_ == null)
				cb_setTextContent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextContent_Ljava_lang_String_);
			return cb_setTextContent_Ljava_lang_String_;
		}

		static void n_SetTextContent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_content)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var content = JNIEnv.GetString (native_content, JniHandleOwnership.DoNotTransfer);
			__this.TextContent = content;
		}

		/// <summary>
		/// Plain-text content property. Its marshalling matches `StampId`: a local ref is consumed
		/// on get and created, then freed, on set.
		/// </summary>
		public virtual unsafe string TextContent {
			[Register ("getTextContent", "()Ljava/lang/String;", "GetGetTextContentHandler")]
			get {
				const string __id = "getTextContent.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setTextContent", "(Ljava/lang/String;)V", "GetSetTextContent_Ljava_lang_String_Handler")]
			set {
				const string __id = "setTextContent.(Ljava/lang/String;)V";

				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Handler getter for the HTML-content getter callback, cached in its own static field
		/// separate from the plain-text one.
		/// </summary>
		static Delegate GetGetTextHTMLContentHandler ()
		{
			if (cb_getTextHTMLContent == null)
				cb_getTextHTMLContent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTextHTMLContent);
			return cb_getTextHTMLContent;
		}

		static IntPtr n_GetTextHTMLContent (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.TextHTMLContent);
		}

		static Delegate GetSetTextHTMLContent_Ljava_lang_String_Handler ()
		{
			if (cb_setTextHTMLContent_Ljava_lang_String_ == null)
				cb_setTextHTMLContent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextHTMLContent_Ljava_lang_String_);
			return cb_setTextHTMLContent_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridges Java's setTextHTMLContent into the managed setter. The incoming string is copied
		/// without taking ownership of Java's reference.
		/// </summary>
		static void n_SetTextHTMLContent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_html)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var html = JNIEnv.GetString (native_html, JniHandleOwnership.DoNotTransfer);
			__this.TextHTMLContent = html;
		}

		/// <summary>
		/// HTML-formatted text property. It is a separate Java getter/setter pair from
		/// `TextContent`, so setting one here does not itself touch the other on the managed side.
		/// </summary>
		public virtual unsafe string TextHTMLContent {
			[Register ("getTextHTMLContent", "()Ljava/lang/String;", "GetGetTextHTMLContentHandler")]
			get {
				const string __id = "getTextHTMLContent.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setTextHTMLContent", "(Ljava/lang/String;)V", "GetSetTextHTMLContent_Ljava_lang_String_Handler")]
			set {
				const string __id = "setTextHTMLContent.(Ljava/lang/String;)V";

				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Caches the float-returning delegate for Java's getTextSize calls into managed overrides.
		/// </summary>
		static Delegate GetGetTextSizeHandler ()
		{
			if (cb_getTextSize == null)
				cb_getTextSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetTextSize);
			return cb_getTextSize;
		}

		static float n_GetTextSize (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TextSize;
		}

		static Delegate GetSetTextSize_FHandler ()
		{
			if (cb_setTextSize_F == null)
				cb_setTextSize_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetTextSize_F);
			return cb_setTextSize_F;
		}

		static void n_SetTextSize_F (IntPtr jnienv, IntPtr native__this, float textSize)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TextSize = textSize;
		}

		/// <summary>
		/// Float property over getTextSize/setTextSize. The `F` in the signatures is a 32-bit
		/// float, matching C# `float`, so no conversion happens.
		/// </summary>
		public virtual unsafe float TextSize {
			[Register ("getTextSize", "()F", "GetGetTextSizeHandler")]
			get {
				const string __id = "getTextSize.()F";

				try {
					// `InvokeVirtualSingleMethod` is the float variant of the virtual call. Using
					// the int or object variant here would not match the `()F` signature.
					var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setTextSize", "(F)V", "GetSetTextSize_FHandler")]
			set {
				const string __id = "setTextSize.(F)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler getter for the thickness getter callback, following the same create-once,
		/// reuse-after pattern.
		/// </summary>
		static Delegate GetGetThicknessHandler ()
		{
			if (cb_getThickness == null)
				cb_getThickness = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetThickness);
			return cb_getThickness;
		}

		static float n_GetThickness (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Thickness;
		}

		static Delegate GetSetThickness_FHandler ()
		{
			if (cb_setThickness_F == null)
				cb_setThickness_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetThickness_F);
			return cb_setThickness_F;
		}

		static void n_SetThickness_F (IntPtr jnienv, IntPtr native__this, float thickness)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Thickness = thickness;
		}

		/// <summary>
		/// Float property over getThickness/setThickness, marshalled exactly as `TextSize`.
		/// </summary>
		public virtual unsafe float Thickness {
			[Register ("getThickness", "()F", "GetGetThicknessHandler")]
			get {
				const string __id = "getThickness.()F";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setThickness", "(F)V", "GetSetThickness_FHandler")]
			set {
				const string __id = "setThickness.(F)V";
				try {
					// A single stack slot carries the float argument matching the `(F)V`
					// signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches the delegate Java uses to reach a managed override of `DisableUpdateListener`.
		/// </summary>
		static Delegate GetDisableUpdateListener_ZHandler ()
		{
			if (cb_disableUpdateListener_Z == null)
				cb_disableUpdateListener_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_DisableUpdateListener_Z);
			return cb_disableUpdateListener_Z;
		}

		/// <summary>
		/// Forwards a Java disableUpdateListener call to the managed virtual method, so a managed
		/// override intercepts it.
		/// </summary>
		static void n_DisableUpdateListener_Z (IntPtr jnienv, IntPtr native__this, bool disable)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableUpdateListener (disable);
		}

		/// <summary>
		/// Passes the flag straight to Java's disableUpdateListener. Nothing is returned, and no
		/// state is kept on the managed side.
		/// </summary>
		[Register ("disableUpdateListener", "(Z)V", "GetDisableUpdateListener_ZHandler")]
		public unsafe virtual void DisableUpdateListener (bool disable)
		{
			const string __id = "disableUpdateListener.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (disable);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate GetGetIconDrawable_Landroid_content_Context_Handler ()
		{
			if (cb_getIconDrawable_Landroid_content_Context_ == null)
				cb_getIconDrawable_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetIconDrawable_Landroid_content_Context_);
			return cb_getIconDrawable_Landroid_content_Context_;
		}

		/// <summary>
		/// Java-side callback for the instance icon getter. It converts the context handle to its
		/// managed peer and calls the possibly overridden managed method. The drawable is then
		/// returned as a new local reference that the JNI caller owns.
		/// </summary>
		static IntPtr n_GetIconDrawable_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// `ToLocalJniHandle` produces a reference that Java owns after the return. The managed
			// drawable's own reference is therefore not handed over or invalidated.
			return JNIEnv.ToLocalJniHandle (__this.GetIconDrawable (context));
		}

		[Register ("getIconDrawable", "(Landroid/content/Context;)Landroid/graphics/drawable/Drawable;", "GetGetIconDrawable_Landroid_content_Context_Handler")]
		public unsafe virtual global::Android.Graphics.Drawables.Drawable GetIconDrawable (global::Android.Content.Context context)
		{
			const string __id = "getIconDrawable.(Landroid/content/Context;)Landroid/graphics/drawable/Drawable;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent as `IntPtr.Zero`, which Java receives as null. The cast
				// to `Java.Lang.Object` is what gives access to the context's JNI handle.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java drawable in a managed object and releases the local
				// reference Java returned.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed context reachable until the Java call has finished using its
				// raw handle. Otherwise a collection mid-call could release the Java reference the
				// handle points to.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Static overload that builds a drawable from an icon name, a colour int and an opacity.
		/// The empty handler name in Register reflects that static methods cannot be overridden, so
		/// no callback exists.
		/// </summary>
		[Register ("getIconDrawable", "(Landroid/content/Context;Ljava/lang/String;IF)Landroid/graphics/drawable/Drawable;", "")]
		public unsafe static global::Android.Graphics.Drawables.Drawable GetIconDrawable (global::Android.Content.Context context, string icon, int color, float opacity)
		{
			IntPtr native_icon = JNIEnv.NewString (icon);
			try {
				// The four slots must follow the signature order: Context, String, int, float. A
				// misordered slot would pass the wrong type to the Java method.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_icon);
				__args [2] = new JniArgumentValue (color);
				__args [3] = new JniArgumentValue (opacity);
				// The id string is passed inline rather than through a local constant. It still
				// has to match the Register signature character for character.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getIconDrawable.(Landroid/content/Context;Ljava/lang/String;IF)Landroid/graphics/drawable/Drawable;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The icon string's local reference is released before the context is kept alive.
				// Both steps run whether the call succeeds or throws.
				JNIEnv.DeleteLocalRef (native_icon);
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Variant taking separate outline and fill icon names. Two Java strings are created before
		/// the call and both are released afterwards.
		/// </summary>
		[Register ("getIconDrawable", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;IF)Landroid/graphics/drawable/Drawable;", "")]
		public unsafe static global::Android.Graphics.Drawables.Drawable GetIconDrawable (global::Android.Content.Context context, string iconOutline, string iconFill, int color, float opacity)
		{
			IntPtr native_iconOutline = JNIEnv.NewString (iconOutline);
			IntPtr native_iconFill = JNIEnv.NewString (iconFill);
			try {
				// Five slots, matching `(Context, String, String, int, float)` in order: context,
				// outline, fill, colour, opacity.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_iconOutline);
				__args [2] = new JniArgumentValue (native_iconFill);
				__args [3] = new JniArgumentValue (color);
				__args [4] = new JniArgumentValue (opacity);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getIconDrawable.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;IF)Landroid/graphics/drawable/Drawable;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both string references are deleted in `finally`, mirroring the two creations
				// before the try.
				JNIEnv.DeleteLocalRef (native_iconOutline);
				JNIEnv.DeleteLocalRef (native_iconFill);
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Static query on an annotation type code that returns a boolean from Java. There is no
		/// try/finally because only an int crosses over, so nothing needs releasing.
		/// </summary>
		[Register ("isFreeTextGroup", "(I)Z", "")]
		public unsafe static bool InvokeIsFreeTextGroup (int annotType)
		{
			const string __id = "isFreeTextGroup.(I)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			return __rm;
		}

		/// <summary>
		/// Builds a Java AnnotStyle from a JSON string plus a context and an annotation type. It
		/// returns the managed wrapper for that Java object.
		/// </summary>
		[Register ("loadJSONString", "(Landroid/content/Context;Ljava/lang/String;I)Lcom/pdftron/pdf/model/AnnotStyle;", "")]
		public unsafe static global::pdftron.PDF.Model.AnnotStyle LoadJSONString (global::Android.Content.Context context, string jsonStr, int annotType)
		{
			IntPtr native_jsonStr = JNIEnv.NewString (jsonStr);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_jsonStr);
				__args [2] = new JniArgumentValue (annotType);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("loadJSONString.(Landroid/content/Context;Ljava/lang/String;I)Lcom/pdftron/pdf/model/AnnotStyle;", __args);
				// `GetObject` with `TransferLocalRef` either reuses an existing managed peer for
				// the returned object or creates one. In both cases the returned local reference
				// is released.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_jsonStr);
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Single-argument overload taking only the JSON string. With no context argument, there is
		/// no `GC.KeepAlive` in the finally block.
		/// </summary>
		[Register ("loadJSONString", "(Ljava/lang/String;)Lcom/pdftron/pdf/model/AnnotStyle;", "")]
		public unsafe static global::pdftron.PDF.Model.AnnotStyle LoadJSONString (string jsonStr)
		{
			IntPtr native_jsonStr = JNIEnv.NewString (jsonStr);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_jsonStr);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("loadJSONString.(Ljava/lang/String;)Lcom/pdftron/pdf/model/AnnotStyle;", __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_jsonStr);
			}
		}

		/// <summary>
		/// Caches the delegate through which Java reaches a managed override of
		/// `SetAnnotAppearanceChangeListener`.
		/// </summary>
		static Delegate GetSetAnnotAppearanceChangeListener_Lcom_pdftron_pdf_model_AnnotStyle_OnAnnotStyleChangeListener_Handler ()
		{
			if (cb_setAnnotAppearanceChangeListener_Lcom_pdftron_pdf_model_AnnotStyle_OnAnnotStyleChangeListener_ == null)
				cb_setAnnotAppearanceChangeListener_Lcom_pdftron_pdf_model_AnnotStyle_OnAnnotStyleChangeListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAnnotAppearanceChangeListener_Lcom_pdftron_pdf_model_AnnotStyle_OnAnnotStyleChangeListener_);
			return cb_setAnnotAppearanceChangeListener_Lcom_pdftron_pdf_model_AnnotStyle_OnAnnotStyleChangeListener_;
		}

		static void n_SetAnnotAppearanceChangeListener_Lcom_pdftron_pdf_model_AnnotStyle_OnAnnotStyleChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the listener handle to a managed object implementing the listener
			// interface, without taking ownership of Java's reference.
			var listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetAnnotAppearanceChangeListener (listener);
		}

		/// <summary>
		/// Registers an appearance-change listener on the Java object by passing the listener's
		/// handle. A null listener is sent to Java as null.
		/// </summary>
		[Register ("setAnnotAppearanceChangeListener", "(Lcom/pdftron/pdf/model/AnnotStyle$OnAnnotStyleChangeListener;)V", "GetSetAnnotAppearanceChangeListener_Lcom_pdftron_pdf_model_AnnotStyle_OnAnnotStyleChangeListener_Handler")]
		public unsafe virtual void SetAnnotAppearanceChangeListener (global::pdftron.PDF.Model.AnnotStyle.IOnAnnotStyleChangeListener listener)
		{
			const string __id = "setAnnotAppearanceChangeListener.(Lcom/pdftron/pdf/model/AnnotStyle$OnAnnotStyleChangeListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener's managed peer alive until Java has received its handle, so
				// the object cannot be collected during the call.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Handler getter for the two-argument opacity setter. The delegate type carries both the
		/// float and the bool after the env and this pointers.
		/// </summary>
		static Delegate GetSetOpacity_FZHandler ()
		{
			if (cb_setOpacity_FZ == null)
				cb_setOpacity_FZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, bool>) n_SetOpacity_FZ);
			return cb_setOpacity_FZ;
		}

		/// <summary>
		/// Forwards both Java arguments to the managed `SetOpacity`, preserving their order.
		/// </summary>
		static void n_SetOpacity_FZ (IntPtr jnienv, IntPtr native__this, float opacity, bool done)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOpacity (opacity, done);
		}

		[Register ("setOpacity", "(FZ)V", "GetSetOpacity_FZHandler")]
		public unsafe virtual void SetOpacity (float opacity, bool done)
		{
			const string __id = "setOpacity.(FZ)V";
			try {
				// Two slots in `(FZ)V` order, the opacity float first and the done flag second.
				// Swapping them would break the signature match.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (opacity);
				__args [1] = new JniArgumentValue (done);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate for Java calls to setPressureSensitivity on managed subclasses.
		/// </summary>
		static Delegate GetSetPressureSensitivity_ZHandler ()
		{
			if (cb_setPressureSensitivity_Z == null)
				cb_setPressureSensitivity_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPressureSensitivity_Z);
			return cb_setPressureSensitivity_Z;
		}

		static void n_SetPressureSensitivity_Z (IntPtr jnienv, IntPtr native__this, bool hasPressure)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPressureSensitivity (hasPressure);
		}

		/// <summary>
		/// Sends the pressure-sensitivity flag to Java as a single boolean argument.
		/// </summary>
		[Register ("setPressureSensitivity", "(Z)V", "GetSetPressureSensitivity_ZHandler")]
		public unsafe virtual void SetPressureSensitivity (bool hasPressure)
		{
			const string __id = "setPressureSensitivity.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (hasPressure);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Lazily creates the delegate for the ruler-precision setter callback.
		/// </summary>
		static Delegate GetSetRulerPrecision_IHandler ()
		{
			if (cb_setRulerPrecision_I == null)
				cb_setRulerPrecision_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRulerPrecision_I);
			return cb_setRulerPrecision_I;
		}

		static void n_SetRulerPrecision_I (IntPtr jnienv, IntPtr native__this, int precision)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRulerPrecision (precision);
		}

		/// <summary>
		/// Passes the precision int to Java unchanged. Any range rules are left to the Java method.
		/// </summary>
		[Register ("setRulerPrecision", "(I)V", "GetSetRulerPrecision_IHandler")]
		public unsafe virtual void SetRulerPrecision (int precision)
		{
			const string __id = "setRulerPrecision.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (precision);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Handler getter for the stroke-colour setter callback, cached like the others.
		/// </summary>
		static Delegate GetSetStrokeColor_IHandler ()
		{
			if (cb_setStrokeColor_I == null)
				cb_setStrokeColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetStrokeColor_I);
			return cb_setStrokeColor_I;
		}

		static void n_SetStrokeColor_I (IntPtr jnienv, IntPtr native__this, int strokeColor)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetStrokeColor (strokeColor);
		}

		/// <summary>
		/// Sends the stroke colour as a raw int, the same representation `TextColor` uses.
		/// </summary>
		[Register ("setStrokeColor", "(I)V", "GetSetStrokeColor_IHandler")]
		public unsafe virtual void SetStrokeColor (int strokeColor)
		{
			const string __id = "setStrokeColor.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (strokeColor);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate Java invokes when setStyle is called on a managed subclass.
		/// </summary>
		static Delegate GetSetStyle_Lcom_pdftron_pdf_model_AnnotStyle_Handler ()
		{
			if (cb_setStyle_Lcom_pdftron_pdf_model_AnnotStyle_ == null)
				cb_setStyle_Lcom_pdftron_pdf_model_AnnotStyle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetStyle_Lcom_pdftron_pdf_model_AnnotStyle_);
			return cb_setStyle_Lcom_pdftron_pdf_model_AnnotStyle_;
		}

		/// <summary>
		/// Java-side callback for setStyle. It resolves both the target style and the source style
		/// from their handles, then calls the managed `SetStyle` so an override runs.
		/// </summary>
		static void n_SetStyle_Lcom_pdftron_pdf_model_AnnotStyle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_other)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var other = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (native_other, JniHandleOwnership.DoNotTransfer);
			__this.SetStyle (other);
		}

	}
}
