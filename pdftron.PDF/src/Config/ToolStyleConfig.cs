/*
 * Exposes a Java annotation-style configuration class to .NET through JNI, in both directions.
 * Outbound, each public virtual method packs its managed arguments into a stack-allocated
 * JniArgumentValue array, converting strings to new Java strings and Contexts to raw handles. It
 * then invokes the Java method through _members using an id made of the method name and its JNI
 * type descriptor, and wraps the returned reference as a managed object or string. Inbound, each
 * Get…Handler lazily builds and caches a delegate over an n_ method, which turns raw JNI handles
 * back into managed objects and calls the virtual method, so a managed subclass override answers
 * calls made from Java. Local references created here are released in finally blocks, and
 * GC.KeepAlive holds each Context until its Java call has returned.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using Android.Content;
using Android.Runtime;
using Java.Interop;


namespace pdftron.PDF.Config
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']"
    [global::Android.Runtime.Register("com/pdftron/pdf/config/ToolStyleConfig", DoNotGenerateAcw = true)]
    public partial class ToolStyleConfig : global::Java.Lang.Object
    {
        static Delegate cb_getCustomColor_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomDateFormat_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomEraserType_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomFillColor_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomFontName_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomIconName_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomInkEraserMode_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomOpacity_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomPressureSensitive_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomRulerBaseUnit_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomRulerBaseValue_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomRulerPrecision_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomRulerTranslateUnit_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomRulerTranslateValue_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomTextColor_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomTextSize_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getCustomThickness_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getDateFormatKey_ILjava_lang_String_;
        /// <summary>
        /// The IIII suffix means Context is followed by four int parameters, which tells this cache
        /// apart from the other getDefault…Style caches.
        /// </summary>
        static Delegate cb_getDefaultAnnotPresetStyle_Landroid_content_Context_IIII;
        static Delegate cb_getDefaultAnnotStyle_Landroid_content_Context_I;
        static Delegate cb_getDefaultAttr_I;
        static Delegate cb_getDefaultColor_Landroid_content_Context_I;
        /// <summary>
        /// The three getDefaultColor caches serve three Java overloads, told apart only by suffix:
        /// Context plus one int, Context plus two ints, and Context plus an int and a String.
        /// </summary>
        static Delegate cb_getDefaultColor_Landroid_content_Context_II;
        static Delegate cb_getDefaultColor_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getDefaultDateFormat_Landroid_content_Context_I;
        static Delegate cb_getDefaultDateFormat_Landroid_content_Context_II;
        static Delegate cb_getDefaultFillColor_Landroid_content_Context_I;
        static Delegate cb_getDefaultFillColor_Landroid_content_Context_II;
        static Delegate cb_getDefaultFont_Landroid_content_Context_I;
        static Delegate cb_getDefaultFont_Landroid_content_Context_II;
        static Delegate cb_getDefaultIcon_Landroid_content_Context_I;
        static Delegate cb_getDefaultIcon_Landroid_content_Context_II;
        static Delegate cb_getDefaultMaxTextSize_Landroid_content_Context_;
        static Delegate cb_getDefaultMaxTextSize_Landroid_content_Context_II;
        static Delegate cb_getDefaultMaxThickness_Landroid_content_Context_I;
        static Delegate cb_getDefaultMaxThickness_Landroid_content_Context_II;
        static Delegate cb_getDefaultMinTextSize_Landroid_content_Context_;
        static Delegate cb_getDefaultMinTextSize_Landroid_content_Context_II;
        static Delegate cb_getDefaultMinThickness_Landroid_content_Context_I;
        static Delegate cb_getDefaultMinThickness_Landroid_content_Context_II;
        static Delegate cb_getDefaultOpacity_Landroid_content_Context_I;
        static Delegate cb_getDefaultOpacity_Landroid_content_Context_II;
        static Delegate cb_getDefaultPresetsArrayRes_I;
        static Delegate cb_getDefaultPressureSensitivity_Landroid_content_Context_I;
        static Delegate cb_getDefaultPressureSensitivity_Landroid_content_Context_II;
        static Delegate cb_getDefaultRulerBaseUnit_Landroid_content_Context_I;
        static Delegate cb_getDefaultRulerBaseUnit_Landroid_content_Context_II;
        static Delegate cb_getDefaultRulerBaseValue_Landroid_content_Context_I;
        static Delegate cb_getDefaultRulerBaseValue_Landroid_content_Context_II;
        static Delegate cb_getDefaultRulerPrecision_Landroid_content_Context_I;
        static Delegate cb_getDefaultRulerPrecision_Landroid_content_Context_II;
        static Delegate cb_getDefaultRulerTranslateUnit_Landroid_content_Context_I;
        static Delegate cb_getDefaultRulerTranslateUnit_Landroid_content_Context_II;
        static Delegate cb_getDefaultRulerTranslateValue_Landroid_content_Context_I;
        static Delegate cb_getDefaultRulerTranslateValue_Landroid_content_Context_II;
        static Delegate cb_getDefaultStyle_I;
        static Delegate cb_getDefaultTextColor_Landroid_content_Context_;
        static Delegate cb_getDefaultTextColor_Landroid_content_Context_I;
        static Delegate cb_getDefaultTextColor_Landroid_content_Context_II;
        static Delegate cb_getDefaultTextSize_Landroid_content_Context_I;
        static Delegate cb_getDefaultTextSize_Landroid_content_Context_II;
        static Delegate cb_getDefaultThickness_Landroid_content_Context_I;
        static Delegate cb_getDefaultThickness_Landroid_content_Context_II;
        static Delegate cb_getDefaultThicknessRange_Landroid_content_Context_I;
        static Delegate cb_getDefaultThicknessRange_Landroid_content_Context_II;
        static Delegate cb_getEraserTypeKey_ILjava_lang_String_;
        static Delegate cb_getFillColorKey_ILjava_lang_String_;
        static Delegate cb_getFontKey_ILjava_lang_String_;
        static Delegate cb_getIconKey_ILjava_lang_String_;
        static Delegate cb_getIconsList_Landroid_content_Context_;
        static Delegate cb_getIconsList_Landroid_content_Context_II;
        static Delegate cb_getInkEraserModeKey_ILjava_lang_String_;
        static Delegate cb_getLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_;
        static Delegate cb_getOpacityKey_ILjava_lang_String_;
        static Delegate cb_getPresetColor_Landroid_content_Context_IIII;
        static Delegate cb_getPresetsAttr_I;
        static Delegate cb_getPressureSensitiveKey_ILjava_lang_String_;
        static Delegate cb_getRulerBaseUnitKey_ILjava_lang_String_;
        static Delegate cb_getRulerBaseValueKey_ILjava_lang_String_;
        static Delegate cb_getRulerPrecisionKey_ILjava_lang_String_;
        static Delegate cb_getRulerTranslateUnitKey_ILjava_lang_String_;
        static Delegate cb_getRulerTranslateValueKey_ILjava_lang_String_;
        static Delegate cb_getTextColorKey_ILjava_lang_String_;
        static Delegate cb_getTextMarkupTypeKey_ILjava_lang_String_;
        static Delegate cb_getTextSizeKey_ILjava_lang_String_;
        static Delegate cb_getThicknessKey_ILjava_lang_String_;
        static Delegate cb_numberOfAnnotPresetStyles_Landroid_content_Context_I;
        static Delegate cb_saveAnnotStyle_Landroid_content_Context_Lcom_pdftron_pdf_model_AnnotStyle_Ljava_lang_String_;
        static Delegate cb_setLastSelectedPresetIndex_Landroid_content_Context_ILjava_lang_String_I;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/field[@name='KEY_PREF_PRESET_INDEX']"
        [Register("KEY_PREF_PRESET_INDEX")]
        public static string KeyPrefPresetIndex {
            // The id joins the Java field name to its type descriptor, a String, so the static
            // field lookup in _members can resolve the field.
            get {
                const string __id = "KEY_PREF_PRESET_INDEX.Ljava/lang/String;";

                // GetObjectValue returns a local reference to the Java string stored in the static
                // field.
                var __v = _members.StaticFields.GetObjectValue (__id);
                // TransferLocalRef lets GetString release that local reference after copying the
                // characters into a managed string, so no explicit delete is needed here.
                return global::Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "KEY_PREF_PRESET_INDEX.Ljava/lang/String;";

                // NewString creates a local Java reference that this setter owns and must release
                // itself.
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    // The Invalid reference type wraps the raw handle without passing ownership to
                    // SetValue, so the finally block below stays the only place that frees it.
                    _members.StaticFields.SetValue (__id, new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
                } finally {
                    // The local reference is freed even if SetValue throws, since JNI allows only
                    // a limited number of live local references per native frame.
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Raw JNI handle of the Java class object, looked up through the shared _members table.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when a managed wrapper is needed for a Java object that already exists; transfer
        /// states whether this wrapper takes over javaReference or leaves it with the caller.
        /// </summary>
        protected ToolStyleConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='addAnnotPresetMap' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register("addAnnotPresetMap", "(II)V", "GetAddAnnotPresetMap_IIHandler")]
        public virtual unsafe void AddAnnotPresetMap(int annotType, int attrRes)
        {
            // The descriptor (II)V marks two int parameters and a void return, and it must match
            // the Java method exactly or the lookup fails.
            const string __id = "addAnnotPresetMap.(II)V";
            try {
                // stackalloc places the argument buffer on the stack, which is why the method is
                // unsafe; the two slots match the two ints in the descriptor.
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (annotType);
                __args [1] = new JniArgumentValue (attrRes);
                // Virtual dispatch means a Java subclass override of addAnnotPresetMap runs in
                // place of the base implementation.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='addDefaultStyleMap' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register("addDefaultStyleMap", "(II)V", "GetAddDefaultStyleMap_IIHandler")]
        public virtual unsafe void AddDefaultStyleMap(int annotType, int styleRes)
        {
            // Same shape as addAnnotPresetMap: two ints in, nothing back, where the second int is
            // passed on as styleRes.
            const string __id = "addDefaultStyleMap.(II)V";
            try {
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (annotType);
                __args [1] = new JniArgumentValue (styleRes);
                // Both ints pass by value, so nothing needs releasing afterwards.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/constructor[@name='ToolStyleConfig' and count(parameter)=0]"
        [Register(".ctor", "()V", "")]
        public unsafe ToolStyleConfig() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // ()V is the descriptor of the Java no-argument constructor.
            const string __id = "()V";

            // A non-zero Handle means this managed object is already bound to a Java instance, so
            // returning here keeps a second Java object from being created for it.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // Passing GetType() lets a managed subclass have its own Java peer class
                // instantiated and not only the base Java class.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
                // SetHandle binds this managed object to the new Java reference and takes
                // ownership of the local reference.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // The constructor call finishes only after the handle is bound, so the Java object
                // and this wrapper are linked before construction completes.
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getInstance' and count(parameter)=0]"
        public static unsafe global::pdftron.PDF.Config.ToolStyleConfig Instance {
            // Each read calls the static Java getInstance method again; this property keeps no
            // managed copy of the result.
            [Register("getInstance", "()Lcom/pdftron/pdf/config/ToolStyleConfig;", "")]
            get {
                const string __id = "getInstance.()Lcom/pdftron/pdf/config/ToolStyleConfig;";
            
                try {
                    // The static call passes null arguments because getInstance takes no
                    // parameters.
                    global::Java.Interop.JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod (__id, null);
                    // GetObject wraps the returned local reference and takes ownership of it, and
                    // may reuse an existing managed peer for the same Java object.
                    return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolStyleConfig> (__r.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Holds the callback delegate for addAnnotPresetMap once GetAddAnnotPresetMap_IIHandler
        /// has created it.
        /// </summary>
        static Delegate cb_addAnnotPresetMap_II;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute of AddAnnotPresetMap; the runtime calls it when native
        /// methods are registered for a managed subclass, and the delegate it returns is what Java
        /// invokes.
        /// </summary>
        static Delegate GetAddAnnotPresetMap_IIHandler ()
        {
            // The delegate is created on first request and the cached one is handed out on every
            // later call.
            if (cb_addAnnotPresetMap_II == null) {
                // The marshal delegate type spells the native signature: two pointers (JNI
                // environment and this), two ints, void return. CreateDelegate wraps
                // n_AddAnnotPresetMap_II so that a managed exception is not left to cross the JNI
                // boundary.
                cb_addAnnotPresetMap_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_AddAnnotPresetMap_II);
            }
            return cb_addAnnotPresetMap_II;
        }

        /// <summary>
        /// Entry point when Java calls addAnnotPresetMap on an object whose managed class overrides
        /// it; both ints arrive unchanged.
        /// </summary>
        static void n_AddAnnotPresetMap_II (IntPtr jnienv, IntPtr native__this, int annotType, int attrRes)
        {
            // DoNotTransfer is used because native__this belongs to the calling JNI frame, so this
            // wrapper must not release it.
            pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The virtual call reaches the managed override, and if that override calls base, the
            // call goes on to the Java implementation.
            __this.AddAnnotPresetMap (annotType, attrRes);
        }
#pragma warning restore 0169

        /// <summary>
        /// Callback cache for addDefaultStyleMap, filled by the handler below.
        /// </summary>
        static Delegate cb_addDefaultStyleMap_II;
#pragma warning disable 0169
        static Delegate GetAddDefaultStyleMap_IIHandler ()
        {
            if (cb_addDefaultStyleMap_II == null) {
                // Same native shape as addAnnotPresetMap, two ints and a void return, so it reuses
                // _JniMarshal_PPII_V.
                cb_addDefaultStyleMap_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_AddDefaultStyleMap_II);
            }
            return cb_addDefaultStyleMap_II;
        }

        static void n_AddDefaultStyleMap_II (IntPtr jnienv, IntPtr native__this, int annotType, int styleRes)
        {
            // The Java this reference is borrowed from the caller and not owned.
            pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AddDefaultStyleMap (annotType, styleRes);
        }
#pragma warning restore 0169

        static Delegate cb_getAnnotPresetStyle_Landroid_content_Context_II;
#pragma warning disable 0169
        /// <summary>
        /// Registered for the three-argument getAnnotPresetStyle overload and returns its cached
        /// callback.
        /// </summary>
        static Delegate GetGetAnnotPresetStyle_Landroid_content_Context_IIHandler ()
        {
            if (cb_getAnnotPresetStyle_Landroid_content_Context_II == null) {
                // PPLII_L means two pointers, one object reference (the Context), two ints, and an
                // object reference returned.
                cb_getAnnotPresetStyle_Landroid_content_Context_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_GetAnnotPresetStyle_Landroid_content_Context_II);
            }
            return cb_getAnnotPresetStyle_Landroid_content_Context_II;
        }

        static IntPtr n_GetAnnotPresetStyle_Landroid_content_Context_II (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, int index)
        {
            pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Context handle is borrowed too, so it is wrapped with DoNotTransfer and stays
            // owned by the Java caller.
            global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle turns the managed AnnotStyle result into a local reference, which
            // Java receives as the method's return value.
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetAnnotPresetStyle (context, annotType, index));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getAnnotPresetStyle' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
        [Register("getAnnotPresetStyle", "(Landroid/content/Context;II)Lcom/pdftron/pdf/model/AnnotStyle;", "GetGetAnnotPresetStyle_Landroid_content_Context_IIHandler")]
        public virtual unsafe global::pdftron.PDF.Model.AnnotStyle GetAnnotPresetStyle(global::Android.Content.Context context, int annotType, int index)
        {
            // The descriptor names Context, two ints and an AnnotStyle return type; the String
            // overload below has a separate id because its descriptor differs.
            const string __id = "getAnnotPresetStyle.(Landroid/content/Context;II)Lcom/pdftron/pdf/model/AnnotStyle;";
            try {
                var __args = stackalloc JniArgumentValue [3];
                // A null context is sent as a zero handle, which Java sees as null; whether that
                // is accepted is up to the Java method.
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                __args [1] = new JniArgumentValue (annotType);
                __args [2] = new JniArgumentValue (index);
                // Returns a local reference to the AnnotStyle produced on the Java side.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // TransferLocalRef hands that local reference to the new or reused managed
                // wrapper, so it is not deleted separately.
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps context reachable until the Java call returns; otherwise the handle taken
                // from it could be released by a collection while Java still uses it.
                GC.KeepAlive (context);
            }
        }

        static Delegate cb_getAnnotPresetStyle_Landroid_content_Context_IILjava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Handler for the four-argument overload that adds a suffix string.
        /// </summary>
        static Delegate GetGetAnnotPresetStyle_Landroid_content_Context_IILjava_lang_String_Handler ()
        {
            if (cb_getAnnotPresetStyle_Landroid_content_Context_IILjava_lang_String_ == null) {
                // PPLIIL_L: after the two pointers come a Context reference, two ints and a String
                // reference, and a reference comes back.
                cb_getAnnotPresetStyle_Landroid_content_Context_IILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIL_L) n_GetAnnotPresetStyle_Landroid_content_Context_IILjava_lang_String_);
            }
            return cb_getAnnotPresetStyle_Landroid_content_Context_IILjava_lang_String_;
        }

        static IntPtr n_GetAnnotPresetStyle_Landroid_content_Context_IILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, int index, IntPtr native_suffix)
        {
            pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
            // The suffix string is copied into a managed string without taking over the Java
            // reference, which the caller still owns.
            string suffix = global::Android.Runtime.JNIEnv.GetString (native_suffix, JniHandleOwnership.DoNotTransfer);
            // Forwards to the four-argument managed overload, so a subclass can override each
            // overload on its own.
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetAnnotPresetStyle (context, annotType, index, suffix));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getAnnotPresetStyle' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
        [Register("getAnnotPresetStyle", "(Landroid/content/Context;IILjava/lang/String;)Lcom/pdftron/pdf/model/AnnotStyle;", "GetGetAnnotPresetStyle_Landroid_content_Context_IILjava_lang_String_Handler")]
        public virtual unsafe global::pdftron.PDF.Model.AnnotStyle GetAnnotPresetStyle(global::Android.Content.Context context, int annotType, int index, string suffix)
        {
            // Same as the three-argument form but with a trailing Ljava/lang/String; parameter in
            // the descriptor.
            const string __id = "getAnnotPresetStyle.(Landroid/content/Context;IILjava/lang/String;)Lcom/pdftron/pdf/model/AnnotStyle;";
            // The Java string is created before the try block, so the finally block only ever
            // releases a reference that was actually made.
            IntPtr native_suffix = global::Android.Runtime.JNIEnv.NewString (suffix);
            try {
                var __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                __args [1] = new JniArgumentValue (annotType);
                __args [2] = new JniArgumentValue (index);
                // The suffix goes fourth, matching the position of the String in the descriptor.
                __args [3] = new JniArgumentValue (native_suffix);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the suffix local reference after the call, whether it returned or threw.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_suffix);
                // KeepAlive comes last, so context stays reachable through the whole call and
                // cleanup.
                GC.KeepAlive (context);
            }
        }

        static Delegate cb_getAnnotationPropertySettingsKey_ILjava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Callback handler for getAnnotationPropertySettingsKey, which takes an int and two
        /// strings and returns a string.
        /// </summary>
        static Delegate GetGetAnnotationPropertySettingsKey_ILjava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_getAnnotationPropertySettingsKey_ILjava_lang_String_Ljava_lang_String_ == null) {
                // PPILL_L: one int, then two object references (extraTag and mode), with an object
                // reference returned.
                cb_getAnnotationPropertySettingsKey_ILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILL_L) n_GetAnnotationPropertySettingsKey_ILjava_lang_String_Ljava_lang_String_);
            }
            return cb_getAnnotationPropertySettingsKey_ILjava_lang_String_Ljava_lang_String_;
        }

        static IntPtr n_GetAnnotationPropertySettingsKey_ILjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag, IntPtr native_mode)
        {
            pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Both incoming strings are copied into managed strings, and their Java references
            // stay with the caller.
            string extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
            string mode = global::Android.Runtime.JNIEnv.GetString (native_mode, JniHandleOwnership.DoNotTransfer);
            // The managed key string is turned back into a new Java string; as a return value it
            // passes to the Java caller.
            return global::Android.Runtime.JNIEnv.NewString (__this.GetAnnotationPropertySettingsKey (annotType, extraTag, mode));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getAnnotationPropertySettingsKey' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
        [Register("getAnnotationPropertySettingsKey", "(ILjava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetAnnotationPropertySettingsKey_ILjava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe string GetAnnotationPropertySettingsKey(int annotType, string extraTag, string mode)
        {
            // The descriptor lists an int followed by two Strings and a String return, in the same
            // order as the C# parameters.
            const string __id = "getAnnotationPropertySettingsKey.(ILjava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
            IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
            // A second local reference is created, so two separate releases are needed in the
            // finally block.
            IntPtr native_mode = global::Android.Runtime.JNIEnv.NewString (mode);
            try {
                var __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (annotType);
                __args [1] = new JniArgumentValue (native_extraTag);
                __args [2] = new JniArgumentValue (native_mode);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // The returned Java string is copied into a managed string and its local reference
                // released through TransferLocalRef.
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Both string references are released in the order they were made, whether the
                // call returned or threw.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_mode);
            }
        }

        static Delegate cb_getBorderEffectKey_ILjava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Callback handler for getBorderEffectKey, which takes an int and a string and returns a
        /// string.
        /// </summary>
        static Delegate GetGetBorderEffectKey_ILjava_lang_String_Handler ()
        {
            if (cb_getBorderEffectKey_ILjava_lang_String_ == null) {
                // PPIL_L covers one int and one reference in, and a reference out; getColorKey
                // below uses the same marshal type.
                cb_getBorderEffectKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_GetBorderEffectKey_ILjava_lang_String_);
            }
            return cb_getBorderEffectKey_ILjava_lang_String_;
        }

        static IntPtr n_GetBorderEffectKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
        {
            pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
            // Wraps the managed result as a new Java string for the Java caller.
            return global::Android.Runtime.JNIEnv.NewString (__this.GetBorderEffectKey (annotType, extraTag));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getBorderEffectKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
        [Register("getBorderEffectKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetBorderEffectKey_ILjava_lang_String_Handler")]
        public virtual unsafe string GetBorderEffectKey(int annotType, string extraTag)
        {
            // The descriptor takes an int and a String and returns a String, the same shape as
            // getColorKey but a separate Java method.
            const string __id = "getBorderEffectKey.(ILjava/lang/String;)Ljava/lang/String;";
            IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
            try {
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (annotType);
                __args [1] = new JniArgumentValue (native_extraTag);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // The Java string result is converted to a managed string and its local reference
                // freed in one call.
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Only extraTag was allocated here, so it is the only reference released.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
            }
        }

        static Delegate cb_getColorKey_ILjava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Callback handler for getColorKey, which has the same native shape as getBorderEffectKey.
        /// </summary>
        static Delegate GetGetColorKey_ILjava_lang_String_Handler ()
        {
            if (cb_getColorKey_ILjava_lang_String_ == null) {
                cb_getColorKey_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_GetColorKey_ILjava_lang_String_);
            }
            return cb_getColorKey_ILjava_lang_String_;
        }

        static IntPtr n_GetColorKey_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_extraTag)
        {
            pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
            // Returns the managed override's key to Java as a newly created Java string.
            return global::Android.Runtime.JNIEnv.NewString (__this.GetColorKey (annotType, extraTag));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getColorKey' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
        [Register("getColorKey", "(ILjava/lang/String;)Ljava/lang/String;", "GetGetColorKey_ILjava_lang_String_Handler")]
        public virtual unsafe string GetColorKey(int annotType, string extraTag)
        {
            // The id differs from getBorderEffectKey only in the method name; the descriptor is
            // identical.
            const string __id = "getColorKey.(ILjava/lang/String;)Ljava/lang/String;";
            IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
            try {
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (annotType);
                __args [1] = new JniArgumentValue (native_extraTag);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases the extraTag string created before the call.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
            }
        }

        static Delegate cb_getCustomAnnotStyle_Landroid_content_Context_ILjava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Callback handler for getCustomAnnotStyle, which takes a Context, an int and a String and
        /// returns an AnnotStyle.
        /// </summary>
        static Delegate GetGetCustomAnnotStyle_Landroid_content_Context_ILjava_lang_String_Handler ()
        {
            if (cb_getCustomAnnotStyle_Landroid_content_Context_ILjava_lang_String_ == null) {
                // PPLIL_L: a Context reference, one int and a String reference in, with an object
                // reference returned.
                cb_getCustomAnnotStyle_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_GetCustomAnnotStyle_Landroid_content_Context_ILjava_lang_String_);
            }
            return cb_getCustomAnnotStyle_Landroid_content_Context_ILjava_lang_String_;
        }

        static IntPtr n_GetCustomAnnotStyle_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
        {
            pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
            string extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
            // The AnnotStyle from the managed method goes back to Java as a local reference.
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetCustomAnnotStyle (context, annotType, extraTag));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolStyleConfig']/method[@name='getCustomAnnotStyle' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
        [Register("getCustomAnnotStyle", "(Landroid/content/Context;ILjava/lang/String;)Lcom/pdftron/pdf/model/AnnotStyle;", "GetGetCustomAnnotStyle_Landroid_content_Context_ILjava_lang_String_Handler")]
        public virtual unsafe global::pdftron.PDF.Model.AnnotStyle GetCustomAnnotStyle(global::Android.Content.Context context, int annotType, string extraTag)
        {
            // The descriptor holds the Context, an int and a String, in the same order as the
            // managed parameters, and returns an AnnotStyle.
            const string __id = "getCustomAnnotStyle.(Landroid/content/Context;ILjava/lang/String;)Lcom/pdftron/pdf/model/AnnotStyle;";
            // extraTag becomes a local Java string here, which the finally block frees.
            IntPtr native_extraTag = global::Android.Runtime.JNIEnv.NewString (extraTag);
            try {
                var __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                __args [1] = new JniArgumentValue (annotType);
                __args [2] = new JniArgumentValue (native_extraTag);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // The Java AnnotStyle is wrapped as a managed object that owns the returned local
                // reference.
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.AnnotStyle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases the extraTag string first, then keeps context alive until this cleanup
                // has run.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_extraTag);
                GC.KeepAlive (context);
            }
        }

        static Delegate cb_getCustomBorderEffectMode_Landroid_content_Context_ILjava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Callback handler for getCustomBorderEffectMode, which takes a Context, an int and a
        /// String.
        /// </summary>
        static Delegate GetGetCustomBorderEffectMode_Landroid_content_Context_ILjava_lang_String_Handler ()
        {
            if (cb_getCustomBorderEffectMode_Landroid_content_Context_ILjava_lang_String_ == null) {
                // It shares the PPLIL_L marshal shape with getCustomAnnotStyle: a Context, an int
                // and a String in, an object reference out.
                cb_getCustomBorderEffectMode_Landroid_content_Context_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_GetCustomBorderEffectMode_Landroid_content_Context_ILjava_lang_String_);
            }
            return cb_getCustomBorderEffectMode_Landroid_content_Context_ILjava_lang_String_;
        }

        static IntPtr n_GetCustomBorderEffectMode_Landroid_content_Context_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int annotType, IntPtr native_extraTag)
        {
            pdftron.PDF.Config.ToolStyleConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolStyleConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
            string extraTag = global::Android.Runtime.JNIEnv.GetString (native_extraTag, JniHandleOwnership.DoNotTransfer);
            // Whatever GetCustomBorderEffectMode returns is turned into a local JNI reference,
            // which Java receives as the method's result.
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetCustomBorderEffectMode (context, annotType, extraTag));
        }
#pragma warning restore 0169
    }
}
