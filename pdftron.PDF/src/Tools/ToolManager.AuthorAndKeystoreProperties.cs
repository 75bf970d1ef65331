/*
 * Passes a set of ToolManager settings across the Java–.NET boundary in both directions: the
 * annotation style map, toolbar order, author identity, free-text and selection flags, page
 * indicator, cache file name, activity, and the keystore path and password. Each managed property
 * reads or writes the Java value by calling the matching Java method through
 * _members.InstanceMethods, using the JNI name-and-signature string as its lookup key. Each n_
 * static method is the reverse path. Java calls it with raw JNI pointers, and it finds the managed
 * peer and forwards to the property, so a managed override is honored. The Get...Handler methods
 * build and cache those callback delegates, and each Register attribute ties an accessor to its
 * Java method, its descriptor and its handler.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools
{
	public partial class ToolManager : Java.Lang.Object, pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, pdftronprivate.PDF.PDFViewCtrl.IToolManager
	{
		/// <summary>
		/// Java-to-managed callback for getAnnotStyleProperties. It finds the peer, reads the
		/// managed property, and turns the result into a JNI local reference that Java receives as
		/// the method's return value.
		/// </summary>
		static IntPtr n_GetAnnotStyleProperties (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the incoming this reference belongs to the JNI call
			// frame, so the wrapper must not delete it.
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle builds a Java-side map from the managed dictionary, keyed by Java
			// Integer, and returns a new local reference as the HashMap result.
			return JavaDictionary<Java.Lang.Integer, pdftron.PDF.Model.AnnotStyleProperty>.ToLocalJniHandle (__this.AnnotStyleProperties);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='getAnnotStyleProperties' and count(parameter)=0]"
		public virtual unsafe IDictionary<Java.Lang.Integer, pdftron.PDF.Model.AnnotStyleProperty> AnnotStyleProperties {
			// The third argument names the static method that supplies the callback delegate for
			// this accessor. The descriptor must match the Java method exactly, or the Java method
			// cannot be bound to this property.
			[Register ("getAnnotStyleProperties", "()Ljava/util/HashMap;", "GetGetAnnotStylePropertiesHandler")]
			get {
				// The id joins the Java method name and its JNI descriptor with a dot. _members
				// uses it to find and cache the Java method, so it must stay in step with the
				// Register attribute above.
				const string __id = "getAnnotStyleProperties.()Ljava/util/HashMap;";
				// Null is passed for the arguments because the Java getter takes none. When this
				// is an instance of a managed subclass, the call is made nonvirtually, so it
				// reaches the Java implementation instead of looping back through
				// n_GetAnnotStyleProperties into a managed override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the JavaDictionary
				// wrapper, which then owns it and is responsible for releasing it.
				return JavaDictionary<Java.Lang.Integer, pdftron.PDF.Model.AnnotStyleProperty>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Builds the callback delegate for getAnnotToolbarPrecedence on first use and stores it in
		/// a static field, so later requests reuse the same delegate.
		/// </summary>
		static Delegate GetGetAnnotToolbarPrecedenceHandler ()
		{
			// The null test makes creation lazy. CreateDelegate wraps n_GetAnnotToolbarPrecedence
			// so that a managed exception thrown inside the callback is handled by the runtime
			// instead of unwinding through JNI frames.
			if (cb_getAnnotToolbarPrecedence == null)
				cb_getAnnotToolbarPrecedence = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetAnnotToolbarPrecedence));
			return cb_getAnnotToolbarPrecedence;
		}

		static IntPtr n_GetAnnotToolbarPrecedence (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList.ToLocalJniHandle converts the managed list of ToolMode values into a Java
			// list reference, which is handed back as the ArrayList return value.
			return JavaList<ToolManager.ToolMode>.ToLocalJniHandle (__this.AnnotToolbarPrecedence);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='getAnnotToolbarPrecedence' and count(parameter)=0]"
		public virtual unsafe IList<ToolManager.ToolMode> AnnotToolbarPrecedence {
			[Register ("getAnnotToolbarPrecedence", "()Ljava/util/ArrayList;", "GetGetAnnotToolbarPrecedenceHandler")]
			get {
				const string __id = "getAnnotToolbarPrecedence.()Ljava/util/ArrayList;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The same ownership rule applies as for the map getter: the JavaList wrapper
				// adopts the returned ArrayList local reference.
				return JavaList<ToolManager.ToolMode>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Marked Obsolete like the property it serves. The callback path still works, so Java can
		/// still reach a managed override of AnnotationToolbarHeight.
		/// </summary>
		[Obsolete]
		static Delegate GetGetAnnotationToolbarHeightHandler ()
		{
			if (cb_getAnnotationToolbarHeight == null)
				cb_getAnnotationToolbarHeight = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_I (n_GetAnnotationToolbarHeight));
			return cb_getAnnotationToolbarHeight;
		}

		[Obsolete]
		static int n_GetAnnotationToolbarHeight (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// An int crosses JNI as a primitive, so the return needs no reference conversion or
			// cleanup.
			return __this.AnnotationToolbarHeight;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='getAnnotationToolbarHeight' and count(parameter)=0]"
		[Obsolete ("deprecated")]
		public virtual unsafe int AnnotationToolbarHeight {
			[Register ("getAnnotationToolbarHeight", "()I", "GetGetAnnotationToolbarHeightHandler")]
			get {
				const string __id = "getAnnotationToolbarHeight.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// The author id needs two handlers, one each for getAuthorId and setAuthorId, because the
		/// property has both accessors registered.
		/// </summary>
		static Delegate GetGetAuthorIdHandler ()
		{
			if (cb_getAuthorId == null)
				cb_getAuthorId = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetAuthorId));
			return cb_getAuthorId;
		}

		static IntPtr n_GetAuthorId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a fresh Java string local reference from the current managed
			// value, and Java receives it as the result of getAuthorId.
			return JNIEnv.NewString (__this.AuthorId);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='setAuthorId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		static Delegate GetSetAuthorId_Ljava_lang_String_Handler ()
		{
			// Same lazy caching as the getter handler. This delegate takes the string argument as
			// an extra pointer and returns nothing.
			if (cb_setAuthorId_Ljava_lang_String_ == null)
				cb_setAuthorId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPL_V (n_SetAuthorId_Ljava_lang_String_));
			return cb_setAuthorId_Ljava_lang_String_;
		}

		static void n_SetAuthorId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_authorId)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the argument reference owned by the JNI frame. GetString builds
			// a managed string from it, so the value stays usable after the callback returns.
			var authorId = JNIEnv.GetString (native_authorId, JniHandleOwnership.DoNotTransfer);
			// Assigning through the property means a managed subclass's setter override runs. The
			// base setter sends the value on to Java.
			__this.AuthorId = authorId;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='getAuthorId' and count(parameter)=0]"
		public virtual unsafe string AuthorId {
			[Register ("getAuthorId", "()Ljava/lang/String;", "GetGetAuthorIdHandler")]
			get {
				const string __id = "getAuthorId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString converts the returned Java string. TransferLocalRef lets it release
				// the local reference once the conversion is done.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// The setter has its own registration, with a descriptor that takes a String and
			// returns void, and its own handler, separate from the getter's.
			[Register ("setAuthorId", "(Ljava/lang/String;)V", "GetSetAuthorId_Ljava_lang_String_Handler")]
			set {
				const string __id = "setAuthorId.(Ljava/lang/String;)V";
				// A local reference is created for the argument because JNI calls accept only Java
				// objects, not managed strings.
				IntPtr native_value = JNIEnv.NewString (value);
				// The try/finally deletes the local reference even when the Java setter throws.
				// Without it, repeated failing calls would leave entries in the JNI local
				// reference table.
				try {
					// stackalloc places the one-element argument array on the stack. This needs
					// the unsafe modifier, and the memory is freed when the accessor returns.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// The reference is deleted only after the call returns, since Java reads the
					// string during the call. If Java stores the string, it holds its own
					// reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The author name handlers mirror the author id ones; only the Java method names and the
		/// target property differ.
		/// </summary>
		static Delegate GetGetAuthorNameHandler ()
		{
			if (cb_getAuthorName == null)
				cb_getAuthorName = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetAuthorName));
			return cb_getAuthorName;
		}

		static IntPtr n_GetAuthorName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Builds a new Java string from AuthorName each time Java asks, so Java always sees
			// the current managed value.
			return JNIEnv.NewString (__this.AuthorName);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='setAuthorName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		static Delegate GetSetAuthorName_Ljava_lang_String_Handler ()
		{
			if (cb_setAuthorName_Ljava_lang_String_ == null)
				cb_setAuthorName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPL_V (n_SetAuthorName_Ljava_lang_String_));
			return cb_setAuthorName_Ljava_lang_String_;
		}

		static void n_SetAuthorName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_authorName)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming string is borrowed, not owned, which is why DoNotTransfer is used here
			// just as with the author id.
			var authorName = JNIEnv.GetString (native_authorName, JniHandleOwnership.DoNotTransfer);
			__this.AuthorName = authorName;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='getAuthorName' and count(parameter)=0]"
		public virtual unsafe string AuthorName {
			[Register ("getAuthorName", "()Ljava/lang/String;", "GetGetAuthorNameHandler")]
			get {
				const string __id = "getAuthorName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef releases the returned reference after GetString has read it.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setAuthorName", "(Ljava/lang/String;)V", "GetSetAuthorName_Ljava_lang_String_Handler")]
			set {
				const string __id = "setAuthorName.(Ljava/lang/String;)V";
				IntPtr native_value = JNIEnv.NewString (value);
				// Same cleanup guarantee as the AuthorId setter: native_value is freed whether or
				// not the Java call succeeds.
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
		/// The boolean accessors need no reference handling, because a jboolean crosses JNI as a
		/// primitive.
		/// </summary>
		static Delegate GetIsAutoResizeFreeTextHandler ()
		{
			if (cb_isAutoResizeFreeText == null)
				cb_isAutoResizeFreeText = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_Z (n_IsAutoResizeFreeText));
			return cb_isAutoResizeFreeText;
		}

		static bool n_IsAutoResizeFreeText (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed flag is returned straight to Java as a primitive boolean.
			return __this.AutoResizeFreeText;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='setAutoResizeFreeText' and count(parameter)=1 and parameter[1][@type='boolean']]"
		static Delegate GetSetAutoResizeFreeText_ZHandler ()
		{
			if (cb_setAutoResizeFreeText_Z == null)
				cb_setAutoResizeFreeText_Z = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPZ_V (n_SetAutoResizeFreeText_Z));
			return cb_setAutoResizeFreeText_Z;
		}

		/// <summary>
		/// The flag arrives already converted to bool, so only the peer lookup is needed before the
		/// assignment.
		/// </summary>
		static void n_SetAutoResizeFreeText_Z (IntPtr jnienv, IntPtr native__this, bool autoResizeFreeText)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AutoResizeFreeText = autoResizeFreeText;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='isAutoResizeFreeText' and count(parameter)=0]"
		public virtual unsafe bool AutoResizeFreeText {
			[Register ("isAutoResizeFreeText", "()Z", "GetIsAutoResizeFreeTextHandler")]
			get {
				const string __id = "isAutoResizeFreeText.()Z";
				// InvokeVirtualBooleanMethod matches the Z return descriptor in the id.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setAutoResizeFreeText", "(Z)V", "GetSetAutoResizeFreeText_ZHandler")]
			set {
				const string __id = "setAutoResizeFreeText.(Z)V";
				// Unlike the string setters, there is no try/finally here, because a bool argument
				// creates no local reference to free.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Auto-select handlers follow the same flag pattern: one cached getter delegate and one
		/// cached setter delegate.
		/// </summary>
		static Delegate GetIsAutoSelectAnnotationHandler ()
		{
			if (cb_isAutoSelectAnnotation == null)
				cb_isAutoSelectAnnotation = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_Z (n_IsAutoSelectAnnotation));
			return cb_isAutoSelectAnnotation;
		}

		static bool n_IsAutoSelectAnnotation (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AutoSelectAnnotation;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='setAutoSelectAnnotation' and count(parameter)=1 and parameter[1][@type='boolean']]"
		static Delegate GetSetAutoSelectAnnotation_ZHandler ()
		{
			if (cb_setAutoSelectAnnotation_Z == null)
				cb_setAutoSelectAnnotation_Z = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPZ_V (n_SetAutoSelectAnnotation_Z));
			return cb_setAutoSelectAnnotation_Z;
		}

		static void n_SetAutoSelectAnnotation_Z (IntPtr jnienv, IntPtr native__this, bool autoSelect)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwarding through the property lets a managed override of AutoSelectAnnotation see
			// values that Java sets.
			__this.AutoSelectAnnotation = autoSelect;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='isAutoSelectAnnotation' and count(parameter)=0]"
		public virtual unsafe bool AutoSelectAnnotation {
			[Register ("isAutoSelectAnnotation", "()Z", "GetIsAutoSelectAnnotationHandler")]
			get {
				const string __id = "isAutoSelectAnnotation.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setAutoSelectAnnotation", "(Z)V", "GetSetAutoSelectAnnotation_ZHandler")]
			set {
				const string __id = "setAutoSelectAnnotation.(Z)V";
				// A single-slot argument array holds the bool, matching the one parameter in the
				// (Z)V descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Page-number indicator handlers, built lazily on the first request for each.
		/// </summary>
		static Delegate GetIsBuiltInPageNumberIndicatorVisibleHandler ()
		{
			if (cb_isBuiltInPageNumberIndicatorVisible == null)
				cb_isBuiltInPageNumberIndicatorVisible = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_Z (n_IsBuiltInPageNumberIndicatorVisible));
			return cb_isBuiltInPageNumberIndicatorVisible;
		}

		static bool n_IsBuiltInPageNumberIndicatorVisible (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BuiltInPageNumberIndicatorVisible;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='setBuiltInPageNumberIndicatorVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
		static Delegate GetSetBuiltInPageNumberIndicatorVisible_ZHandler ()
		{
			if (cb_setBuiltInPageNumberIndicatorVisible_Z == null)
				cb_setBuiltInPageNumberIndicatorVisible_Z = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPZ_V (n_SetBuiltInPageNumberIndicatorVisible_Z));
			return cb_setBuiltInPageNumberIndicatorVisible_Z;
		}

		static void n_SetBuiltInPageNumberIndicatorVisible_Z (IntPtr jnienv, IntPtr native__this, bool visible)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The visibility flag Java passes is stored through the managed property, so an
			// override can react to it.
			__this.BuiltInPageNumberIndicatorVisible = visible;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='isBuiltInPageNumberIndicatorVisible' and count(parameter)=0]"
		public virtual unsafe bool BuiltInPageNumberIndicatorVisible {
			[Register ("isBuiltInPageNumberIndicatorVisible", "()Z", "GetIsBuiltInPageNumberIndicatorVisibleHandler")]
			get {
				const string __id = "isBuiltInPageNumberIndicatorVisible.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setBuiltInPageNumberIndicatorVisible", "(Z)V", "GetSetBuiltInPageNumberIndicatorVisible_ZHandler")]
			set {
				// The descriptor takes a boolean and returns void, so InvokeVirtualVoidMethod is
				// used and nothing comes back.
				const string __id = "setBuiltInPageNumberIndicatorVisible.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cache file name handlers follow the string pattern, with a reference created on return
		/// and borrowed on input.
		/// </summary>
		static Delegate GetGetCacheFileNameHandler ()
		{
			if (cb_getCacheFileName == null)
				cb_getCacheFileName = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetCacheFileName));
			return cb_getCacheFileName;
		}

		static IntPtr n_GetCacheFileName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The return value is a new local reference that Java receives as its String result.
			return JNIEnv.NewString (__this.CacheFileName);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='setCacheFileName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		static Delegate GetSetCacheFileName_Ljava_lang_String_Handler ()
		{
			if (cb_setCacheFileName_Ljava_lang_String_ == null)
				cb_setCacheFileName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPL_V (n_SetCacheFileName_Ljava_lang_String_));
			return cb_setCacheFileName_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java parameter is named tag here, but the value is stored unchanged into
		/// CacheFileName.
		/// </summary>
		static void n_SetCacheFileName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			__this.CacheFileName = tag;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='getCacheFileName' and count(parameter)=0]"
		public virtual unsafe string CacheFileName {
			[Register ("getCacheFileName", "()Ljava/lang/String;", "GetGetCacheFileNameHandler")]
			get {
				const string __id = "getCacheFileName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef frees the returned string reference once it has been converted.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setCacheFileName", "(Ljava/lang/String;)V", "GetSetCacheFileName_Ljava_lang_String_Handler")]
			set {
				const string __id = "setCacheFileName.(Ljava/lang/String;)V";
				// The cache name must become a Java string before the call, and it is deleted in
				// the finally below.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Runs after both success and failure, so each set call creates one local
					// reference and removes it again.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Copy-annotated-text handlers, cached in static fields so the same delegate is reused.
		/// </summary>
		static Delegate GetIsCopyAnnotatedTextToNoteEnabledHandler ()
		{
			if (cb_isCopyAnnotatedTextToNoteEnabled == null)
				cb_isCopyAnnotatedTextToNoteEnabled = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_Z (n_IsCopyAnnotatedTextToNoteEnabled));
			return cb_isCopyAnnotatedTextToNoteEnabled;
		}

		static bool n_IsCopyAnnotatedTextToNoteEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CopyAnnotatedTextToNoteEnabled;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='setCopyAnnotatedTextToNoteEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		static Delegate GetSetCopyAnnotatedTextToNoteEnabled_ZHandler ()
		{
			if (cb_setCopyAnnotatedTextToNoteEnabled_Z == null)
				cb_setCopyAnnotatedTextToNoteEnabled_Z = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPZ_V (n_SetCopyAnnotatedTextToNoteEnabled_Z));
			return cb_setCopyAnnotatedTextToNoteEnabled_Z;
		}

		static void n_SetCopyAnnotatedTextToNoteEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enable)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The enable argument is applied through the property, which calls the Java setter
			// unless it is overridden.
			__this.CopyAnnotatedTextToNoteEnabled = enable;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='isCopyAnnotatedTextToNoteEnabled' and count(parameter)=0]"
		public virtual unsafe bool CopyAnnotatedTextToNoteEnabled {
			[Register ("isCopyAnnotatedTextToNoteEnabled", "()Z", "GetIsCopyAnnotatedTextToNoteEnabledHandler")]
			get {
				const string __id = "isCopyAnnotatedTextToNoteEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setCopyAnnotatedTextToNoteEnabled", "(Z)V", "GetSetCopyAnnotatedTextToNoteEnabled_ZHandler")]
			set {
				const string __id = "setCopyAnnotatedTextToNoteEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// No reference cleanup is needed after the call, because a primitive argument was
				// passed.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// The activity handlers move an object reference rather than a string, so conversion goes
		/// through GetObject and ToLocalJniHandle instead of the string helpers.
		/// </summary>
		static Delegate GetGetCurrentActivityHandler ()
		{
			if (cb_getCurrentActivity == null)
				cb_getCurrentActivity = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetCurrentActivity));
			return cb_getCurrentActivity;
		}

		static IntPtr n_GetCurrentActivity (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a new local reference to the activity's Java object to serve
			// as the return value.
			return JNIEnv.ToLocalJniHandle (__this.CurrentActivity);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='setCurrentActivity' and count(parameter)=1 and parameter[1][@type='androidx.fragment.app.FragmentActivity']]"
		static Delegate GetSetCurrentActivity_Landroidx_fragment_app_FragmentActivity_Handler ()
		{
			if (cb_setCurrentActivity_Landroidx_fragment_app_FragmentActivity_ == null)
				cb_setCurrentActivity_Landroidx_fragment_app_FragmentActivity_ = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPL_V (n_SetCurrentActivity_Landroidx_fragment_app_FragmentActivity_));
			return cb_setCurrentActivity_Landroidx_fragment_app_FragmentActivity_;
		}

		static void n_SetCurrentActivity_Landroidx_fragment_app_FragmentActivity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject finds or creates the managed peer for the Java activity. DoNotTransfer is
			// used because the caller's frame owns the argument reference.
			var activity = Java.Lang.Object.GetObject<AndroidX.Fragment.App.FragmentActivity> (native_activity, JniHandleOwnership.DoNotTransfer);
			__this.CurrentActivity = activity;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='getCurrentActivity' and count(parameter)=0]"
		public virtual unsafe AndroidX.Fragment.App.FragmentActivity CurrentActivity {
			[Register ("getCurrentActivity", "()Landroidx/fragment/app/FragmentActivity;", "GetGetCurrentActivityHandler")]
			get {
				const string __id = "getCurrentActivity.()Landroidx/fragment/app/FragmentActivity;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// With TransferLocalRef, GetObject takes ownership of the returned reference while
				// it finds or wraps the peer.
				return Java.Lang.Object.GetObject<AndroidX.Fragment.App.FragmentActivity> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setCurrentActivity", "(Landroidx/fragment/app/FragmentActivity;)V", "GetSetCurrentActivity_Landroidx_fragment_app_FragmentActivity_Handler")]
			set {
				const string __id = "setCurrentActivity.(Landroidx/fragment/app/FragmentActivity;)V";
				// This try frees no reference of its own. It exists so that the finally can keep
				// value alive for the whole call.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null activity is sent as IntPtr.Zero, which Java sees as null. Otherwise
					// the peer's existing handle is passed, and no new reference is created.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// KeepAlive keeps value reachable until the Java call returns, so the garbage
					// collector cannot finalize the peer and release its handle while Java is
					// still using it.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Handlers for the empty free-text flag, following the boolean pattern with lazy delegate
		/// caching.
		/// </summary>
		static Delegate GetIsDeleteEmptyFreeTextHandler ()
		{
			if (cb_isDeleteEmptyFreeText == null)
				cb_isDeleteEmptyFreeText = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_Z (n_IsDeleteEmptyFreeText));
			return cb_isDeleteEmptyFreeText;
		}

		static bool n_IsDeleteEmptyFreeText (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DeleteEmptyFreeText;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='setDeleteEmptyFreeText' and count(parameter)=1 and parameter[1][@type='boolean']]"
		static Delegate GetSetDeleteEmptyFreeText_ZHandler ()
		{
			if (cb_setDeleteEmptyFreeText_Z == null)
				cb_setDeleteEmptyFreeText_Z = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPZ_V (n_SetDeleteEmptyFreeText_Z));
			return cb_setDeleteEmptyFreeText_Z;
		}

		static void n_SetDeleteEmptyFreeText_Z (IntPtr jnienv, IntPtr native__this, bool deleteEmptyFreeText)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming bool is assigned through the property, so overrides of
			// DeleteEmptyFreeText see values that Java sets.
			__this.DeleteEmptyFreeText = deleteEmptyFreeText;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='isDeleteEmptyFreeText' and count(parameter)=0]"
		public virtual unsafe bool DeleteEmptyFreeText {
			[Register ("isDeleteEmptyFreeText", "()Z", "GetIsDeleteEmptyFreeTextHandler")]
			get {
				const string __id = "isDeleteEmptyFreeText.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setDeleteEmptyFreeText", "(Z)V", "GetSetDeleteEmptyFreeText_ZHandler")]
			set {
				const string __id = "setDeleteEmptyFreeText.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// The void call returns nothing, so the setter ends as soon as Java has accepted
				// the flag.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// The keystore path property has only a getter, so only a get callback is built for it.
		/// </summary>
		static Delegate GetGetDigitalSignatureKeystoreHandler ()
		{
			if (cb_getDigitalSignatureKeystore == null)
				cb_getDigitalSignatureKeystore = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetDigitalSignatureKeystore));
			return cb_getDigitalSignatureKeystore;
		}

		static IntPtr n_GetDigitalSignatureKeystore (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a new string reference built from the managed DigitalSignatureKeystore
			// value.
			return JNIEnv.NewString (__this.DigitalSignatureKeystore);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='getDigitalSignatureKeystore' and count(parameter)=0]"
		public virtual unsafe string DigitalSignatureKeystore {
			[Register ("getDigitalSignatureKeystore", "()Ljava/lang/String;", "GetGetDigitalSignatureKeystoreHandler")]
			get {
				const string __id = "getDigitalSignatureKeystore.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef releases the returned reference after the path string has been
				// read.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The keystore password has both accessors, so it has a getter handler and a setter
		/// handler, each cached separately.
		/// </summary>
		static Delegate GetGetDigitalSignatureKeystorePasswordHandler ()
		{
			if (cb_getDigitalSignatureKeystorePassword == null)
				cb_getDigitalSignatureKeystorePassword = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetDigitalSignatureKeystorePassword));
			return cb_getDigitalSignatureKeystorePassword;
		}

		static IntPtr n_GetDigitalSignatureKeystorePassword (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The password is returned as a fresh Java string built from the managed property on
			// every call.
			return JNIEnv.NewString (__this.DigitalSignatureKeystorePassword);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='setDigitalSignatureKeystorePassword' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		static Delegate GetSetDigitalSignatureKeystorePassword_Ljava_lang_String_Handler ()
		{
			if (cb_setDigitalSignatureKeystorePassword_Ljava_lang_String_ == null)
				cb_setDigitalSignatureKeystorePassword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPL_V (n_SetDigitalSignatureKeystorePassword_Ljava_lang_String_));
			return cb_setDigitalSignatureKeystorePassword_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java parameter is named digitalSignatureKeystore, yet the value is assigned to
		/// DigitalSignatureKeystorePassword.
		/// </summary>
		static void n_SetDigitalSignatureKeystorePassword_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_digitalSignatureKeystore)
		{
			var __this = Java.Lang.Object.GetObject<ToolManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var digitalSignatureKeystore = JNIEnv.GetString (native_digitalSignatureKeystore, JniHandleOwnership.DoNotTransfer);
			__this.DigitalSignatureKeystorePassword = digitalSignatureKeystore;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pdftron.PDF.Tools']/class[@name='ToolManager']/method[@name='getDigitalSignatureKeystorePassword' and count(parameter)=0]"
		public virtual unsafe string DigitalSignatureKeystorePassword {
			[Register ("getDigitalSignatureKeystorePassword", "()Ljava/lang/String;", "GetGetDigitalSignatureKeystorePasswordHandler")]
			get {
				const string __id = "getDigitalSignatureKeystorePassword.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Same conversion as the other string getters: GetString reads the result, and
				// TransferLocalRef frees the reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDigitalSignatureKeystorePassword", "(Ljava/lang/String;)V", "GetSetDigitalSignatureKeystorePassword_Ljava_lang_String_Handler")]
			set {
				const string __id = "setDigitalSignatureKeystorePassword.(Ljava/lang/String;)V";
				// The password is turned into a Java string local reference, which the finally
				// below removes.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleting the reference here keeps each set call from leaving a local
					// reference behind, whatever the outcome of the Java call.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
