/*
 * Lets C# code read and change a Java annotation-style object, and lets Java call back into
 * managed overrides of it. Each Java accessor appears as a virtual property whose getter or setter
 * calls the Java method through _members.InstanceMethods, keyed by a name-plus-JNI-descriptor
 * string such as "getOpacity.()F". In the other direction, each accessor's Register attribute
 * names a static Get...Handler. That handler builds a delegate on first request and keeps it in a
 * static cb_ field. The delegate wraps an n_ method that finds the managed wrapper for the
 * incoming Java handle and reads or writes the same property, so a managed subclass override is
 * what Java sees. Strings and objects cross the boundary as JNI local references, and every
 * conversion states who owns them through JniHandleOwnership.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Model
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']"
	public partial class AnnotStyle : global::Java.Lang.Object {

		/// <summary>
		/// Native-callable entry for Java's isRubberStamp. jnienv is the JNI environment pointer
		/// and native__this is the Java object's handle. It answers with the managed property, so a
		/// C# override is what the Java caller gets.
		/// </summary>
		static bool n_IsRubberStamp (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer borrows the handle: the local reference stays owned by the calling
			// Java frame, and the wrapper must not delete it. GetObject returns the managed peer
			// already tied to that Java object, or creates a wrapper for it.
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsRubberStamp;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='isRubberStamp' and count(parameter)=0]"
		public unsafe virtual bool IsRubberStamp {
			// The three Register strings are the Java method name, its JNI descriptor, and the
			// name of the static method that supplies the native callback. For example, "()Z"
			// reads as no parameters and a boolean result.
			[Register ("isRubberStamp", "()Z", "GetIsRubberStampHandler")]
			get {
				// The id joins the Java name and descriptor with a dot. It must match the Java
				// method exactly, or resolving the method fails when the property is first read.
				const string __id = "isRubberStamp.()Z";
			
				try {
					// Resolves the id against the Java class and calls it on this object's Java
					// peer with a null argument pointer, since the method takes no arguments.
					// Java's own virtual dispatch then picks any Java subclass override.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Connector named by IsRuler's Register attribute, used when a managed subclass overriding
		/// IsRuler must be reachable from Java. The delegate is built on the first call and stored
		/// in cb_isRuler, so later calls reuse it and the static field keeps it reachable.
		/// </summary>
		static Delegate GetIsRulerHandler ()
		{
			// _JniMarshal_PP_Z spells out the callback shape: two pointers (environment and
			// object) and a boolean result. CreateDelegate wraps it with the runtime's exception
			// marshalling at the native boundary.
			if (cb_isRuler == null)
				cb_isRuler = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsRuler));
			return cb_isRuler;
		}

		/// <summary>
		/// Java-to-managed path for isRuler. It resolves the peer from the borrowed handle and
		/// forwards to the virtual property.
		/// </summary>
		static bool n_IsRuler (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsRuler;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='isRuler' and count(parameter)=0]"
		public unsafe virtual bool IsRuler {
			// Getter-only boolean. Java's isRuler is called with no arguments, per the "()Z"
			// descriptor.
			[Register ("isRuler", "()Z", "GetIsRulerHandler")]
			get {
				const string __id = "isRuler.()Z";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Same lazy build-and-cache pattern, here for isSignature. A null cb_isSignature is the
		/// only case that creates a new delegate.
		/// </summary>
		static Delegate GetIsSignatureHandler ()
		{
			if (cb_isSignature == null)
				cb_isSignature = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsSignature));
			return cb_isSignature;
		}

		/// <summary>
		/// Returns the managed IsSignature value to Java as a JNI boolean.
		/// </summary>
		static bool n_IsSignature (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSignature;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='isSignature' and count(parameter)=0]"
		public unsafe virtual bool IsSignature {
			// Links Java's isSignature to this property for both directions: managed calls go out
			// through the id below, and Java calls come in through GetIsSignatureHandler.
			[Register ("isSignature", "()Z", "GetIsSignatureHandler")]
			get {
				const string __id = "isSignature.()Z";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Supplies the cached delegate for isSound. It has the same two-pointer, boolean-result
		/// shape as the other is-queries.
		/// </summary>
		static Delegate GetIsSoundHandler ()
		{
			if (cb_isSound == null)
				cb_isSound = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsSound));
			return cb_isSound;
		}

		/// <summary>
		/// Forwards a Java isSound call to the managed property, so an override in a C# subclass
		/// decides the answer.
		/// </summary>
		static bool n_IsSound (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSound;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='isSound' and count(parameter)=0]"
		public unsafe virtual bool IsSound {
			[Register ("isSound", "()Z", "GetIsSoundHandler")]
			get {
				const string __id = "isSound.()Z";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Connector for isSpacingFreeText. The delegate is created once and reused from
		/// cb_isSpacingFreeText.
		/// </summary>
		static Delegate GetIsSpacingFreeTextHandler ()
		{
			if (cb_isSpacingFreeText == null)
				cb_isSpacingFreeText = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsSpacingFreeText));
			return cb_isSpacingFreeText;
		}

		/// <summary>
		/// Looks up the wrapper for the Java object without taking ownership of its handle, then
		/// returns IsSpacingFreeText.
		/// </summary>
		static bool n_IsSpacingFreeText (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSpacingFreeText;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='isSpacingFreeText' and count(parameter)=0]"
		public unsafe virtual bool IsSpacingFreeText {
			[Register ("isSpacingFreeText", "()Z", "GetIsSpacingFreeTextHandler")]
			get {
				const string __id = "isSpacingFreeText.()Z";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Builds or reuses the native callback for isSquare.
		/// </summary>
		static Delegate GetIsSquareHandler ()
		{
			if (cb_isSquare == null)
				cb_isSquare = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsSquare));
			return cb_isSquare;
		}

		/// <summary>
		/// Java-facing bridge that reports IsSquare from the managed peer.
		/// </summary>
		static bool n_IsSquare (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSquare;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='isSquare' and count(parameter)=0]"
		public unsafe virtual bool IsSquare {
			[Register ("isSquare", "()Z", "GetIsSquareHandler")]
			get {
				const string __id = "isSquare.()Z";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches the isStickyNote callback delegate in a static field, so repeated registration
		/// requests return the same instance.
		/// </summary>
		static Delegate GetIsStickyNoteHandler ()
		{
			if (cb_isStickyNote == null)
				cb_isStickyNote = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsStickyNote));
			return cb_isStickyNote;
		}

		/// <summary>
		/// Resolves the peer for native__this and returns its IsStickyNote value.
		/// </summary>
		static bool n_IsStickyNote (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsStickyNote;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='isStickyNote' and count(parameter)=0]"
		public unsafe virtual bool IsStickyNote {
			[Register ("isStickyNote", "()Z", "GetIsStickyNoteHandler")]
			get {
				const string __id = "isStickyNote.()Z";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Connector for isWatermark, following the same null-check-then-create caching as the
		/// other handlers.
		/// </summary>
		static Delegate GetIsWatermarkHandler ()
		{
			if (cb_isWatermark == null)
				cb_isWatermark = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsWatermark));
			return cb_isWatermark;
		}

		/// <summary>
		/// Bridges Java's isWatermark to the managed IsWatermark property.
		/// </summary>
		static bool n_IsWatermark (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsWatermark;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='isWatermark' and count(parameter)=0]"
		public unsafe virtual bool IsWatermark {
			[Register ("isWatermark", "()Z", "GetIsWatermarkHandler")]
			get {
				const string __id = "isWatermark.()Z";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Supplies the delegate for isWidget, creating it only while cb_isWidget is still null.
		/// </summary>
		static Delegate GetIsWidgetHandler ()
		{
			if (cb_isWidget == null)
				cb_isWidget = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsWidget));
			return cb_isWidget;
		}

		/// <summary>
		/// Returns IsWidget for the Java object behind native__this.
		/// </summary>
		static bool n_IsWidget (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsWidget;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='isWidget' and count(parameter)=0]"
		public unsafe virtual bool IsWidget {
			[Register ("isWidget", "()Z", "GetIsWidgetHandler")]
			get {
				const string __id = "isWidget.()Z";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// _JniMarshal_PP_F differs from the boolean handlers only in its result: a float, matching
		/// the "()F" descriptor of getLetterSpacing.
		/// </summary>
		static Delegate GetGetLetterSpacingHandler ()
		{
			if (cb_getLetterSpacing == null)
				cb_getLetterSpacing = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetLetterSpacing));
			return cb_getLetterSpacing;
		}

		/// <summary>
		/// Reads LetterSpacing from the managed peer and hands the float back to Java.
		/// </summary>
		static float n_GetLetterSpacing (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LetterSpacing;
		}

		/// <summary>
		/// Connector for the setter side. _JniMarshal_PPF_V takes the two pointers plus one float
		/// and returns nothing, matching "(F)V".
		/// </summary>
		static Delegate GetSetLetterSpacing_FHandler ()
		{
			if (cb_setLetterSpacing_F == null)
				cb_setLetterSpacing_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetLetterSpacing_F));
			return cb_setLetterSpacing_F;
		}

		/// <summary>
		/// Java-to-managed setter path: the float Java passed arrives as spacing and is assigned to
		/// the property, so a managed override of the setter runs.
		/// </summary>
		static void n_SetLetterSpacing_F (IntPtr jnienv, IntPtr native__this, float spacing)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LetterSpacing = spacing;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getLetterSpacing' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setLetterSpacing' and count(parameter)=1 and parameter[1][@type='float']]"
		public unsafe virtual float LetterSpacing {
			// A single property carries both Register attributes: the getter maps to
			// getLetterSpacing, and the setter below maps to setLetterSpacing.
			[Register ("getLetterSpacing", "()F", "GetGetLetterSpacingHandler")]
			get {
				const string __id = "getLetterSpacing.()F";
			
				try {
					// A Java float is a .NET Single, hence InvokeVirtualSingleMethod.
					var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// "(F)V" reads as one float parameter and a void result, so the call below is a void
			// invocation with one argument.
			[Register ("setLetterSpacing", "(F)V", "GetSetLetterSpacing_FHandler")]
			set {
				const string __id = "setLetterSpacing.(F)V";
			
				// A one-slot argument array on the stack, valid only inside this setter, which is
				// why the property is unsafe. For example, assigning 2.5f stores 2.5f in
				// __args[0], and Java's setLetterSpacing receives 2.5.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					// The argument pointer replaces the null used by the getters; the Java method
					// reads exactly one slot from it.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Getter-only connector. MaxInternalThickness has no setter, so there is no matching set
		/// handler.
		/// </summary>
		static Delegate GetGetMaxInternalThicknessHandler ()
		{
			if (cb_getMaxInternalThickness == null)
				cb_getMaxInternalThickness = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetMaxInternalThickness));
			return cb_getMaxInternalThickness;
		}

		/// <summary>
		/// Returns MaxInternalThickness from the managed peer as a JNI float.
		/// </summary>
		static float n_GetMaxInternalThickness (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxInternalThickness;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getMaxInternalThickness' and count(parameter)=0]"
		public unsafe virtual float MaxInternalThickness {
			// Read-only float taken from Java's getMaxInternalThickness.
			[Register ("getMaxInternalThickness", "()F", "GetGetMaxInternalThicknessHandler")]
			get {
				const string __id = "getMaxInternalThickness.()F";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches the getOpacity callback delegate.
		/// </summary>
		static Delegate GetGetOpacityHandler ()
		{
			if (cb_getOpacity == null)
				cb_getOpacity = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetOpacity));
			return cb_getOpacity;
		}

		/// <summary>
		/// Java-to-managed read of Opacity.
		/// </summary>
		static float n_GetOpacity (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Opacity;
		}

		/// <summary>
		/// Connector for setOpacity, with the same one-float, void-result shape as
		/// setLetterSpacing.
		/// </summary>
		static Delegate GetSetOpacity_FHandler ()
		{
			if (cb_setOpacity_F == null)
				cb_setOpacity_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetOpacity_F));
			return cb_setOpacity_F;
		}

		/// <summary>
		/// Assigns the float Java passed to the managed Opacity property.
		/// </summary>
		static void n_SetOpacity_F (IntPtr jnienv, IntPtr native__this, float opacity)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Opacity = opacity;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getOpacity' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setOpacity' and count(parameter)=1 and parameter[1][@type='float']]"
		public unsafe virtual float Opacity {
			// Getter calls getOpacity with no arguments and returns its float unchanged. This
			// wrapper neither clamps nor rescales the value.
			[Register ("getOpacity", "()F", "GetGetOpacityHandler")]
			get {
				const string __id = "getOpacity.()F";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Setter packs the value into one stack slot and calls setOpacity. Whatever range
			// checking exists happens on the Java side.
			[Register ("setOpacity", "(F)V", "GetSetOpacity_FHandler")]
			set {
				const string __id = "setOpacity.(F)V";
			
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// _JniMarshal_PP_L returns a pointer, used here for the Java string result of
		/// getOverlayText.
		/// </summary>
		static Delegate GetGetOverlayTextHandler ()
		{
			if (cb_getOverlayText == null)
				cb_getOverlayText = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetOverlayText));
			return cb_getOverlayText;
		}

		/// <summary>
		/// Java calls this to read OverlayText from a managed override. The .NET string must be
		/// turned back into a Java object before returning.
		/// </summary>
		static IntPtr n_GetOverlayText (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a new Java string as a local reference. Returning it passes it to
			// the Java caller as the method result.
			return JNIEnv.NewString (__this.OverlayText);
		}

		/// <summary>
		/// Connector for setOverlayText. _JniMarshal_PPL_V takes the two pointers plus one object
		/// handle and returns nothing.
		/// </summary>
		static Delegate GetSetOverlayText_Ljava_lang_String_Handler ()
		{
			if (cb_setOverlayText_Ljava_lang_String_ == null)
				cb_setOverlayText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetOverlayText_Ljava_lang_String_));
			return cb_setOverlayText_Ljava_lang_String_;
		}

		/// <summary>
		/// Receives the Java string as a raw handle, converts it to .NET, and assigns it to the
		/// property.
		/// </summary>
		static void n_SetOverlayText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_text)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer because the argument reference belongs to the Java call frame. The
			// text is copied into a .NET string without deleting the handle.
			var text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			__this.OverlayText = text;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getOverlayText' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setOverlayText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		public unsafe virtual string OverlayText {
			// "()Ljava/lang/String;" reads as no parameters returning a java.lang.String; the
			// L...; form names an object type.
			[Register ("getOverlayText", "()Ljava/lang/String;", "GetGetOverlayTextHandler")]
			get {
				const string __id = "getOverlayText.()Ljava/lang/String;";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets GetString take over the returned local reference and
					// delete it after copying the characters, so repeated reads don't pile up
					// references in the JNI frame.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Setter converts the .NET string to a Java string, passes its handle as the single
			// argument, and then releases it.
			[Register ("setOverlayText", "(Ljava/lang/String;)V", "GetSetOverlayText_Ljava_lang_String_Handler")]
			set {
				const string __id = "setOverlayText.(Ljava/lang/String;)V";
				// The Java string is made before the try, so the finally below always has a handle
				// to delete once the call is attempted.
				IntPtr native_text = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_text);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleting the local reference runs even if setOverlayText throws. If the Java
					// object kept the string, its own reference keeps the string alive.
					JNIEnv.DeleteLocalRef (native_text);
				}
			}
		}

		/// <summary>
		/// Connector for the read-only getPDFTronFontName. It returns an object handle, hence
		/// _JniMarshal_PP_L.
		/// </summary>
		static Delegate GetGetPDFTronFontNameHandler ()
		{
			if (cb_getPDFTronFontName == null)
				cb_getPDFTronFontName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetPDFTronFontName));
			return cb_getPDFTronFontName;
		}

		static IntPtr n_GetPDFTronFontName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed PDFTronFontName to a new Java string local reference for the
			// caller.
			return JNIEnv.NewString (__this.PDFTronFontName);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getPDFTronFontName' and count(parameter)=0]"
		public unsafe virtual string PDFTronFontName {
			// Read-only string. The returned Java reference is owned here and freed by GetString
			// after copying.
			[Register ("getPDFTronFontName", "()Ljava/lang/String;", "GetGetPDFTronFontNameHandler")]
			get {
				const string __id = "getPDFTronFontName.()Ljava/lang/String;";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// _JniMarshal_PP_I returns an int, matching the "()I" descriptor of getPrecision.
		/// </summary>
		static Delegate GetGetPrecisionHandler ()
		{
			if (cb_getPrecision == null)
				cb_getPrecision = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetPrecision));
			return cb_getPrecision;
		}

		/// <summary>
		/// Reports the managed Precision value to Java.
		/// </summary>
		static int n_GetPrecision (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Precision;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getPrecision' and count(parameter)=0]"
		public unsafe virtual int Precision {
			// A Java int maps to Int32, so the call is InvokeVirtualInt32Method and the result
			// needs no conversion.
			[Register ("getPrecision", "()I", "GetGetPrecisionHandler")]
			get {
				const string __id = "getPrecision.()I";
			
				try {
					// Returns exactly what Java's getPrecision returns; this wrapper applies no
					// range or default.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Boolean connector for getPressureSensitive. The Java name starts with get rather than
		/// is, but the shape is the same two pointers and a boolean result.
		/// </summary>
		static Delegate GetGetPressureSensitiveHandler ()
		{
			if (cb_getPressureSensitive == null)
				cb_getPressureSensitive = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetPressureSensitive));
			return cb_getPressureSensitive;
		}

		/// <summary>
		/// Returns PressureSensitive from the managed peer.
		/// </summary>
		static bool n_GetPressureSensitive (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PressureSensitive;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getPressureSensitive' and count(parameter)=0]"
		public unsafe virtual bool PressureSensitive {
			// Read-only boolean taken from Java's getPressureSensitive.
			[Register ("getPressureSensitive", "()Z", "GetGetPressureSensitiveHandler")]
			get {
				const string __id = "getPressureSensitive.()Z";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Connector for getRulerBaseUnit, returning a string handle.
		/// </summary>
		static Delegate GetGetRulerBaseUnitHandler ()
		{
			if (cb_getRulerBaseUnit == null)
				cb_getRulerBaseUnit = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetRulerBaseUnit));
			return cb_getRulerBaseUnit;
		}

		static IntPtr n_GetRulerBaseUnit (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps RulerBaseUnit in a new Java string local reference for the return value.
			return JNIEnv.NewString (__this.RulerBaseUnit);
		}

		/// <summary>
		/// Connector for setRulerBaseUnit, which takes one object handle and returns nothing.
		/// </summary>
		static Delegate GetSetRulerBaseUnit_Ljava_lang_String_Handler ()
		{
			if (cb_setRulerBaseUnit_Ljava_lang_String_ == null)
				cb_setRulerBaseUnit_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetRulerBaseUnit_Ljava_lang_String_));
			return cb_setRulerBaseUnit_Ljava_lang_String_;
		}

		static void n_SetRulerBaseUnit_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_unit)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the borrowed Java string into .NET without taking ownership, then assigns it.
			var unit = JNIEnv.GetString (native_unit, JniHandleOwnership.DoNotTransfer);
			__this.RulerBaseUnit = unit;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getRulerBaseUnit' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setRulerBaseUnit' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		public unsafe virtual string RulerBaseUnit {
			// String getter with the same ownership hand-off as OverlayText: the local reference
			// is consumed by GetString.
			[Register ("getRulerBaseUnit", "()Ljava/lang/String;", "GetGetRulerBaseUnitHandler")]
			get {
				const string __id = "getRulerBaseUnit.()Ljava/lang/String;";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Setter creates a Java string for the unit, calls setRulerBaseUnit, and releases the
			// reference afterward.
			[Register ("setRulerBaseUnit", "(Ljava/lang/String;)V", "GetSetRulerBaseUnit_Ljava_lang_String_Handler")]
			set {
				const string __id = "setRulerBaseUnit.(Ljava/lang/String;)V";
				// Made before the try so the finally can always release it.
				IntPtr native_unit = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_unit);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Frees the local reference whether or not the Java call succeeded.
					JNIEnv.DeleteLocalRef (native_unit);
				}
			}
		}

		/// <summary>
		/// Float connector for getRulerBaseValue.
		/// </summary>
		static Delegate GetGetRulerBaseValueHandler ()
		{
			if (cb_getRulerBaseValue == null)
				cb_getRulerBaseValue = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetRulerBaseValue));
			return cb_getRulerBaseValue;
		}

		/// <summary>
		/// Returns RulerBaseValue to Java.
		/// </summary>
		static float n_GetRulerBaseValue (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RulerBaseValue;
		}

		/// <summary>
		/// One-float, void-result connector for setRulerBaseValue.
		/// </summary>
		static Delegate GetSetRulerBaseValue_FHandler ()
		{
			if (cb_setRulerBaseValue_F == null)
				cb_setRulerBaseValue_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetRulerBaseValue_F));
			return cb_setRulerBaseValue_F;
		}

		/// <summary>
		/// The parameter named value is the float from Java, assigned straight to the property.
		/// </summary>
		static void n_SetRulerBaseValue_F (IntPtr jnienv, IntPtr native__this, float value)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RulerBaseValue = value;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getRulerBaseValue' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setRulerBaseValue' and count(parameter)=1 and parameter[1][@type='float']]"
		public unsafe virtual float RulerBaseValue {
			// Reads the base value as a Single from Java's getRulerBaseValue.
			[Register ("getRulerBaseValue", "()F", "GetGetRulerBaseValueHandler")]
			get {
				const string __id = "getRulerBaseValue.()F";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// For example, setting 12f puts 12f in the single stack slot, and Java's
			// setRulerBaseValue receives 12.
			[Register ("setRulerBaseValue", "(F)V", "GetSetRulerBaseValue_FHandler")]
			set {
				const string __id = "setRulerBaseValue.(F)V";
			
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Connector for getRulerItem, which returns an object handle.
		/// </summary>
		static Delegate GetGetRulerItemHandler ()
		{
			if (cb_getRulerItem == null)
				cb_getRulerItem = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetRulerItem));
			return cb_getRulerItem;
		}

		/// <summary>
		/// Returns the managed RulerItem to Java as a handle instead of a string.
		/// </summary>
		static IntPtr n_GetRulerItem (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a new local reference to the Java peer of the managed
			// RulerItem, which becomes the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.RulerItem);
		}

		/// <summary>
		/// Connector for setRulerItem. It has the same pointer-in, void-out shape as the string
		/// setters, but the argument is a RulerItem handle.
		/// </summary>
		static Delegate GetSetRulerItem_Lcom_pdftron_pdf_model_RulerItem_Handler ()
		{
			if (cb_setRulerItem_Lcom_pdftron_pdf_model_RulerItem_ == null)
				cb_setRulerItem_Lcom_pdftron_pdf_model_RulerItem_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetRulerItem_Lcom_pdftron_pdf_model_RulerItem_));
			return cb_setRulerItem_Lcom_pdftron_pdf_model_RulerItem_;
		}

		static void n_SetRulerItem_Lcom_pdftron_pdf_model_RulerItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ruler)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Finds or creates the RulerItem wrapper for the borrowed argument handle.
			// DoNotTransfer leaves the reference with the Java frame.
			var ruler = global::Java.Lang.Object.GetObject<pdftron.PDF.Model.RulerItem> (native_ruler, JniHandleOwnership.DoNotTransfer);
			__this.RulerItem = ruler;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getRulerItem' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setRulerItem' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.model.RulerItem']]"
		public unsafe virtual pdftron.PDF.Model.RulerItem RulerItem {
			// "()Lcom/pdftron/pdf/model/RulerItem;" reads as no parameters returning that Java
			// class.
			[Register ("getRulerItem", "()Lcom/pdftron/pdf/model/RulerItem;", "GetGetRulerItemHandler")]
			get {
				const string __id = "getRulerItem.()Lcom/pdftron/pdf/model/RulerItem;";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef gives the wrapper ownership of the returned reference.
					// GetObject reuses a wrapper already tied to that Java object, or creates one.
					return global::Java.Lang.Object.GetObject<pdftron.PDF.Model.RulerItem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// The setter passes the RulerItem's existing Java handle directly; no new Java object
			// is created, so there is nothing to delete afterward.
			[Register ("setRulerItem", "(Lcom/pdftron/pdf/model/RulerItem;)V", "GetSetRulerItem_Lcom_pdftron_pdf_model_RulerItem_Handler")]
			set {
				const string __id = "setRulerItem.(Lcom/pdftron/pdf/model/RulerItem;)V";
			
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null RulerItem becomes IntPtr.Zero, a null Java reference; otherwise the
					// wrapper's own Handle is passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed RulerItem reachable until the Java call returns, so its
					// wrapper isn't finalized and its handle released while Java is still using
					// it.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Connector for getRulerTranslateUnit, returning a string handle.
		/// </summary>
		static Delegate GetGetRulerTranslateUnitHandler ()
		{
			if (cb_getRulerTranslateUnit == null)
				cb_getRulerTranslateUnit = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetRulerTranslateUnit));
			return cb_getRulerTranslateUnit;
		}

		static IntPtr n_GetRulerTranslateUnit (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps RulerTranslateUnit in a new Java string for the caller.
			return JNIEnv.NewString (__this.RulerTranslateUnit);
		}

		/// <summary>
		/// Connector for setRulerTranslateUnit, taking one string handle.
		/// </summary>
		static Delegate GetSetRulerTranslateUnit_Ljava_lang_String_Handler ()
		{
			if (cb_setRulerTranslateUnit_Ljava_lang_String_ == null)
				cb_setRulerTranslateUnit_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetRulerTranslateUnit_Ljava_lang_String_));
			return cb_setRulerTranslateUnit_Ljava_lang_String_;
		}

		static void n_SetRulerTranslateUnit_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_unit)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var unit = JNIEnv.GetString (native_unit, JniHandleOwnership.DoNotTransfer);
			// Assigns the copied string to the managed property, so a subclass override of the
			// setter runs.
			__this.RulerTranslateUnit = unit;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getRulerTranslateUnit' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setRulerTranslateUnit' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		public unsafe virtual string RulerTranslateUnit {
			// Same borrowed-in, owned-out string handling as RulerBaseUnit, but bound to the
			// translate-unit Java methods.
			[Register ("getRulerTranslateUnit", "()Ljava/lang/String;", "GetGetRulerTranslateUnitHandler")]
			get {
				const string __id = "getRulerTranslateUnit.()Ljava/lang/String;";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Java string made from the value, passed as the one argument, and released in the
			// finally.
			[Register ("setRulerTranslateUnit", "(Ljava/lang/String;)V", "GetSetRulerTranslateUnit_Ljava_lang_String_Handler")]
			set {
				const string __id = "setRulerTranslateUnit.(Ljava/lang/String;)V";
				IntPtr native_unit = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_unit);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Releases the temporary Java string even when the call throws.
					JNIEnv.DeleteLocalRef (native_unit);
				}
			}
		}

		/// <summary>
		/// Float connector for getRulerTranslateValue.
		/// </summary>
		static Delegate GetGetRulerTranslateValueHandler ()
		{
			if (cb_getRulerTranslateValue == null)
				cb_getRulerTranslateValue = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetRulerTranslateValue));
			return cb_getRulerTranslateValue;
		}

		/// <summary>
		/// Returns RulerTranslateValue to Java.
		/// </summary>
		static float n_GetRulerTranslateValue (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RulerTranslateValue;
		}

		/// <summary>
		/// Connector for setRulerTranslateValue, with one float in and nothing out.
		/// </summary>
		static Delegate GetSetRulerTranslateValue_FHandler ()
		{
			if (cb_setRulerTranslateValue_F == null)
				cb_setRulerTranslateValue_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetRulerTranslateValue_F));
			return cb_setRulerTranslateValue_F;
		}

		/// <summary>
		/// Forwards the float from Java to the managed setter.
		/// </summary>
		static void n_SetRulerTranslateValue_F (IntPtr jnienv, IntPtr native__this, float value)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RulerTranslateValue = value;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='getRulerTranslateValue' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='AnnotStyle']/method[@name='setRulerTranslateValue' and count(parameter)=1 and parameter[1][@type='float']]"
		public unsafe virtual float RulerTranslateValue {
			// Float getter bound to getRulerTranslateValue, with the same Single mapping as the
			// other float properties.
			[Register ("getRulerTranslateValue", "()F", "GetGetRulerTranslateValueHandler")]
			get {
				const string __id = "getRulerTranslateValue.()F";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Setter for the translate value; the single float argument goes in a stack-allocated
			// slot, as with RulerBaseValue.
			[Register ("setRulerTranslateValue", "(F)V", "GetSetRulerTranslateValue_FHandler")]
			set {
				const string __id = "setRulerTranslateValue.(F)V";
			
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Boolean connector for getSnap, cached in cb_getSnap after the first call.
		/// </summary>
		static Delegate GetGetSnapHandler ()
		{
			if (cb_getSnap == null)
				cb_getSnap = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetSnap));
			return cb_getSnap;
		}

		/// <summary>
		/// Returns the managed Snap value to Java.
		/// </summary>
		static bool n_GetSnap (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AnnotStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Snap;
		}

		/// <summary>
		/// _JniMarshal_PPZ_V takes the two pointers plus one boolean and returns nothing, the shape
		/// of a "(Z)V" setter. The delegate is created once and cached in cb_setSnap_Z.
		/// </summary>
		static Delegate GetSetSnap_ZHandler ()
		{
			if (cb_setSnap_Z == null)
				cb_setSnap_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetSnap_Z));
			return cb_setSnap_Z;
		}

	}
}
